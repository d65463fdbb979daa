/*
 * Turns the fill of an ODF drawing shape, or of its named graphic style, into a DrawingML fill
 * element written straight to the runtime output. WriteShapeFill decides whether the shape carries
 * fill attributes of its own or must fall back to the parentStyle names looked up in the
 * styles.xml data source; either way it hands a properties node to WriteFill. WriteFill picks one
 * fill kind in a fixed order and sends gradients to WriteGradientFill and WriteGradientStop,
 * pictures to WriteBitmapFill, and the transparency of solid colours to WriteAlpha. Transparency
 * passes between them as the text before "%" of a percentage attribute, and each writer scales it
 * by 1000. Each method closes every element it opens, so its output lands inside whatever element
 * the caller has open.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
  private static void WriteShapeFill(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathNavigator> parentStyle, XPathNavigator node, IList<XPathItem> shapeCount, string grpFlag, string UniqueId) {
    XPathNavigator opacityNav = null, fillNav = null, fillColorNav = null, fillCheckNav = null, fillColorCheckNav = null, styleNameNav = null;
    ElementContentIterator documentStyles = default(ElementContentIterator), officeStyles = default(ElementContentIterator), styles = default(ElementContentIterator);
    XPathNavigator styleOpacityNav = null;
    ElementContentIterator graphicProperties = default(ElementContentIterator);
    XmlQueryItemSequence emptyStyle = null;
    opacityNav = SyncToNavigator(opacityNav, contextNode);
    // Keeps the text before "%" of the shape's percentage attribute (atomized name 71), so "25%"
    // gives "25". A missing attribute, or a value without "%", gives "", which WriteAlpha treats
    // as unset.
    string transparency = XsltFunctions.SubstringBefore(!opacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : opacityNav.Value, "%");
    fillNav = SyncToNavigator(fillNav, contextNode);
    // The shape has a fill of its own when it carries the fill-kind attribute (72, which WriteFill
    // compares with "solid", "none" and so on) or, failing that, the colour attribute (73).
    bool hasFill = fillNav.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13));
    if (!hasFill) {
      fillColorNav = SyncToNavigator(fillColorNav, contextNode);
      hasFill = fillColorNav.MoveToAttribute(runtime.GetAtomizedName(73), runtime.GetAtomizedName(13));
    }
    if (hasFill) {
      // Here the shape node itself is the properties node, and the style names pass through
      // unchanged, so WriteAlpha can still search them when the shape has no transparency of its
      // own. The styles are not read for a fill in this case.
      WriteFill(runtime, contextNode, transparency, "", XmlILStorageConverter.NavigatorsToItems(parentStyle), shapeCount, grpFlag, UniqueId);
      return;
    }
    // An empty parentStyle list, or one whose values are all empty strings, leaves no style to
    // fall back to, so no fill is written.
    bool hasParentStyle = false;
    for (int i = 0; i < parentStyle.Count; i++) {
      if (!string.Equals(parentStyle[i].Value, "")) {
        hasParentStyle = true;
        break;
      }
    }
    if (!hasParentStyle) {
      return;
    }
    fillCheckNav = SyncToNavigator(fillCheckNav, contextNode);
    if (fillCheckNav.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13))) {
      return;
    }
    fillColorCheckNav = SyncToNavigator(fillColorCheckNav, contextNode);
    if (fillColorCheckNav.MoveToAttribute(runtime.GetAtomizedName(73), runtime.GetAtomizedName(13))) {
      return;
    }
    // The styles come from the styles.xml data source. When the runtime cannot supply it, the
    // shape gets no fill element.
    XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    if (stylesDocument == null) {
      return;
    }
    // Walks from the styles document down through two element levels (names 64 and 65) to their
    // style children (name 60). Only styles in that one container are considered.
    documentStyles.Create(stylesDocument, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
    while (documentStyles.MoveNext()) {
      officeStyles.Create(documentStyles.Current, runtime.GetAtomizedName(65), runtime.GetAtomizedName(1));
      while (officeStyles.MoveNext()) {
        styles.Create(officeStyles.Current, runtime.GetAtomizedName(60), runtime.GetAtomizedName(7));
        while (styles.MoveNext()) {
          styleNameNav = SyncToNavigator(styleNameNav, styles.Current);
          // A style without the name attribute (14) cannot match and is skipped.
          if (!styleNameNav.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7))) {
            continue;
          }
          // A style matches when its name equals any parentStyle value. The loop stops at the
          // first hit, so a name repeated in parentStyle still counts once.
          bool matchesParent = false;
          for (int j = 0; j < parentStyle.Count; j++) {
            if (string.Equals(styleNameNav.Value, parentStyle[j].Value)) {
              matchesParent = true;
              break;
            }
          }
          if (!matchesParent) {
            continue;
          }
          // Every properties child (name 59) of every matching style writes its own fill, so two
          // matching styles, or two properties elements, give two fill elements.
          graphicProperties.Create(styles.Current, runtime.GetAtomizedName(59), runtime.GetAtomizedName(7));
          while (graphicProperties.MoveNext()) {
            XPathNavigator properties = graphicProperties.Current;
            styleOpacityNav = SyncToNavigator(styleOpacityNav, graphicProperties.Current);
            // The style's own transparency, cut at "%" in the same way as the shape's.
            string styleTransparency = XsltFunctions.SubstringBefore(!styleOpacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : styleOpacityNav.Value, "%");
            // The style is already resolved at this point, so WriteFill gets a one-item sequence
            // holding "" in place of parentStyle. CreateOrReuse refills the same sequence object
            // on each turn.
            emptyStyle = XmlQueryItemSequence.CreateOrReuse(emptyStyle, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // The shape's transparency goes first and the style's second. WriteAlpha lets a
            // non-empty shape value win over the style value.
            WriteFill(runtime, properties, transparency, styleTransparency, emptyStyle, shapeCount, grpFlag, UniqueId);
          }
        }
      }
    }
  }
  /// <summary>
  /// Writes at most one fill element for contextNode. It tests the cases in a fixed order, and the
  /// first test that holds writes its element and returns. The fill-kind attribute (72) selects
  /// solid, none, gradient or bitmap; grpFlag equal to "true" sends a bitmap to the group variant.
  /// Any other kind, or no kind at all, still gives a solid fill when the colour attribute (73) is
  /// present, and nothing otherwise.
  /// </summary>
  private static void WriteFill(XmlQueryRuntime runtime, XPathNavigator contextNode, string tranparencyinContent, string tranparencyinStyle, IList<XPathItem> parentStyle, IList<XPathItem> shapeCount, string grpFlag, string UniqueId) {
    XPathNavigator solidCheck = null, noneCheck = null, gradientCheck = null, bitmapCheck = null;
    XmlQueryNodeSequence imageNames = null;
    XPathNavigator imageNameNav = null, bitmapOpacityNav = null;
    XmlQueryNodeSequence repeatValues = null;
    ElementContentIterator bitmapProperties = default(ElementContentIterator);
    XPathNavigator repeatNav = null, groupBitmapCheck = null;
    XmlQueryNodeSequence groupImageNames = null;
    XPathNavigator groupImageNameNav = null, groupOpacityNav = null;
    XmlQueryNodeSequence groupRepeatValues = null;
    ElementContentIterator groupBitmapProperties = default(ElementContentIterator);
    XPathNavigator groupRepeatNav = null, fillColorCheck = null, fillColorNav = null;
    XmlQueryNodeSequence gradientNames = null;
    XPathNavigator gradientNameNav = null, gradientOpacityNav = null, solidColorNav = null;
    XmlQueryOutput output = runtime.Output;
    // One-node text trees whose string values serve as the from and to lists of XPath translate,
    // which upper-cases the hex colours below.
    XPathNavigator lowerCaseLetters = runtime.TextRtfConstruction("abcdefghijklmnopqrstuvwxyz", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    XPathNavigator upperCaseLetters = runtime.TextRtfConstruction("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    solidCheck = SyncToNavigator(solidCheck, contextNode);
    if (solidCheck.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13)) && string.Equals(solidCheck.Value, "solid")) {
      // a:solidFill declares the office, meta, pzip and PresentationML prefixes on itself, as
      // every outer fill element in this file does.
      output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttributeUnchecked("val");
      solidColorNav = SyncToNavigator(solidColorNav, contextNode);
      // Keeps what follows "#" in the colour attribute and upper-cases it, so "#ff8000" becomes
      // "FF8000". A missing attribute, or one without "#", writes an empty val.
      output.WriteStringUnchecked(XsltFunctions.Translate(XsltFunctions.SubstringAfter(!solidColorNav.MoveToAttribute(runtime.GetAtomizedName(73), runtime.GetAtomizedName(13)) ? "" : solidColorNav.Value, "#"), lowerCaseLetters.Value, upperCaseLetters.Value));
      output.WriteEndAttributeUnchecked();
      // Any a:alpha that WriteAlpha writes lands inside a:srgbClr, because that element is still
      // open here.
      WriteAlpha(runtime, tranparencyinContent, tranparencyinStyle, parentStyle);
      output.WriteEndElement();
      output.WriteEndElement();
      return;
    }
    noneCheck = SyncToNavigator(noneCheck, contextNode);
    if (noneCheck.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13)) && string.Equals(noneCheck.Value, "none")) {
      // An explicit "none" gives an empty a:noFill. No colour or transparency is read.
      output.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      output.WriteEndElement();
      return;
    }
    gradientCheck = SyncToNavigator(gradientCheck, contextNode);
    if (gradientCheck.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13)) && string.Equals(gradientCheck.Value, "gradient")) {
      // The gradient name (attribute 76) goes in as a node list of zero or one items. With zero
      // items, WriteGradientFill matches no gradient and writes nothing.
      gradientNames = XmlQueryNodeSequence.CreateOrReuse(gradientNames);
      gradientNameNav = SyncToNavigator(gradientNameNav, contextNode);
      if (gradientNameNav.MoveToAttribute(runtime.GetAtomizedName(76), runtime.GetAtomizedName(13))) {
        gradientNames.AddClone(gradientNameNav);
      }
      gradientOpacityNav = SyncToNavigator(gradientOpacityNav, contextNode);
      // Gradient transparency is the shape's percentage before "%", applied to each stop by
      // WriteGradientStop. WriteAlpha and the style transparency play no part for gradients.
      WriteGradientFill(runtime, gradientNames, XsltFunctions.SubstringBefore(!gradientOpacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : gradientOpacityNav.Value, "%"));
      return;
    }
    bitmapCheck = SyncToNavigator(bitmapCheck, contextNode);
    // Only bitmaps outside a group take this branch. With grpFlag "true" they go to the next
    // branch, which differs only in the relationship id.
    if (bitmapCheck.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13)) && string.Equals(bitmapCheck.Value, "bitmap") && !string.Equals(grpFlag, "true")) {
      imageNames = XmlQueryNodeSequence.CreateOrReuse(imageNames);
      imageNameNav = SyncToNavigator(imageNameNav, contextNode);
      // The image reference (attribute 74) becomes a list of zero or one items. An empty list
      // makes WriteBitmapFill write nothing.
      if (imageNameNav.MoveToAttribute(runtime.GetAtomizedName(74), runtime.GetAtomizedName(13))) {
        imageNames.AddClone(imageNameNav);
      }
      // The relationship id joins "bitmap" with the string value of the first item of shapeCount,
      // so a count of 3 gives "bitmap3". An empty shapeCount gives just "bitmap".
      string bitmapId = "bitmap" + XsltConvert.ToString(shapeCount);
      bitmapOpacityNav = SyncToNavigator(bitmapOpacityNav, contextNode);
      string bitmapTransparency = XsltFunctions.SubstringBefore(!bitmapOpacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : bitmapOpacityNav.Value, "%");
      repeatValues = XmlQueryNodeSequence.CreateOrReuse(repeatValues);
      // Collects the repeat attribute from every properties element of contextNode's style
      // (contextNode among them), so the list may hold zero, one or several values.
      XPathNavigator bitmapStyle = contextNode.Clone();
      bitmapStyle.MoveToParent();
      bitmapProperties.Create(bitmapStyle, runtime.GetAtomizedName(59), runtime.GetAtomizedName(7));
      while (bitmapProperties.MoveNext()) {
        repeatNav = SyncToNavigator(repeatNav, bitmapProperties.Current);
        if (repeatNav.MoveToAttribute(runtime.GetAtomizedName(75), runtime.GetAtomizedName(7))) {
          repeatValues.AddClone(repeatNav);
        }
      }
      WriteBitmapFill(runtime, contextNode, imageNames, bitmapId, bitmapTransparency, repeatValues);
      return;
    }
    groupBitmapCheck = SyncToNavigator(groupBitmapCheck, contextNode);
    if (groupBitmapCheck.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(13)) && string.Equals(groupBitmapCheck.Value, "bitmap") && string.Equals(grpFlag, "true")) {
      groupImageNames = XmlQueryNodeSequence.CreateOrReuse(groupImageNames);
      groupImageNameNav = SyncToNavigator(groupImageNameNav, contextNode);
      if (groupImageNameNav.MoveToAttribute(runtime.GetAtomizedName(74), runtime.GetAtomizedName(13))) {
        groupImageNames.AddClone(groupImageNameNav);
      }
      // Group bitmaps take their id from UniqueId, so "7" gives "grpbitmap7". The different prefix
      // keeps these ids distinct from the "bitmap" ids built from the shape count.
      string groupBitmapId = "grpbitmap" + UniqueId;
      groupOpacityNav = SyncToNavigator(groupOpacityNav, contextNode);
      string groupTransparency = XsltFunctions.SubstringBefore(!groupOpacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : groupOpacityNav.Value, "%");
      groupRepeatValues = XmlQueryNodeSequence.CreateOrReuse(groupRepeatValues);
      // Same repeat collection as for ungrouped bitmaps: every properties child of contextNode's
      // parent that has the repeat attribute.
      XPathNavigator groupBitmapStyle = contextNode.Clone();
      groupBitmapStyle.MoveToParent();
      groupBitmapProperties.Create(groupBitmapStyle, runtime.GetAtomizedName(59), runtime.GetAtomizedName(7));
      while (groupBitmapProperties.MoveNext()) {
        groupRepeatNav = SyncToNavigator(groupRepeatNav, groupBitmapProperties.Current);
        if (groupRepeatNav.MoveToAttribute(runtime.GetAtomizedName(75), runtime.GetAtomizedName(7))) {
          groupRepeatValues.AddClone(groupRepeatNav);
        }
      }
      WriteBitmapFill(runtime, contextNode, groupImageNames, groupBitmapId, groupTransparency, groupRepeatValues);
      return;
    }
    fillColorCheck = SyncToNavigator(fillColorCheck, contextNode);
    // Fallback for any fill kind not handled above, or for no kind at all. A colour attribute
    // alone still gives a solid fill; for example, a "hatch" kind with a colour writes that colour
    // as a:solidFill.
    if (fillColorCheck.MoveToAttribute(runtime.GetAtomizedName(73), runtime.GetAtomizedName(13))) {
      output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttributeUnchecked("val");
      fillColorNav = SyncToNavigator(fillColorNav, contextNode);
      output.WriteStringUnchecked(XsltFunctions.Translate(XsltFunctions.SubstringAfter(!fillColorNav.MoveToAttribute(runtime.GetAtomizedName(73), runtime.GetAtomizedName(13)) ? "" : fillColorNav.Value, "#"), lowerCaseLetters.Value, upperCaseLetters.Value));
      output.WriteEndAttributeUnchecked();
      WriteAlpha(runtime, tranparencyinContent, tranparencyinStyle, parentStyle);
      output.WriteEndElement();
      output.WriteEndElement();
    }
  }
  /// <summary>
  /// Writes a:alpha from two percentage strings: the shape's (tranparencyinContent) and the style's
  /// (tranparencyinStyle). The branches are tried in order, and the shape value wins whenever it is
  /// non-empty. Every combination of the two strings reaches exactly one branch. Values are scaled
  /// by 1000 and formatted with one of four decimal-format slots; only the style-lookup branch can
  /// write more than one element.
  /// </summary>
  private static void WriteAlpha(XmlQueryRuntime runtime, string tranparencyinContent, string tranparencyinStyle, IList<XPathItem> parentStyle) {
    ElementContentIterator documentStyles = default(ElementContentIterator), officeStyles = default(ElementContentIterator), styles = default(ElementContentIterator);
    XmlQueryNodeSequence styleNames = null;
    XPathNavigator styleNameNav = null;
    ElementContentIterator graphicProperties = default(ElementContentIterator);
    XPathNavigator opacityCheckNav = null, opacityNav = null, opacityValueNav = null;
    XmlQueryOutput output = runtime.Output;
    // Exactly "0" on the shape, with no style value, writes a literal 0 without formatting. "0.0"
    // does not match here; it goes to the next branch as 0 × 1000.
    if (string.Equals(tranparencyinContent, "0") && string.Equals(tranparencyinStyle, "")) {
      output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      output.WriteStartAttributeUnchecked("val");
      output.WriteStringUnchecked("0");
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
    }
    else {
      // Shape value only: "40" gives 40 × 1000 = 40000, formatted with decimal-format slot 2. A
      // value that is not a number converts to NaN before formatting.
      if (!string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, "")) {
        output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(tranparencyinContent) * 1000, ContentAlphaFormat(runtime)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
      else {
        // Both values set: the shape value is used and the style value is ignored. For example,
        // shape "20" with style "60" gives 20000 through slot 3. Shape "0" with any non-empty
        // style value also lands here.
        if (!string.Equals(tranparencyinContent, "") && !string.Equals(tranparencyinStyle, "")) {
          output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
          output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
          output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
          output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
          output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
          output.WriteStartAttributeUnchecked("val");
          output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(tranparencyinContent) * 1000, ContentAndStyleAlphaFormat(runtime)));
          output.WriteEndAttributeUnchecked();
          output.WriteEndElement();
        }
        else {
          // Neither value set: searches styles.xml for styles whose name passes the comparison
          // with parentStyle. Every properties child of those styles that carries the percentage
          // attribute writes its own a:alpha, so several matches write several. No data source, no
          // match or no attribute writes nothing.
          if (string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, "")) {
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if (stylesDocument != null) {
              documentStyles.Create(stylesDocument, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
              while (documentStyles.MoveNext()) {
                officeStyles.Create(documentStyles.Current, runtime.GetAtomizedName(65), runtime.GetAtomizedName(1));
                while (officeStyles.MoveNext()) {
                  styles.Create(officeStyles.Current, runtime.GetAtomizedName(60), runtime.GetAtomizedName(7));
                  while (styles.MoveNext()) {
                    double equalityOperator = 0;
                    styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
                    styleNameNav = SyncToNavigator(styleNameNav, styles.Current);
                    if (styleNameNav.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7))) {
                      styleNames.AddClone(styleNameNav);
                    }
                    // Runtime comparison of the style's name, a set of zero or one node, against
                    // the parentStyle items. An unnamed style gives an empty set, and the
                    // comparison with an empty set is false.
                    if (runtime.XsltFunctions.EqualityOperator(equalityOperator, styleNames, parentStyle)) {
                      graphicProperties.Create(styles.Current, runtime.GetAtomizedName(59), runtime.GetAtomizedName(7));
                      while (graphicProperties.MoveNext()) {
                        opacityCheckNav = SyncToNavigator(opacityCheckNav, graphicProperties.Current);
                        if (opacityCheckNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13))) {
                          opacityNav = SyncToNavigator(opacityNav, graphicProperties.Current);
                          // A style percentage that parses to 0, such as "0" or "0.0", writes a
                          // literal 0. Any other value, including NaN from a non-number, is scaled
                          // by 1000 and formatted with slot 4.
                          if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(!opacityNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : opacityNav.Value, "%")) == 0) {
                            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartAttributeUnchecked("val");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                          }
                          else {
                            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartAttributeUnchecked("val");
                            opacityValueNav = SyncToNavigator(opacityValueNav, graphicProperties.Current);
                            output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(!opacityValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(13)) ? "" : opacityValueNav.Value, "%")) * 1000, ParentStyleAlphaFormat(runtime)));
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else {
            // Style value exactly "0", with no shape value, writes a literal 0.
            if (string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, "0")) {
              output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
              output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
              output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
              output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
              output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
              output.WriteStartAttributeUnchecked("val");
              output.WriteStringUnchecked("0");
              output.WriteEndAttributeUnchecked();
              output.WriteEndElement();
            }
            else {
              // Style value only: "35" gives 35000, formatted with slot 5.
              if (string.Equals(tranparencyinContent, "") && !string.Equals(tranparencyinStyle, "")) {
                output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(tranparencyinStyle) * 1000, StyleAlphaFormat(runtime)));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// The decimal formats of the alpha values, one global slot (2 to 5) for each branch of WriteAlpha.
  /// </summary>
  private static double ContentAlphaFormat(XmlQueryRuntime runtime) {
    return GetDecimalFormatter(runtime, 2);
  }
  private static double ContentAndStyleAlphaFormat(XmlQueryRuntime runtime) {
    return GetDecimalFormatter(runtime, 3);
  }
  private static double ParentStyleAlphaFormat(XmlQueryRuntime runtime) {
    return GetDecimalFormatter(runtime, 4);
  }
  private static double StyleAlphaFormat(XmlQueryRuntime runtime) {
    return GetDecimalFormatter(runtime, 5);
  }
  /// <summary>
  /// Writes the a:blipFill of a bitmap fill: the picture of relationship blipId, faded by opacity
  /// when that is set, then tiled or stretched. An empty imageName writes nothing.
  /// </summary>
  private static void WriteBitmapFill(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> imageName, string blipId, string opacity, IList<XPathNavigator> repeat) {
    XmlQueryOutput output = runtime.Output;
    if (imageName.Count == 0) {
      return;
    }
    output.WriteStartElement("a", "blipFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
    // Declares the relationships prefix on a:blipFill for the r:embed attribute written below.
    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    output.WriteStartElement("a", "blip", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttributeUnchecked("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    // blipId is written as given. WriteFill builds it from the shape count or from UniqueId.
    output.WriteStringUnchecked(blipId);
    output.WriteEndAttributeUnchecked();
    if (!string.Equals(opacity, "")) {
      // The opacity percentage in thousandths, so "40" becomes 40000.
      output.WriteStartElement("a", "alphaModFix", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttributeUnchecked("amt");
      output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(opacity) * 1000));
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
    }
    // Closes a:blip before writing the tile or stretch element, which follows it as a sibling
    // inside a:blipFill.
    output.WriteEndElement();
    // ODF repeats a bitmap by default, so no repeat value tiles as well.
    if (repeat.Count == 0 || string.Equals(repeat[0].Value, "repeat")) {
      output.WriteStartElement("a", "tile", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteEndElement();
    }
    else {
      // Any first repeat value other than "repeat" stretches the picture over the whole shape
      // through an empty a:fillRect. When several values were collected, only the first counts.
      output.WriteStartElement("a", "stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartElement("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteEndElement();
      output.WriteEndElement();
    }
    output.WriteEndElement();
  }
  /// <summary>
  /// Writes the a:gradFill of the draw:gradient named by gradientName in the styles part. Linear
  /// and axial gradients get a:lin. The other styles get a:path, whose stops run from the centre
  /// outwards, so the end colour comes first there. No such gradient writes nothing.
  /// </summary>
  private static void WriteGradientFill(XmlQueryRuntime runtime, IList<XPathNavigator> gradientName, string opacity) {
    XmlQueryOutput output = runtime.Output;
    XPathNavigator lowerCaseLetters = runtime.TextRtfConstruction("abcdefghijklmnopqrstuvwxyz", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    XPathNavigator upperCaseLetters = runtime.TextRtfConstruction("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    // Scans the gradient elements (name 263) under the same two levels of the styles data source
    // that the other lookups use. Only the gradient whose name attribute (14) equals the first
    // gradient name is kept.
    foreach (XPathNavigator gradient in SelectPath(runtime, runtime.ExternalContext.GetDataSource("styles.xml", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"), 64, 1, 65, 1, 263, 13)) {
      if (gradientName.Count == 0 || !string.Equals(AttributeValue(runtime, gradient, 14, 13), gradientName[0].Value)) {
        continue;
      }
      // The start (264) and end (265) colours lose "#" and are upper-cased as in WriteFill, so
      // "#00ff00" gives "00FF00".
      string startColor = XsltFunctions.Translate(XsltFunctions.SubstringAfter(AttributeValue(runtime, gradient, 264, 13), "#"), lowerCaseLetters.Value, upperCaseLetters.Value);
      string endColor = XsltFunctions.Translate(XsltFunctions.SubstringAfter(AttributeValue(runtime, gradient, 265, 13), "#"), lowerCaseLetters.Value, upperCaseLetters.Value);
      string style = AttributeValue(runtime, gradient, 60, 13);
      // Style attribute (60) values listed here take the path branch. "radial" and "ellipsoid"
      // later map to a circle path, and "square" and "rectangular" to a rect path.
      bool isPath = string.Equals(style, "radial") || string.Equals(style, "ellipsoid") || string.Equals(style, "square") || string.Equals(style, "rectangular");
      output.WriteStartElement("a", "gradFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
      output.WriteStartElement("a", "gsLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
      if (isPath) {
        // Stop positions are in thousandths of a percent: "50000" is the middle and "100000" is
        // the far end.
        WriteGradientStop(runtime, "0", endColor, opacity);
        WriteGradientStop(runtime, "100000", startColor, opacity);
      }
      else if (string.Equals(style, "axial")) {
        WriteGradientStop(runtime, "0", startColor, opacity);
        WriteGradientStop(runtime, "50000", endColor, opacity);
        WriteGradientStop(runtime, "100000", startColor, opacity);
      }
      else {
        // Linear gradients, and any style that is missing or not listed above, get a plain
        // start-to-end pair of stops and an a:lin.
        WriteGradientStop(runtime, "0", startColor, opacity);
        WriteGradientStop(runtime, "100000", endColor, opacity);
      }
      output.WriteEndElement();
      if (isPath) {
        output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("path");
        output.WriteStringUnchecked(string.Equals(style, "radial") || string.Equals(style, "ellipsoid") ? "circle" : "rect");
        output.WriteEndAttributeUnchecked();
        // The path starts from the middle of the shape.
        output.WriteStartElement("a", "fillToRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
        foreach (string side in new string[] { "l", "t", "r", "b" }) {
          WriteAttribute(output, side, "50000");
        }
        output.WriteEndElement();
        output.WriteEndElement();
      }
      else {
        // ODF counts the angle counter-clockwise from a top-to-bottom gradient, in tenths of
        // a degree unless it ends in "deg"; DrawingML counts clockwise from left-to-right in
        // 60000ths of a degree. So "0" gives 5400000 and "900" gives 0. A missing angle is 0.
        string angle = AttributeValue(runtime, gradient, 266, 13);
        if (string.Equals(angle, "")) {
          angle = "0";
        }
        // With a "deg" suffix, the number before it is taken as degrees; otherwise the value is
        // tenths of a degree. "450" and "45deg" both give 45, and the line below turns that into
        // (90 - 45) × 60000 = 2700000. "1800" gives 180; (90 - 180) % 360 is -90 in C#, so adding
        // 360 before the second modulo yields 270 and 16200000.
        double degrees = XsltFunctions.Contains(angle, "deg") ? XsltConvert.ToDouble(XsltFunctions.SubstringBefore(angle, "deg")) : XsltConvert.ToDouble(angle) / 10;
        output.WriteStartElement("a", "lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("ang");
        // Kept within 0 to 360 degrees and rounded, as a:lin takes a whole non-negative angle.
        output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(((90 - degrees) % 360 + 360) % 360 * 60000)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
      output.WriteEndElement();
      // Gradient names are unique, so the first match is the one.
      return;
    }
  }
  /// <summary>
  /// Writes one a:gs stop of colour (hex without "#") at position, with a:alpha when opacity is set.
  /// </summary>
  private static void WriteGradientStop(XmlQueryRuntime runtime, string position, string color, string opacity) {
    XmlQueryOutput output = runtime.Output;
    output.WriteStartElement("a", "gs", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttributeUnchecked("pos");
    output.WriteStringUnchecked(position);
    output.WriteEndAttributeUnchecked();
    output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttributeUnchecked("val");
    output.WriteStringUnchecked(color);
    output.WriteEndAttributeUnchecked();
    // Opacity is written in thousandths of a percent, as in WriteBitmapFill, so "30" gives 30000.
    // It nests inside a:srgbClr, which is still open here.
    if (!string.Equals(opacity, "")) {
      output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttributeUnchecked("val");
      output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(opacity) * 1000));
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
    }
    // Closes a:srgbClr first, then a:gs.
    output.WriteEndElement();
    output.WriteEndElement();
  }
}
