/*
 * Turns drawing frames that hold embedded objects into VML shape markup and package image
 * relationships, writing everything through the runtime's current output. To use text a helper
 * writes, the code opens a result fragment, calls the helper, closes the fragment, and then copies
 * or tests the fragment's string value. A helper therefore writes into whichever writer is current
 * when it is called. WriteOleObjectShape and WriteOleImageRelationship both name the image after
 * the generated id of the frame's first child, and that shared name ties each shape to its
 * relationship. Relationship collection walks frames and recurses into draw:g groups, while
 * GetOleObjectSerialNumber and ConvertToPoints produce the numbers used in ids and styles.
 */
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
    // outerLoopCount lets only the first child node of input produce a shape: the loop breaks on
    // the second child, and an input with no children writes nothing at all.
    int outerLoopCount = 0;
    {
      ContentIterator children = default(ContentIterator);
      // Each sequence and navigator pair is refreshed through CreateOrReuse and SyncToNavigator
      // before use, and a sequence holds at most the one attribute found on input.
      XmlQueryNodeSequence xSequence = null;
      XPathNavigator xAttribute = null;
      XmlQueryNodeSequence ySequence = null;
      XPathNavigator yAttribute = null;
      XmlQueryNodeSequence widthSequence = null;
      XPathNavigator widthAttribute = null;
      XmlQueryNodeSequence heightSequence = null;
      XPathNavigator heightAttribute = null;
      
      children.Create(input);
      while (children.MoveNext()) {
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
          // StartRtfConstruction replaces output with a fragment writer, so saveOutput1 keeps the
          // writer of the style attribute. The fragment's string value is then written there. For
          // example, a length that ConvertToCentimetres turns into 2.54 becomes left:72pt.
          XmlQueryOutput saveOutput1 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          xSequence = XmlQueryNodeSequence.CreateOrReuse(xSequence);
          xAttribute = SyncToNavigator(xAttribute, input);
          if (xAttribute.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
            xSequence.AddClone(xAttribute);
          }
          // Each coordinate is read from an attribute of the input itself, not its child, and is
          // passed through ConvertToPoints. If the attribute is missing, ConvertToPoints gets an
          // empty sequence.
          ConvertToPoints(runtime, xSequence, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput1.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          // EndRtfConstruction has restored output to the attribute writer, so the unit and the
          // next property name continue the same style string.
          output.WriteStringUnchecked("pt;top:");
          XmlQueryOutput saveOutput2 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          ySequence = XmlQueryNodeSequence.CreateOrReuse(ySequence);
          yAttribute = SyncToNavigator(yAttribute, input);
          if (yAttribute.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(30))) {
            ySequence.AddClone(yAttribute);
          }
          ConvertToPoints(runtime, ySequence, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput2.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt;width:");
          XmlQueryOutput saveOutput3 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          widthSequence = XmlQueryNodeSequence.CreateOrReuse(widthSequence);
          widthAttribute = SyncToNavigator(widthAttribute, input);
          if (widthAttribute.MoveToAttribute(runtime.GetAtomizedName(32), runtime.GetAtomizedName(30))) {
            widthSequence.AddClone(widthAttribute);
          }
          ConvertToPoints(runtime, widthSequence, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput3.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt;height:");
          XmlQueryOutput saveOutput4 = output;
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/odf2oox.xsl", out output);
          heightSequence = XmlQueryNodeSequence.CreateOrReuse(heightSequence);
          heightAttribute = SyncToNavigator(heightAttribute, input);
          if (heightAttribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(30))) {
            heightSequence.AddClone(heightAttribute);
          }
          ConvertToPoints(runtime, heightSequence, runtime.TextRtfConstruction(@"true", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl"));
          saveOutput4.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
          output.WriteStringUnchecked("pt");
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("id");
          // The number is pageNo times 1024 plus pos. For example, pageNo 2 and pos "5" give 2053,
          // so the id is "_x0000_s2053". Ids from different pages stay apart only while pos stays
          // below 1024.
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
            output.WriteStringUnchecked("OleImage" + runtime.GenerateId(children.Current));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("v", "imagedata", "urn:schemas-microsoft-com:vml");
          }
          // This closes the v:shape opened at the start of the first iteration, after the single
          // v:imagedata child.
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
      // The root is written even when no frame qualifies, which gives an empty Relationships
      // element.
      output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
      output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
      output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
      output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
      output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
      // Only direct children of input are tested here. Deeper frames are reached only through
      // draw:g groups.
      ContentIterator children = default(ContentIterator);
      {
        children.Create(input);
        while (children.MoveNext()) {
          string prefix = children.Current.Prefix;
          string localName = children.Current.LocalName;
          // A frame is matched by its literal prefix and local name, so it is recognized only when
          // its prefix is exactly "draw". The namespace itself is not compared.
          if (string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "draw:frame")) {
            ElementContentIterator objects = default(ElementContentIterator);
            objects.Create(children.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(13));
            // A child element with name 15 is looked for first, and one with name 16 only if that
            // fails. Because of the else branch, a frame with both still gets one relationship,
            // and a frame with neither gets none.
            if (objects.MoveNext()) {
              WriteOleImageRelationship(runtime, children.Current);
            } else {
              ElementContentIterator oleObjects = default(ElementContentIterator);
              oleObjects.Create(children.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(13));
              if (oleObjects.MoveNext()) {
                WriteOleImageRelationship(runtime, children.Current);
              }
            }
          } else {
            string groupPrefix = children.Current.Prefix;
            string groupLocalName = children.Current.LocalName;
            if (string.Equals(groupPrefix.Length != 0 ? string.Concat(groupPrefix, ":", groupLocalName) : groupLocalName, "draw:g")) {
              WriteGroupOleImageRelationships(runtime, children.Current);
            }
          }
        }
      }
      output.WriteEndElement();
    }
  }
  
  /// <summary>
  /// Applies the same frame test as WriteOleImageRelationships but writes no root, so relationships
  /// for grouped frames land inside the root already open. It calls itself for nested groups, to
  /// any depth.
  /// </summary>
  private static void WriteGroupOleImageRelationships(XmlQueryRuntime runtime, XPathNavigator input) {
    {
      ContentIterator children = default(ContentIterator);
      children.Create(input);
      while (children.MoveNext()) {
        string prefix = children.Current.Prefix;
        string localName = children.Current.LocalName;
        if (string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "draw:frame")) {
          ElementContentIterator objects = default(ElementContentIterator);
          objects.Create(children.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(13));
          if (objects.MoveNext()) {
            WriteOleImageRelationship(runtime, children.Current);
          } else {
            ElementContentIterator oleObjects = default(ElementContentIterator);
            oleObjects.Create(children.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(13));
            if (oleObjects.MoveNext()) {
              WriteOleImageRelationship(runtime, children.Current);
            }
          }
        } else {
          string groupPrefix = children.Current.Prefix;
          string groupLocalName = children.Current.LocalName;
          if (string.Equals(groupPrefix.Length != 0 ? string.Concat(groupPrefix, ":", groupLocalName) : groupLocalName, "draw:g")) {
            WriteGroupOleImageRelationships(runtime, children.Current);
          }
        }
      }
    }
  }
  
  /// <summary>
  /// Writes one Relationship for the frame input. For a generated id g of the frame's first child,
  /// Id is "OleImage" followed by g and Target is "../media/oleObjectImage_" followed by g and
  /// ".png".
  /// </summary>
  private static void WriteOleImageRelationship(XmlQueryRuntime runtime, XPathNavigator input) {
    XmlQueryOutput output = runtime.Output;
    // As in WriteOleObjectShape, only the first child node is used, and a frame without children
    // writes no Relationship.
    int outerLoopCount = 0;
    ContentIterator children = default(ContentIterator);
    {
      children.Create(input);
      while (children.MoveNext()) {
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
          output.WriteStringUnchecked("OleImage" + runtime.GenerateId(children.Current));
          output.WriteEndAttributeUnchecked();
          output.WriteStartAttributeUnchecked("Target");
          output.WriteStringUnchecked("../media/" + "oleObjectImage_" + runtime.GenerateId(children.Current) + ".png");
          output.WriteEndAttributeUnchecked();
          output.WriteEndElement();
        }
      }
    }
  }
  
  /// <summary>
  /// Writes a serial number for the object whose id equals spId. The number is one more than the
  /// 1-based position of the matching sibling among the children of input's parent. When nothing
  /// matches, or input has no parent, pos is written instead.
  /// </summary>
  private static void GetOleObjectSerialNumber(XmlQueryRuntime runtime, XPathNavigator input, double pos, XPathNavigator spId) {
    XmlQueryOutput output = runtime.Output;
    // This outer fragment collects the candidate numbers from the loop below; output now writes
    // into it rather than the caller's writer.
    runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
    XPathNavigator parent = SyncToNavigator(null, input);
    if (parent.MoveToParent()) {
      {
        // siblingNumber counts every child node of the parent in document order, including input
        // itself, so each number depends on all preceding child nodes.
        int siblingNumber = 0;
        ContentIterator siblings = default(ContentIterator);
        siblings.Create(parent);
        while (siblings.MoveNext()) {
          siblingNumber++;
          // The counter is kept as text here, and it is read back as a number when a match is
          // found.
          System.Xml.XPath.XPathNavigator siblingNumberText = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(siblingNumber)), @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
          runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
          {
            int paragraphNumber = 0;
            DescendantIterator paragraphs = default(DescendantIterator);
            XPathNavigator paragraphId = null;
            // First test: whether any descendant of the sibling passing name filter 6 carries
            // attribute 36 of namespace 35 equal to spId. The paragraph numbers written only make
            // the fragment non-empty.
            paragraphs.Create(siblings.Current, runtime.GetNameFilter(6), false);
            while (paragraphs.MoveNext()) {
              paragraphNumber++;
              paragraphId = SyncToNavigator(paragraphId, paragraphs.Current);
              if (paragraphId.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(35)) && paragraphId.Value.Equals(spId.Value)) {
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(paragraphNumber)));
              }
            }
          }
          XPathNavigator paragraphNumbers = runtime.EndRtfConstruction(out output);
          if (!paragraphNumbers.Value.Equals("")) {
            // For example, if the third sibling holds a matching descendant, this writes 3 + 1,
            // giving "4".
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(siblingNumberText.Value) + 1));
          }
          else if (paragraphNumbers.Value.Equals("")) {
            // Second test, used only when no descendant matched: it compares the sibling's own
            // attribute 36 of namespace 13 with spId. WriteSiblingPosition then writes into this
            // fragment, making it non-empty.
            runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            XPathNavigator siblingId = SyncToNavigator(null, siblings.Current);
            if (siblingId.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(13)) && siblingId.Value.Equals(spId.Value)) {
              WriteSiblingPosition(runtime, siblings.Current, XsltConvert.ToDouble(siblingNumber));
            }
            if (!runtime.EndRtfConstruction(out output).Value.Equals("")) {
              // A match on the sibling itself gives the same number as a descendant match: its
              // position plus one.
              output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(siblingNumberText.Value) + 1));
            }
          }
        }
      }
    }
    // Ending this construction puts the output back to the writer in use when the method began,
    // so the chosen text goes to the real output.
    XPathNavigator serialNumber = runtime.EndRtfConstruction(out output);
    // If the collected text is non-empty it is written as it stands. Otherwise the next test
    // writes pos, so pos 7 with no match gives "7".
    if (!serialNumber.Value.Equals("")) {
      output.WriteStringUnchecked(serialNumber.Value);
    }
    if (serialNumber.Value.Equals("")) {
      output.WriteStringUnchecked(XsltConvert.ToString(pos));
    }
  }
  
  /// <summary>
  /// Writes the first length in points (centimetres × 72 / 2.54), rounded when round is "true".
  /// An empty or unreadable length writes 0.
  /// </summary>
  private static void ConvertToPoints(XmlQueryRuntime runtime, IList<XPathNavigator> length, XPathNavigator round) {
    XmlQueryOutput output = runtime.Output;
    // The fragment captures whatever ConvertToCentimetres writes, so its result can be tested as a
    // string before any arithmetic.
    runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
    ConvertToCentimetres(runtime, "", length);
    string centimetres = runtime.EndRtfConstruction(out output).Value;
    if (string.Equals(centimetres, "")) {
      // An empty centimetre string writes "0" to the restored writer and skips the conversion.
      output.WriteStringUnchecked("0");
      return;
    }
    // Multiplying by 72 and dividing by 2.54 converts centimetres to points. For example, 2.54
    // gives 72, and 1 gives about 28.346.
    double points = XsltConvert.ToDouble(centimetres) * 72d / 2.54d;
    // Rounding happens only when round's value is exactly "true", which WriteOleObjectShape always
    // passes. XPath round sends halves toward positive infinity, so 28.346 becomes 28 and 10.5
    // becomes 11.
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
    // The position goes to the current output, which in GetOleObjectSerialNumber is the fragment
    // opened just before. There only its emptiness is tested, and the caller writes its own
    // number.
    output.WriteStringUnchecked(XsltConvert.ToString(position));
  }
}
