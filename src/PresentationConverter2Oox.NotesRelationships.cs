public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes a package relationships document for one notes slide. It has two entries with fixed
    /// ids: rId2 links to the slide numbered by slideNo, and rId1 links to the single notes master.
    /// Output goes straight to the runtime's writer, so the calls must stay in open, attributes,
    /// content, close order.
    /// </summary>
    private static void WriteNotesSlideRelationships(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator root, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> slideNo) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        // These prefix declarations go on the root only; every element written below uses the
        // default relationships namespace and no prefix.
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        // Closes the root start tag. All namespace declarations must come before this call, and
        // the child elements after it.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // The number is the string value of slideNo, so an item "3" gives ../slides/slide3.xml,
        // relative to the notes slide's folder.
        output.WriteStringUnchecked(string.Concat("../slides/slide", System.Xml.Xsl.Runtime.XsltConvert.ToString(slideNo), ".xml"));
        output.WriteEndAttributeUnchecked();
        // Ends the start tag with no content, so the Relationship is written as an empty element
        // that carries only its attributes.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/notesMaster");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // The target is always the first notes master, whichever slide is passed in.
        output.WriteStringUnchecked("../notesMasters/notesMaster1.xml");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        // Closes the Relationships root opened by the checked WriteStartElement at the top.
        output.WriteEndElement();
    }
}
