public static partial class PresentationConverter2Oox
{
	
	/// <summary>
	/// Writes one a:p for the master title. It first finds a locale by scanning every style in the
	/// document for one whose name equals a name built from the context. It then writes a single
	/// run: the run's rPr lang is that locale, and its a:t text comes from spans, paragraphs or a
	/// fixed prompt. An a:endParaRPr follows the run.
	/// </summary>
	private static void WriteMasterTitleParagraph(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName) {
		// Each iterator and navigator is set up later, by Create or SyncToNavigator, just before
		// it is used. Declaring them here only gives each one a default value.
		System.Xml.Xsl.Runtime.ElementContentIterator documentStylesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.XPath.XPathNavigator rootNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.ElementContentIterator stylesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator styleIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.XPath.XPathNavigator styleNameNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator contextStyleNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator outlineNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator contextStyleValueNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.ElementContentIterator textPropertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.XPath.XPathNavigator languageNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator countryNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator languageValueNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator countryValueNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator titleNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanCheckBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanCheckParagraphIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator paragraphCheckBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator paragraphCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.XPath.XPathNavigator placeholderNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.ElementContentIterator paragraphBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator paragraphTextIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanParagraphIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator spanTextIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		// The locale lookup writes into a result tree fragment instead of the real output. The out
		// parameter replaces output with the fragment's writer until the matching
		// EndRtfConstruction after the loops, which gives back a navigator over the collected
		// text.
		runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
		// matchCount and languageFound together ensure that at most one locale string reaches the
		// fragment.
		int matchCount = 0;
		bool languageFound = false;
		// The search is moved to the document root so that styles are found anywhere in the
		// document, not only beneath the context node.
		rootNavigator = SyncToNavigator(rootNavigator, context);
		rootNavigator.MoveToRoot();
		// Three nested iterators walk from the root's children down to individual style elements.
		// Each loop also tests languageFound, so a second match ends every level at once.
		documentStylesIterator.Create(rootNavigator, runtime.GetAtomizedName(64), runtime.GetAtomizedName(1));
		while (!languageFound && documentStylesIterator.MoveNext()) {
			stylesIterator.Create(documentStylesIterator.Current, runtime.GetAtomizedName(65), runtime.GetAtomizedName(1));
			while (!languageFound && stylesIterator.MoveNext()) {
				styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(60), runtime.GetAtomizedName(7));
				while (!languageFound && styleIterator.MoveNext()) {
					styleNameNavigator = SyncToNavigator(styleNameNavigator, styleIterator.Current);
					// Only elements that carry this name attribute are compared. Others are
					// skipped and do not change matchCount.
					if (styleNameNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7))) {
						System.String styleName = styleNameNavigator.Value;
						// A second, nested fragment builds the name to compare with styleName. It
						// must be ended before the locale is written, or the locale would land in
						// this inner fragment instead of the outer one.
						runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
						contextStyleNavigator = SyncToNavigator(contextStyleNavigator, context);
						// When the context attribute contains "title", its whole value becomes the
						// name, so "Default-title" is compared as it stands.
						if (((contextStyleNavigator.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(24))) && (System.Xml.Xsl.Runtime.XsltFunctions.Contains(contextStyleNavigator.Value, "title")))) {
							contextStyleValueNavigator = SyncToNavigator(contextStyleValueNavigator, context);
							// The attribute is read again through a fresh navigator. The ternary
							// gives the empty string if the move fails.
							output.WriteStringUnchecked(((contextStyleValueNavigator.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(24))) ? contextStyleValueNavigator.Value : ""));
						}
						else {
							// This branch is reached when the attribute is missing or lacks
							// "title". If it contains "outline", nothing is written, the built
							// name is empty, and only a style whose name attribute is empty can
							// match.
							outlineNavigator = SyncToNavigator(outlineNavigator, context);
							if (!((outlineNavigator.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(24))) && (System.Xml.Xsl.Runtime.XsltFunctions.Contains(outlineNavigator.Value, "outline")))) {
								// This gives the first slide master name plus "-title", or just
								// "-title" when the list is empty.
								output.WriteStringUnchecked((((slideMasterName.Count == 0) ? "" : slideMasterName[0].Value) + "-title"));
							}
						}
						// The comparison is exact and case-sensitive. EndRtfConstruction also
						// switches output back to the outer locale fragment before any locale is
						// written.
						if (System.String.Equals(styleName, runtime.EndRtfConstruction(out output).Value)) {
							// Each matching child of the matched style element is visited, and
							// matchCount is counted across all of them.
							textPropertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(107), runtime.GetAtomizedName(7));
							while (textPropertiesIterator.MoveNext()) {
								// matchCount is shared across every office:styles, style and
								// text-properties element. Only the first matching child writes a
								// locale; a second match sets languageFound, which ends all the
								// enclosing loops.
								matchCount = (matchCount + 1);
								if ((matchCount > 1)) {
									languageFound = true;
									break;
								}
								if ((matchCount == 1)) {
									// The locale defaults to "en-US" when the language attribute
									// is missing.
									System.String localeName = "en-US";
									languageNavigator = SyncToNavigator(languageNavigator, textPropertiesIterator.Current);
									if (languageNavigator.MoveToAttribute(runtime.GetAtomizedName(172), runtime.GetAtomizedName(7))) {
										countryNavigator = SyncToNavigator(countryNavigator, textPropertiesIterator.Current);
										// Both attributes must be present for a locale other than
										// the default. With language "fr" and country "CA" the
										// result is "fr-CA", while a language without a country
										// keeps "en-US".
										if (countryNavigator.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(7))) {
											languageValueNavigator = SyncToNavigator(languageValueNavigator, textPropertiesIterator.Current);
											System.String languagePart = ((languageValueNavigator.MoveToAttribute(runtime.GetAtomizedName(172), runtime.GetAtomizedName(7))) ? languageValueNavigator.Value : "");
											countryValueNavigator = SyncToNavigator(countryValueNavigator, textPropertiesIterator.Current);
											localeName = (((languagePart + "-") + ((countryValueNavigator.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(7))) ? countryValueNavigator.Value : "")));
										}
									}
									// The locale is written only when matchCount is 1, so the
									// fragment never holds two joined locales.
									output.WriteStringUnchecked(localeName);
								}
							}
						}
					}
				}
			}
		}
		// If no style matched, nothing was written, so this fragment's Value is the empty string.
		// The lang attribute below turns that into "en-US".
		System.Xml.XPath.XPathNavigator language = runtime.EndRtfConstruction(out output);
		// From here on, the real output is written. The a:p element declares three extra namespace
		// prefixes along with the drawing namespace.
		output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("dirty");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("smtClean");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("lang");
		// An empty lookup result falls back to "en-US". Otherwise, the string collected in the
		// fragment is used as it stands.
		output.WriteStringUnchecked((System.String.Equals(language.Value, "") ? "en-US" : language.Value));
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		titleNavigator = SyncToNavigator(titleNavigator, context);
		// Text is written only when a different context attribute contains "title". Otherwise, the
		// run holds just its rPr and no a:t.
		if (((titleNavigator.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(24))) && (System.Xml.Xsl.Runtime.XsltFunctions.Contains(titleNavigator.Value, "title")))) {
			bool hasSpan = false;
			// This first pass only checks whether a span exists. The loops stop at the first span
			// found, so the a:t is opened only when span text will follow.
			spanCheckBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
			while (!hasSpan && spanCheckBoxIterator.MoveNext()) {
				spanCheckParagraphIterator.Create(spanCheckBoxIterator.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
				while (!hasSpan && spanCheckParagraphIterator.MoveNext()) {
					spanCheckIterator.Create(spanCheckParagraphIterator.Current, runtime.GetAtomizedName(110), runtime.GetAtomizedName(35));
					hasSpan = spanCheckIterator.MoveNext();
				}
			}
			if (hasSpan) {
				// Spans from every paragraph of every box are joined with no separator, and
				// paragraph text outside spans is left out. For example, spans "Quarterly" and "
				// report" give "Quarterly report".
				output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
				spanBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
				while (spanBoxIterator.MoveNext()) {
					spanParagraphIterator.Create(spanBoxIterator.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
					while (spanParagraphIterator.MoveNext()) {
						spanTextIterator.Create(spanParagraphIterator.Current, runtime.GetAtomizedName(110), runtime.GetAtomizedName(35));
						while (spanTextIterator.MoveNext()) {
							output.WriteString(spanTextIterator.Current.Value);
						}
					}
				}
				output.WriteEndElement();
			}
			else {
				// This is reached only when there is no span anywhere. It checks whether any box
				// holds at least one paragraph.
				bool hasParagraph = false;
				paragraphCheckBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
				while (!hasParagraph && paragraphCheckBoxIterator.MoveNext()) {
					paragraphCheckIterator.Create(paragraphCheckBoxIterator.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
					hasParagraph = paragraphCheckIterator.MoveNext();
				}
				if (hasParagraph) {
					// Each paragraph's full string value is appended in document order, again with
					// no separator between paragraphs.
					output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
					paragraphBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
					while (paragraphBoxIterator.MoveNext()) {
						paragraphTextIterator.Create(paragraphBoxIterator.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
						while (paragraphTextIterator.MoveNext()) {
							output.WriteString(paragraphTextIterator.Current.Value);
						}
					}
					output.WriteEndElement();
				}
				else {
					// With neither spans nor paragraphs present, the run's a:t gets the fixed
					// prompt text.
					placeholderNavigator = SyncToNavigator(placeholderNavigator, context);
					if (((placeholderNavigator.MoveToAttribute(runtime.GetAtomizedName(246), runtime.GetAtomizedName(24))) && (System.String.Equals(placeholderNavigator.Value, "true")))) {
						output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.StartElementContentUnchecked();
						output.WriteStringUnchecked("Click to edit the title text format");
						output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
					}
					else {
						output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.StartElementContentUnchecked();
						output.WriteStringUnchecked("Click to edit the title text format");
						output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
					}
				}
			}
		}
		// The run is closed on every path, whether or not an a:t was written.
		output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// The end paragraph properties always use lang "en-US", not the locale found above.
		output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("lang");
		output.WriteStringUnchecked("en-US");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("dirty");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// This closes the a:p opened with WriteStartElement at the start of the real output.
		output.WriteEndElement();
	}
	
	/// <summary>
	/// Writes an empty a:lstStyle, then one a:p per text:list. When no box in the context holds a
	/// list, the rest of the output is left to WriteMasterBodyPrompts.
	/// </summary>
	private static void WriteMasterBodyParagraphs(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> styleName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName) {
		System.Xml.Xsl.Runtime.ElementContentIterator listCheckBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator listCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator textBoxIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator listIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		// lstStyle is written before the list check, so it appears on both paths, including ahead
		// of the prompt paragraphs.
		output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteEndElement();
		bool hasList = false;
		// The existence check stops at the first box that holds a list.
		listCheckBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
		while (!hasList && listCheckBoxIterator.MoveNext()) {
			listCheckIterator.Create(listCheckBoxIterator.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
			hasList = listCheckIterator.MoveNext();
		}
		if (!hasList) {
			// The prompt writer gets the same name lists. The return keeps the list loop from
			// running after the prompts.
			WriteMasterBodyPrompts(runtime, styleName, slideMasterName);
			return;
		}
		// Boxes are visited in document order, and each list inside a box becomes its own
		// paragraph.
		textBoxIterator.Create(context, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
		while (textBoxIterator.MoveNext()) {
			// level restarts at zero for every box, so lvl counts lists within one box. The first
			// list of a second box again gets lvl 0.
			int level = 0;
			listIterator.Create(textBoxIterator.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
			while (listIterator.MoveNext()) {
				level = (level + 1);
				// Each paragraph declares the same three extra prefixes as the lstStyle element.
				output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
				output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
				output.StartElementContentUnchecked();
				output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteStartAttributeUnchecked("lvl");
				// Lists 1 to 9 get lvl 0 to 8; for example, the third list gets "2". From the
				// tenth list on, lvl is "0". Whole doubles convert without a decimal point, so 2d
				// becomes "2".
				if ((level < 10)) {
					output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level) - 1d)));
				}
				if ((level > 9)) {
					output.WriteStringUnchecked("0");
				}
				output.WriteEndAttributeUnchecked();
				output.StartElementContentUnchecked();
				output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.StartElementContentUnchecked();
				// lang is fixed to "en-US" here. Unlike the title, no locale lookup is made for
				// lists.
				output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteStartAttributeUnchecked("lang");
				output.WriteStringUnchecked("en-US");
				output.WriteEndAttributeUnchecked();
				output.WriteStartAttributeUnchecked("smtClean");
				output.WriteStringUnchecked("0");
				output.WriteEndAttributeUnchecked();
				output.StartElementContentUnchecked();
				output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.StartElementContentUnchecked();
				// The list's whole string value becomes the run text, including the text of nested
				// elements.
				output.WriteStringUnchecked(listIterator.Current.Value);
				output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
				// This closes the a:p opened for the current list.
				output.WriteEndElement();
			}
		}
	}
	
	/// <summary>
	/// Writes the master body's five prompt paragraphs, levels 0 to 4, when it has no list. Every
	/// run takes its lang from the text properties of the style named styleName[0], or
	/// masterName[0] + "-outline1" when there is no style name, in styles.xml.
	/// </summary>
	private static void WriteMasterBodyPrompts(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> styleName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterName) {
		System.Xml.Xsl.Runtime.ElementContentIterator textPropertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.XPath.XPathNavigator languageNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator countryNavigator = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		// styleName[0] wins when present. With no style name and masterName "Default", the lookup
		// name is "Default-outline1", searched in the "styles.xml" part.
		System.Xml.XPath.XPathNavigator style = FindStyle(runtime, ((styleName.Count > 0) ? styleName[0].Value : (masterName[0].Value + "-outline1")), "styles.xml");
		// As in WriteMasterTitleParagraph, only the first text properties of the style are read, and both
		// parts must be present for anything but "en-US".
		System.String localeName = "en-US";
		// A null result from FindStyle leaves the locale at "en-US" for every prompt.
		if (style != null) {
			textPropertiesIterator.Create(style, runtime.GetAtomizedName(107), runtime.GetAtomizedName(7));
			// Only the first matching child of the style is read. Any later ones are ignored.
			if (textPropertiesIterator.MoveNext()) {
				languageNavigator = SyncToNavigator(languageNavigator, textPropertiesIterator.Current);
				countryNavigator = SyncToNavigator(countryNavigator, textPropertiesIterator.Current);
				if (languageNavigator.MoveToAttribute(runtime.GetAtomizedName(172), runtime.GetAtomizedName(7)) && countryNavigator.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(7))) {
					// With language "es" and country "ES", every prompt run gets lang "es-ES".
					localeName = ((languageNavigator.Value + "-") + countryNavigator.Value);
				}
			}
		}
		// The array length sets how many paragraphs are written. Adding an entry adds a paragraph
		// at the next level.
		System.String[] prompts = { "Click to edit Master text styles", "Second level", "Third level", "Fourth level", "Fifth level" };
		for (int level = 0; level < prompts.Length; level++) {
			output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("lvl");
			// level 0 to 4 is converted through a double, giving "0" to "4" with no decimal point.
			output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level)));
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("lang");
			// The same locale is written for all five runs, since it is computed once before the
			// loop.
			output.WriteStringUnchecked(localeName);
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			// The prompt's index matches its lvl, so "Third level" is written with lvl "2".
			output.WriteStringUnchecked(prompts[level]);
			output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// This closes the a:p opened at the top of each loop pass.
			output.WriteEndElement();
		}
	}
}
