public static partial class PresentationConverter2Oox {
    private static void GetUnit(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> values) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        int cmIndex = -1;
        cmIndex++;
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(cmIndex >= values.Count ? "" : values[cmIndex].Value, "cm"))
            output.WriteStringUnchecked("cm");
        else {
            int ptIndex = -1;
            ptIndex++;
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(ptIndex >= values.Count ? "" : values[ptIndex].Value, "pt"))
                output.WriteStringUnchecked("pt");
            else {
                int inIndex = -1;
                inIndex++;
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(inIndex >= values.Count ? "" : values[inIndex].Value, "in"))
                    output.WriteStringUnchecked("in");
                else {
                    int mmIndex = -1;
                    mmIndex++;
                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(mmIndex >= values.Count ? "" : values[mmIndex].Value, "mm"))
                        output.WriteStringUnchecked("mm");
                    else {
                        int mIndex = -1;
                        mIndex++;
                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(mIndex >= values.Count ? "" : values[mIndex].Value, "m"))
                            output.WriteStringUnchecked("m");
                        else {
                            int kmIndex = -1;
                            kmIndex++;
                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(kmIndex >= values.Count ? "" : values[kmIndex].Value, "km"))
                                output.WriteStringUnchecked("km");
                            else {
                                int miIndex = -1;
                                miIndex++;
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(miIndex >= values.Count ? "" : values[miIndex].Value, "mi"))
                                    output.WriteStringUnchecked("mi");
                                else {
                                    int ftIndex = -1;
                                    ftIndex++;
                                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(ftIndex >= values.Count ? "" : values[ftIndex].Value, "ft"))
                                        output.WriteStringUnchecked("ft");
                                    else {
                                        int emIndex = -1;
                                        emIndex++;
                                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(emIndex >= values.Count ? "" : values[emIndex].Value, "em"))
                                            output.WriteStringUnchecked("em");
                                        else {
                                            int pxIndex = -1;
                                            pxIndex++;
                                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(pxIndex >= values.Count ? "" : values[pxIndex].Value, "px"))
                                                output.WriteStringUnchecked("px");
                                            else {
                                                int pcIndex = -1;
                                                pcIndex++;
                                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(pcIndex >= values.Count ? "" : values[pcIndex].Value, "pc"))
                                                    output.WriteStringUnchecked("pc");
                                                else {
                                                    int exIndex = -1;
                                                    exIndex++;
                                                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(exIndex >= values.Count ? "" : values[exIndex].Value, "ex"))
                                                        output.WriteStringUnchecked("ex"); } } } } } } } } } } } }
    private static void WriteGroupShapeProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, string innerGrp) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        GetGroupMemberGeometry(runtime, context, "");
        System.Xml.XPath.XPathNavigator geometry = runtime.EndRtfConstruction(out output);
        output.WriteStartElement("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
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
        output.WriteEndElement(); } }
