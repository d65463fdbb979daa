using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
  /// <summary>
  /// Writes one v:shape for an embedded object, with position and size in points and an image
  /// reference tied to the relationship from WriteOleImageRelationship.
  /// </summary>
  private static void WriteOleObjectShape(XmlQueryRuntime runtime, XPathNavigator input, double pageNo, XPathNavigator pos) {
    XmlQueryOutput output = runtime.Output;
    int outerLoopCount = 0;
    {
      ContentIterator var4Iterator = default(ContentIterator);
      XmlQueryNodeSequence var5_in = null;
      XPathNavigator var5 = null;
      XmlQueryNodeSequence var6_in = null;
      XPathNavigator var6 = null;
      XmlQueryNodeSequence var7_in = null;
      XPathNavigator var7 = null;
      XmlQueryNodeSequence var8_in = null;
      XPathNavigator var8 = null;
      
      var4Iterator.Create(input);
      // Only the first child is used. If the input has no children, no shape is written at all.
      while (var4Iterator.MoveNext()) {
        outerLoopCount++;
        if (outerLoopCount > 1) break;
        if (outerLoopCount == 1) {
          output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
          output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
          output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
          output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
          output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
          output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
          output.WriteStartAttributeUnchecked("type");
          output.WriteStringUnchecked("#_x0000_t75");
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("style");
          output.WriteStringUnchecked("position:absolute;left:");
          XmlQueryOutput saveOutput1 = output;
          // StartRtfConstruction sends output into a temporary tree. The converted value has to be
          // written to the saved writer, and EndRtfConstruction hands output back, so these steps
          // must stay in this order.
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          XmlQueryRuntime var16 = runtime;
          var5_in = XmlQueryNodeSequence.CreateOrReuse(var5_in);
          XmlQueryNodeSequence var17 = var5_in;
          var5 = SyncToNavigator(var5, input);
          if (var5.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
            var17.AddClone(var5);
            var17 = var5_in;
          }
          // Each coordinate is read from an attribute of the input itself, not its child, and is
          // passed through ConvertToPoints. If the attribute is missing, ConvertToPoints gets an empty sequence.
          ConvertToPoints(var16, var5_in, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput1.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt;top:");
          XmlQueryOutput saveOutput2 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          XmlQueryRuntime var18 = runtime;
          var6_in = XmlQueryNodeSequence.CreateOrReuse(var6_in);
          XmlQueryNodeSequence var19 = var6_in;
          var6 = SyncToNavigator(var6, input);
          if (var6.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(30))) {
            var19.AddClone(var6);
            var19 = var6_in;
          }
          ConvertToPoints(var18, var6_in, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput2.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt;width:");
          XmlQueryOutput saveOutput3 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          XmlQueryRuntime var20 = runtime;
          var7_in = XmlQueryNodeSequence.CreateOrReuse(var7_in);
          XmlQueryNodeSequence var21 = var7_in;
          var7 = SyncToNavigator(var7, input);
          if (var7.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(30))) {
            var21.AddClone(var7);
            var21 = var7_in;
          }
          ConvertToPoints(var20, var7_in, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput3.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt;height:");
          XmlQueryOutput saveOutput4 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          XmlQueryRuntime var22 = runtime;
          var8_in = XmlQueryNodeSequence.CreateOrReuse(var8_in);
          XmlQueryNodeSequence var23 = var8_in;
          var8 = SyncToNavigator(var8, input);
          if (var8.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(30))) {
            var23.AddClone(var8);
            var23 = var8_in;
          }
          ConvertToPoints(var22, var8_in, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput4.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt");
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("id");
          // The id is pageNo * 1024 + pos, e.g. page 2 and pos "5" give "_x0000_s2053". A pos that
          // is not a number turns this into "_x0000_sNaN", and a pos of 1024 or more gives the
          // same id as a shape on the next page.
          output.WriteStringUnchecked("_x0000_s" + XsltConvert.ToString(pageNo * 1024d + XsltConvert.ToDouble(pos.Value)));
          output.WriteEndAttributeUnchecked();
          output.StartElementContentUnchecked();
          {
            output.WriteStartElementUnchecked("v", "imagedata", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("o", "title", "urn:schemas-microsoft-com:office:office");
            output.WriteStringUnchecked("");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("o", "relid", "urn:schemas-microsoft-com:office:office");
            // This must match the Id written by WriteOleImageRelationship. Both take the generated id of the
            // frame's first child, so they agree when called for the same frame.
            output.WriteStringUnchecked("OleImage" + runtime.GenerateId(var4Iterator.Current));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("v", "imagedata", "urn:schemas-microsoft-com:vml");
          }
          output.WriteEndElement();
        }
      }
    }
  }
  
  /// <summary>
  /// Writes the Relationships root with one image relationship for each qualifying frame. Groups
  /// are searched through WriteGroupOleImageRelationships.
  /// </summary>
  private static void WriteOleImageRelationships(XmlQueryRuntime runtime, XPathNavigator input) {
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
      output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
      output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
      output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
      output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
      int outerLoopCount = 0;
      ContentIterator var0Iterator = default(ContentIterator);
      {
        var0Iterator.Create(input);
        while (var0Iterator.MoveNext()) {
          outerLoopCount++;
          string prefix = var0Iterator.Current.Prefix;
          string localName = var0Iterator.Current.LocalName;
          // Names are matched as the literal prefixed string, so the same namespace bound to
          // another prefix is not recognised.
          if (string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "draw:frame")) {
            ElementContentIterator var6 = default(ElementContentIterator);
            var6.Create(var0Iterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(13));
            // The else branch makes sure a frame holding both kinds of child still gets only one
            // relationship.
            if (var6.MoveNext()) {
              WriteOleImageRelationship(runtime, var0Iterator.Current);
            } else {
              ElementContentIterator var7 = default(ElementContentIterator);
              var7.Create(var0Iterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(13));
              if (var7.MoveNext()) {
                WriteOleImageRelationship(runtime, var0Iterator.Current);
              }
            }
          } else {
            string groupPrefix = var0Iterator.Current.Prefix;
            string groupLocalName = var0Iterator.Current.LocalName;
            if (string.Equals(groupPrefix.Length != 0 ? string.Concat(groupPrefix, ":", groupLocalName) : groupLocalName, "draw:g")) {
              WriteGroupOleImageRelationships(runtime, var0Iterator.Current);
            }
          }
        }
      }
      output.WriteEndElement();
    }
  }
  
  /// <summary>
  /// Recurses into nested draw:g groups, so nesting depth is bounded only by the document.
  /// </summary>
  private static void WriteGroupOleImageRelationships(XmlQueryRuntime runtime, XPathNavigator input) {
    {
      ContentIterator var1Iterator = default(ContentIterator);
      var1Iterator.Create(input);
      while (var1Iterator.MoveNext()) {
        string prefix = var1Iterator.Current.Prefix;
        string localName = var1Iterator.Current.LocalName;
        if (string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "draw:frame")) {
          ElementContentIterator var3 = default(ElementContentIterator);
          var3.Create(var1Iterator.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(13));
          if (var3.MoveNext()) {
            WriteOleImageRelationship(runtime, var1Iterator.Current);
          } else {
            ElementContentIterator var4 = default(ElementContentIterator);
            var4.Create(var1Iterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(13));
            if (var4.MoveNext()) {
              WriteOleImageRelationship(runtime, var1Iterator.Current);
            }
          }
        } else {
          string groupPrefix = var1Iterator.Current.Prefix;
          string groupLocalName = var1Iterator.Current.LocalName;
          if (string.Equals(groupPrefix.Length != 0 ? string.Concat(groupPrefix, ":", groupLocalName) : groupLocalName, "draw:g")) {
            WriteGroupOleImageRelationships(runtime, var1Iterator.Current);
          }
        }
      }
    }
  }
  
  /// <summary>
  /// Writes a single image Relationship for the frame's first child. A frame with no children gets
  /// nothing.
  /// </summary>
  private static void WriteOleImageRelationship(XmlQueryRuntime runtime, XPathNavigator input) {
    XmlQueryOutput output = runtime.Output;
    int outerLoopCount = 0;
    ContentIterator var0Iterator = default(ContentIterator);
    {
      var0Iterator.Create(input);
      while (var0Iterator.MoveNext()) {
        outerLoopCount++;
        if (outerLoopCount > 1) break;
        if (outerLoopCount == 1) {
          output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
          output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
          output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
          output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
          output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
          output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
          output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
          output.WriteStartAttributeUnchecked("Type");
          output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("Id");
          output.WriteStringUnchecked("OleImage" + runtime.GenerateId(var0Iterator.Current));
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("Target");
          // The target name holds the same generated id as the Id, so each frame's image gets its
          // own file name.
          output.WriteStringUnchecked("../media/" + "oleObjectImage_" + runtime.GenerateId(var0Iterator.Current) + ".png");
          output.WriteEndAttributeUnchecked();
          output.WriteEndElement();
        }
      }
    }
  }
  
  /// <summary>
  /// Produces the number used for a shape's id. Each child of the input's parent counts as a
  /// sibling, and any sibling tied to spId writes its 1-based position plus one. When none matches,
  /// or the input has no parent, pos is written instead. Example: spId found under the third child
  /// gives "4".
  /// </summary>
  private static void Match_oleObject_serialnumber(XmlQueryRuntime runtime, XPathNavigator input, double pos, XPathNavigator spId) {
    XPathNavigator var0_current = null;
    XmlQueryOutput var1_saveOutput1 = runtime.Output;
    runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out var1_saveOutput1);
    var0_current = SyncToNavigator(var0_current, input);
    if (var0_current.MoveToParent()) {
      {
        int var2_precedingSiblingNumber = 0;
        ContentIterator var3Iterator = default(ContentIterator);
        var3Iterator.Create(var0_current);
        while (var3Iterator.MoveNext()) {
          var2_precedingSiblingNumber++;
          System.Xml.XPath.XPathNavigator var4_tMP = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(var2_precedingSiblingNumber)), @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out var1_saveOutput1);
          {
            int var5_precedingNumber = 0;
            DescendantIterator var6Iterator = default(DescendantIterator);
            XPathNavigator var7_current = null;
            var6Iterator.Create(var3Iterator.Current, runtime.GetNameFilter(6), false);
            while (var6Iterator.MoveNext()) {
              var5_precedingNumber++;
              var7_current = SyncToNavigator(var7_current, var6Iterator.Current);
              if (var7_current.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(35)) && ((System.String)var7_current.Value).Equals((System.String)spId.Value)) {
                var1_saveOutput1.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(var5_precedingNumber)));
              }
            }
          }
          XPathNavigator var8_throwAwayRtf = runtime.EndRtfConstruction(out var1_saveOutput1);
          // Only whether the inner result is empty matters here; the descendant index written into
          // it is thrown away.
          if (!((System.String)var8_throwAwayRtf.Value).Equals((System.String)"")) {
            // Every matching sibling appends its own number, so the result is a single number only
            // when exactly one sibling matches.
            var1_saveOutput1.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(var4_tMP.Value) + 1));
          }
          else if (((System.String)var8_throwAwayRtf.Value).Equals((System.String)"")) {
            runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out var1_saveOutput1);
            XPathNavigator var9_current = null;
            var9_current = SyncToNavigator(var9_current, var3Iterator.Current);
            if (var9_current.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(13)) && ((System.String)var9_current.Value).Equals((System.String)spId.Value)) {
              WriteSiblingPosition(runtime, var3Iterator.Current, XsltConvert.ToDouble(var2_precedingSiblingNumber));
            }
            if (!((System.String)runtime.EndRtfConstruction(out var1_saveOutput1).Value).Equals((System.String)"")) {
              var1_saveOutput1.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(var4_tMP.Value) + 1));
            }
          }
        }
      }
    }
    // Ending this construction puts the output back to the writer in use before line 224, so the
    // chosen text goes to the real output.
    XPathNavigator throwAwayRtf1 = runtime.EndRtfConstruction(out var1_saveOutput1);
    if (!((System.String)throwAwayRtf1.Value).Equals((System.String)"")) {
      var1_saveOutput1.WriteStringUnchecked(throwAwayRtf1.Value);
    }
    if (((System.String)throwAwayRtf1.Value).Equals((System.String)"")) {
      var1_saveOutput1.WriteStringUnchecked(XsltConvert.ToString(pos));
    }
  }
  
  /// <summary>
  /// Writes the first length in points (centimetres × 72 / 2.54), rounded when round is "true".
  /// An empty or unreadable length writes 0.
  /// </summary>
  private static void ConvertToPoints(XmlQueryRuntime runtime, IList<XPathNavigator> length, XPathNavigator round) {
    XmlQueryOutput output = runtime.Output;
    runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
    ConvertToCentimetres(runtime, "", length);
    string centimetres = runtime.EndRtfConstruction(out output).Value;
    if (string.Equals(centimetres, "")) {
      output.WriteStringUnchecked("0");
      return;
    }
    double points = XsltConvert.ToDouble(centimetres) * 72d / 2.54d;
    if (string.Equals(round.Value, "true")) {
      points = XsltFunctions.Round(points);
    }
    output.WriteStringUnchecked(XsltConvert.ToString(points));
  }
  
  /// <summary>
  /// Writes the sibling's position, so that the caller's fragment is not empty.
  /// </summary>
  private static void WriteSiblingPosition(XmlQueryRuntime runtime, XPathNavigator node, double position) {
    XmlQueryOutput output = runtime.Output;
    output.WriteStringUnchecked(XsltConvert.ToString(position));
  }
}
