/*
 * Builds a content.xml and a styles.xml from string fragments, runs the compiled stylesheet over
 * them as the host program does, and offers XPath helpers for reading the result. Run does the
 * work, while Slide and Master only assemble fragments for it. The output lands in an XDocument
 * whose root holds one pzip:entry per archive part. Entry picks a part, and All, One and Value
 * query inside it through the shared Prefixes table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;

/// <summary>
/// Runs the stylesheet as its host does, on a content.xml and a styles.xml made in the test, and
/// reads the archive it writes.
/// </summary>
public static class Converter {
    /// <summary>
    /// Declares every ODF prefix the fragments use on both document roots, so fragments can be
    /// written without declarations of their own.
    /// </summary>
    private const string Namespaces = "xmlns:office='urn:oasis:names:tc:opendocument:xmlns:office:1.0' xmlns:style='urn:oasis:names:tc:opendocument:xmlns:style:1.0' xmlns:text='urn:oasis:names:tc:opendocument:xmlns:text:1.0' xmlns:draw='urn:oasis:names:tc:opendocument:xmlns:drawing:1.0' xmlns:fo='urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0' xmlns:xlink='http://www.w3.org/1999/xlink' xmlns:svg='urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0' xmlns:presentation='urn:oasis:names:tc:opendocument:xmlns:presentation:1.0' xmlns:smil='urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0' xmlns:anim='urn:oasis:names:tc:opendocument:xmlns:animation:1.0'";

    /// <summary>
    /// Shared by all helpers, so the p, a, r, rel, pzip, v and o prefixes in paths resolve to the
    /// output namespaces.
    /// </summary>
    public static readonly XmlNamespaceManager Prefixes = CreatePrefixes();

    /// <summary>
    /// The master page "Default" with a title and an outline frame; tests add frames of their own.
    /// </summary>
    public static string Master(string frames = "", string name = "Default") {
        return "<style:master-page style:name='" + name + "'>"
            + "<draw:frame presentation:class='title' svg:x='1cm' svg:y='1cm' svg:width='20cm' svg:height='3cm'><draw:text-box/></draw:frame>"
            + "<draw:frame presentation:class='outline' svg:x='1cm' svg:y='5cm' svg:width='20cm' svg:height='10cm'><draw:text-box/></draw:frame>"
            + frames + "</style:master-page>";
    }

    /// <summary>
    /// Converts one page holding shapes (and the content.xml parts given), with the master pages
    /// and the office:styles given for styles.xml.
    /// </summary>
    public static XDocument Slide(string shapes, string automaticStyles = "", string commonStyles = "", string masters = null, string pageAttributes = "", string presentation = "") {
        // pageAttributes is pasted inside the draw:page start tag, so it must consist of whole
        // attributes; a null masters falls back to the single Default master from Master().
        return Run("<office:automatic-styles>" + automaticStyles + "</office:automatic-styles><office:body><office:presentation>" + presentation
                + "<draw:page draw:master-page-name='Default' " + pageAttributes + ">" + shapes + "</draw:page></office:presentation></office:body>",
            "<office:styles>" + commonStyles + "</office:styles><office:master-styles>" + (masters ?? Master()) + "</office:master-styles>");
    }

    public static XDocument Run(string contentParts, string stylesParts) {
        Dictionary<string, string> parts = new Dictionary<string, string> {
            { "content.xml", "<office:document-content " + Namespaces + ">" + contentParts + "</office:document-content>" },
            { "styles.xml", "<office:document-styles " + Namespaces + ">" + stylesParts + "</office:document-styles>" },
        };
        XslCompiledTransform transform = new XslCompiledTransform();
        // Loads the precompiled stylesheet class, exactly as the host does, rather than a
        // stylesheet file.
        transform.Load(typeof(PresentationConverter2Oox));
        XDocument archive = new XDocument();
        using (XmlReader content = XmlReader.Create(new StringReader(parts["content.xml"])))
        using (XmlWriter output = archive.CreateWriter()) {
            // content.xml is read directly; any other part the stylesheet opens, such as
            // styles.xml, comes through this resolver by file name.
            transform.Transform(content, null, output, new PartResolver(parts));
        }
        return archive;
    }

    /// <summary>
    /// The root element of the archive entry for target.
    /// </summary>
    public static XElement Entry(this XDocument archive, string target) {
        // target is pasted into an XPath string literal, so it must not contain an apostrophe; the
        // result is null when no entry matches.
        return archive.XPathSelectElement("//pzip:entry[@pzip:target='" + target + "']/*", Prefixes);
    }

    public static IEnumerable<XElement> All(this XElement element, string path) {
        return element.XPathSelectElements(path, Prefixes);
    }

    public static XElement One(this XElement element, string path) {
        return element.XPathSelectElement(path, Prefixes);
    }

    public static string Value(this XElement element, string path) {
        // Joins the string values of every matched attribute or element in document order. A path
        // matching nothing yields an empty string, and several matches are run together, for
        // example all a:t of a paragraph. The path must select nodes, since the result is cast to
        // a node sequence.
        return string.Concat(((IEnumerable<object>)element.XPathEvaluate(path, Prefixes)).Select(node => node is XAttribute attribute ? attribute.Value : ((XElement)node).Value));
    }

    private static XmlNamespaceManager CreatePrefixes() {
        XmlNamespaceManager prefixes = new XmlNamespaceManager(new NameTable());
        prefixes.AddNamespace("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        prefixes.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        prefixes.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        prefixes.AddNamespace("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        prefixes.AddNamespace("rel", "http://schemas.openxmlformats.org/package/2006/relationships");
        prefixes.AddNamespace("v", "urn:schemas-microsoft-com:vml");
        prefixes.AddNamespace("o", "urn:schemas-microsoft-com:office:office");
        return prefixes;
    }

    private class PartResolver : XmlResolver {
        private readonly Dictionary<string, string> parts;

        public PartResolver(Dictionary<string, string> parts) {
            this.parts = parts;
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
            // Serves a part by the last segment of the requested URI; a name the dictionary lacks
            // throws KeyNotFoundException.
            return new MemoryStream(Encoding.UTF8.GetBytes(parts[Path.GetFileName(absoluteUri.AbsolutePath)]));
        }
    }
}
