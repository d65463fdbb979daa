/*
 * Writes the DrawingML bullet properties for one paragraph level, using list styles read from the
 * "content.xml" data source. It walks every matching element of that document and keeps those
 * whose attribute value equals listId. For each kept element it writes a bullet colour, an
 * optional size, an optional font, a bullet character and a numbering or no-bullet element, in
 * that order, to the shared runtime.Output. It finds these values with helpers that search the
 * element's list-level style children for one whose level attribute numerically equals level.
 * FindBulletAttribute looks on text-properties children of those styles, and
 * FindListStyleAttribute looks on the style itself. The Get* wrappers turn a miss into an empty
 * string, and CollectNumberStyleAttributes gathers the prefixes and suffixes that
 * WriteAutonumberScheme turns into a numbering type name.
 */
#pragma warning disable 162, 219, 414
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Schema;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.XPath;

    public static partial class PresentationConverter2Oox {


        /// <summary>
        /// Emits its elements straight into runtime.Output at the writer's current position, so the
        /// caller must have an open element to receive them. If several elements match listId, each
        /// one writes its own full set of bullet elements.
        /// </summary>
        private static void WriteBulletProperties(XmlQueryRuntime runtime, IList<XPathItem> listId, double level, IList<XPathItem> masterPageName) {
            XmlQueryOutput output = runtime.Output;
            // If the data source cannot be resolved and null comes back, the method writes nothing
            // at all.
            XPathNavigator content = runtime.ExternalContext.GetDataSource(@"content.xml", @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (content != null) {
                DescendantIterator elements = default(DescendantIterator);
                XmlQueryNodeSequence styleNames = default(XmlQueryNodeSequence);
                XPathNavigator styleName = default(XPathNavigator);
                // The final false means the walk covers the descendants of the document node in
                // document order, but not the node itself.
                elements.Create(content, runtime.GetNameFilter(13), false);
                while (elements.MoveNext()) {
                    double equalOperator = 0d;
                    // The sequence is emptied and reused on each pass, so only the current
                    // element's attribute takes part in the comparison.
                    styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
                    // The attribute lookup below moves styleName, so it is resynced to the current
                    // element on every pass before it is used.
                    styleName = SyncToNavigator(styleName, elements.Current);
                    if (styleName.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7))) {
                        styleNames.AddClone(styleName);
                    }
                    // This is an XPath general comparison: it is true when some value in
                    // styleNames equals some value in listId. An element without the attribute
                    // leaves styleNames empty and can never match.
                    if (runtime.XsltFunctions.EqualityOperator(equalOperator, styleNames, listId)) {
                        // All later lookups for this paragraph level start from this matched
                        // element.
                        XPathNavigator element = elements.Current;

                        // The colour branch always writes exactly one element. It writes buClr
                        // with an RGB value when a colour attribute is found at this level, buClr
                        // with windowText when the other attribute is exactly "true", and buClrTx
                        // otherwise.
                        if (FindBulletAttribute(runtime, element, level, 162, 98, null) != null) {
                            // The same namespace declarations are repeated on every element
                            // written here. They must come right after WriteStartElement and
                            // before any attribute or content.
                            output.WriteStartElement(@"a", @"buClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                            // Closes the buClr start tag so that srgbClr can be written as its
                            // child.
                            output.StartElementContentUnchecked();
                            output.WriteStartElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartAttributeUnchecked(@"val");
                            string color = GetBulletAttributeValue(runtime, element, level, 162, 98);
                            // XPath substring-after keeps only the text after the first "#", so
                            // "#1F497D" becomes "1F497D". A value without "#" gives an empty val.
                            output.WriteStringUnchecked(XsltFunctions.SubstringAfter(color, @"#"));
                            output.WriteEndAttributeUnchecked();
                            // Ends the srgbClr start tag after its single attribute. The next call
                            // then closes srgbClr as an empty element.
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            // Closes buClr, which was opened with the checked WriteStartElement.
                            output.WriteEndElement();
                        } else if (FindBulletAttribute(runtime, element, level, 164, 7, "true") != null) {
                            output.WriteStartElement(@"a", @"buClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                            output.StartElementContentUnchecked();
                            output.WriteStartElementUnchecked(@"a", @"sysClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartAttributeUnchecked(@"val");
                            output.WriteStringUnchecked(@"windowText");
                            output.WriteEndAttributeUnchecked();
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"sysClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteEndElement();
                        } else {
                            // buClrTx has no attributes or children, so it is closed right after
                            // its namespace declarations.
                            output.WriteStartElement(@"a", @"buClrTx", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                            output.WriteEndElement();
                        }

                        // Without a size attribute at this level no buSzPct is written. With one,
                        // exactly one of the two outer branches below runs, because one tests the
                        // text before "%" against "100" and the other tests for inequality.
                        if (FindBulletAttribute(runtime, element, level, 108, 98, null) != null) {
                            string relativeSize = GetBulletAttributeValue(runtime, element, level, 108, 98);
                            // A size other than exactly "100" is mapped by the two checks below.
                            // For example, "150%" gives 150000, "25%" gives 25000 and "10%" is
                            // raised to 25000. A value without "%" becomes an empty string, reads
                            // as NaN, fails both comparisons and writes nothing.
                            if (!string.Equals(XsltFunctions.SubstringBefore(relativeSize, @"%"), "100")) {
                                relativeSize = GetBulletAttributeValue(runtime, element, level, 108, 98);
                                if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(relativeSize, @"%")) >= 25d) {
                                    output.WriteStartElement(@"a", @"buSzPct", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                    // buSzPct has no content, so the attribute follows the
                                    // declarations directly and no StartElementContent call is
                                    // needed.
                                    output.WriteStartAttributeUnchecked(@"val");
                                    relativeSize = GetBulletAttributeValue(runtime, element, level, 108, 98);
                                    // The percentage times 1000 gives the buSzPct unit, so "50%"
                                    // becomes 50000. It is formatted with FormatNumberStatic
                                    // rather than plain ToString so the number text follows the
                                    // format returned by BulletSizeFormat.
                                    output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(relativeSize, @"%")) * 1000d, BulletSizeFormat(runtime)));
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                }
                                // The two tests read the same value and use >= 25 and < 25, so for
                                // a numeric value exactly one buSzPct is written.
                                relativeSize = GetBulletAttributeValue(runtime, element, level, 108, 98);
                                if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(relativeSize, @"%")) < 25d) {
                                    output.WriteStartElement(@"a", @"buSzPct", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                    output.WriteStartAttributeUnchecked(@"val");
                                    // The fixed text replaces the computed value, so any size
                                    // under 25% always comes out as the same floor.
                                    output.WriteStringUnchecked(@"25000");
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                }
                            }
                            // The exact "100" case is written as fixed text and skips number
                            // formatting. A text such as "100.0" is not equal to "100" and goes
                            // through the formatted path above instead.
                            relativeSize = GetBulletAttributeValue(runtime, element, level, 108, 98);
                            if (string.Equals(XsltFunctions.SubstringBefore(relativeSize, @"%"), "100")) {
                                output.WriteStartElement(@"a", @"buSzPct", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked(@"100000");
                                output.WriteEndAttributeUnchecked();
                                output.WriteEndElement();
                            }
                        }

                        // The counter is shared by all styles at this level, and the outer loop
                        // below also reads it to stop early.
                        int propertiesCount = 0;
                        ElementContentIterator fontStyles = default(ElementContentIterator);
                        ElementContentIterator fontProperties = default(ElementContentIterator);
                        XPathNavigator fontLevel = default(XPathNavigator);
                        XPathNavigator fontName = default(XPathNavigator);
                        // This repeats the level search of FindBulletAttribute inline. If the
                        // first text-properties child has no font attribute, no buFont is written,
                        // even when a later child or style has one.
                        fontStyles.Create(element, runtime.GetAtomizedName(160), runtime.GetAtomizedName(35));
                        while (fontStyles.MoveNext()) {
                            fontLevel = SyncToNavigator(fontLevel, fontStyles.Current);
                            // The level is compared as a number, so "2" and "2.0" both match level
                            // 2. A style without the level attribute is skipped.
                            if (!fontLevel.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(35)) || XsltConvert.ToDouble(fontLevel.Value) != level) {
                                continue;
                            }
                            // If a style at this level has no text-properties child, the counter
                            // stays at 0 and the next style at the same level is tried.
                            fontProperties.Create(fontStyles.Current, runtime.GetAtomizedName(107), runtime.GetAtomizedName(7));
                            while (fontProperties.MoveNext()) {
                                propertiesCount++;
                                // Only the first text-properties child of the first list-level
                                // style at this level is used, so at most one buFont is written
                                // even if several such children or styles match.
                                if (propertiesCount > 1) {
                                    break;
                                }
                                fontName = SyncToNavigator(fontName, fontProperties.Current);
                                if (fontName.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(98))) {
                                    output.WriteStartElement(@"a", @"buFont", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                    output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                    output.WriteStartAttributeUnchecked(@"typeface");
                                    // The attribute text is copied as it is into typeface.
                                    output.WriteStringUnchecked(fontName.Value);
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                }
                            }
                            // Stops the outer loop as well once a second child has been seen, so
                            // later styles at the same level cannot add another buFont.
                            if (propertiesCount > 1) {
                                break;
                            }
                        }

                        // A separate iterator is used so the font loop's iterator state does not
                        // affect this existence check.
                        ElementContentIterator bulletStyles = default(ElementContentIterator);
                        bulletStyles.Create(element, runtime.GetAtomizedName(160), runtime.GetAtomizedName(35));
                        // FindListStyleAttribute is asked for the same attribute that holds the
                        // level. This is true when any style of this kind exists at this level,
                        // whatever its other attributes are.
                        if (bulletStyles.MoveNext() && FindListStyleAttribute(runtime, element, 160, level, 161, 35, null) != null) {
                            output.WriteStartElement(@"a", @"buChar", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                            output.WriteStartAttributeUnchecked(@"char");
                            // The character is read from the first style at this level. If that
                            // style lacks the attribute, char is written as an empty string.
                            output.WriteStringUnchecked(GetListStyleAttributeValue(runtime, element, 160, level, 166, 35));
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }

                        // The number-style checks run after the bullet-character check and do not
                        // depend on its outcome.
                        ElementContentIterator numberStyles = default(ElementContentIterator);
                        numberStyles.Create(element, runtime.GetAtomizedName(163), runtime.GetAtomizedName(35));
                        if (numberStyles.MoveNext()) {
                            // The accept predicate matches only an attribute that is present with
                            // an empty value. In that case buNone is written, and the autonumber
                            // branch is not tried.
                            if (FindListStyleAttribute(runtime, element, 163, level, 167, 7, value => string.Equals(value, "")) != null) {
                                output.WriteStartElement(@"a", @"buNone", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                output.WriteEndElement();
                            } else if (FindListStyleAttribute(runtime, element, 163, level, 161, 35, null) != null) {
                                output.WriteStartElement(@"a", @"buAutoNum", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                                output.WriteNamespaceDeclarationUnchecked(@"svg", @"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"presentation", @"urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked(@"p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked(@"script", @"urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                                output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                                // The type attribute is opened here and filled in by
                                // WriteAutonumberScheme below.
                                output.WriteStartAttributeUnchecked(@"type");
                                string numberFormat = GetListStyleAttributeValue(runtime, element, 163, level, 167, 7);
                                // The format string is wrapped as a text fragment so it can be
                                // passed to WriteAutonumberScheme together with the collected prefixes and suffixes.
                                // The type attribute stays open until WriteAutonumberScheme returns.
                                XPathNavigator numberFormatFragment = runtime.TextRtfConstruction(numberFormat, @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
                                XmlQueryNodeSequence prefixes = new XmlQueryNodeSequence();
                                // Collects the prefix attribute from every number style at this
                                // level, in document order. WriteAutonumberScheme only uses the
                                // first one.
                                CollectNumberStyleAttributes(runtime, element, level, 168, 7, prefixes);
                                XmlQueryNodeSequence suffixes = new XmlQueryNodeSequence();
                                // Writes the scheme name into the still-open type attribute, using
                                // the current runtime.Output.
                                CollectNumberStyleAttributes(runtime, element, level, 169, 7, suffixes);
                                WriteAutonumberScheme(runtime, numberFormatFragment, prefixes, suffixes);
                                // Closes the type attribute. This must happen before startAt is
                                // opened, because only one attribute can be open at a time.
                                output.WriteEndAttributeUnchecked();
                                // Because FindListStyleAttribute skips styles the predicate
                                // rejects, a nonzero start value is found even if an earlier style
                                // at this level has another value. For example, "3" gives
                                // startAt="3".
                                if (FindListStyleAttribute(runtime, element, 163, level, 170, 35, null) != null
                                    && FindListStyleAttribute(runtime, element, 163, level, 170, 35, value => XsltConvert.ToDouble(value) != 0d) != null) {
                                    output.WriteStartAttributeUnchecked(@"startAt");
                                    output.WriteStringUnchecked(GetListStyleAttributeValue(runtime, element, 163, level, 170, 35));
                                    output.WriteEndAttributeUnchecked();
                                }
                                // A start value that reads as zero is written as "1". For example,
                                // "0" gives startAt="1".
                                if (FindListStyleAttribute(runtime, element, 163, level, 170, 35, null) != null
                                    && FindListStyleAttribute(runtime, element, 163, level, 170, 35, value => XsltConvert.ToDouble(value) == 0d) != null) {
                                    output.WriteStartAttributeUnchecked(@"startAt");
                                    output.WriteStringUnchecked(@"1");
                                    output.WriteEndAttributeUnchecked();
                                }
                                // Closes buAutoNum after its type attribute and its optional
                                // startAt attribute.
                                output.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first attribute, in document order, found on a text-properties child of a
        /// bullet list-level style whose level equals level. If requiredValue is null, any value
        /// is accepted; otherwise the value must match exactly. Returns null when nothing matches.
        /// </summary>
        private static XPathNavigator FindBulletAttribute(XmlQueryRuntime runtime, XPathNavigator element, double level, int attributeName, int attributeNamespace, string requiredValue) {
            ElementContentIterator listStyles = default(ElementContentIterator);
            ElementContentIterator textProperties = default(ElementContentIterator);
            XPathNavigator levelAttribute = default(XPathNavigator);
            XPathNavigator attribute = default(XPathNavigator);
            // Walks only direct children of element that have the list-level style name, not
            // deeper descendants.
            listStyles.Create(element, runtime.GetAtomizedName(160), runtime.GetAtomizedName(35));
            while (listStyles.MoveNext()) {
                levelAttribute = SyncToNavigator(levelAttribute, listStyles.Current);
                if (!levelAttribute.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(35)) || XsltConvert.ToDouble(levelAttribute.Value) != level) {
                    continue;
                }
                // textProperties is recreated for each matching style, so its children are
                // searched in document order, one style at a time.
                textProperties.Create(listStyles.Current, runtime.GetAtomizedName(107), runtime.GetAtomizedName(7));
                while (textProperties.MoveNext()) {
                    attribute = SyncToNavigator(attribute, textProperties.Current);
                    // The returned navigator sits on the attribute itself, so callers read its
                    // Value directly.
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(attributeNamespace))
                        && (requiredValue == null || string.Equals(attribute.Value, requiredValue))) {
                        return attribute;
                    }
                }
            }
            // Null is returned when no style matches the level or no text-properties child carries
            // an acceptable attribute.
            return null;
        }

        /// <summary>
        /// Turns a miss into an empty string. The size code then reads it as NaN, and the colour
        /// code writes an empty val.
        /// </summary>
        private static string GetBulletAttributeValue(XmlQueryRuntime runtime, XPathNavigator element, double level, int attributeName, int attributeNamespace) {
            XPathNavigator attribute = FindBulletAttribute(runtime, element, level, attributeName, attributeNamespace, null);
            return attribute == null ? "" : attribute.Value;
        }

        /// <summary>
        /// Unlike FindBulletAttribute, this reads the attribute on the style element itself, not on
        /// its text properties. When accept rejects a value, the search moves on to the next style
        /// at the same level instead of stopping, so a later style can still satisfy the predicate.
        /// </summary>
        private static XPathNavigator FindListStyleAttribute(XmlQueryRuntime runtime, XPathNavigator element, int styleName, double level, int attributeName, int attributeNamespace, Predicate<string> accept) {
            ElementContentIterator listStyles = default(ElementContentIterator);
            XPathNavigator levelAttribute = default(XPathNavigator);
            XPathNavigator attribute = default(XPathNavigator);
            // styleName chooses which kind of list-level child is searched. The level attribute
            // name and namespace stay fixed.
            listStyles.Create(element, runtime.GetAtomizedName(styleName), runtime.GetAtomizedName(35));
            while (listStyles.MoveNext()) {
                levelAttribute = SyncToNavigator(levelAttribute, listStyles.Current);
                // As in FindBulletAttribute, the level is compared numerically, and styles without
                // a level attribute are skipped.
                if (!levelAttribute.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(35)) || XsltConvert.ToDouble(levelAttribute.Value) != level) {
                    continue;
                }
                // The attribute is looked up on the style element itself, through a navigator that
                // is separate from the one used for the level.
                attribute = SyncToNavigator(attribute, listStyles.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(attributeNamespace))
                    && (accept == null || accept(attribute.Value))) {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first value found at this level with no predicate, and an empty string when
        /// none exists.
        /// </summary>
        private static string GetListStyleAttributeValue(XmlQueryRuntime runtime, XPathNavigator element, int styleName, double level, int attributeName, int attributeNamespace) {
            XPathNavigator attribute = FindListStyleAttribute(runtime, element, styleName, level, attributeName, attributeNamespace, null);
            return attribute == null ? "" : attribute.Value;
        }

        /// <summary>
        /// Unlike the Find helpers, this does not stop at the first match. It adds a matching
        /// attribute from every number style at this level to result, in document order.
        /// </summary>
        private static void CollectNumberStyleAttributes(XmlQueryRuntime runtime, XPathNavigator element, double level, int attributeName, int attributeNamespace, XmlQueryNodeSequence result) {
            ElementContentIterator numberStyles = default(ElementContentIterator);
            XPathNavigator levelAttribute = default(XPathNavigator);
            XPathNavigator attribute = default(XPathNavigator);
            // Searches only the number-style kind of child, whatever styleName the other helpers
            // were given.
            numberStyles.Create(element, runtime.GetAtomizedName(163), runtime.GetAtomizedName(35));
            while (numberStyles.MoveNext()) {
                levelAttribute = SyncToNavigator(levelAttribute, numberStyles.Current);
                if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(35))) {
                    if (XsltConvert.ToDouble(levelAttribute.Value) == level) {
                        attribute = SyncToNavigator(attribute, numberStyles.Current);
                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(attributeNamespace))) {
                            // AddClone stores a copy of the navigator, so moving attribute on the
                            // next pass does not change entries already collected.
                            result.AddClone(attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The decimal format of the bullet size (global slot 0).
        /// </summary>
        private static double BulletSizeFormat(XmlQueryRuntime runtime) {
            // The returned value is passed as the decimal-format argument to FormatNumberStatic
            // when the bullet size is written.
            return GetDecimalFormatter(runtime, 0);
        }

        /// <summary>
        /// Writes the auto-number scheme of a number format with its first prefix and suffix, for
        /// example "a" with suffix ")" gives "alphaLcParenR". A format other than 1, a, A, i or I
        /// gives "arabicPeriod".
        /// </summary>
        private static void WriteAutonumberScheme(XmlQueryRuntime runtime, XPathNavigator numFormat, IList<XPathNavigator> prefix, IList<XPathNavigator> suffix) {
            // Writes into whichever attribute the caller has left open on the shared output.
            XmlQueryOutput output = runtime.Output;
            string scheme;
            // The match is exact and case-sensitive, so "a" and "A" give different schemes, and
            // something like "1." reaches the default case.
            switch (numFormat.Value) {
                case @"1": scheme = @"arabic"; break;
                case @"a": scheme = @"alphaLc"; break;
                case @"A": scheme = @"alphaUc"; break;
                case @"i": scheme = @"romanLc"; break;
                case @"I": scheme = @"romanUc"; break;
                // Returns before any prefix or suffix is read. An empty or unknown format
                // therefore ignores punctuation such as ")".
                default:
                    output.WriteStringUnchecked(@"arabicPeriod");
                    return;
            }
            // Only the first collected prefix and suffix are used. An empty list counts as an
            // empty string.
            string prefixValue = prefix.Count == 0 ? "" : prefix[0].Value;
            string suffixValue = suffix.Count == 0 ? "" : suffix[0].Value;
            // Both brackets are needed for ParenBoth. A prefix "(" with suffix "." gives Period,
            // and the prefix is ignored.
            if (string.Equals(prefixValue, @"(") && string.Equals(suffixValue, @")")) {
                scheme += @"ParenBoth";
            } else if (string.Equals(suffixValue, @")")) {
                scheme += @"ParenR";
            } else if (string.Equals(suffixValue, @".")) {
                scheme += @"Period";
            } else {
                // Only arabic numbers have a scheme without punctuation; the others fall back to
                // a period. Any other suffix is treated as none.
                scheme += string.Equals(scheme, @"arabic") ? @"Plain" : @"Period";
            }
            // The result is the base name plus one ending. For example, "1" with no suffix gives
            // "arabicPlain", and "I" with no suffix gives "romanUcPeriod".
            output.WriteStringUnchecked(scheme);
        }

#pragma warning restore 162, 219, 414
    }
