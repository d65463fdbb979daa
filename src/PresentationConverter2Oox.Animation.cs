public static partial class PresentationConverter2Oox
{    
    /// <summary>
    /// Writes, as plain text, where the paragraph targetId sits under the fifth ancestor of
    /// current. Each child of that ancestor is searched separately, and a hit is written as a
    /// zero-based index. If current has fewer than five ancestors, an empty string is written.
    /// </summary>
    private static void GetTargetParagraphIndex(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, global::System.Xml.XPath.XPathNavigator targetId)
    {
        global::System.Xml.XPath.XPathNavigator ancestor1 = default;
        global::System.Xml.XPath.XPathNavigator ancestor2 = default;
        global::System.Xml.XPath.XPathNavigator ancestor3 = default;
        global::System.Xml.XPath.XPathNavigator ancestor4 = default;
        global::System.Xml.XPath.XPathNavigator ancestor5 = default;
        global::System.Xml.Xsl.Runtime.ContentIterator children = default;
        global::System.Xml.Xsl.Runtime.DescendantIterator descendants = default;
        global::System.Xml.XPath.XPathNavigator candidate = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // savedOutput keeps the caller's writer, because output is replaced by each
        // StartRtfConstruction below.
        global::System.Xml.Xsl.Runtime.XmlQueryOutput savedOutput = output;
        // Everything written below, including each child's index, goes into this outer fragment.
        // Only its text value reaches the caller's writer.
        runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
        // Each of the five nested MoveToParent steps works on its own navigator copy, so current
        // is never moved. If any step fails, the nesting skips the search and the outer fragment
        // stays empty.
        ancestor1 = SyncToNavigator(ancestor1, current);
        if (ancestor1.MoveToParent()) {
            ancestor2 = SyncToNavigator(ancestor2, ancestor1);
            if (ancestor2.MoveToParent()) {
                ancestor3 = SyncToNavigator(ancestor3, ancestor2);
                if (ancestor3.MoveToParent()) {
                    ancestor4 = SyncToNavigator(ancestor4, ancestor3);
                    if (ancestor4.MoveToParent()) {
                        ancestor5 = SyncToNavigator(ancestor5, ancestor4);
                        if (ancestor5.MoveToParent()) {
                            // Each child of the fifth ancestor is searched on its own, so the rank
                            // starts again from zero for every child.
                            children.Create(ancestor5);
                            while (children.MoveNext()) {
                                // A per-child fragment collects the ranks of matches in this child
                                // only. It is opened inside the outer fragment and closed again
                                // before the next child.
                                runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
                                int position = 0;
                                // position counts every text:p descendant, not only the matching
                                // ones. It is therefore a rank among all such nodes in document
                                // order.
                                descendants.Create(children.Current, runtime.GetNameFilter(6), false);
                                while (descendants.MoveNext()) {
                                    position += 1;
                                    candidate = SyncToNavigator(candidate, descendants.Current);
                                    // A descendant counts toward position even without the
                                    // attribute. Only those whose attribute with atomized names 36
                                    // and 35 equals targetId's value exactly are written.
                                    if (candidate.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(35))) {
                                        if (global::System.String.Equals(candidate.Value, targetId.Value)) {
                                            // The rank passes through a double so that it prints
                                            // as plain digits; for example, 3 becomes "3".
                                            output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position)));
                                        }
                                    }
                                }
                                // Closing the per-child fragment hands output back to the outer
                                // fragment, so the write below lands there.
                                global::System.Xml.XPath.XPathNavigator found = runtime.EndRtfConstruction(out output);
                                // A child without a match leaves its fragment empty and adds
                                // nothing. One match at rank 3 gives the text "3", and "2" is
                                // written. Two matches in one child are written back to back, so
                                // "2" then "5" reads as 25 and gives 24.
                                if (!(global::System.String.Equals(found.Value, ""))) {
                                    output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(found.Value) - 1d));
                                }
                            }
                        }
                    }
                }
            }
        }
        // If matches fall in more than one child, their indexes are joined here; for example, "2"
        // and "0" give "20".
        global::System.Xml.XPath.XPathNavigator result = runtime.EndRtfConstruction(out output);
        {
            // The collected fragment is flattened to text and written through the writer saved
            // before the first StartRtfConstruction.
            savedOutput.WriteStringUnchecked(result.Value);
        }
    } 
    
    /// <summary>
    /// Writes position + 1 followed by "$" when targetId is found, either among the filtered
    /// descendants of current or on current's own attribute. Otherwise it writes nothing. For
    /// example, position "2" gives "3$".
    /// </summary>
    private static void GetTargetShapeId(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, double childNumber, global::System.Xml.XPath.XPathNavigator targetId, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathItem> position)
    {
        global::System.Xml.Xsl.Runtime.DescendantIterator descendants = default;
        global::System.Xml.XPath.XPathNavigator candidate = default;
        global::System.Xml.XPath.XPathNavigator target = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // position is turned into text once, so it can be read back as a number in either branch.
        // If it is empty or not numeric, the result is "NaN$".
        global::System.Xml.XPath.XPathNavigator positionText = runtime.TextRtfConstruction(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(position), "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl");
        // This fragment only records whether a descendant matched. The indexes it collects are
        // tested for emptiness and never read as numbers.
        runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
        int index = 0;
        // These are the descendants of current that pass name filter 6, the same filter
        // GetTargetParagraphIndex uses. When called from ConvertibleBehaviour, current is one
        // child of the page.
        descendants.Create(current, runtime.GetNameFilter(6), false);
        while (descendants.MoveNext()) {
            index += 1;
            candidate = SyncToNavigator(candidate, descendants.Current);
            // This is the same attribute test as in GetTargetParagraphIndex: the attribute with
            // atomized names 36 and 35 must equal targetId's value exactly.
            if (candidate.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(35))) {
                if (global::System.String.Equals(candidate.Value, targetId.Value)) {
                    output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)));
                }
            }
        }
        // Closing the fragment restores the caller's writer in output, so the writes below reach
        // the caller directly.
        global::System.Xml.XPath.XPathNavigator found = runtime.EndRtfConstruction(out output);
        // Several matching descendants still produce a single result, because only non-emptiness
        // is checked.
        if (!(global::System.String.Equals(found.Value, ""))) {
            // With position "3" the text is "4$". The trailing "$" lets ConvertibleBehaviour cut
            // the first result out of the joined output of all page children.
            output.WriteStringUnchecked(global::System.String.Concat(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(positionText.Value) + 1d), "$"));
        } else if (global::System.String.Equals(found.Value, "")) {
            // Fallback when no descendant matched: it compares targetId with a different
            // attribute, the one on current itself.
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            target = SyncToNavigator(target, current);
            // This test uses the attribute with atomized names 36 and 13, not 36 and 35. It is
            // read on current itself rather than on its descendants.
            if (target.MoveToAttribute(runtime.GetAtomizedName(36), runtime.GetAtomizedName(13))) {
                if (global::System.String.Equals(target.Value, targetId.Value)) {
                    // childNumber serves only as a marker. A double always converts to non-empty
                    // text, so any match here leads to output.
                    output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(childNumber));
                }
            }
            global::System.Xml.XPath.XPathNavigator targetFound = runtime.EndRtfConstruction(out output);
            // This writes the same "position + 1$" text as the descendant branch, so the caller
            // cannot tell which of the two tests matched.
            if (!(global::System.String.Equals(targetFound.Value, ""))) {
                output.WriteStringUnchecked(global::System.String.Concat(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(positionText.Value) + 1d), "$"));
            }
        }
    } 
    
    /// <summary>
    /// Writes one p:par for each anim:par or anim:iterate child of current that has a preset id
    /// GetPresetId knows and at least one behaviour WriteBehaviours converts. Each p:par holds a
    /// p:cTn with the preset attributes, node type and start delay, an optional p:iterate, and a
    /// p:childTnLst filled by WriteBehaviours.
    /// </summary>
    private static void WriteEffects(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
    {
        global::System.Xml.Xsl.Runtime.ContentIterator children = default;
        global::System.Xml.XPath.XPathNavigator fillNavigator = default;
        global::System.Xml.XPath.XPathNavigator afterPreviousNavigator = default;
        global::System.Xml.XPath.XPathNavigator withPreviousNavigator = default;
        global::System.Xml.XPath.XPathNavigator onClickNavigator = default;
        global::System.Xml.XPath.XPathNavigator beginIndefiniteNavigator = default;
        global::System.Xml.XPath.XPathNavigator beginNextNavigator = default;
        global::System.Xml.XPath.XPathNavigator beginZeroNavigator = default;
        global::System.Xml.XPath.XPathNavigator beginTestNavigator = default;
        global::System.Xml.XPath.XPathNavigator beginValueNavigator = default;
        global::System.Xml.Xsl.Runtime.XmlQueryNodeSequence iterateTypes = default;
        global::System.Xml.XPath.XPathNavigator iterateTypeNavigator = default;
        global::System.Xml.XPath.XPathNavigator absDurationTestNavigator = default;
        global::System.Xml.XPath.XPathNavigator absDurationValueNavigator = default;
        global::System.Xml.XPath.XPathNavigator pctDurationTestNavigator = default;
        global::System.Xml.XPath.XPathNavigator pctDurationValueNavigator = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Only the direct children of current are considered; nested effects further down are not
        // visited here.
        children.Create(current);
        while (children.MoveNext()) {
            string prefix = children.Current.Prefix;
            string localName = children.Current.LocalName;
            // The test compares the prefixed name as text. A child is accepted only when it is
            // written with the prefix "anim", and the same element under another prefix is
            // skipped.
            if (!global::System.String.Equals(prefix.Length != 0 ? global::System.String.Concat(prefix, ":", localName) : localName, "anim:par")) {
                if (!global::System.String.Equals(prefix.Length != 0 ? global::System.String.Concat(prefix, ":", localName) : localName, "anim:iterate")) {
                    continue;
                }
            }
            
            // The preset class is computed first because GetPresetId and GetPresetSubtype both need it as input.
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            // GetPresetClass runs even for children skipped later. An unknown class yields empty
            // text; no GetPresetId entry can then match, so the child is dropped at the presetId
            // check.
            GetPresetClass(runtime, children.Current);
            global::System.Xml.XPath.XPathNavigator presetClass = runtime.EndRtfConstruction(out output);
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            // ConvertibleBehaviour is run here for each child until one matches, and
            // WriteBehaviours runs it again. The shape lookup for a converted behaviour can
            // therefore happen once here and again there.
            HasConvertibleBehaviours(runtime, children.Current);
            global::System.Xml.XPath.XPathNavigator supported = runtime.EndRtfConstruction(out output);
            // "false" means no child would produce a p:childTnLst entry, so the effect is dropped
            // before anything is written.
            if (global::System.String.Equals(supported.Value, "false")) {
                continue;
            }
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            GetPresetId(runtime, children.Current, presetClass);
            global::System.Xml.XPath.XPathNavigator presetId = runtime.EndRtfConstruction(out output);
            // An empty preset id means GetPresetId produced nothing. Writing a p:par without presetID is
            // avoided by skipping the child.
            if (global::System.String.Equals(presetId.Value, "")) {
                continue;
            }
            
            // The checked WriteStartElement opens p:par and is paired with the checked
            // WriteEndElement at the end of the loop. The namespace declarations that follow are
            // placed on this element.
            output.WriteStartElement("p", "par", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            
            output.StartElementContentUnchecked();
            
            // p:cTn is opened directly inside p:par. All of its attributes must be written before
            // StartElementContentUnchecked, which follows the nodeType attribute.
            output.WriteStartElementUnchecked("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // Every effect's p:cTn gets the fixed id "5".
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("5");
            output.WriteEndAttributeUnchecked();
            
            output.WriteStartAttributeUnchecked("presetID");
            output.WriteStringUnchecked(presetId.Value);
            output.WriteEndAttributeUnchecked();
            
            output.WriteStartAttributeUnchecked("presetClass");
            // presetClass is non-empty here, because an empty class would have left presetId empty
            // and skipped the child.
            output.WriteStringUnchecked(presetClass.Value);
            output.WriteEndAttributeUnchecked();
            
            output.WriteStartAttributeUnchecked("presetSubtype");
            // The attribute was opened on the current writer, but StartRtfConstruction swaps
            // output. GetPresetSubtype's result is captured as a fragment and its text value written through
            // this saved reference, so any markup GetPresetSubtype emits is flattened to text.
            global::System.Xml.Xsl.Runtime.XmlQueryOutput attributeOutput = output;
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            GetPresetSubtype(runtime, children.Current, presetClass, presetId);
            global::System.Xml.XPath.XPathNavigator presetSubtype = runtime.EndRtfConstruction(out output);
            attributeOutput.WriteStringUnchecked(presetSubtype.Value);
            output.WriteEndAttributeUnchecked();
            
            fillNavigator = SyncToNavigator(fillNavigator, children.Current);
            // Only the value "hold" is copied into fill; any other value, or a missing attribute,
            // leaves fill out. WriteBehaviours, by contrast, copies the same attribute whatever
            // its value.
            if (fillNavigator.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(125)) && global::System.String.Equals(fillNavigator.Value, "hold")) {
                output.WriteStartAttributeUnchecked("fill");
                output.WriteStringUnchecked("hold");
                output.WriteEndAttributeUnchecked();
            }
            
            output.WriteStartAttributeUnchecked("nodeType");
            string nodeType;
            // after-previous maps to afterEffect and with-previous to withEffect. on-click, any
            // other value, or a missing attribute all give clickEffect.
            afterPreviousNavigator = SyncToNavigator(afterPreviousNavigator, children.Current);
            if (afterPreviousNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(24)) && global::System.String.Equals(afterPreviousNavigator.Value, "after-previous")) {
                nodeType = "afterEffect";
            } else {
                withPreviousNavigator = SyncToNavigator(withPreviousNavigator, children.Current);
                if (withPreviousNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(24)) && global::System.String.Equals(withPreviousNavigator.Value, "with-previous")) {
                    nodeType = "withEffect";
                } else {
                    onClickNavigator = SyncToNavigator(onClickNavigator, children.Current);
                    if (onClickNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(24)) && global::System.String.Equals(onClickNavigator.Value, "on-click")) {
                        nodeType = "clickEffect";
                    } else {
                        nodeType = "clickEffect";
                    }
                }
            }
            output.WriteStringUnchecked(nodeType);
            output.WriteEndAttributeUnchecked();
            
            output.StartElementContentUnchecked();
            
            // p:stCondLst holds a single p:cond whose delay is the effect's start offset.
            output.WriteStartElementUnchecked("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteStartAttributeUnchecked("delay");
            string delay;
            // The delay comes from the attribute with atomized names 124 and 125, the same one
            // WriteBehaviours reads for its delay. "indefinite" and "next" both give "indefinite",
            // and "0s" gives "0".
            beginIndefiniteNavigator = SyncToNavigator(beginIndefiniteNavigator, children.Current);
            if (beginIndefiniteNavigator.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) && global::System.String.Equals(beginIndefiniteNavigator.Value, "indefinite")) {
                delay = "indefinite";
            } else {
                beginNextNavigator = SyncToNavigator(beginNextNavigator, children.Current);
                if (beginNextNavigator.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) && global::System.String.Equals(beginNextNavigator.Value, "next")) {
                    delay = "indefinite";
                } else {
                    beginZeroNavigator = SyncToNavigator(beginZeroNavigator, children.Current);
                    if (beginZeroNavigator.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) && global::System.String.Equals(beginZeroNavigator.Value, "0s")) {
                        delay = "0";
                    } else {
                        beginTestNavigator = SyncToNavigator(beginTestNavigator, children.Current);
                        // SubstringBefore yields empty text when no "s" is present. A bare "2" or
                        // a missing attribute therefore turns into NaN, fails the test and gives
                        // "0"; a negative value such as "-1s" also gives "0".
                        if (global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(beginTestNavigator.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) ? beginTestNavigator.Value : "", "s")) > 0d) {
                            beginValueNavigator = SyncToNavigator(beginValueNavigator, children.Current);
                            // Seconds become rounded milliseconds; for example, "1.5s" gives 1500
                            // and "0.0004s" rounds to 0.
                            delay = global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltFunctions.Round(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(beginValueNavigator.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) ? beginValueNavigator.Value : "", "s")) * 1000d));
                        } else {
                            delay = "0";
                        }
                    }
                }
            }
            output.WriteStringUnchecked(delay);
            output.WriteEndAttributeUnchecked();
            
            output.StartElementContentUnchecked();
            
            output.WriteEndElementUnchecked("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteEndElementUnchecked("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            string nodePrefix = children.Current.Prefix;
            string nodeLocalName = children.Current.LocalName;
            // Only anim:iterate children get a p:iterate; anim:par children go straight on to
            // p:childTnLst.
            if (global::System.String.Equals(nodePrefix.Length != 0 ? global::System.String.Concat(nodePrefix, ":", nodeLocalName) : nodeLocalName, "anim:iterate")) {
                
                output.WriteStartElementUnchecked("p", "iterate", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.WriteStartAttributeUnchecked("type");
                // CreateOrReuse hands back an emptied sequence. Without it, a type read for an
                // earlier child would still be in it. If the attribute is missing, GetIterateType receives an
                // empty sequence.
                iterateTypes = global::System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(iterateTypes);
                iterateTypeNavigator = SyncToNavigator(iterateTypeNavigator, children.Current);
                if (iterateTypeNavigator.MoveToAttribute(runtime.GetAtomizedName(152), runtime.GetAtomizedName(122))) {
                    iterateTypes.AddClone(iterateTypeNavigator);
                }
                
                // The text GetIterateType writes becomes the value of the type attribute opened
                // above.
                GetIterateType(runtime, children.Current, iterateTypes);
                output.WriteEndAttributeUnchecked();
                
                // presetId is compared as a number. Any other value, including one that converts
                // to NaN, takes the p:tmPct branch.
                if (global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(presetId.Value) == 15d) {
                    
                    output.StartElementContentUnchecked();
                    
                    output.WriteStartElementUnchecked("p", "tmAbs", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    
                    output.WriteStartAttributeUnchecked("val");
                    string absValue;
                    absDurationTestNavigator = SyncToNavigator(absDurationTestNavigator, children.Current);
                    // The interval uses the attribute with atomized names 153 and 122. Unlike the
                    // delay, it is scaled by 100000 with no rounding, so "0.5s" gives 50000; a
                    // missing or non-positive value gives "0".
                    if (global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(absDurationTestNavigator.MoveToAttribute(runtime.GetAtomizedName(153), runtime.GetAtomizedName(122)) ? absDurationTestNavigator.Value : "", "s")) > 0d) {
                        absDurationValueNavigator = SyncToNavigator(absDurationValueNavigator, children.Current);
                        absValue = global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(absDurationValueNavigator.MoveToAttribute(runtime.GetAtomizedName(153), runtime.GetAtomizedName(122)) ? absDurationValueNavigator.Value : "", "s")) * 100000d);
                    } else {
                        absValue = "0";
                    }
                    output.WriteStringUnchecked(absValue);
                    output.WriteEndAttributeUnchecked();
                    
                    output.StartElementContentUnchecked();
                    
                    output.WriteEndElementUnchecked("p", "tmAbs", "http://schemas.openxmlformats.org/presentationml/2006/main");
                } else {
                    
                    output.StartElementContentUnchecked();
                    
                    output.WriteStartElementUnchecked("p", "tmPct", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    
                    output.WriteStartAttributeUnchecked("val");
                    string pctValue;
                    pctDurationTestNavigator = SyncToNavigator(pctDurationTestNavigator, children.Current);
                    // This is the same conversion as in the p:tmAbs branch; only the element name
                    // differs.
                    if (global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(pctDurationTestNavigator.MoveToAttribute(runtime.GetAtomizedName(153), runtime.GetAtomizedName(122)) ? pctDurationTestNavigator.Value : "", "s")) > 0d) {
                        pctDurationValueNavigator = SyncToNavigator(pctDurationValueNavigator, children.Current);
                        pctValue = global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(pctDurationValueNavigator.MoveToAttribute(runtime.GetAtomizedName(153), runtime.GetAtomizedName(122)) ? pctDurationValueNavigator.Value : "", "s")) * 100000d);
                    } else {
                        pctValue = "0";
                    }
                    output.WriteStringUnchecked(pctValue);
                    output.WriteEndAttributeUnchecked();
                    
                    output.StartElementContentUnchecked();
                    
                    output.WriteEndElementUnchecked("p", "tmPct", "http://schemas.openxmlformats.org/presentationml/2006/main");
                }
                
                output.WriteEndElementUnchecked("p", "iterate", "http://schemas.openxmlformats.org/presentationml/2006/main");
            }
            
            // This uses the checked WriteStartElement rather than the unchecked writers used
            // above, because WriteBehaviours writes arbitrary content into the child list.
            output.WriteStartElement("p", "childTnLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            WriteBehaviours(runtime, children.Current);
            // Closes p:childTnLst. Because HasConvertibleBehaviours and WriteBehaviours apply
            // ConvertibleBehaviour to the same children, a child that got this far gets at least
            // one entry.
            output.WriteEndElement();
            
            // Closes the outer p:cTn that was opened before the preset attributes.
            output.WriteEndElementUnchecked("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // The checked WriteEndElement closes the p:par opened with WriteStartElement at the
            // top of the loop.
            output.WriteEndElement();
        }
    } 
    
    /// <summary>
    /// Writes, as text, the PresentationML preset class for current's presentation:preset-class:
    /// entrance "entr", exit "exit", emphasis "emph", motion-path "path", ole-action "verb" and
    /// media-call "mediacall". Any other class, or none, writes nothing.
    /// </summary>
    private static void GetPresetClass(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
    {
        global::System.Xml.XPath.XPathNavigator presetClassNavigator = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        presetClassNavigator = SyncToNavigator(presetClassNavigator, current);
        // The class is read from the attribute with atomized names 278 and 24. Matching is exact
        // and case-sensitive, so "Entrance" writes nothing.
        if (presetClassNavigator.MoveToAttribute(runtime.GetAtomizedName(278), runtime.GetAtomizedName(24))) {
            string presetClass = presetClassNavigator.Value switch {
                "entrance" => "entr",
                "exit" => "exit",
                "emphasis" => "emph",
                "motion-path" => "path",
                "ole-action" => "verb",
                "media-call" => "mediacall",
                _ => null,
            };
            // Null means no entry matched, and then nothing at all is written, leaving the
            // caller's fragment empty.
            if (presetClass != null) {
                output.WriteStringUnchecked(presetClass);
            }
        }
    } 
    
    /// <summary>
    /// Writes "true" when at least one child of current is a behaviour that WriteBehaviours
    /// converts, else "false".
    /// </summary>
    private static void HasConvertibleBehaviours(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
    {
        global::System.Xml.Xsl.Runtime.ContentIterator children = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The result starts as "false", so a current with no children writes "false".
        string supported = "false";
        children.Create(current);
        while (children.MoveNext()) {
            // current is passed as the effect whose attribute serves as the fallback target. The
            // two out values are discarded, because only acceptance matters here.
            if (ConvertibleBehaviour(runtime, current, children.Current, out _, out _) != null) {
                supported = "true";
                // The loop stops at the first accepted child, so later children are not tested.
                break;
            }
        }
        output.WriteStringUnchecked(supported);
    } 
    
    /// <summary>
    /// Writes, as text, the presetID digits for presetClass (GetPresetClass's result) and current's
    /// presentation:preset-id, e.g. "22" for an entrance wipe. Any other pair writes nothing.
    /// </summary>
    private static void GetPresetId(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, global::System.Xml.XPath.XPathNavigator presetClass)
    {
        global::System.Xml.XPath.XPathNavigator presetIdNavigator = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        presetIdNavigator = SyncToNavigator(presetIdNavigator, current);
        // A missing attribute becomes empty text, which matches no entry.
        string presetId = presetIdNavigator.MoveToAttribute(runtime.GetAtomizedName(279), runtime.GetAtomizedName(24)) ? presetIdNavigator.Value : "";
        // Both parts must match exactly. For example, ("entr", "ooo-entrance-fade-in") gives "10",
        // while ("exit", "ooo-entrance-fade-in") gives nothing.
        string digits = (presetClass.Value, presetId) switch {
            ("entr", "ooo-entrance-appear") => "1",
            ("entr", "ooo-entrance-fade-in") => "10",
            ("entr", "ooo-entrance-wipe") => "22",
            ("exit", "ooo-exit-disappear") => "1",
            ("exit", "ooo-exit-fade-out") => "10",
            ("emph", "ooo-emphasis-spin") => "8",
            _ => null,
        };
        // An empty result makes WriteEffects skip the effect.
        if (digits != null) {
            output.WriteStringUnchecked(digits);
        }
    } 
    
    /// <summary>
    /// Writes, as text, the presetSubtype digits: for an entrance wipe (presetClass "entr",
    /// presetId "22") presentation:preset-sub-type from-top gives 1, from-right 2, from-bottom 4
    /// and from-left 8. Everything else gives 0.
    /// </summary>
    private static void GetPresetSubtype(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, global::System.Xml.XPath.XPathNavigator presetClass, global::System.Xml.XPath.XPathNavigator presetId)
    {
        global::System.Xml.XPath.XPathNavigator subTypeNavigator = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // "0" is the default, so some text is always written and the presetSubtype attribute is
        // never empty.
        string subType = "0";
        // presetId is compared as text, so only the exact "22" produced by GetPresetId enters this
        // branch.
        if (global::System.String.Equals(presetClass.Value, "entr") && global::System.String.Equals(presetId.Value, "22")) {
            subTypeNavigator = SyncToNavigator(subTypeNavigator, current);
            if (subTypeNavigator.MoveToAttribute(runtime.GetAtomizedName(280), runtime.GetAtomizedName(24))) {
                // An unknown direction keeps "0", and so does a missing attribute, since then this
                // switch is not reached.
                subType = subTypeNavigator.Value switch {
                    "from-top" => "1",
                    "from-right" => "2",
                    "from-bottom" => "4",
                    "from-left" => "8",
                    _ => "0",
                };
            }
        }
        output.WriteStringUnchecked(subType);
    } 
    
    /// <summary>
    /// Writes, as text, the p:iterate type for the anim:iterate-type in iterateType: by-letter
    /// gives "lt", by-word "wd", and anything else, or an empty sequence, "el".
    /// </summary>
    private static void GetIterateType(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> iterateType)
    {
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Converting the navigators to items and then to a string gives the first node's value, or
        // empty text for an empty sequence. Empty text falls through to "el".
        output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(iterateType)) switch {
            "by-letter" => "lt",
            "by-word" => "wd",
            _ => "el",
        });
    } 
    
    /// <summary>
    /// Writes, inside the open p:childTnLst, one p:set, p:animEffect or p:animRot per child of
    /// current that ConvertibleBehaviour accepts, each with its p:cBhvr (timing, target shape and
    /// paragraph, animated attribute). Other children write nothing.
    /// </summary>
    private static void WriteBehaviours(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current)
    {
        global::System.Xml.Xsl.Runtime.ContentIterator children = default;
        global::System.Xml.XPath.XPathNavigator attribute = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Each direct child of current is tested. The accepted children are the same ones
        // HasConvertibleBehaviours looked for.
        children.Create(current);
        while (children.MoveNext()) {
            string spId;
            global::System.Xml.XPath.XPathNavigator target;
            // ConvertibleBehaviour returns the element name along with spId and the target
            // navigator, or null for a skipped child. spId is non-empty whenever element is not
            // null.
            string element = ConvertibleBehaviour(runtime, current, children.Current, out spId, out target);
            if (element == null) {
                continue;
            }
            
            // The checked WriteStartElement is paired with the checked WriteEndElement at the end
            // of the loop. element is one of "set", "animEffect" or "animRot".
            output.WriteStartElement("p", element, "http://schemas.openxmlformats.org/presentationml/2006/main");
            if (global::System.String.Equals(element, "animEffect")) {
                output.WriteStartAttributeUnchecked("transition");
                attribute = SyncToNavigator(attribute, children.Current);
                // transition is "out" only when the attribute with atomized names 294 and 125 is
                // exactly "out"; anything else, or no attribute, writes "in".
                output.WriteStringUnchecked(attribute.MoveToAttribute(runtime.GetAtomizedName(294), runtime.GetAtomizedName(125)) && global::System.String.Equals(attribute.Value, "out") ? "out" : "in");
                output.WriteEndAttributeUnchecked();
                
                output.WriteStartAttributeUnchecked("filter");
                attribute = SyncToNavigator(attribute, children.Current);
                string filter;
                // ConvertibleBehaviour accepts only fade and barWipe for this element, so the else
                // branch always handles barWipe.
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(273), runtime.GetAtomizedName(125)) && global::System.String.Equals(attribute.Value, "fade")) {
                    filter = "fade";
                } else {
                    // barWipe: topToBottom wipes down and any other subtype (leftToRight, the SMIL
                    // default) right; smil:direction="reverse" turns them up and left.
                    attribute = SyncToNavigator(attribute, children.Current);
                    bool vertical = attribute.MoveToAttribute(runtime.GetAtomizedName(292), runtime.GetAtomizedName(125)) && global::System.String.Equals(attribute.Value, "topToBottom");
                    attribute = SyncToNavigator(attribute, children.Current);
                    bool reverse = attribute.MoveToAttribute(runtime.GetAtomizedName(293), runtime.GetAtomizedName(125)) && global::System.String.Equals(attribute.Value, "reverse");
                    // For example, topToBottom with reverse gives wipe(up), and a missing subtype
                    // without reverse gives wipe(right).
                    filter = vertical ? (reverse ? "wipe(up)" : "wipe(down)") : (reverse ? "wipe(left)" : "wipe(right)");
                }
                output.WriteStringUnchecked(filter);
                output.WriteEndAttributeUnchecked();
            } else if (global::System.String.Equals(element, "animRot")) {
                // smil:by is in degrees, p:animRot by in 60000ths of a degree.
                output.WriteStartAttributeUnchecked("by");
                attribute = SyncToNavigator(attribute, children.Current);
                // For example, "90" gives 5400000 and "-45" gives -2700000. A missing or
                // non-numeric value becomes NaN and is written as "NaN".
                output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltFunctions.Round(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(attribute.MoveToAttribute(runtime.GetAtomizedName(295), runtime.GetAtomizedName(125)) ? attribute.Value : "") * 60000d)));
                output.WriteEndAttributeUnchecked();
            }
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "cBhvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteStartAttributeUnchecked("id");
            // The same fixed id as WriteEffects writes.
            output.WriteStringUnchecked("5");
            output.WriteEndAttributeUnchecked();
            
            // "0.5s" gives 500 (rounded to whole milliseconds); "indefinite" is kept.
            attribute = SyncToNavigator(attribute, children.Current);
            // Without the duration attribute, no dur is written at all. A value without "s", such
            // as "2", converts to NaN and is written as "NaN".
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(291), runtime.GetAtomizedName(125))) {
                output.WriteStartAttributeUnchecked("dur");
                output.WriteStringUnchecked(global::System.String.Equals(attribute.Value, "indefinite") ? "indefinite" : global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltFunctions.Round(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(attribute.Value, "s")) * 1000d)));
                output.WriteEndAttributeUnchecked();
            }
            
            attribute = SyncToNavigator(attribute, children.Current);
            // Unlike WriteEffects, which copies only "hold", this copies the fill value whatever
            // it is.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(125))) {
                output.WriteStartAttributeUnchecked("fill");
                output.WriteStringUnchecked(attribute.Value);
                output.WriteEndAttributeUnchecked();
            }
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // As in WriteEffects: "indefinite" and "next" give "indefinite", a positive "Ns" whole
            // milliseconds, anything else (or no smil:begin) "0".
            output.WriteStartAttributeUnchecked("delay");
            attribute = SyncToNavigator(attribute, children.Current);
            string begin = attribute.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(125)) ? attribute.Value : "";
            double beginSeconds = global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(begin, "s"));
            string delay;
            // The "indefinite" and "next" test runs first, because both values would fail the
            // numeric test and otherwise give "0".
            if (global::System.String.Equals(begin, "indefinite") || global::System.String.Equals(begin, "next")) {
                delay = "indefinite";
            } else if (beginSeconds > 0d) {
                delay = global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltFunctions.Round(beginSeconds * 1000d));
            } else {
                delay = "0";
            }
            output.WriteStringUnchecked(delay);
            output.WriteEndAttributeUnchecked();
            
            output.StartElementContentUnchecked();
            
            output.WriteEndElementUnchecked("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteEndElementUnchecked("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteEndElementUnchecked("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // p:tgtEl and p:spTgt name the shape by spId, with an optional paragraph range inside.
            output.WriteStartElementUnchecked("p", "tgtEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.StartElementContentUnchecked();
            
            output.WriteStartElementUnchecked("p", "spTgt", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteStartAttributeUnchecked("spid");
            // spId is the text ConvertibleBehaviour cut before the first "$"; for example, "3" for
            // the second page child.
            output.WriteStringUnchecked(spId);
            output.WriteEndAttributeUnchecked();
            
            output.StartElementContentUnchecked();
            
            // GetTargetParagraphIndex gives the paragraph index when the target is a text:p.
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            // current, the effect, is passed rather than the child, so the paragraph search climbs
            // five levels from the effect, just as the shape search in ConvertibleBehaviour does.
            // target rests on the matched attribute, so its value is the id being searched for.
            GetTargetParagraphIndex(runtime, current, target);
            global::System.Xml.XPath.XPathNavigator paragraph = runtime.EndRtfConstruction(out output);
            // An empty result means no paragraph matched, and the whole shape stays the target,
            // with no p:txEl.
            if (!(global::System.String.Equals(paragraph.Value, ""))) {
                
                output.WriteStartElementUnchecked("p", "txEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.StartElementContentUnchecked();
                
                output.WriteStartElementUnchecked("p", "pRg", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                // st and end get the same index, so the range covers exactly one paragraph; for
                // example, a match at rank 3 gives st="2" and end="2".
                output.WriteStartAttributeUnchecked("st");
                output.WriteStringUnchecked(paragraph.Value);
                output.WriteEndAttributeUnchecked();
                
                output.WriteStartAttributeUnchecked("end");
                output.WriteStringUnchecked(paragraph.Value);
                output.WriteEndAttributeUnchecked();
                
                output.StartElementContentUnchecked();
                
                output.WriteEndElementUnchecked("p", "pRg", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.WriteEndElementUnchecked("p", "txEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
            }
            
            output.WriteEndElementUnchecked("p", "spTgt", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            output.WriteEndElementUnchecked("p", "tgtEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // animEffect names no attribute, so it writes no p:attrNameLst.
            string attributeName = global::System.String.Equals(element, "set") ? "style.visibility" : global::System.String.Equals(element, "animRot") ? "r" : null;
            if (attributeName != null) {
                
                output.WriteStartElementUnchecked("p", "attrNameLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.StartElementContentUnchecked();
                
                output.WriteStartElementUnchecked("p", "attrName", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.StartElementContentUnchecked();
                
                output.WriteStringUnchecked(attributeName);
                
                output.WriteEndElementUnchecked("p", "attrName", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.WriteEndElementUnchecked("p", "attrNameLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
            }
            
            output.WriteEndElementUnchecked("p", "cBhvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            
            // Only a set gets a p:to carrying the target value.
            if (global::System.String.Equals(element, "set")) {
                
                output.WriteStartElementUnchecked("p", "to", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.StartElementContentUnchecked();
                
                output.WriteStartElementUnchecked("p", "strVal", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.WriteStartAttributeUnchecked("val");
                attribute = SyncToNavigator(attribute, children.Current);
                // This writes the value of the attribute with atomized names 290 and 125, or empty
                // text if it is missing.
                output.WriteStringUnchecked(attribute.MoveToAttribute(runtime.GetAtomizedName(290), runtime.GetAtomizedName(125)) ? attribute.Value : "");
                output.WriteEndAttributeUnchecked();
                
                output.StartElementContentUnchecked();
                
                output.WriteEndElementUnchecked("p", "strVal", "http://schemas.openxmlformats.org/presentationml/2006/main");
                
                output.WriteEndElementUnchecked("p", "to", "http://schemas.openxmlformats.org/presentationml/2006/main");
            }
            
            // Closes the set, animEffect or animRot element opened with WriteStartElement above.
            output.WriteEndElement();
        }
    } 
    
    /// <summary>
    /// The test that HasConvertibleBehaviours and WriteBehaviours share for a behaviour child of
    /// the effect current. Returns the
    /// PresentationML element it becomes: "set" for anim:set of visibility, "animEffect" for an
    /// anim:transitionFilter of type fade or barWipe, "animRot" for an anim:animateTransform of
    /// svg:type rotate. target is the child's smil:targetElement, else current's, and spId the
    /// shape id GetTargetShapeId finds for it among the children of the page (current's fifth ancestor).
    /// Returns null when the child is none of these or its target resolves to no shape.
    /// </summary>
    private static string ConvertibleBehaviour(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current, global::System.Xml.XPath.XPathNavigator child, out string spId, out global::System.Xml.XPath.XPathNavigator target)
    {
        global::System.Xml.XPath.XPathNavigator attribute = default;
        global::System.Xml.XPath.XPathNavigator page = default;
        global::System.Xml.Xsl.Runtime.ContentIterator shapes = default;
        global::System.Xml.Xsl.Runtime.XmlQueryItemSequence position = default;
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The out values are set first, so every null return leaves spId empty and target null.
        spId = "";
        target = null;
        string element = null;
        // The namespace and the three local names are compared against atomized names, so a child
        // in any other namespace is rejected without any attribute being read.
        if (global::System.String.Equals(child.NamespaceURI, runtime.GetAtomizedName(122))) {
            attribute = SyncToNavigator(attribute, child);
            if (global::System.String.Equals(child.LocalName, runtime.GetAtomizedName(297))) {
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(289), runtime.GetAtomizedName(125)) && global::System.String.Equals(attribute.Value, "visibility")) {
                    element = "set";
                }
            } else if (global::System.String.Equals(child.LocalName, runtime.GetAtomizedName(298))) {
                // Only the fade and barWipe types are accepted; any other filter type returns
                // null.
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(273), runtime.GetAtomizedName(125)) && (global::System.String.Equals(attribute.Value, "fade") || global::System.String.Equals(attribute.Value, "barWipe"))) {
                    element = "animEffect";
                }
            } else if (global::System.String.Equals(child.LocalName, runtime.GetAtomizedName(299))) {
                // This check uses atomized names 273 and 30, not the 273 and 125 pair used in the
                // filter test.
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(273), runtime.GetAtomizedName(30)) && global::System.String.Equals(attribute.Value, "rotate")) {
                    element = "animRot";
                }
            }
        }
        if (element == null) {
            return null;
        }
        
        // Cloning leaves child unmoved, because target is handed back to the caller after being
        // moved onto an attribute.
        target = child.Clone();
        // On success, target rests on the child's own attribute; otherwise it falls back to the
        // same attribute on current.
        if (!target.MoveToAttribute(runtime.GetAtomizedName(288), runtime.GetAtomizedName(125))) {
            target = SyncToNavigator(target, current);
            if (!target.MoveToAttribute(runtime.GetAtomizedName(288), runtime.GetAtomizedName(125))) {
                // With neither attribute present there is no id to search for, so the child is
                // rejected.
                target = null;
                return null;
            }
        }
        
        // GetTargetShapeId writes "k+1$" for the page child k that holds the target; the text
        // before the first "$" is the spid.
        page = SyncToNavigator(page, current);
        // MoveToParent leaves the navigator in place when there is no parent. With fewer than five
        // ancestors, page stops at the topmost node reached instead of failing.
        for (int level = 0; level < 5; level++) {
            page.MoveToParent();
        }
        // The output of GetTargetShapeId for every page child is gathered in this one fragment.
        runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
        int k = 0;
        // Each child of page is tried in order, and k is its one-based position.
        shapes.Create(page);
        while (shapes.MoveNext()) {
            k += 1;
            // The sequence object is reused across iterations and holds k as a single string item,
            // which GetTargetShapeId reads back as a number.
            position = global::System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(position, global::System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(global::System.Xml.Xsl.Runtime.XsltConvert.ToDouble(k)), 1, runtime));
            // k is also passed as childNumber, the marker GetTargetShapeId writes in its fallback
            // test.
            GetTargetShapeId(runtime, shapes.Current, k, target, position);
        }
        global::System.Xml.XPath.XPathNavigator found = runtime.EndRtfConstruction(out output);
        // When several children match, for example the second and the fourth, the text is "3$5$"
        // and spId is "3", so the first match in document order wins. With no match the text has
        // no "$", and SubstringBefore gives empty text.
        spId = global::System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(found.Value, "$");
        if (global::System.String.Equals(spId, "")) {
            target = null;
            return null;
        }
        // Reaching this point means element, target and a non-empty spId are all set.
        return element;
    } 
}
