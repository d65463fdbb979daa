/*
 * Converts an OpenDocument presentation into a pzip:archive tree that lists PresentationML parts:
 * content.xml is the default data source, and styles.xml is loaded next to it.
 * XslCompiledTransform runs the query through Execute, which calls Root; Root opens one pzip:entry
 * per part and hands off to the Write methods, and all of them write to runtime.Output. Paired
 * integers such as (44, 35) are indices into NameTable and are resolved through GetAtomizedName,
 * so NameTable, FilterTable and GlobalNames must match the data that WriteStaticData serialises.
 * Template results are captured as strings by switching the output to a temporary tree with
 * StartRtfConstruction; the local output must be reassigned by EndRtfConstruction afterwards.
 * WriteShapes and WriteShapeRelationships walk the children in the same way, so shape ids and
 * relationship Ids agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// The stylesheet's name table: GetAtomizedName(N) returns the string at index N. Indices that
    /// are not listed hold "".
    /// </summary>
    private static readonly (int Index, string Name)[] NameTable = {
        (1, "urn:oasis:names:tc:opendocument:xmlns:office:1.0"),
        (6, "master-page"),
        (7, "urn:oasis:names:tc:opendocument:xmlns:style:1.0"),
        (8, "master-styles"),
        (13, "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0"),
        (14, "name"),
        (15, "object"),
        (16, "object-ole"),
        (17, "href"),
        (18, "http://www.w3.org/1999/xlink"),
        (20, "frame"),
        (21, "image"),
        (24, "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0"),
        (29, "x"),
        (30, "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0"),
        (31, "y"),
        (32, "width"),
        (33, "height"),
        (34, "p"),
        (35, "urn:oasis:names:tc:opendocument:xmlns:text:1.0"),
        (36, "id"),
        (42, "event-listeners"),
        (43, "event-listener"),
        (44, "style-name"),
        (45, "text-box"),
        (46, "list"),
        (49, "custom-shape"),
        (50, "g"),
        (59, "graphic-properties"),
        (60, "style"),
        (64, "document-styles"),
        (65, "styles"),
        (71, "opacity"),
        (72, "fill"),
        (73, "fill-color"),
        (74, "fill-image-name"),
        (75, "repeat"),
        (76, "fill-gradient-name"),
        (93, "paragraph-properties"),
        (98, "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"),
        (107, "text-properties"),
        (108, "font-size"),
        (109, "a"),
        (110, "span"),
        (116, "list-item"),
        (120, "sound"),
        (122, "urn:oasis:names:tc:opendocument:xmlns:animation:1.0"),
        (124, "begin"),
        (125, "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0"),
        (143, "class"),
        (151, "node-type"),
        (152, "iterate-type"),
        (153, "iterate-interval"),
        (160, "list-level-style-bullet"),
        (161, "level"),
        (162, "color"),
        (163, "list-level-style-number"),
        (164, "use-window-font-color"),
        (165, "font-family"),
        (166, "bullet-char"),
        (167, "num-format"),
        (168, "num-prefix"),
        (169, "num-suffix"),
        (170, "start-value"),
        (172, "language-asian"),
        (173, "country-asian"),
        (186, "margin-left"),
        (187, "line-height-at-least"),
        (188, "line-height"),
        (189, "margin-top"),
        (190, "margin-bottom"),
        (191, "line-spacing"),
        (203, "text-underline-type"),
        (204, "text-underline-style"),
        (205, "text-underline-width"),
        (246, "placeholder"),
        (254, "rect"),
        (256, "line"),
        (257, "document-content"),
        (258, "automatic-styles"),
        (259, "body"),
        (260, "presentation"),
        (261, "page"),
        (262, "master-page-name"),
        (263, "gradient"),
        (264, "start-color"),
        (265, "end-color"),
        (266, "angle"),
        (267, "fill-image"),
        (268, "connector"),
        (269, "x1"),
        (270, "y1"),
        (271, "x2"),
        (272, "y2"),
        (273, "type"),
        (274, "notes"),
        (275, "use-footer-name"),
        (276, "footer-decl"),
        (277, "footer"),
        (278, "preset-class"),
        (279, "preset-id"),
        (280, "preset-sub-type"),
        (281, "parent-style-name"),
        (282, "list-style"),
        (283, "s"),
        (284, "c"),
        (285, "tab"),
        (286, "par"),
        (287, "seq"),
        (288, "targetElement"),
        (289, "attributeName"),
        (290, "to"),
        (291, "dur"),
        (292, "subtype"),
        (293, "direction"),
        (294, "mode"),
        (295, "by"),
        (296, "ellipse"),
        (297, "set"),
        (298, "transitionFilter"),
        (299, "animateTransform"),
        (300, "circle"),
    };

    /// <summary>
    /// The name filters: GetNameFilter(N) tests for the local name and namespace at the two name
    /// table indices. Filters that are not listed test for (0, 0).
    /// </summary>
    private static readonly (int Index, int LocalName, int Namespace)[] FilterTable = {
        (6, 34, 35),
        (13, 282, 35),
        (18, 276, 24),
        (34, 277, 24),
        (35, 60, 7),
    };

    /// <summary>
    /// The global values, in slots 0 to 5: one decimal formatter each for the methods of these names.
    /// </summary>
    private static readonly string[] GlobalNames = {
        "BulletSizeFormat", "LineSpacingFormat", "ContentAlphaFormat", "ContentAndStyleAlphaFormat", "ParentStyleAlphaFormat", "StyleAlphaFormat"
    };

    /// <summary>
    /// Static initialisers run in textual order, so NameTable, FilterTable and GlobalNames are
    /// already set when this runs; if this field moved above them, WriteStaticData would read null
    /// arrays.
    /// </summary>
    private static readonly byte[] staticData = WriteStaticData();

    /// <summary>
    /// Stays null, which agrees with the zero count of early-bound types written at the end of the
    /// static data.
    /// </summary>
    private static readonly Type[] ebTypes = null;

    /// <summary>
    /// Serialises the query data in the order XslCompiledTransform.Load(Type) reads it back.
    /// </summary>
    private static byte[] WriteStaticData() {
        MemoryStream stream = new MemoryStream();
        // BinaryWriter writes each string with a length prefix and encodes it in UTF-8, the form
        // the reader expects.
        BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
        writer.Write7BitEncodedInt(0);
        // Writer settings: UTF-8, declaration, "\n", indent unknown, "  ", document conformance,
        // checked characters, xml method, no cdata sections, doctype or media type.
        writer.Write(65001);
        writer.Write(false);
        writer.Write((sbyte)0);
        writer.Write(true);
        writer.Write("\n");
        writer.Write((sbyte)-1);
        writer.Write(true);
        writer.Write("  ");
        writer.Write(false);
        writer.Write(false);
        writer.Write((sbyte)2);
        writer.Write(true);
        writer.Write((sbyte)0);
        writer.Write(0);
        writer.Write(false);
        writer.Write(false);
        writer.Write(false);
        writer.Write(false);
        writer.Write((sbyte)0);
        writer.Write(false);
        writer.Write(true);
        // No whitespace rules.
        writer.Write(0);
        // The table is written densely: the count is the highest index plus one, so with 300 as
        // the highest index there are 301 strings, and every index that is not listed is filled
        // in.
        int nameCount = 0;
        foreach ((int Index, string Name) name in NameTable) {
            nameCount = Math.Max(nameCount, name.Index + 1);
        }
        // The array starts out all null; the write loop below turns each slot that was not filled
        // into "".
        string[] names = new string[nameCount];
        foreach ((int Index, string Name) name in NameTable) {
            names[name.Index] = name.Name;
        }
        // The count comes before the strings, so the reader knows how many to read.
        writer.Write(nameCount);
        foreach (string name in names) {
            writer.Write(name ?? "");
        }
        // No prefix mappings.
        writer.Write(0);
        // The filter count is likewise the highest filter index plus one, which is 36 for index
        // 35.
        int filterCount = 0;
        foreach ((int Index, int LocalName, int Namespace) filter in FilterTable) {
            filterCount = Math.Max(filterCount, filter.Index + 1);
        }
        // Each filter takes two ints at 2 × index and 2 × index + 1, so filter 35 sits in slots 70
        // and 71 as (60, 7), which is style:style; slots that are not listed stay (0, 0).
        int[] filters = new int[filterCount * 2];
        foreach ((int Index, int LocalName, int Namespace) filter in FilterTable) {
            filters[filter.Index * 2] = filter.LocalName;
            filters[filter.Index * 2 + 1] = filter.Namespace;
        }
        // The count written is the number of filters, not the number of ints; each pair then
        // follows as two 7-bit encoded ints.
        writer.Write(filterCount);
        foreach (int index in filters) {
            writer.Write7BitEncodedInt(index);
        }
        // Types: entry 0 is item, entry 1 is xs:string (read by StringToAtomicValue("", 1, runtime)).
        writer.Write(2);
        writer.Write((byte)0);
        writer.Write((sbyte)1);
        writer.Write(false);
        writer.Write((byte)0);
        writer.Write((sbyte)12);
        writer.Write(false);
        // No collations.
        writer.Write(0);
        // Six names are written for slots 0 to 5; GetDecimalFormatter reads these same slot
        // numbers, so the two must stay in step.
        writer.Write(GlobalNames.Length);
        foreach (string name in GlobalNames) {
            writer.Write(name);
        }
        // No early-bound types.
        writer.Write(0);
        // Flushes the writer so that all buffered data reaches the stream before ToArray copies it
        // out.
        writer.Flush();
        return stream.ToArray();
    }

    /// <summary>
    /// The entry point that XslCompiledTransform calls: the result is one document tree.
    /// </summary>
    private static void Execute(XmlQueryRuntime runtime) {
        // The root tree must be open before Root writes the archive element and must be closed
        // after it, which leaves one document with one top element.
        runtime.Output.StartTree(XPathNodeType.Root);
        Root(runtime);
        runtime.Output.EndTree();
    }

    /// <summary>
    /// Points a (reused) navigator at the position of another one, copying only when it cannot move.
    /// </summary>
    private static XPathNavigator SyncToNavigator(XPathNavigator navigatorThis, XPathNavigator navigatorThat) {
        // On the first call navigatorThis is null and a clone is made. Later calls reposition the
        // same navigator and clone only when MoveTo fails. Callers must keep the returned
        // navigator and pass it in again.
        if (navigatorThis == null || !navigatorThis.MoveTo(navigatorThat)) {
            return navigatorThat.Clone();
        }
        return navigatorThis;
    }

    /// <summary>
    /// Returns the decimal formatter held in one global slot, registering it on first use.
    /// </summary>
    private static double GetDecimalFormatter(XmlQueryRuntime runtime, int slot) {
        // The formatter is registered once for each runtime and slot; later calls only read the
        // stored value.
        if (!runtime.IsGlobalComputed(slot)) {
            runtime.SetGlobalValue(slot, runtime.XsltFunctions.RegisterDecimalFormatter("0", "Infinity", "NaN", ".,%\u20300#;-"));
        }
        return (double)runtime.GetGlobalValue(slot);
    }

    /// <summary>
    /// Finds the style:style of that name in the parts ("content.xml", "styles.xml") in the order
    /// given; the first in document order wins. Null when there is none.
    /// </summary>
    private static XPathNavigator FindStyle(XmlQueryRuntime runtime, string styleName, params string[] parts) {
        // The iterator is a struct and is reused for each part; Create restarts it on that
        // document with filter 35 (style:style), and false leaves out the document node itself.
        DescendantIterator styles = default(DescendantIterator);
        XPathNavigator nameAttribute = null;
        foreach (string part in parts) {
            // Part names resolve against SlidesUri; a part that cannot be loaded gives null and is
            // skipped.
            XPathNavigator document = runtime.ExternalContext.GetDataSource(part, SlidesUri);
            if (document == null) {
                continue;
            }
            styles.Create(document, runtime.GetNameFilter(35), false);
            while (styles.MoveNext()) {
                // Reading the attribute through a separate navigator keeps styles.Current at the
                // element, so MoveNext can continue from there.
                nameAttribute = SyncToNavigator(nameAttribute, styles.Current);
                // Reads style:name (14 in namespace 7) and compares it ordinally with the
                // requested name.
                if (nameAttribute.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(7)) && string.Equals(nameAttribute.Value, styleName)) {
                    // A clone is returned because the iterator's Current moves on the next time
                    // the iterator is used.
                    return styles.Current.Clone();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Base URI passed to every GetDataSource, TextRtfConstruction and StartRtfConstruction call in
    /// this class.
    /// </summary>
    private const string SlidesUri = @"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/slides.xsl";
    /// <summary>
    /// Namespace of the pzip:archive and pzip:entry elements that wrap the parts.
    /// </summary>
    private const string ZipNamespace = "urn:lanlebex:xmlns:post-processings:zip";
    private const string PresentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
    private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    private const string PackageRelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

    /// <summary>
    /// The match="/" template: writes the archive, one entry per part, for each master page of
    /// styles.xml and each draw:page of content.xml.
    /// </summary>
    private static void Root(XmlQueryRuntime runtime) {
        // Root never starts a temporary tree itself, so this cached writer stays the main output
        // for the whole method.
        XmlQueryOutput output = runtime.Output;
        XPathNavigator content = runtime.ExternalContext.DefaultDataSource;
        // office:document-styles/office:master-styles/style:master-page in styles.xml; if that
        // part is missing, SelectPath starts from null and no masters are written.
        List<XPathNavigator> masterPages = SelectPath(runtime, runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri), 64, 1, 8, 1, 6, 7);
        output.WriteStartElement("pzip", "archive", ZipNamespace);
        // Masters are numbered from 1. Master n owns layouts 2n − 1 and 2n, so master 3 writes
        // slideLayout5 and slideLayout6.
        for (int master = 1; master <= masterPages.Count; master++) {
            XPathNavigator masterPage = masterPages[master - 1];
            // The master's style:name is kept as a sequence and passed to every writer that needs
            // the master's styles.
            XmlQueryNodeSequence masterName = AttributeSequence(runtime, masterPage, 14, 7);
            StartEntry(output, "ppt/slideMasters/slideMaster" + master + ".xml");
            WriteSlideMaster(runtime, masterPage, masterName);
            output.WriteEndElement();
            // The odd-numbered layout of each master is the content-with-caption layout; slides
            // below link to this one.
            StartEntry(output, "ppt/slideLayouts/slideLayout" + (2 * master - 1) + ".xml");
            WriteContentWithCaptionLayout(runtime, masterPage, masterName);
            output.WriteEndElement();
            StartEntry(output, "ppt/slideLayouts/slideLayout" + (2 * master) + ".xml");
            WritePictureWithCaptionLayout(runtime, masterPage, masterName);
            output.WriteEndElement();
        }
        int slide = 0;
        // office:document-content/office:body/office:presentation/draw:page; slides are numbered
        // from 1 in document order.
        foreach (XPathNavigator page in SelectPath(runtime, content, 257, 1, 259, 1, 260, 1, 261, 13)) {
            slide++;
            // draw:master-page-name of the page; the sequence is empty when the attribute is
            // missing.
            XmlQueryNodeSequence masterName = AttributeSequence(runtime, page, 262, 13);
            // The slide uses the first layout of its master.
            int layout = 1;
            for (int master = 1; master <= masterPages.Count; master++) {
                // The first master whose style:name equals the page's master name wins; if that is
                // the second master, the layout is 3.
                if (masterName.Count > 0 && string.Equals(AttributeValue(runtime, masterPages[master - 1], 14, 7), masterName[0].Value)) {
                    layout = 2 * master - 1;
                    break;
                }
            }
            // The OLE frames and the notes are gathered first, because they decide which
            // relationships and which extra parts this slide gets.
            List<XPathNavigator> oleFrames = new List<XPathNavigator>();
            CollectOleFrames(runtime, page, oleFrames);
            // presentation:notes children of the page; only the first one is written as a notes
            // slide.
            List<XPathNavigator> notes = SelectPath(runtime, page, 274, 24);
            StartEntry(output, "ppt/slides/slide" + slide + ".xml");
            WriteSlide(runtime, page, slide, masterName);
            output.WriteEndElement();
            StartEntry(output, "ppt/slides/_rels/slide" + slide + ".xml.rels");
            // The Ids are fixed: rId2 and rId3 are left out when their part is absent, so a slide
            // may list only rId1 and rId3.
            output.WriteStartElement("", "Relationships", PackageRelationshipsNamespace);
            WriteRelationship(output, "rId1", "slideLayout", "../slideLayouts/slideLayout" + layout + ".xml");
            if (notes.Count > 0) {
                WriteRelationship(output, "rId2", "notesSlide", "../notesSlides/notesSlide" + slide + ".xml");
            }
            if (oleFrames.Count > 0) {
                WriteRelationship(output, "rId3", "vmlDrawing", "../drawings/vmlDrawing" + slide + ".vml");
            }
            // New counters for each slide restart the per-kind shape numbering on every page; one
            // group dictionary is shared by all groups of the page.
            WriteShapeRelationships(runtime, page, page, 0, new Dictionary<string, int>(), new Dictionary<string, int>());
            // Closes Relationships and then the entry.
            output.WriteEndElement();
            output.WriteEndElement();
            // The VML drawing exists only for slides with OLE frames, and it has one shape per
            // frame in the order that CollectOleFrames gave.
            if (oleFrames.Count > 0) {
                StartEntry(output, "ppt/drawings/vmlDrawing" + slide + ".vml");
                // The root element "xml" has no namespace and declares the v and o prefixes for
                // the shapes inside it.
                output.WriteStartElement("", "xml", "");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                foreach (XPathNavigator frame in oleFrames) {
                    // Passes the same slide number and frame position that WriteShapes uses to
                    // build the frame's spid.
                    WriteOleObjectShape(runtime, frame, slide, OleObjectPosition(runtime, frame));
                }
                // Closes the xml element and then the entry.
                output.WriteEndElement();
                output.WriteEndElement();
                StartEntry(output, "ppt/drawings/_rels/vmlDrawing" + slide + ".vml.rels");
                WriteOleImageRelationships(runtime, page);
                output.WriteEndElement();
            }
            if (notes.Count > 0) {
                StartEntry(output, "ppt/notesSlides/notesSlide" + slide + ".xml");
                WriteNotes(runtime, notes[0], masterName);
                output.WriteEndElement();
                StartEntry(output, "ppt/notesSlides/_rels/notesSlide" + slide + ".xml.rels");
                // The slide number is passed as a one-item text sequence.
                WriteNotesSlideRelationships(runtime, page, TextSequence(runtime, XsltConvert.ToString((double)slide)));
                output.WriteEndElement();
            }
        }
        // Closes pzip:archive, the single top element of the tree.
        output.WriteEndElement();
    }

    /// <summary>
    /// Opens one pzip:entry for the part at target; the caller closes it.
    /// </summary>
    private static void StartEntry(XmlQueryOutput output, string target) {
        // The entry is left open: the caller writes the part inside it and then closes it.
        output.WriteStartElement("pzip", "entry", ZipNamespace);
        // The target attribute has to come straight after the start tag, before any child content
        // is written.
        output.WriteStartAttribute("pzip", "target", ZipNamespace);
        output.WriteString(target);
        output.WriteEndAttribute();
    }

    /// <summary>
    /// Writes one p:sldMaster: the title and outline frames of the master page as placeholders, its
    /// date, footer and number frames through WriteMasterFooterPlaceholders, and the standard
    /// colour mapping.
    /// </summary>
    private static void WriteSlideMaster(XmlQueryRuntime runtime, XPathNavigator masterPage, XmlQueryNodeSequence masterName) {
        XmlQueryOutput output = runtime.Output;
        // Opens p:sldMaster, p:cSld and p:spTree; the two closes after the footer placeholders end
        // the tree and p:cSld, so p:clrMap lands inside p:sldMaster after p:cSld.
        StartShapeTree(output, "sldMaster");
        // draw:frame children of the master page, sorted by presentation:class; frames of any
        // other class are skipped.
        foreach (XPathNavigator frame in SelectPath(runtime, masterPage, 20, 13)) {
            string placeholderClass = AttributeValue(runtime, frame, 143, 24);
            if (string.Equals(placeholderClass, "title")) {
                output.WriteStartElement("p", "sp", PresentationNamespace);
                // Master shape ids are fixed: 2 for the title and 3 for the body, and the footer
                // placeholders start at 4. The body placeholder gets idx 1.
                WriteShapeNames(output, "2", "Title Placeholder 1", "title", null, null);
                output.WriteStartElement("p", "spPr", PresentationNamespace);
                WritePlaceholderShapeProperties(runtime, "title", masterName);
                output.WriteEndElement();
                output.WriteStartElement("p", "txBody", PresentationNamespace);
                WriteEmptyElement(output, "a", "bodyPr", DrawingNamespace);
                WriteEmptyElement(output, "a", "lstStyle", DrawingNamespace);
                WriteMasterTitleParagraph(runtime, frame, masterName);
                output.WriteEndElement();
                output.WriteEndElement();
            }
            else if (string.Equals(placeholderClass, "outline")) {
                output.WriteStartElement("p", "sp", PresentationNamespace);
                WriteShapeNames(output, "3", "Text Placeholder 2", "body", null, "1");
                output.WriteStartElement("p", "spPr", PresentationNamespace);
                WritePlaceholderShapeProperties(runtime, "outline", masterName);
                output.WriteEndElement();
                output.WriteStartElement("p", "txBody", PresentationNamespace);
                WriteEmptyElement(output, "a", "bodyPr", DrawingNamespace);
                // The body paragraphs take the frame's presentation:style-name.
                WriteMasterBodyParagraphs(runtime, frame, AttributeSequence(runtime, frame, 44, 24), masterName);
                output.WriteEndElement();
                output.WriteEndElement();
            }
        }
        WriteMasterFooterPlaceholders(runtime, masterPage, masterName, 4);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMap", PresentationNamespace);
        // Holds attribute name and value in pairs; at i = 0 the loop writes bg1="lt1".
        string[] colours = { "bg1", "lt1", "tx1", "dk1", "bg2", "lt2", "tx2", "dk2", "accent1", "accent1", "accent2", "accent2", "accent3", "accent3",
            "accent4", "accent4", "accent5", "accent5", "accent6", "accent6", "hlink", "hlink", "folHlink", "folHlink" };
        for (int i = 0; i < colours.Length; i += 2) {
            WriteAttribute(output, colours[i], colours[i + 1]);
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one p:sld: the page's shapes, the footer of its master, the colour mapping and, when
    /// the page has a main sequence, its timing.
    /// </summary>
    private static void WriteSlide(XmlQueryRuntime runtime, XPathNavigator page, int slide, XmlQueryNodeSequence masterName) {
        XmlQueryOutput output = runtime.Output;
        // Group id 0 gives top-level shapes the ids 2, 3, ... by child position.
        StartShapeTree(output, "sld");
        WriteShapes(runtime, page, slide, 0, masterName);
        // presentation:use-footer-name of the page; when it or the master name is missing, an
        // empty text node is passed so the callee always gets a navigator.
        XmlQueryNodeSequence footerName = AttributeSequence(runtime, page, 275, 24);
        WriteFooterPlaceholder(runtime, footerName.Count > 0 ? footerName[0] : runtime.TextRtfConstruction("", SlidesUri), masterName.Count > 0 ? masterName[0] : runtime.TextRtfConstruction("", SlidesUri));
        // Closes p:spTree and p:cSld; p:clrMapOvr and p:timing follow inside p:sld.
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMapOvr", PresentationNamespace);
        WriteEmptyElement(output, "a", "masterClrMapping", DrawingNamespace);
        output.WriteEndElement();
        // The with/after groups of each click group for which WriteEffects writes an effect; a time node
        // list must not be empty, so groups, click groups and timing without effects are left out.
        List<List<XPathNavigator>> clickGroups = new List<List<XPathNavigator>>();
        // anim:par/anim:seq/anim:par under the page: each of these is one click group, and its
        // anim:par children are its with/after groups.
        foreach (XPathNavigator clickGroup in SelectPath(runtime, page, 286, 122, 287, 122, 286, 122)) {
            List<XPathNavigator> groups = new List<XPathNavigator>();
            foreach (XPathNavigator group in SelectPath(runtime, clickGroup, 286, 122)) {
                // WriteEffects runs once into a throwaway tree to test whether it writes anything;
                // the out parameter points output back at the main writer afterwards.
                runtime.StartRtfConstruction(SlidesUri, out output);
                WriteEffects(runtime, group);
                // A group is kept only when that trial tree has children, and it is written again
                // for real further down.
                if (XsltConvert.ToNode(runtime.EndRtfConstruction(out output)).HasChildren) {
                    groups.Add(group);
                }
            }
            if (groups.Count > 0) {
                clickGroups.Add(groups);
            }
        }
        if (clickGroups.Count > 0) {
            // The time nodes around the effects: root, main sequence, one p:par per click group
            // and per with/after group; WriteEffects writes the effects.
            int timeNode = 0;
            output.WriteStartElement("p", "timing", PresentationNamespace);
            output.WriteStartElement("p", "tnLst", PresentationNamespace);
            output.WriteStartElement("p", "par", PresentationNamespace);
            StartTimeNode(output, ++timeNode, "tmRoot", null);
            output.WriteStartElement("p", "seq", PresentationNamespace);
            WriteAttribute(output, "concurrent", "1");
            WriteAttribute(output, "nextAc", "seek");
            StartTimeNode(output, ++timeNode, "mainSeq", null);
            foreach (List<XPathNavigator> groups in clickGroups) {
                output.WriteStartElement("p", "par", PresentationNamespace);
                // A click group waits indefinitely, that is for a click, while each with/after
                // group inside it starts with zero delay.
                StartTimeNode(output, ++timeNode, null, "indefinite");
                foreach (XPathNavigator group in groups) {
                    output.WriteStartElement("p", "par", PresentationNamespace);
                    StartTimeNode(output, ++timeNode, null, "0");
                    WriteEffects(runtime, group);
                    EndTimeNode(output);
                    output.WriteEndElement();
                }
                EndTimeNode(output);
                output.WriteEndElement();
            }
            // Closes, in order, the main sequence's time node and p:seq, the root's time node and
            // p:par, then p:tnLst and p:timing.
            EndTimeNode(output);
            output.WriteEndElement();
            EndTimeNode(output);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // Closes p:sld.
        output.WriteEndElement();
    }

    /// <summary>
    /// Opens p:cTn (with a start delay when one is given) and its p:childTnLst.
    /// </summary>
    private static void StartTimeNode(XmlQueryOutput output, int id, string nodeType, string delay) {
        // All attributes are written before p:stCondLst, because an attribute cannot follow a
        // child element.
        output.WriteStartElement("p", "cTn", PresentationNamespace);
        WriteAttribute(output, "id", id.ToString());
        // A node type (tmRoot or mainSeq) gets an indefinite duration and no start condition; the
        // other nodes hold their end state and start after delay.
        if (nodeType != null) {
            WriteAttribute(output, "dur", "indefinite");
            WriteAttribute(output, "nodeType", nodeType);
        }
        else {
            WriteAttribute(output, "fill", "hold");
            output.WriteStartElement("p", "stCondLst", PresentationNamespace);
            output.WriteStartElement("p", "cond", PresentationNamespace);
            WriteAttribute(output, "delay", delay);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // p:childTnLst is left open for the caller's children; EndTimeNode closes it together with
        // p:cTn.
        output.WriteStartElement("p", "childTnLst", PresentationNamespace);
    }

    /// <summary>
    /// Closes the p:childTnLst and p:cTn that StartTimeNode opened; every StartTimeNode needs
    /// exactly one EndTimeNode.
    /// </summary>
    private static void EndTimeNode(XmlQueryOutput output) {
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the shapes among the children of parent (a page or a group): the n-th child of a page
    /// gets id n + 1, the n-th member of a group with id g gets g x 100 + n.
    /// </summary>
    private static void WriteShapes(XmlQueryRuntime runtime, XPathNavigator parent, int slide, int groupId, XmlQueryNodeSequence masterName) {
        XmlQueryOutput output = runtime.Output;
        // The iterator yields every child node, not only shapes, so position counts those too.
        ContentIterator children = default(ContentIterator);
        int position = 0;
        children.Create(parent);
        while (children.MoveNext()) {
            position++;
            XPathNavigator shape = children.Current;
            // Examples: the third child of a page gets id 4, and the fifth member of group 7 gets
            // 705; integral doubles print without a decimal point.
            string id = XsltConvert.ToString((double)(groupId == 0 ? position + 1 : groupId * 100 + position));
            XPathNavigator textBody = TextContainer(runtime, shape);
            // draw:g becomes p:grpSp, and its members are numbered from the group's own id, so the
            // second member of group 705 gets 70502.
            if (IsElement(runtime, shape, 50, 13)) {
                output.WriteStartElement("p", "grpSp", PresentationNamespace);
                WriteNonVisualProperties(output, "nvGrpSpPr", "cNvGrpSpPr", id, "Group " + id);
                WriteGroupShapeProperties(runtime, shape, "");
                WriteShapes(runtime, shape, slide, (int)XsltConvert.ToDouble(id), masterName);
                output.WriteEndElement();
            }
            else if (IsOleFrame(runtime, shape)) {
                output.WriteStartElement("p", "graphicFrame", PresentationNamespace);
                WriteNonVisualProperties(output, "nvGraphicFramePr", "cNvGraphicFramePr", id, "Object " + id);
                output.WriteStartElement("p", "xfrm", PresentationNamespace);
                WriteOffsetAndExtent(runtime, shape);
                output.WriteEndElement();
                output.WriteStartElement("a", "graphic", DrawingNamespace);
                output.WriteStartElement("a", "graphicData", DrawingNamespace);
                WriteAttribute(output, "uri", "http://schemas.openxmlformats.org/presentationml/2006/ole");
                output.WriteStartElement("p", "oleObj", PresentationNamespace);
                // The same id as the v:shape of this frame in the page's VML drawing.
                WriteAttribute(output, "spid", "_x0000_s" + XsltConvert.ToString(slide * 1024d + XsltConvert.ToDouble(OleObjectPosition(runtime, shape).Value)));
                WriteAttribute(output, "name", "Object " + id);
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }
            else if (textBody != null) {
                // presentation:class decides the placeholder type; any other or missing class
                // gives a plain shape.
                string placeholderClass = AttributeValue(runtime, shape, 143, 24);
                output.WriteStartElement("p", "sp", PresentationNamespace);
                if (string.Equals(placeholderClass, "title")) {
                    WriteShapeNames(output, id, "Title " + id, "title", null, null);
                }
                else if (string.Equals(placeholderClass, "outline")) {
                    WriteShapeNames(output, id, "Content Placeholder " + id, "body", null, "1");
                }
                else if (string.Equals(placeholderClass, "subtitle")) {
                    WriteShapeNames(output, id, "Subtitle " + id, "subTitle", null, "1");
                }
                else {
                    WriteShapeNames(output, id, "Shape " + id, null, null, null);
                }
                output.WriteStartElement("p", "spPr", PresentationNamespace);
                output.WriteStartElement("a", "xfrm", DrawingNamespace);
                WriteOffsetAndExtent(runtime, shape);
                output.WriteEndElement();
                output.WriteStartElement("a", "prstGeom", DrawingNamespace);
                // draw:ellipse and draw:circle get the ellipse preset; every other text container
                // is a rectangle.
                WriteAttribute(output, "prst", IsEllipse(runtime, shape) ? "ellipse" : "rect");
                WriteEmptyElement(output, "a", "avLst", DrawingNamespace);
                output.WriteEndElement();
                // When the shape has no style, SelectPath starts from null and no fill is written.
                XPathNavigator style = ShapeStyle(runtime, shape);
                List<XPathNavigator> graphicProperties = SelectPath(runtime, style, 59, 7);
                if (graphicProperties.Count > 0) {
                    // style:graphic-properties is passed with style:parent-style-name. The
                    // position and group id match the values WriteShapeRelationships builds its
                    // bitmap Ids from.
                    WriteShapeFill(runtime, graphicProperties[0], AttributeSequence(runtime, style, 281, 7), shape,
                        TextSequence(runtime, XsltConvert.ToString((double)position)), groupId == 0 ? "" : "true", groupId == 0 ? "" : id);
                }
                output.WriteEndElement();
                WriteTextBody(runtime, textBody, masterName, true);
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes p:txBody for the paragraphs and lists among the children of container: the list
    /// levels in a:lstStyle, then one a:p per paragraph, those of the lists at every level.
    /// Runs link only where links is true.
    /// </summary>
    private static void WriteTextBody(XmlQueryRuntime runtime, XPathNavigator container, XmlQueryNodeSequence masterName, bool links) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "txBody", PresentationNamespace);
        WriteEmptyElement(output, "a", "bodyPr", DrawingNamespace);
        output.WriteStartElement("a", "lstStyle", DrawingNamespace);
        // text:list children of the container; each one adds a level style to a:lstStyle.
        foreach (XPathNavigator list in SelectPath(runtime, container, 46, 35)) {
            runtime.StartRtfConstruction(SlidesUri, out output);
            // GetNestedLevelCount writes the list's depth into a temporary tree; an empty result
            // writes no level style.
            GetNestedLevelCount(runtime, list, "");
            string depth = runtime.EndRtfConstruction(out output).Value;
            if (!string.Equals(depth, "")) {
                // Depth "0" gives a:lvl1pPr, and depth "2" gives a:lvl3pPr.
                double level = XsltConvert.ToDouble(depth) + 1d;
                output.WriteStartElement("a", "lvl" + XsltConvert.ToString(level) + "pPr", DrawingNamespace);
                WriteBulletProperties(runtime, AttributeSequence(runtime, list, 44, 35), level, masterName);
                output.WriteEndElement();
            }
        }
        output.WriteEndElement();
        // p:txBody needs at least one a:p, so an empty paragraph is added when no text:p was
        // written, either directly or from a list.
        bool hasParagraph = false;
        ContentIterator children = default(ContentIterator);
        children.Create(container);
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            if (IsElement(runtime, child, 34, 35)) {
                hasParagraph = true;
                // A plain paragraph looks up its text:style-name in content.xml and then
                // styles.xml, and gets neither a lvl attribute nor bullets.
                WriteParagraph(runtime, child, FindStyle(runtime, AttributeValue(runtime, child, 44, 35), "content.xml", "styles.xml"), null, null, masterName, links);
            }
            else if (IsElement(runtime, child, 46, 35)) {
                // A top-level list is its own top list and starts at depth 0.
                hasParagraph |= WriteListItems(runtime, child, child, 0, masterName, links);
            }
        }
        if (!hasParagraph) {
            WriteEmptyParagraph(output);
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the paragraphs of the items of list, depth levels below the top list, in document
    /// order: each item's paragraphs at the level GetLevelCount finds below it, and the lists
    /// beside them one level deeper. Returns whether it wrote any.
    /// </summary>
    private static bool WriteListItems(XmlQueryRuntime runtime, XPathNavigator list, XPathNavigator topList, double depth, XmlQueryNodeSequence masterName, bool links) {
        XmlQueryOutput output;
        bool hasParagraph = false;
        // text:list-item children of list, in document order.
        foreach (XPathNavigator item in SelectPath(runtime, list, 116, 35)) {
            string levelCount = ListItemLevel(runtime, item);
            // Depth 1 with a level count of "2" gives level "3".
            string level = XsltConvert.ToString(depth + XsltConvert.ToDouble(levelCount));
            runtime.StartRtfConstruction(SlidesUri, out output);
            // GetListParagraphStyleName writes a style name for the top list at this level, and
            // that name is then looked up like any other style.
            GetListParagraphStyleName(runtime, topList, runtime.TextRtfConstruction(level, SlidesUri));
            XPathNavigator style = FindStyle(runtime, runtime.EndRtfConstruction(out output).Value, "content.xml", "styles.xml");
            foreach (XPathNavigator holder in ListItemHolders(runtime, item, levelCount)) {
                ContentIterator children = default(ContentIterator);
                children.Create(holder);
                while (children.MoveNext()) {
                    if (IsElement(runtime, children.Current, 34, 35)) {
                        hasParagraph = true;
                        // Bullet properties always come from the top list's text:style-name,
                        // whatever the depth.
                        WriteParagraph(runtime, children.Current, style, level, AttributeSequence(runtime, topList, 44, 35), masterName, links);
                    }
                    else if (IsElement(runtime, children.Current, 46, 35)) {
                        // A nested list goes one level below this item's level and keeps the same
                        // top list.
                        hasParagraph |= WriteListItems(runtime, children.Current, topList, XsltConvert.ToDouble(level) + 1d, masterName, links);
                    }
                }
            }
        }
        return hasParagraph;
    }

    /// <summary>
    /// The nesting level of a list item as GetLevelCount writes it.
    /// </summary>
    private static string ListItemLevel(XmlQueryRuntime runtime, XPathNavigator item) {
        XmlQueryOutput output;
        runtime.StartRtfConstruction(SlidesUri, out output);
        // GetLevelCount writes the count as text; the result is "" when it writes nothing.
        GetLevelCount(runtime, item, "");
        return runtime.EndRtfConstruction(out output).Value;
    }

    /// <summary>
    /// The items that hold a list item's paragraphs at its level: item/(list/list-item) level times.
    /// </summary>
    private static List<XPathNavigator> ListItemHolders(XmlQueryRuntime runtime, XPathNavigator item, string level) {
        List<XPathNavigator> items = SelectPath(runtime, item);
        for (double depth = XsltConvert.ToDouble(level); depth > 0; depth--) {
            items = CollectChildElements(CollectChildElements(items, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35)), runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
        }
        return items;
    }

    /// <summary>
    /// Writes one a:p: its properties from the paragraph style (and, for a list item, its level and
    /// bullets), then one a:r per text, span child, link or other element.
    /// </summary>
    private static void WriteParagraph(XmlQueryRuntime runtime, XPathNavigator paragraph, XPathNavigator style, string level, XmlQueryNodeSequence listStyle, XmlQueryNodeSequence masterName, bool links) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "p", DrawingNamespace);
        output.WriteStartElement("a", "pPr", DrawingNamespace);
        // Only list paragraphs pass a level; plain paragraphs leave lvl out.
        if (level != null) {
            WriteAttribute(output, "lvl", level);
        }
        if (style != null) {
            WriteLeftMargin(runtime, style);
            WriteLineSpacing(runtime, style);
            WriteSpaceBefore(runtime, style);
            WriteSpaceAfter(runtime, style);
        }
        if (listStyle != null) {
            // Uses the same level + 1 numbering as the a:lvlNpPr entries in WriteTextBody; every
            // caller that passes a list style also passes a level.
            WriteBulletProperties(runtime, listStyle, XsltConvert.ToDouble(level) + 1d, masterName);
        }
        output.WriteEndElement();
        ContentIterator children = default(ContentIterator);
        children.Create(paragraph);
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            // Each child of a text:span becomes its own run with the span's style; every other
            // child, including a bare text node, becomes one run without a style.
            if (IsElement(runtime, child, 110, 35)) {
                XPathNavigator spanStyle = FindStyle(runtime, AttributeValue(runtime, child, 44, 35), "content.xml", "styles.xml");
                ContentIterator spanChildren = default(ContentIterator);
                spanChildren.Create(child);
                while (spanChildren.MoveNext()) {
                    WriteRun(runtime, spanChildren.Current, spanStyle, links && IsElement(runtime, spanChildren.Current, 109, 35));
                }
            }
            else {
                WriteRun(runtime, child, null, links && IsElement(runtime, child, 109, 35));
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one a:r for node: the underline of its span style through WriteUnderline, the link
    /// of a text:a (the Id that WriteParagraphHyperlinkRelationships writes; "#" links stay inside
    /// the document and get none), and its text.
    /// </summary>
    private static void WriteRun(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator style, bool link) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "r", DrawingNamespace);
        output.WriteStartElement("a", "rPr", DrawingNamespace);
        if (style != null) {
            WriteUnderline(runtime, style);
        }
        // xlink:href, which is "" when the node has none.
        string href = AttributeValue(runtime, node, 17, 18);
        if (link && !href.StartsWith("#", StringComparison.Ordinal)) {
            output.WriteStartElement("a", "hlinkClick", DrawingNamespace);
            output.WriteStartAttribute("r", "id", RelationshipsNamespace);
            // generate-id gives the same value for the same node throughout one transform, so any
            // other call on this node yields the same Id.
            output.WriteString("hlink" + runtime.GenerateId(node));
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteStartElement("a", "t", DrawingNamespace);
        // The run's text comes from WriteTextValue, inside a:t.
        WriteTextValue(runtime, node);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the relationships of the shapes among the children of parent: hyperlinks through
    /// WriteHyperlinkRelationships, bitmap fills, and one audio relationship per sound that
    /// FindEarlierSound finds on no earlier shape.
    /// </summary>
    private static void WriteShapeRelationships(XmlQueryRuntime runtime, XPathNavigator parent, XPathNavigator page, int groupId, Dictionary<string, int> pageKinds, Dictionary<string, int> groupKinds) {
        XmlQueryOutput output = runtime.Output;
        // The two arrays are parallel: custom-shape, rect, line, frame and connector, all in the
        // draw namespace, each with its own counter key.
        string[] kinds = { "CUSTOM", "RECT", "LINE", "FRAME", "CONNECTOR" };
        int[] kindNames = { 49, 254, 256, 20, 268 };
        ContentIterator children = default(ContentIterator);
        int position = 0;
        children.Create(parent);
        while (children.MoveNext()) {
            position++;
            XPathNavigator shape = children.Current;
            // The same id scheme as WriteShapes, so that "sound" + id and "grpbitmap" + id point
            // at the matching shape; the two walks must stay alike.
            string id = XsltConvert.ToString((double)(groupId == 0 ? position + 1 : groupId * 100 + position));
            if (IsElement(runtime, shape, 50, 13)) {
                // Groups recurse with the same dictionaries and write no relationships of their
                // own.
                WriteShapeRelationships(runtime, shape, page, (int)XsltConvert.ToDouble(id), pageKinds, groupKinds);
                continue;
            }
            XPathNavigator textBody = TextContainer(runtime, shape);
            if (textBody != null) {
                // The shape id as a text node, for the relationship templates.
                XPathNavigator shapeId = runtime.TextRtfConstruction(id, SlidesUri);
                // A container without paragraphs of its own would have WriteHyperlinkRelationships
                // take its list items, which the per-item calls below link already.
                if (SelectPath(runtime, textBody, 34, 35).Count > 0) {
                    // Level "0" and item "0" stand for text that lies outside any list.
                    WriteHyperlinkRelationships(runtime, textBody, runtime.TextRtfConstruction("0", SlidesUri), "0", page, shapeId);
                }
                foreach (XPathNavigator list in SelectPath(runtime, textBody, 46, 35)) {
                    WriteListItemRelationships(runtime, list, page, shapeId);
                }
                // The fill properties as WriteShapeFill picks them: the shape's own, else its
                // parent style's.
                XPathNavigator style = ShapeStyle(runtime, shape);
                List<XPathNavigator> fill = SelectPath(runtime, style, 59, 7);
                // When the shape's own graphic properties set neither draw:fill nor
                // draw:fill-color, the parent style's properties in styles.xml are used instead.
                if (fill.Count > 0 && AttributeValue(runtime, fill[0], 72, 13).Length == 0 && AttributeValue(runtime, fill[0], 73, 13).Length == 0) {
                    fill = SelectPath(runtime, FindStyle(runtime, AttributeValue(runtime, style, 281, 7), "styles.xml"), 59, 7);
                }
                // A bitmap fill is looked up by draw:fill-image-name among the draw:fill-image
                // elements of office:styles; the first one whose draw:name matches is used.
                if (fill.Count > 0 && string.Equals(AttributeValue(runtime, fill[0], 72, 13), "bitmap")) {
                    string imageName = AttributeValue(runtime, fill[0], 74, 13);
                    foreach (XPathNavigator image in SelectPath(runtime, runtime.ExternalContext.GetDataSource("styles.xml", SlidesUri), 64, 1, 65, 1, 267, 13)) {
                        if (string.Equals(AttributeValue(runtime, image, 14, 13), imageName)) {
                            // Example: the third top-level child with href "Pictures/a.png" gets
                            // Id bitmap3 and target ../media/a.png; inside a group the Id is
                            // grpbitmap plus the shape id.
                            WriteRelationship(output, groupId == 0 ? "bitmap" + XsltConvert.ToString((double)position) : "grpbitmap" + id, "image", "../media/" + FileName(AttributeValue(runtime, image, 17, 18)));
                            break;
                        }
                    }
                }
            }
            // A shape matches at most one kind. Its counter goes up whether or not it has a sound,
            // so the count is the shape's ordinal among shapes of that kind.
            for (int kind = 0; kind < kinds.Length; kind++) {
                if (IsElement(runtime, shape, kindNames[kind], 13)) {
                    Dictionary<string, int> counts = groupId == 0 ? pageKinds : groupKinds;
                    counts[kinds[kind]] = (counts.ContainsKey(kinds[kind]) ? counts[kinds[kind]] : 0) + 1;
                    XmlQueryNodeSequence sound = null;
                    // office:event-listeners/presentation:event-listener/presentation:sound; only
                    // the first sound is used.
                    foreach (XPathNavigator soundElement in SelectPath(runtime, shape, 42, 1, 43, 24, 120, 24)) {
                        sound = AttributeSequence(runtime, soundElement, 17, 18);
                        break;
                    }
                    if (sound != null && sound.Count > 0) {
                        runtime.StartRtfConstruction(SlidesUri, out output);
                        // FindEarlierSound gets the shape's ordinal within its kind and the page.
                        // Any output means an earlier shape already uses the sound, and then no
                        // relationship is written here.
                        FindEarlierSound(runtime, sound, XsltConvert.ToString((double)counts[kinds[kind]]), SelectPath(runtime, page), kinds[kind], groupId == 0 ? "" : "GROUP");
                        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "")) {
                            WriteRelationship(output, "sound" + id, "audio", "../media/" + FileName(sound[0].Value));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Links the items of list through WriteHyperlinkRelationships where GetListItemHyperlink finds
    /// a link at their level, then the lists beside their paragraphs, as WriteListItems writes them.
    /// </summary>
    private static void WriteListItemRelationships(XmlQueryRuntime runtime, XPathNavigator list, XPathNavigator page, XPathNavigator shapeId) {
        XmlQueryOutput output;
        // Items are counted from 1 within each list; a nested list starts again at 1.
        int item = 0;
        foreach (XPathNavigator listItem in SelectPath(runtime, list, 116, 35)) {
            item++;
            string levelCount = ListItemLevel(runtime, listItem);
            XPathNavigator level = runtime.TextRtfConstruction(levelCount, SlidesUri);
            runtime.StartRtfConstruction(SlidesUri, out output);
            GetListItemHyperlink(runtime, listItem, level);
            // GetListItemHyperlink writes something only when the item has a link at its level;
            // otherwise no relationship call is made.
            if (!string.Equals(runtime.EndRtfConstruction(out output).Value, "")) {
                WriteHyperlinkRelationships(runtime, listItem, level, XsltConvert.ToString((double)item), page, shapeId);
            }
            // The walk mirrors WriteListItems: nested lists are reached through the same holders
            // at the item's level.
            foreach (XPathNavigator holder in ListItemHolders(runtime, listItem, levelCount)) {
                foreach (XPathNavigator nested in SelectPath(runtime, holder, 46, 35)) {
                    WriteListItemRelationships(runtime, nested, page, shapeId);
                }
            }
        }
    }

    /// <summary>
    /// Writes one p:notes: each text frame of the notes page as a body placeholder.
    /// </summary>
    private static void WriteNotes(XmlQueryRuntime runtime, XPathNavigator notes, XmlQueryNodeSequence masterName) {
        XmlQueryOutput output = runtime.Output;
        StartShapeTree(output, "notes");
        // Id 1 belongs to the shape tree's own group, so the notes shapes start at 2.
        int id = 1;
        // draw:frame/draw:text-box children of the notes element; each text box becomes one
        // placeholder.
        foreach (XPathNavigator textBox in SelectPath(runtime, notes, 20, 13, 45, 13)) {
            id++;
            output.WriteStartElement("p", "sp", PresentationNamespace);
            WriteShapeNames(output, XsltConvert.ToString((double)id), "Notes Placeholder " + XsltConvert.ToString((double)id), "body", null, "1");
            // An empty p:spPr carries no geometry.
            WriteEmptyElement(output, "p", "spPr", PresentationNamespace);
            // The notes slide's relationships (WriteNotesSlideRelationships) hold no links, so its
            // runs get none.
            WriteTextBody(runtime, textBox, masterName, false);
            output.WriteEndElement();
        }
        // Closes p:spTree and p:cSld; p:clrMapOvr then goes inside p:notes, which the last call
        // closes.
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMapOvr", PresentationNamespace);
        WriteEmptyElement(output, "a", "masterClrMapping", DrawingNamespace);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Collects the frames holding an OLE object among the children of parent and its groups.
    /// </summary>
    private static void CollectOleFrames(XmlQueryRuntime runtime, XPathNavigator parent, List<XPathNavigator> frames) {
        // Direct frames are collected before the frames of groups, so a group's frames come after
        // all frames of its parent. This order sets the order of the VML shapes.
        foreach (XPathNavigator child in SelectPath(runtime, parent, 20, 13)) {
            if (IsOleFrame(runtime, child)) {
                frames.Add(child);
            }
        }
        foreach (XPathNavigator group in SelectPath(runtime, parent, 50, 13)) {
            CollectOleFrames(runtime, group, frames);
        }
    }

    /// <summary>
    /// A draw:frame counts when it has a draw:object or draw:object-ole child.
    /// </summary>
    private static bool IsOleFrame(XmlQueryRuntime runtime, XPathNavigator shape) {
        return IsElement(runtime, shape, 20, 13) && (SelectPath(runtime, shape, 15, 13).Count > 0 || SelectPath(runtime, shape, 16, 13).Count > 0);
    }

    /// <summary>
    /// The number of an OLE frame in its VML id, as GetOleObjectSerialNumber gives it: its
    /// position among its siblings plus one.
    /// </summary>
    private static XPathNavigator OleObjectPosition(XmlQueryRuntime runtime, XPathNavigator frame) {
        XmlQueryOutput output;
        // A clone is used so that counting the preceding siblings does not move the caller's
        // navigator.
        XPathNavigator sibling = frame.Clone();
        double position = 1;
        // Every preceding sibling node counts: a frame that is the third child gets position 3 and
        // passes 4.
        while (sibling.MoveToPrevious()) {
            position++;
        }
        // draw:id of the frame, or an empty text node when it has none.
        XmlQueryNodeSequence id = AttributeSequence(runtime, frame, 36, 13);
        runtime.StartRtfConstruction(SlidesUri, out output);
        GetOleObjectSerialNumber(runtime, frame, position + 1, id.Count > 0 ? id[0] : runtime.TextRtfConstruction("", SlidesUri));
        // The result is the root of the temporary tree; callers read its Value as the serial
        // number.
        return runtime.EndRtfConstruction(out output);
    }

    /// <summary>
    /// The element whose children are a shape's text: a frame's text-box, or a rectangle, ellipse,
    /// circle or custom shape itself. Null for other nodes.
    /// </summary>
    private static XPathNavigator TextContainer(XmlQueryRuntime runtime, XPathNavigator shape) {
        // A frame's text is its first draw:text-box, and a frame without one has no text.
        if (IsElement(runtime, shape, 20, 13)) {
            List<XPathNavigator> textBoxes = SelectPath(runtime, shape, 45, 13);
            return textBoxes.Count > 0 ? textBoxes[0] : null;
        }
        // Lines, connectors, groups and all other nodes give null.
        return IsElement(runtime, shape, 254, 13) || IsEllipse(runtime, shape) || IsElement(runtime, shape, 49, 13) ? shape : null;
    }

    private static bool IsEllipse(XmlQueryRuntime runtime, XPathNavigator shape) {
        return IsElement(runtime, shape, 296, 13) || IsElement(runtime, shape, 300, 13);
    }

    /// <summary>
    /// The style named by a shape's draw:style-name, else its presentation:style-name.
    /// </summary>
    private static XPathNavigator ShapeStyle(XmlQueryRuntime runtime, XPathNavigator shape) {
        // draw:style-name is tried first; when it is empty, presentation:style-name is used.
        string styleName = AttributeValue(runtime, shape, 44, 13);
        return FindStyle(runtime, styleName.Length != 0 ? styleName : AttributeValue(runtime, shape, 44, 24), "content.xml", "styles.xml");
    }

    /// <summary>
    /// Collects the elements at the end of a path of child steps, each a local name and a
    /// namespace index. An empty path gives the start itself; a null start gives nothing.
    /// </summary>
    private static List<XPathNavigator> SelectPath(XmlQueryRuntime runtime, XPathNavigator start, params int[] steps) {
        // Each pair of steps replaces the whole list with all matching element children of its
        // members. For example, (20, 13, 45, 13) from a page gives every draw:text-box of every
        // draw:frame.
        List<XPathNavigator> elements = new List<XPathNavigator>();
        if (start != null) {
            elements.Add(start);
        }
        for (int step = 0; step < steps.Length; step += 2) {
            elements = CollectChildElements(elements, runtime.GetAtomizedName(steps[step]), runtime.GetAtomizedName(steps[step + 1]));
        }
        return elements;
    }

    private static bool IsElement(XmlQueryRuntime runtime, XPathNavigator node, int localName, int namespaceName) {
        // Non-element nodes never match; names are compared ordinally against the atomized table
        // entries.
        return node.NodeType == XPathNodeType.Element && string.Equals(node.LocalName, runtime.GetAtomizedName(localName)) && string.Equals(node.NamespaceURI, runtime.GetAtomizedName(namespaceName));
    }

    /// <summary>
    /// The attribute's value, or "" when the element (or the element itself) is missing.
    /// </summary>
    private static string AttributeValue(XmlQueryRuntime runtime, XPathNavigator element, int localName, int namespaceName) {
        XmlQueryNodeSequence attribute = AttributeSequence(runtime, element, localName, namespaceName);
        // The value of the first, and only, attribute in the sequence.
        return attribute.Count > 0 ? attribute[0].Value : "";
    }

    /// <summary>
    /// The attribute as a sequence of its clone, empty when it is missing.
    /// </summary>
    private static XmlQueryNodeSequence AttributeSequence(XmlQueryRuntime runtime, XPathNavigator element, int localName, int namespaceName) {
        // Each call makes a new sequence, so the callers can keep their results side by side.
        XmlQueryNodeSequence attribute = XmlQueryNodeSequence.CreateOrReuse(null);
        // A clone is needed because MoveToAttribute moves the navigator it is called on.
        XPathNavigator navigator = element == null ? null : element.Clone();
        if (navigator != null && navigator.MoveToAttribute(runtime.GetAtomizedName(localName), runtime.GetAtomizedName(namespaceName))) {
            attribute.AddClone(navigator);
        }
        return attribute;
    }

    /// <summary>
    /// A text as a one-item sequence, for the templates that take their arguments as lists.
    /// </summary>
    private static XmlQueryNodeSequence TextSequence(XmlQueryRuntime runtime, string text) {
        // TextRtfConstruction wraps the text in a tree of its own, which templates can read like
        // any node.
        return XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(text, SlidesUri));
    }

    /// <summary>
    /// The text after the last "/" of a link: "Pictures/a.png" gives "a.png".
    /// </summary>
    private static string FileName(string href) {
        // Each pass drops everything up to the first "/": "a/b/c.png" becomes "b/c.png" and then
        // "c.png"; text without a "/" comes back unchanged.
        while (XsltFunctions.Contains(href, "/")) {
            href = XsltFunctions.SubstringAfter(href, "/");
        }
        return href;
    }

    private static void WriteAttribute(XmlQueryOutput output, string localName, string value) {
        // The attribute has no prefix or namespace and must be written before any child of the
        // open element.
        output.WriteStartAttributeLocalName(localName);
        output.WriteString(value);
        output.WriteEndAttribute();
    }

    private static void WriteEmptyElement(XmlQueryOutput output, string prefix, string localName, string namespaceName) {
        output.WriteStartElement(prefix, localName, namespaceName);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one Relationship of the given type; a target outside the package takes the target
    /// mode "External".
    /// </summary>
    private static void WriteRelationship(XmlQueryOutput output, string id, string type, string target, string targetMode = null) {
        // The empty prefix places Relationship in the package relationships namespace, declared as
        // the default.
        output.WriteStartElement("", "Relationship", PackageRelationshipsNamespace);
        WriteAttribute(output, "Id", id);
        WriteAttribute(output, "Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + type);
        WriteAttribute(output, "Target", target);
        if (targetMode != null) {
            WriteAttribute(output, "TargetMode", targetMode);
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Opens a part's root (p:sldMaster, p:sld or p:notes), its p:cSld and p:spTree, and writes the
    /// tree's own group properties.
    /// </summary>
    private static void StartShapeTree(XmlQueryOutput output, string rootName) {
        output.WriteStartElement("p", rootName, PresentationNamespace);
        // The a and r prefixes are declared once on the root, so every descendant element and
        // attribute can use them.
        output.WriteNamespaceDeclaration("a", DrawingNamespace);
        output.WriteNamespaceDeclaration("r", RelationshipsNamespace);
        output.WriteStartElement("p", "cSld", PresentationNamespace);
        output.WriteStartElement("p", "spTree", PresentationNamespace);
        // The shape tree's own group takes id 1 and an empty name; callers close p:spTree and
        // p:cSld, and later the root.
        WriteNonVisualProperties(output, "nvGrpSpPr", "cNvGrpSpPr", "1", "");
        WriteEmptyElement(output, "p", "grpSpPr", PresentationNamespace);
    }

    /// <summary>
    /// Writes the non-visual properties of a group or a graphic frame: p:cNvPr with id and name,
    /// the empty drawing properties and an empty p:nvPr.
    /// </summary>
    private static void WriteNonVisualProperties(XmlQueryOutput output, string element, string drawingElement, string id, string name) {
        output.WriteStartElement("p", element, PresentationNamespace);
        output.WriteStartElement("p", "cNvPr", PresentationNamespace);
        WriteAttribute(output, "id", id);
        WriteAttribute(output, "name", name);
        output.WriteEndElement();
        // drawingElement names the empty non-visual drawing element that follows p:cNvPr, such as
        // p:cNvGrpSpPr or p:cNvGraphicFramePr.
        WriteEmptyElement(output, "p", drawingElement, PresentationNamespace);
        WriteEmptyElement(output, "p", "nvPr", PresentationNamespace);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a p:txBody whose only paragraph is empty.
    /// </summary>
    private static void WriteEmptyTextBody(XmlQueryOutput output) {
        output.WriteStartElement("p", "txBody", PresentationNamespace);
        WriteEmptyElement(output, "a", "bodyPr", DrawingNamespace);
        WriteEmptyElement(output, "a", "lstStyle", DrawingNamespace);
        WriteEmptyParagraph(output);
        output.WriteEndElement();
    }

    private static void WriteEmptyParagraph(XmlQueryOutput output) {
        output.WriteStartElement("a", "p", DrawingNamespace);
        // The paragraph holds only its end-of-paragraph run properties.
        WriteEmptyElement(output, "a", "endParaRPr", DrawingNamespace);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes p:nvSpPr, with a p:ph when a placeholder type is given.
    /// </summary>
    private static void WriteShapeNames(XmlQueryOutput output, string id, string name, string placeholderType, string placeholderSize, string placeholderIndex) {
        output.WriteStartElement("p", "nvSpPr", PresentationNamespace);
        output.WriteStartElement("p", "cNvPr", PresentationNamespace);
        WriteAttribute(output, "id", id);
        WriteAttribute(output, "name", name);
        output.WriteEndElement();
        output.WriteStartElement("p", "cNvSpPr", PresentationNamespace);
        // Only placeholders get the noGrp lock, and only they get p:ph below.
        if (placeholderType != null) {
            output.WriteStartElement("a", "spLocks", DrawingNamespace);
            WriteAttribute(output, "noGrp", "1");
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteStartElement("p", "nvPr", PresentationNamespace);
        if (placeholderType != null) {
            output.WriteStartElement("p", "ph", PresentationNamespace);
            WriteAttribute(output, "type", placeholderType);
            if (placeholderSize != null) {
                WriteAttribute(output, "sz", placeholderSize);
            }
            if (placeholderIndex != null) {
                WriteAttribute(output, "idx", placeholderIndex);
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:off and a:ext in EMU from the shape's svg:x, y, width and height.
    /// </summary>
    private static void WriteOffsetAndExtent(XmlQueryRuntime runtime, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        string[] offsetNames = { "x", "y", "cx", "cy" };
        // svg:x, svg:y, svg:width and svg:height in the svg-compatible namespace; x and y go on
        // a:off, and cx and cy on a:ext, which opens at i = 2.
        int[] lengthNames = { 29, 31, 32, 33 };
        output.WriteStartElement("a", "off", DrawingNamespace);
        for (int i = 0; i < 4; i++) {
            if (i == 2) {
                output.WriteEndElement();
                output.WriteStartElement("a", "ext", DrawingNamespace);
            }
            output.WriteStartAttributeLocalName(offsetNames[i]);
            // The attribute stays open on the main writer while ConvertToEmu writes into a
            // temporary tree. EndRtfConstruction points output back at the main writer, so
            // WriteString fills the attribute.
            runtime.StartRtfConstruction(SlidesUri, out output);
            ConvertToEmu(runtime, "", AttributeSequence(runtime, shape, lengthNames[i], 30));
            string emu = runtime.EndRtfConstruction(out output).Value;
            // When ConvertToEmu writes nothing, the value 0 is written instead.
            output.WriteString(emu.Length == 0 ? "0" : emu);
            output.WriteEndAttribute();
        }
        output.WriteEndElement();
    }
}
