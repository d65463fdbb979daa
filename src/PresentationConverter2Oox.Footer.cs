/*
 * Converts the footer frames of a presentation's styles.xml into PresentationML p:sp footer
 * placeholders, writing through the XmlQueryRuntime output as a stream of start, attribute and end
 * events. WriteFooterPlaceholder finds the pages whose name equals SMName and decides, frame by
 * frame, whether to emit a shape. It then writes the fixed non-visual part and hands the open
 * p:spPr to WritePlaceholderShapeProperties for geometry. The a:p text comes from a matching
 * footer-decl in content.xml or, failing that, from the frame's spans, with WritelocaleAtt adding
 * lang and WriteTextValue writing the text. Each helper writes into whatever element is open on
 * the shared output, so the order of opening and closing calls around them must be kept.
 */
using System;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes one p:sp footer placeholder for each frame with a "footer" attribute value on each
    /// master page in styles.xml whose attribute equals SMName. A frame with a footer field is
    /// written only when content.xml holds a footer-decl whose attribute equals footerId. A frame
    /// without one is written without that check. When nothing matches, nothing is written.
    /// </summary>
    private static void WriteFooterPlaceholder(
        XmlQueryRuntime runtime,
        XPathNavigator footerId,
        XPathNavigator SMName
    ) {
        // Every write below goes to this one runtime output, so each start call must be balanced
        // by an end call on all paths, including the early continue paths, which leave before
        // anything is opened.
        XmlQueryOutput writer=runtime.Output;
        // Reused across every frame that reaches the spPr step: CreateOrReuse refills this
        // one-item sequence instead of building a new one per call.
        XmlQueryItemSequence propertiesArgs = null;
        // Data sources are fetched by name again wherever they are needed instead of being held.
        // When styles.xml is not available, the method writes nothing at all.
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri);
        if (styles != null) {
            // These two navigators are reused across iterations. Each pass syncs them to the
            // current element before moving to an attribute, because MoveToAttribute leaves the
            // navigator on the attribute, not on the element.
            XPathNavigator pageAttribute = null;
            XPathNavigator frameAttribute = null;
            var documentStyles = new ElementContentIterator();
            // The three nested iterators walk a fixed child path from the document root down to
            // the pages, one level each, matching each level by an atomized local name and
            // namespace pair.
            documentStyles.Create(styles, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
            while (documentStyles.MoveNext()) {
                var masterStyles = new ElementContentIterator();
                masterStyles.Create(documentStyles.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext()) {
                    var masterPages = new ElementContentIterator();
                    masterPages.Create(masterStyles.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(7));
                    while (masterPages.MoveNext()) {
                        pageAttribute = SyncToNavigator(pageAttribute, masterPages.Current);
                        // A page with no such attribute is skipped, and the match is an ordinal,
                        // case-sensitive comparison with SMName. When several pages share that
                        // name, each one is processed and can add its own shapes.
                        if (pageAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7)) && string.Equals(pageAttribute.Value, SMName.Value)) {
                            var frames = new ElementContentIterator();
                            // Only direct child elements of the page are visited, so frames nested
                            // deeper inside groups or other containers are not considered.
                            frames.Create(masterPages.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(13));
                            while (frames.MoveNext()) {
                                frameAttribute = SyncToNavigator(frameAttribute, frames.Current);
                                // A frame without this attribute is skipped before any other work,
                                // and so is one whose value is not exactly "footer", with no case
                                // folding or trimming.
                                if (frameAttribute.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(24))) {
                                    if (string.Equals(frameAttribute.Value, "footer")) {
                                        // The frame counts as having a footer field when any text box
                                        // child holds a paragraph-level child with at least one
                                        // presentation:footer descendant.
                                        bool hasFooterField = false;
                                        var frameTextBoxes = new ElementContentIterator();
                                        frameTextBoxes.Create(frames.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
                                        // The flag in the loop condition ends the text-box scan
                                        // once a field is found, because the break below only
                                        // leaves the paragraph loop.
                                        while (!hasFooterField && frameTextBoxes.MoveNext()) {
                                            var frameParagraphs = new ElementContentIterator();
                                            frameParagraphs.Create(frameTextBoxes.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                            while (frameParagraphs.MoveNext()) {
                                                var footerFields = new DescendantIterator();
                                                // The false argument keeps the paragraph itself out
                                                // of the match, so only elements strictly below the
                                                // paragraph count as a footer field.
                                                footerFields.Create(frameParagraphs.Current, runtime.GetNameFilter(34), false);
                                                if (footerFields.MoveNext()) {
                                                    hasFooterField = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // Only a frame with a footer field needs a matching
                                        // footer-decl in content.xml. A frame without one gets the
                                        // placeholder regardless.
                                        if (hasFooterField) {
                                            // content.xml is fetched only for frames that hold a
                                            // footer field, so a frame without one produces output
                                            // even when content.xml is missing.
                                            XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", SlidesUri);
                                            if (content == null) {
                                                // This continue moves on to the next frame, so the
                                                // current frame produces no shape when content.xml
                                                // cannot be loaded.
                                                continue;
                                            }
                                            bool declFound = false;
                                            XPathNavigator declAttribute = null;
                                            var footerDecls = new DescendantIterator();
                                            // This searches every descendant of content.xml, not
                                            // just one slide. The first footer-decl whose attribute
                                            // equals footerId settles it.
                                            footerDecls.Create(content, runtime.GetNameFilter(18), false);
                                            while (footerDecls.MoveNext()) {
                                                declAttribute = SyncToNavigator(declAttribute, footerDecls.Current);
                                                // A footer-decl with no attribute is skipped. The
                                                // value must equal footerId.Value exactly, under the
                                                // same ordinal comparison used for page names.
                                                if (declAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(24)) && string.Equals(declAttribute.Value, footerId.Value)) {
                                                    declFound = true;
                                                    break;
                                                }
                                            }
                                            // A frame with a footer field but no matching footer-decl
                                            // produces no output.
                                            if (!declFound) {
                                                continue;
                                            }
                                        }
                                        // Reaching this point means the frame either had no footer
                                        // field, or had one with a matching footer-decl. Every
                                        // namespace declaration below is attached to p:sp and must
                                        // come before StartElementContentUnchecked, which closes
                                        // its attribute section.
                                        writer.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
                                        writer.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                        writer.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        writer.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                        writer.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                                        writer.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                                        // This declares a default namespace on p:sp. Later
                                        // elements pass explicit prefixes, so it does not change
                                        // their names.
                                        writer.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
                                        writer.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
                                        writer.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
                                        writer.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                                        writer.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
                                        writer.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                                        writer.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
                                        writer.StartElementContentUnchecked();
                                        writer.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        // The id and name are constant strings, so every p:sp this
                                        // method writes carries id 16361 and the same name,
                                        // however many frames match.
                                        writer.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteStartAttributeUnchecked("id");
                                        writer.WriteStringUnchecked("16361");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.WriteStartAttributeUnchecked("name");
                                        writer.WriteStringUnchecked("Footer Placeholder 5");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.StartElementContentUnchecked();
                                        writer.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        writer.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        // noGrp is set to "1" on a:spLocks, the shape's lock
                                        // element.
                                        writer.WriteStartAttributeUnchecked("noGrp");
                                        writer.WriteStringUnchecked("1");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.StartElementContentUnchecked();
                                        writer.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        writer.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        // The placeholder type, size and index are fixed here and
                                        // do not depend on the source frame.
                                        writer.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteStartAttributeUnchecked("type");
                                        writer.WriteStringUnchecked("ftr");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.WriteStartAttributeUnchecked("sz");
                                        writer.WriteStringUnchecked("quarter");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.WriteStartAttributeUnchecked("idx");
                                        writer.WriteStringUnchecked("11");
                                        writer.WriteEndAttributeUnchecked();
                                        writer.StartElementContentUnchecked();
                                        writer.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        // spPr is always written. It stays empty unless a
                                        // footer-decl matches footerId, and only the first such
                                        // match writes the properties.
                                        writer.WriteStartElement("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        {
                                            // Unlike the check above, this lookup runs for every
                                            // emitted frame, including those without a footer
                                            // field. A missing content.xml leaves p:spPr empty.
                                            XPathNavigator propertiesContent = runtime.ExternalContext.GetDataSource("content.xml", SlidesUri);
                                            if (propertiesContent != null) {
                                                XPathNavigator propertyDeclAttribute = null;
                                                var propertyDecls = new DescendantIterator();
                                                propertyDecls.Create(propertiesContent, runtime.GetNameFilter(18), false);
                                                while (propertyDecls.MoveNext()) {
                                                    propertyDeclAttribute = SyncToNavigator(propertyDeclAttribute, propertyDecls.Current);
                                                    if (propertyDeclAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(24)) && string.Equals(propertyDeclAttribute.Value, footerId.Value)) {
                                                        // The single item is an empty string, so
                                                        // WritePlaceholderShapeProperties receives "" as the
                                                        // master-page name and searches every page, not only
                                                        // the one named SMName. For example, when page A
                                                        // comes before SMName page B in styles.xml and both
                                                        // hold a footer-class frame, the geometry comes from
                                                        // A's frame.
                                                        propertiesArgs = XmlQueryItemSequence.CreateOrReuse(propertiesArgs, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                                        WritePlaceholderShapeProperties(runtime, "footer", propertiesArgs);
                                                        // Stopping at the first matching footer-decl keeps
                                                        // p:spPr to at most one xfrm/prstGeom pair, even
                                                        // when content.xml holds several declarations with
                                                        // this footerId.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Closes p:spPr, which was opened with the checked
                                        // WriteStartElement.
                                        writer.WriteEndElement();
                                        writer.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        // a:bodyPr and a:lstStyle are written as empty elements,
                                        // each opened and closed with no attributes.
                                        writer.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        writer.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        writer.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        writer.StartElementContentUnchecked();
                                        writer.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        // a:p is opened with the checked writer because what
                                        // follows it depends on the branches below: runs, an empty
                                        // a:endParaRPr, or nothing at all.
                                        writer.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        // The styles.xml walk is repeated to see whether any page
                                        // named SMName holds a frame marked "footer". When no such
                                        // frame is found, a:p is left empty.
                                        bool hasFooterPlaceholder = false;
                                        XPathNavigator checkStyles = runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri);
                                        if (checkStyles != null) {
                                            XPathNavigator checkPageAttribute = null;
                                            XPathNavigator checkFrameAttribute = null;
                                            var checkDocumentStyles = new ElementContentIterator();
                                            checkDocumentStyles.Create(checkStyles, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
                                            // Each level tests the flag, so finding one footer
                                            // frame ends all four loops. The break below only
                                            // leaves the frame loop.
                                            while (!hasFooterPlaceholder && checkDocumentStyles.MoveNext()) {
                                                var checkMasterStyles = new ElementContentIterator();
                                                checkMasterStyles.Create(checkDocumentStyles.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                                                while (!hasFooterPlaceholder && checkMasterStyles.MoveNext()) {
                                                    var checkMasterPages = new ElementContentIterator();
                                                    checkMasterPages.Create(checkMasterStyles.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(7));
                                                    while (!hasFooterPlaceholder && checkMasterPages.MoveNext()) {
                                                        checkPageAttribute = SyncToNavigator(checkPageAttribute, checkMasterPages.Current);
                                                        if (checkPageAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7)) && string.Equals(checkPageAttribute.Value, SMName.Value)) {
                                                            var checkFrames = new ElementContentIterator();
                                                            checkFrames.Create(checkMasterPages.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(13));
                                                            while (checkFrames.MoveNext()) {
                                                                checkFrameAttribute = SyncToNavigator(checkFrameAttribute, checkFrames.Current);
                                                                // This uses the same name pair and the same exact
                                                                // "footer" comparison as the outer scan, so both
                                                                // scans treat the same frames as footer frames.
                                                                if (checkFrameAttribute.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(24)) && string.Equals(checkFrameAttribute.Value, "footer")) {
                                                                    hasFooterPlaceholder = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // When styles.xml cannot be loaded again,
                                        // hasFooterPlaceholder stays false and a:p is closed with
                                        // no content.
                                        if (hasFooterPlaceholder) {
                                            XPathNavigator textStyles = runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri);
                                            if (textStyles != null) {
                                                XPathNavigator textPageAttribute = null;
                                                XPathNavigator textFrameAttribute = null;
                                                XPathNavigator textDeclAttribute = null;
                                                XPathNavigator valueDeclAttribute = null;
                                                XPathNavigator spanAttribute = null;
                                                var textDocumentStyles = new ElementContentIterator();
                                                textDocumentStyles.Create(textStyles, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
                                                // This walk visits every footer frame on every page
                                                // named SMName, not just the frame that produced the
                                                // current p:sp. With two footer frames, each of the
                                                // two shapes gets a paragraph holding text for both
                                                // frames.
                                                while (textDocumentStyles.MoveNext()) {
                                                    var textMasterStyles = new ElementContentIterator();
                                                    textMasterStyles.Create(textDocumentStyles.Current, runtime.GetAtomizedName(8), runtime.GetAtomizedName(1));
                                                    while (textMasterStyles.MoveNext()) {
                                                        var textMasterPages = new ElementContentIterator();
                                                        textMasterPages.Create(textMasterStyles.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(7));
                                                        while (textMasterPages.MoveNext()) {
                                                            textPageAttribute = SyncToNavigator(textPageAttribute, textMasterPages.Current);
                                                            if (textPageAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7)) && string.Equals(textPageAttribute.Value, SMName.Value)) {
                                                                var textFrames = new ElementContentIterator();
                                                                textFrames.Create(textMasterPages.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(13));
                                                                while (textFrames.MoveNext()) {
                                                                    textFrameAttribute = SyncToNavigator(textFrameAttribute, textFrames.Current);
                                                                    if (textFrameAttribute.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(24))) {
                                                                        if (string.Equals(textFrameAttribute.Value, "footer")) {
                                                                            // Content text takes priority. When a footer-decl
                                                                            // matches footerId, its text is used and the frame's
                                                                            // own spans are ignored.
                                                                            bool textDeclFound = false;
                                                                            // A missing content.xml leaves textDeclFound false,
                                                                            // so the text falls back to the frame's spans.
                                                                            XPathNavigator textContent = runtime.ExternalContext.GetDataSource("content.xml", SlidesUri);
                                                                            if (textContent != null) {
                                                                                var textDecls = new DescendantIterator();
                                                                                textDecls.Create(textContent, runtime.GetNameFilter(18), false);
                                                                                while (textDecls.MoveNext()) {
                                                                                    textDeclAttribute = SyncToNavigator(textDeclAttribute, textDecls.Current);
                                                                                    // This is the same footerId test as before, using
                                                                                    // its own navigator so that the earlier navigators
                                                                                    // are not moved.
                                                                                    if (textDeclAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(24)) && string.Equals(textDeclAttribute.Value, footerId.Value)) {
                                                                                        textDeclFound = true;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                            // With no matching footer-decl, the text comes
                                                                            // from span elements in the frame's paragraphs.
                                                                            if (!textDeclFound) {
                                                                                // This first pass only detects whether any span
                                                                                // exists. The runs are written in a second pass,
                                                                                // because the choice between an empty endParaRPr and
                                                                                // runs has to be made before writing.
                                                                                bool hasSpans = false;
                                                                                var footerTextBoxes = new ElementContentIterator();
                                                                                footerTextBoxes.Create(textFrames.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
                                                                                // The flag stops the text-box loop, because the
                                                                                // break below only leaves the paragraph loop.
                                                                                while (!hasSpans && footerTextBoxes.MoveNext()) {
                                                                                    var footerParagraphs = new ElementContentIterator();
                                                                                    footerParagraphs.Create(footerTextBoxes.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                                    while (footerParagraphs.MoveNext()) {
                                                                                        var footerSpans = new ElementContentIterator();
                                                                                        // Only spans that are direct children of a paragraph
                                                                                        // are counted. A span nested inside another element
                                                                                        // of the paragraph does not set the flag.
                                                                                        footerSpans.Create(footerParagraphs.Current, runtime.GetAtomizedName(110), runtime.GetAtomizedName(35));
                                                                                        if (footerSpans.MoveNext()) {
                                                                                            hasSpans = true;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                // With no spans, the paragraph gets just an
                                                                                // a:endParaRPr with no attributes, unlike the other
                                                                                // two branches, which add dirty="0".
                                                                                if (!hasSpans) {
                                                                                    writer.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                    writer.WriteEndElement();
                                                                                } else {
                                                                                    // Runs are emitted in document order, text box by
                                                                                    // text box, paragraph by paragraph. Each
                                                                                    // direct-child span becomes exactly one a:r.
                                                                                    var runTextBoxes = new ElementContentIterator();
                                                                                    runTextBoxes.Create(textFrames.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
                                                                                    while (runTextBoxes.MoveNext()) {
                                                                                        var runParagraphs = new ElementContentIterator();
                                                                                        runParagraphs.Create(runTextBoxes.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                                        while (runParagraphs.MoveNext()) {
                                                                                            var spans = new ElementContentIterator();
                                                                                            spans.Create(runParagraphs.Current, runtime.GetAtomizedName(110), runtime.GetAtomizedName(35));
                                                                                            while (spans.MoveNext()) {
                                                                                                // a:rPr is opened with the checked writer, because
                                                                                                // WritelocaleAtt may add a lang attribute to it.
                                                                                                // That must happen before a:rPr is closed or given
                                                                                                // any content.
                                                                                                writer.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                                writer.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                                writer.WriteStartAttributeUnchecked("dirty");
                                                                                                writer.WriteStringUnchecked("0");
                                                                                                writer.WriteEndAttributeUnchecked();
                                                                                                writer.WriteStartAttributeUnchecked("smtClean");
                                                                                                writer.WriteStringUnchecked("0");
                                                                                                writer.WriteEndAttributeUnchecked();
                                                                                                {
                                                                                                    spanAttribute = SyncToNavigator(spanAttribute, spans.Current);
                                                                                                    // TextRtfConstruction wraps the style-name string as
                                                                                                    // a text node for WritelocaleAtt. A span without the
                                                                                                    // attribute yields "", which skips the lang lookup.
                                                                                                    XPathNavigator spanStyleName = runtime.TextRtfConstruction(spanAttribute.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35)) ? spanAttribute.Value : "", SlidesUri);
                                                                                                    // An empty style name is never looked up, so that
                                                                                                    // span's a:rPr carries only dirty and smtClean.
                                                                                                    if (!string.Equals(spanStyleName.Value, "")) {
                                                                                                        WritelocaleAtt(runtime, spanStyleName, "", "", "");
                                                                                                    }
                                                                                                }
                                                                                                writer.WriteEndElement();
                                                                                                writer.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                                // The span element is passed whole, so
                                                                                                // WriteTextValue recurses into its children: nested
                                                                                                // text, space and tab elements all land in this one
                                                                                                // a:t.
                                                                                                WriteTextValue(runtime, spans.Current);
                                                                                                writer.WriteEndElement();
                                                                                                writer.WriteEndElement();
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    // After the runs, a closing a:endParaRPr with
                                                                                    // dirty="0" ends the paragraph.
                                                                                    writer.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                    writer.WriteStartAttributeUnchecked("dirty");
                                                                                    writer.WriteStringUnchecked("0");
                                                                                    writer.WriteEndAttributeUnchecked();
                                                                                    writer.WriteEndElement();
                                                                                }
                                                                            } else {
                                                                                // Declaration text produces exactly one run, however
                                                                                // many footer-decls match. The frame's own spans are
                                                                                // not read in this branch.
                                                                                writer.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                writer.StartElementContentUnchecked();
                                                                                writer.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                writer.WriteStartAttributeUnchecked("dirty");
                                                                                writer.WriteStringUnchecked("0");
                                                                                writer.WriteEndAttributeUnchecked();
                                                                                writer.WriteStartAttributeUnchecked("smtClean");
                                                                                writer.WriteStringUnchecked("0");
                                                                                writer.WriteEndAttributeUnchecked();
                                                                                writer.StartElementContentUnchecked();
                                                                                writer.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                // Every footer-decl whose attribute equals
                                                                                // footerId appends to this one a:t. The loop does
                                                                                // not stop at the first match.
                                                                                writer.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                XPathNavigator valueContent = runtime.ExternalContext.GetDataSource("content.xml", SlidesUri);
                                                                                if (valueContent != null) {
                                                                                    var valueDecls = new DescendantIterator();
                                                                                    valueDecls.Create(valueContent, runtime.GetNameFilter(18), false);
                                                                                    // A missing content.xml leaves the a:t empty but
                                                                                    // still written.
                                                                                    while (valueDecls.MoveNext()) {
                                                                                        valueDeclAttribute = SyncToNavigator(valueDeclAttribute, valueDecls.Current);
                                                                                        if (valueDeclAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(24)) && string.Equals(valueDeclAttribute.Value, footerId.Value)) {
                                                                                            // Value is the XPath string value of the whole
                                                                                            // footer-decl, so the text of all its descendants is
                                                                                            // joined with no separators. For example, paragraphs
                                                                                            // "Page" and "1" become "Page1".
                                                                                            writer.WriteString(valueDecls.Current.Value);
                                                                                        }
                                                                                    }
                                                                                }
                                                                                // These close a:t and then a:r, in that order,
                                                                                // before the end-paragraph properties.
                                                                                writer.WriteEndElement();
                                                                                writer.WriteEndElement();
                                                                                writer.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                                writer.WriteStartAttributeUnchecked("dirty");
                                                                                writer.WriteStringUnchecked("0");
                                                                                writer.WriteEndAttributeUnchecked();
                                                                                writer.StartElementContentUnchecked();
                                                                                writer.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Closes a:p, then p:txBody, then p:sp. p:sp was opened
                                        // with the checked writer, so the final WriteEndElement
                                        // resolves its name from the writer's state.
                                        writer.WriteEndElement();
                                        writer.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes a:xfrm and a rectangle a:prstGeom into the open p:spPr, from the first frame with
    /// that placeholder class on the master page named masterName[0] in styles.xml (on any master
    /// page when the name is ""). When there is no such frame, nothing is written.
    /// </summary>
    private static void WritePlaceholderShapeProperties(XmlQueryRuntime runtime, string placeholderClass, System.Collections.Generic.IList<XPathItem> masterName) {
        // The caller must have p:spPr open, because a:xfrm and a:prstGeom are written straight
        // into the current element.
        XmlQueryOutput output = runtime.Output;
        // The index pairs name the same path, level by level, as the loops in
        // WriteFooterPlaceholder, so the candidate pages are the same elements.
        foreach (XPathNavigator masterPage in SelectPath(runtime, runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri), 64, 1, 8, 1, 6, 7)) {
            // masterName must hold at least one item, since index 0 is read for every page. An
            // empty name turns off the page filter, which is what the footer caller relies on when
            // it passes "".
            if (!string.Equals(masterName[0].Value, "") && !string.Equals(AttributeValue(runtime, masterPage, 14, 7), masterName[0].Value)) {
                continue;
            }
            foreach (XPathNavigator frame in SelectPath(runtime, masterPage, 20, 13)) {
                // The class comparison is exact and ordinal. Frames with another class or no class
                // are passed over, so the search continues on later pages.
                if (string.Equals(AttributeValue(runtime, frame, 143, 24), placeholderClass)) {
                    output.WriteStartElement("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    // The offset and extent are written from the frame inside a:xfrm. The geometry
                    // is then fixed to a rectangle with an empty adjustment list.
                    WriteOffsetAndExtent(runtime, frame);
                    output.WriteEndElement();
                    output.WriteStartElement("a", "prstGeom", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    WriteAttribute(output, "prst", "rect");
                    WriteEmptyElement(output, "a", "avLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteEndElement();
                    // The return ends both loops after the first matching frame in document order,
                    // so later matches, even on other pages, are ignored.
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Writes a lang attribute on the open a:rPr, "ll-CC" or just "ll", from the text properties of
    /// the style named by styleName (styles.xml first, then content.xml). When that style has no
    /// language, nothing is written. The three strings are not read.
    /// </summary>
    private static void WritelocaleAtt(XmlQueryRuntime runtime, XPathNavigator styleName, string unused1, string unused2, string unused3) {
        // The caller must still be inside the a:rPr start tag, because this method adds an
        // attribute to it.
        XmlQueryOutput output = runtime.Output;
        // When no style with this name is found, the method returns without writing, and the run
        // keeps only its other attributes.
        XPathNavigator style = FindStyle(runtime, styleName.Value, "styles.xml", "content.xml");
        if (style == null) {
            return;
        }
        XPathNavigator language = null;
        XPathNavigator country = null;
        // The iterator is a struct. Create fully initializes it from the style element, so
        // default(...) just provides storage.
        ElementContentIterator textProperties = default(ElementContentIterator);
        textProperties.Create(style, runtime.GetAtomizedName(107), runtime.GetAtomizedName(7));
        // Only direct child elements of the style with the text-properties name pair are visited,
        // in document order.
        while (textProperties.MoveNext()) {
            language = SyncToNavigator(language, textProperties.Current);
            // Text properties without a language attribute are skipped, so a later sibling that
            // has one can still supply the value.
            if (!language.MoveToAttribute(runtime.GetAtomizedName(172), runtime.GetAtomizedName(7))) {
                continue;
            }
            // A separate navigator is synced for the country, so that reading it does not move the
            // language navigator off its attribute.
            country = SyncToNavigator(country, textProperties.Current);
            output.WriteStartAttributeLocalName("lang");
            // For example, language "en" with country "US" gives lang="en-US", while language "fr"
            // with no country attribute gives lang="fr".
            output.WriteStringUnchecked(country.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(7)) ? language.Value + "-" + country.Value : language.Value);
            output.WriteEndAttribute();
            // Only the first text-properties element that has a language contributes, so at most
            // one lang attribute is written per call.
            return;
        }
    }

    /// <summary>
    /// Writes the node's text into the open a:t: text as it is, text:s as text:c spaces (one by
    /// default), text:tab as a tab, and any other element by the text of its children.
    /// </summary>
    private static void WriteTextValue(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator spaceCount = null;
        // Text and both kinds of whitespace nodes are written verbatim, so spacing inside the
        // source text is kept.
        if (node.NodeType == XPathNodeType.Text || node.NodeType == XPathNodeType.SignificantWhitespace || node.NodeType == XPathNodeType.Whitespace) {
            output.WriteString(node.Value);
        } else if (node.NodeType != XPathNodeType.Element) {
            // Other node kinds, such as comments and processing instructions, add nothing to the
            // output.
            return;
        } else if (node.NamespaceURI == runtime.GetAtomizedName(35) && node.LocalName == runtime.GetAtomizedName(283)) {
            spaceCount = SyncToNavigator(spaceCount, node);
            // The count attribute is read as an XPath number and cast to int, which truncates it:
            // "3" gives three spaces, "2.7" gives two, and a missing attribute gives one.
            output.WriteString(new string(' ', spaceCount.MoveToAttribute(runtime.GetAtomizedName(284), runtime.GetAtomizedName(35)) ? (int)XsltConvert.ToDouble(spaceCount.Value) : 1));
        } else if (node.NamespaceURI == runtime.GetAtomizedName(35) && node.LocalName == runtime.GetAtomizedName(285)) {
            output.WriteString("\t");
        } else {
            // Other elements are handled by walking all their child nodes, text included, and
            // recursing. For example, a span holding "A", a space element with count 2, and "B"
            // writes "A  B".
            ContentIterator children = default(ContentIterator);
            children.Create(node);
            while (children.MoveNext()) {
                WriteTextValue(runtime, children.Current);
            }
        }
    }
}
