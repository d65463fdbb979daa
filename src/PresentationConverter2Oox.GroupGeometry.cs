/*
 * Walks the children of a drawing group in document order and writes one geometry record for each
 * qualifying shape into the runtime's current output through GetShapeGeometry. Nested groups
 * recurse, so members at any depth appear as a flat run of "x,y,cx,cy;" records. Frames are
 * filtered by their child elements: object-like children always qualify, picture-like children
 * qualify by their link, and text boxes qualify by the frame's attributes. GetShapeGeometry
 * converts each attribute by capturing ConvertToEmu's output in a temporary tree, so each
 * StartRtfConstruction call is paired with EndRtfConstruction before anything is written.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox
{

    /// <summary>
    /// Elements with any name not tested below produce no record, and Shapetype is only handed on
    /// to nested groups.
    /// </summary>
    private static void GetGroupMemberGeometry(XmlQueryRuntime runtime, XPathNavigator node, string Shapetype) {
        // Extensions are matched as substrings anywhere in the href, so ".jpe" also matches
        // "a.jpeg" and a folder named "x.png/" matches too.
        string[] imageExtensions = {
            ".png", ".emf", ".wmf", ".jfif", ".jpe", ".bmp", ".dib", ".rle", ".bmz", ".gfa", ".emz", ".wmz",
            ".pcz", ".tif", ".tiff", ".cdr", ".cgm", ".eps", ".pct", ".pict", ".wpg", ".jpeg", ".gif", ".png", ".jpg"
        };

        ContentIterator children = default(ContentIterator);
        children.Create(node);
        while (children.MoveNext()) {
            string prefix = children.Current.Prefix;
            string localName = children.Current.LocalName;
            // The test uses the node's own prefix, so an element bound to the same namespace under
            // a prefix other than "draw" matches none of the branches.
            string name = prefix.Length != 0 ? String.Concat(prefix, ":", localName) : localName;

            if (String.Equals(name, "draw:frame")) {

                ElementContentIterator objects = default(ElementContentIterator);
                objects.Create(children.Current, runtime.GetAtomizedName(15), runtime.GetAtomizedName(13));
                bool hasObject = objects.MoveNext();
                // The second kind of child is looked for only when the first is absent, since
                // either one is enough.
                if (!hasObject) {
                    ElementContentIterator oleObjects = default(ElementContentIterator);
                    oleObjects.Create(children.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(13));
                    hasObject = oleObjects.MoveNext();
                }

                if (hasObject) {
                    // Frames with an object child skip the picture and text-box checks entirely.
                    GetShapeGeometry(runtime, children.Current, "", "");
                    continue;
                }

                ElementContentIterator images = default(ElementContentIterator);
                images.Create(children.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(13));
                // This only tests whether a picture child exists, and a fresh iterator below
                // restarts from the first one.
                if (images.MoveNext()) {

                    string href = "";
                    XPathNavigator hrefAttribute = null;
                    ElementContentIterator hrefImages = default(ElementContentIterator);
                    hrefImages.Create(children.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(13));
                    // The href comes from the first such child that has the attribute; if none has
                    // it, href stays "" and no extension matches, so the frame writes nothing.
                    while (hrefImages.MoveNext()) {
                        hrefAttribute = SyncToNavigator(hrefAttribute, hrefImages.Current);
                        if (hrefAttribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                            href = hrefAttribute.Value;
                            break;
                        }
                    }

                    bool knownExtension = false;
                    foreach (string extension in imageExtensions) {
                        if (XsltFunctions.Contains(href, extension)) {
                            knownExtension = true;
                            break;
                        }
                    }

                    if (knownExtension) {
                        bool relativeLink = false;
                        XPathNavigator linkAttribute = null;
                        ElementContentIterator linkedImages = default(ElementContentIterator);
                        linkedImages.Create(children.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(13));
                        while (linkedImages.MoveNext()) {
                            linkAttribute = SyncToNavigator(linkAttribute, linkedImages.Current);
                            // Every picture child is scanned here, not only the one that supplied
                            // href, and any link containing "../" drops the whole frame.
                            if (linkAttribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18)) && XsltFunctions.Contains(linkAttribute.Value, "../")) {
                                relativeLink = true;
                                break;
                            }
                        }
                        if (!relativeLink) {
                            GetShapeGeometry(runtime, children.Current, "", "");
                        }
                    }
                } else {
                    ElementContentIterator textBoxes = default(ElementContentIterator);
                    textBoxes.Create(children.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(13));
                    if (textBoxes.MoveNext()) {
                        XPathNavigator styleNameAttribute = SyncToNavigator(null, children.Current);
                        // A frame with a text box is passed on only when it has neither
                        // presentation:style-name nor presentation:class.
                        if (!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(24))) {
                            // A second navigator positioned on the frame is used for the second
                            // attribute test.
                            XPathNavigator classAttribute = SyncToNavigator(null, children.Current);
                            if (!classAttribute.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(24))) {
                                GetShapeGeometry(runtime, children.Current, "", "");
                            }
                        }
                    }
                }
            } else if (String.Equals(name, "draw:line") || String.Equals(name, "draw:connector")) {
                // "Line" makes GetShapeGeometry read endpoint coordinates instead of position and
                // size.
                GetShapeGeometry(runtime, children.Current, "", "Line");
            } else if (String.Equals(name, "draw:rect") || String.Equals(name, "draw:ellipse") || String.Equals(name, "draw:circle") || String.Equals(name, "draw:custom-shape")) {
                GetShapeGeometry(runtime, children.Current, "", "");
            } else if (String.Equals(name, "draw:g")) {
                // The nested group's records go to the same output, directly after those of
                // earlier siblings.
                GetGroupMemberGeometry(runtime, children.Current, Shapetype);
            }
        }
    }

    /// <summary>
    /// Writes one record "x,y,cx,cy;" in EMU from svg:x, y, width and height, or for a "Line" from
    /// svg:x1, y1, x2 and y2. A missing or unreadable value writes no record.
    /// </summary>
    private static void GetShapeGeometry(XmlQueryRuntime runtime, XPathNavigator shape, string unused, string shapeType) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        XmlQueryNodeSequence lengthNodes = null;

        // The match is exact and case-sensitive, so "line" is treated as an ordinary shape.
        bool line = String.Equals(shapeType, "Line");
        int[] names = line ? new int[] { 269, 270, 271, 272 } : new int[] { 29, 31, 32, 33 };
        double[] emus = new double[4];
        for (int i = 0; i < 4; i++) {
            attribute = SyncToNavigator(attribute, shape);
            // A missing attribute returns before anything is written, discarding conversions
            // already done for this shape.
            if (!attribute.MoveToAttribute(runtime.GetAtomizedName(names[i]), runtime.GetAtomizedName(30))) {
                return;
            }
            lengthNodes = XmlQueryNodeSequence.CreateOrReuse(lengthNodes);
            lengthNodes.AddClone(attribute);
            // Output is redirected into a temporary tree so that ConvertToEmu's text can be read
            // back as a string.
            runtime.StartRtfConstruction("file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
            ConvertToEmu(runtime, "", lengthNodes);
            // Ending construction restores output to the outer writer used for the final record.
            string emu = runtime.EndRtfConstruction(out output).Value;
            // An empty result means the length could not be converted.
            if (String.Equals(emu, "")) {
                return;
            }
            emus[i] = XsltConvert.ToDouble(emu);
        }
        // A line may run either way, so its box starts at the smaller end of each coordinate.
        if (line) {
            // For example, x1=500, y1=100, x2=200, y2=400 gives 200,100,300,300.
            emus = new double[] { Math.Min(emus[0], emus[2]), Math.Min(emus[1], emus[3]), Math.Abs(emus[2] - emus[0]), Math.Abs(emus[3] - emus[1]) };
        }
        // The four numbers are written with XPath number formatting, so the example above becomes
        // "200,100,300,300;".
        output.WriteStringUnchecked(XsltConvert.ToString(emus[0]) + "," + XsltConvert.ToString(emus[1]) + "," + XsltConvert.ToString(emus[2]) + "," + XsltConvert.ToString(emus[3]) + ";");
    }
}
