public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes the unit suffix found in the first value, or nothing when no listed unit occurs in
    /// it. The tests match substrings, and the first match wins, so "2.5cm" gives "cm".
    /// </summary>
    private static void GetUnit(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> values) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // An empty sequence becomes "", which contains none of the units, so nothing is written.
        string length = values.Count == 0 ? "" : values[0].Value;
        // "cm" has to be tested before "m", since every value holding "cm" also holds "m".
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "cm"))
            output.WriteStringUnchecked("cm");
        else {
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "pt"))
                output.WriteStringUnchecked("pt");
            else {
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "in"))
                    output.WriteStringUnchecked("in");
                else {
                    // "mm" has to be tested before "m" for the same reason; moving the "m" test
                    // higher would turn "10mm" into "m".
                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "mm"))
                        output.WriteStringUnchecked("mm");
                    else {
                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "m"))
                            output.WriteStringUnchecked("m");
                        else {
                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "km"))
                                output.WriteStringUnchecked("km");
                            else {
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "mi"))
                                    output.WriteStringUnchecked("mi");
                                else {
                                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "ft"))
                                        output.WriteStringUnchecked("ft");
                                    else {
                                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "em"))
                                            output.WriteStringUnchecked("em");
                                        else {
                                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "px"))
                                                output.WriteStringUnchecked("px");
                                            else {
                                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "pc"))
                                                    output.WriteStringUnchecked("pc");
                                                else {
                                                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(length, "ex"))
                                                        output.WriteStringUnchecked("ex"); } } } } } } } } } } } }
    /// <summary>
    /// Writes p:grpSpPr with an a:xfrm holding off, ext, chOff and chExt. All eight attributes take
    /// the same geometry text.
    /// </summary>
    private static void WriteGroupShapeProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, string innerGrp) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // Namespace declarations are accepted only before StartElementContentUnchecked, so they
        // must stay above it.
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Output goes to a result tree fragment until EndRtfConstruction hands the element writer
        // back. Nothing may be written to the element between these two calls.
        runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        GetGroupMemberGeometry(runtime, context, "");
        System.Xml.XPath.XPathNavigator geometry = runtime.EndRtfConstruction(out output);
        output.WriteStartElement("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        // The value is a token string, not a number: innerGrp, then a marker naming the field,
        // then "@" and the geometry text. With innerGrp "" and geometry "G" this gives
        // "group-svgXYWidthHeight:onlyX@G".
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyX@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyY@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyCX@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyCY@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        // Element content must be started after the last attribute before the element can be
        // closed.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyChX@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyChY@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyChCX@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(innerGrp + "group-svgXYWidthHeight:onlyChCY@" + geometry.Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes p:grpSpPr.
        output.WriteEndElement(); } }
