using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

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
    /// The global values: one decimal formatter each for kr, ki, jf, je, jd and jc, in slots 0 to 5.
    /// </summary>
    private static readonly string[] GlobalNames = { "kr", "ki", "jf", "je", "jd", "jc" };

    private static readonly byte[] staticData = WriteStaticData();

    private static readonly Type[] ebTypes = null;

    /// <summary>
    /// Serialises the query data in the order XslCompiledTransform.Load(Type) reads it back.
    /// </summary>
    private static byte[] WriteStaticData() {
        MemoryStream stream = new MemoryStream();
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
        int nameCount = 0;
        foreach ((int Index, string Name) name in NameTable) {
            nameCount = Math.Max(nameCount, name.Index + 1);
        }
        string[] names = new string[nameCount];
        foreach ((int Index, string Name) name in NameTable) {
            names[name.Index] = name.Name;
        }
        writer.Write(nameCount);
        foreach (string name in names) {
            writer.Write(name ?? "");
        }
        // No prefix mappings.
        writer.Write(0);
        int filterCount = 0;
        foreach ((int Index, int LocalName, int Namespace) filter in FilterTable) {
            filterCount = Math.Max(filterCount, filter.Index + 1);
        }
        int[] filters = new int[filterCount * 2];
        foreach ((int Index, int LocalName, int Namespace) filter in FilterTable) {
            filters[filter.Index * 2] = filter.LocalName;
            filters[filter.Index * 2 + 1] = filter.Namespace;
        }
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
        writer.Write(GlobalNames.Length);
        foreach (string name in GlobalNames) {
            writer.Write(name);
        }
        // No early-bound types.
        writer.Write(0);
        writer.Flush();
        return stream.ToArray();
    }

    /// <summary>
    /// The entry point that XslCompiledTransform calls: the result is one document tree.
    /// </summary>
    private static void Execute(XmlQueryRuntime runtime) {
        runtime.Output.StartTree(XPathNodeType.Root);
        Root(runtime);
        runtime.Output.EndTree();
    }

    /// <summary>
    /// Points a (reused) navigator at the position of another one, copying only when it cannot move.
    /// </summary>
    private static XPathNavigator SyncToNavigator(XPathNavigator navigatorThis, XPathNavigator navigatorThat) {
        if (navigatorThis == null || !navigatorThis.MoveTo(navigatorThat)) {
            return navigatorThat.Clone();
        }
        return navigatorThis;
    }

    /// <summary>
    /// Returns the decimal formatter held in one global slot, registering it on first use.
    /// </summary>
    private static double GetDecimalFormatter(XmlQueryRuntime runtime, int slot) {
        if (!runtime.IsGlobalComputed(slot)) {
            runtime.SetGlobalValue(slot, runtime.XsltFunctions.RegisterDecimalFormatter("0", "Infinity", "NaN", ".,%\u20300#;-"));
        }
        return (double)runtime.GetGlobalValue(slot);
    }

    /// <summary>
    /// The match="/" template: writes the archive, one entry per part.
    /// </summary>
    private static void Root(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "archive", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteEndElement();
    }
}
