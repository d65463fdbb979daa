/*
 * Converts paragraph spacing found on the matching child elements of navRoot into DrawingML markup
 * on the runtime's output: a marL attribute, a:spcBef and a:spcAft elements, and up to three
 * a:lnSpc elements. Each writer walks the same children with an ElementContentIterator, first to
 * learn whether any child carries the attribute and then to gather clones of those attributes into
 * a node sequence. ConvertToCentimetres turns a length string into centimetres. Its text is
 * captured in result-tree fragments and rescaled by ConvertToEmu, by ConvertToHundredthPoints, or
 * inline in WriteLineSpacing. Each StartRtfConstruction sends output into a fragment until its
 * matching EndRtfConstruction restores the writer below, so starts and ends must stay balanced and
 * the output variable must be reassigned from them.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes a marL attribute from fo:margin-left on the style:paragraph-properties children of
    /// navRoot. Nothing is written when no child carries it.
    /// </summary>
    private static void WriteLeftMargin(XmlQueryRuntime runtime, XPathNavigator navRoot)
    {
        ElementContentIterator iterator = default(ElementContentIterator);
        XPathNavigator navigator = default(XPathNavigator);
        XmlQueryNodeSequence convertArgs = default(XmlQueryNodeSequence), indentNodes = default(XmlQueryNodeSequence);
        // output starts as the runtime's current writer, but the Start and End fragment calls
        // reassign it, so every later write has to go through this variable.
        XmlQueryOutput output = runtime.Output;

        bool found = false;
        // This first pass only tests for presence and stops at the first child carrying the
        // attribute. With no such child, no fragment is opened and no attribute is written.
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            // The navigator is synced to each child again because a successful MoveToAttribute
            // leaves it sitting on the attribute rather than the element.
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(186), runtime.GetAtomizedName(98)))
            {
                found = true;
                break;
            }
        }
        if (!found)
            return;

        // Two nested result-tree fragments are opened. The inner one captures what
        // ConvertToCentimetres writes and is closed first. The outer one captures what ConvertToEmu
        // writes and is closed last. Each EndRtfConstruction pops one level and hands back the
        // writer beneath, so the two Start and two End calls must stay paired in this order.
        runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        // Every matching attribute is collected, not only the first. AddClone stores a copy, so
        // later moves of navigator do not shift nodes already in the sequence.
        // ConvertToCentimetres still reads only the first node.
        indentNodes = XmlQueryNodeSequence.CreateOrReuse(indentNodes);
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(186), runtime.GetAtomizedName(98)))
                indentNodes.AddClone(navigator);
        }
        // With an empty unit, "0.5in" becomes 0.5 × 2.54 = 1.27, written as text into the inner
        // fragment.
        ConvertToCentimetres(runtime, "", indentNodes);
        // The inner fragment becomes the single node of convertArgs. Its value is the bare number
        // "1.27", so ConvertToEmu reads it with the "cm" unit it is given and writes round(1.27 ×
        // 360000) = 457200 into the outer fragment.
        convertArgs = XmlQueryNodeSequence.CreateOrReuse(convertArgs, runtime.EndRtfConstruction(out output));
        ConvertToEmu(runtime, "cm", convertArgs);
        XPathNavigator margin = runtime.EndRtfConstruction(out output);
        // An empty outer fragment means the length could not be read, and marL is then left out
        // rather than written empty.
        if (!string.Equals(margin.Value, ""))
        {
            // The attribute goes to the writer restored by the second EndRtfConstruction, so the
            // caller must have an element open that can still take attributes.
            output.WriteStartAttributeLocalName("marL");
            output.WriteStringUnchecked(margin.Value);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Writes a:spcBef holding a:spcPts, whose val comes from fo:margin-top of the child
    /// elements. Nothing is written when no child has that attribute.
    /// </summary>
    private static void WriteSpaceBefore(XmlQueryRuntime runtime, XPathNavigator navRoot)
    {
        ElementContentIterator iterator = default(ElementContentIterator);
        XPathNavigator navigator = default(XPathNavigator);
        XmlQueryNodeSequence spaceNodes = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;

        bool found = false;
        // The method returns before writing anything unless some child carries the top-margin
        // attribute, so a:spcBef is never emitted without a value.
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(189), runtime.GetAtomizedName(98)))
            {
                found = true;
                break;
            }
        }
        if (!found)
            return;

        found = false;
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(189), runtime.GetAtomizedName(98)))
            {
                found = true;
                break;
            }
        }
        if (!found)
            return;

        // The namespace declarations are written on a:spcBef itself, so the element carries them
        // wherever it lands in the output.
        output.WriteStartElement("a", "spcBef", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", @"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
        // StartElementContentUnchecked ends the attribute section of a:spcBef so that the child
        // a:spcPts can be started inside it.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // Every matching attribute is cloned here, but the conversion reads only the first. A
        // value such as "0.2cm" carries its own suffix, so the "cm" argument only matters for a
        // bare number such as "0.2".
        spaceNodes = XmlQueryNodeSequence.CreateOrReuse(spaceNodes);
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(189), runtime.GetAtomizedName(98)))
                spaceNodes.AddClone(navigator);
        }
        // Whatever ConvertToHundredthPoints writes becomes the text of val, because the attribute
        // is open at this point. It must therefore write text only.
        ConvertToHundredthPoints(runtime, "cm", spaceNodes);
        // Closing runs in reverse order: val, then the content section and end of spcPts, then
        // spcBef. The final WriteEndElement pairs with the checked WriteStartElement above.
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Same shape as WriteSpaceBefore, for a:spcAft from fo:margin-bottom.
    /// </summary>
    private static void WriteSpaceAfter(XmlQueryRuntime runtime, XPathNavigator navRoot)
    {
        ElementContentIterator iterator = default(ElementContentIterator);
        XPathNavigator navigator = default(XPathNavigator);
        XmlQueryNodeSequence spaceNodes = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;

        bool found = false;
        // This is the same presence test as in WriteSpaceBefore but with its own attribute name,
        // so a child holding only the top margin produces nothing here.
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(190), runtime.GetAtomizedName(98)))
            {
                found = true;
                break;
            }
        }
        if (!found)
            return;

        // The element gets the same namespace declarations as a:spcBef, so both spacing elements
        // come out with matching markup.
        output.WriteStartElement("a", "spcAft", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", @"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // The sequence is rebuilt from every matching child, and ConvertToHundredthPoints reads
        // its first node.
        spaceNodes = XmlQueryNodeSequence.CreateOrReuse(spaceNodes);
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(190), runtime.GetAtomizedName(98)))
                spaceNodes.AddClone(navigator);
        }
        // For "2mm", ConvertToCentimetres gives 0.2 and this writes round(0.2 × 2835) = 567 as the
        // text of val.
        ConvertToHundredthPoints(runtime, "cm", spaceNodes);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Checks three attributes in turn: the percentage (fo:line-height), the fixed height
    /// (style:line-spacing) and the minimum height (style:line-height-at-least). Each one that is
    /// present and passes its numeric test writes its own a:lnSpc element.
    /// </summary>
    private static void WriteLineSpacing(XmlQueryRuntime runtime, XPathNavigator navRoot)
    {
        ElementContentIterator iterator = default(ElementContentIterator);
        XPathNavigator navigator = default(XPathNavigator);
        // Each branch has its own sequences. unitNodes and minUnitNodes feed GetUnit, while
        // pointNodes and minPointNodes feed ConvertToCentimetres, so clones from one branch never
        // reach another.
        XmlQueryNodeSequence unitNodes = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence pointNodes = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence minUnitNodes = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence minPointNodes = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;

        // Proportional line spacing, written as a percentage
        bool found = false;
        // The three branches are independent. A child with all three attributes can yield three
        // a:lnSpc siblings, in the order percentage, fixed height, minimum height.
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(188), runtime.GetAtomizedName(98)))
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            string percent = "";
            iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
            while (iterator.MoveNext())
            {
                navigator = SyncToNavigator(navigator, iterator.Current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(188), runtime.GetAtomizedName(98)))
                {
                    percent = navigator.Value;
                    break;
                }
            }
            // The number before "%" must be positive. "0%", or a value with no "%" (whose empty
            // prefix converts to NaN), writes nothing.
            if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(percent, "%")) > 0d)
            {
                string checkedPercent = "";
                iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
                while (iterator.MoveNext())
                {
                    navigator = SyncToNavigator(navigator, iterator.Current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(188), runtime.GetAtomizedName(98)))
                    {
                        checkedPercent = navigator.Value;
                        break;
                    }
                }
                // A value of exactly 100 is skipped, so single spacing emits no lnSpc at all,
                // while "150%" passes both tests.
                if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(checkedPercent, "%")) != 100d)
                {
                    output.WriteStartElement("a", "lnSpc", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclarationUnchecked("manifest", @"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                    output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("a", "spcPct", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    // val receives only the formatted number. spcPct is closed right after it with
                    // no content.
                    output.WriteStartAttributeUnchecked("val");
                    string valuePercent = "";
                    iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
                    while (iterator.MoveNext())
                    {
                        navigator = SyncToNavigator(navigator, iterator.Current);
                        if (navigator.MoveToAttribute(runtime.GetAtomizedName(188), runtime.GetAtomizedName(98)))
                        {
                            valuePercent = navigator.Value;
                            break;
                        }
                    }
                    // The percentage is scaled by 1000 and formatted with the picture returned by
                    // LineSpacingFormat. For example, "80%" becomes 80 × 1000 = 80000.
                    output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(valuePercent, "%")) * 1000d, LineSpacingFormat(runtime)));
                    output.WriteEndAttributeUnchecked();
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked("a", "spcPct", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteEndElement();
                }
            }
        }

        // Fixed line height, written in points
        found = false;
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            // Both line-height attributes (style:line-spacing, style:line-height-at-least) are looked
            // up in the style namespace, not in fo as the percentage is.
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(191), runtime.GetAtomizedName(7)))
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            // The tested value comes from the first matching child only. The fragment passed to GetUnit
            // and ConvertToCentimetres is built from every matching child.
            string height = "";
            iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
            while (iterator.MoveNext())
            {
                navigator = SyncToNavigator(navigator, iterator.Current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(191), runtime.GetAtomizedName(7)))
                {
                    height = navigator.Value;
                    break;
                }
            }
            // This fragment collects what GetUnit writes. Its text is read back once, as the
            // separator in the test below, which also restores output.
            runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
            unitNodes = XmlQueryNodeSequence.CreateOrReuse(unitNodes);
            iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
            while (iterator.MoveNext())
            {
                navigator = SyncToNavigator(navigator, iterator.Current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(191), runtime.GetAtomizedName(7)))
                    unitNodes.AddClone(navigator);
            }
            GetUnit(runtime, unitNodes);
            // The text of the fragment built by GetUnit is used as the separator. Only the part of the
            // attribute before it is tested. If the fragment held "cm" and the attribute were
            // "0.6cm", 0.6 would be tested. Zero, a negative number, or a separator that does not
            // occur (substring-before yields empty, which is NaN) writes no lnSpc.
            if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(height, runtime.EndRtfConstruction(out output).Value)) > 0d)
            {
                output.WriteStartElement("a", "lnSpc", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("manifest", @"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                // pointWriter keeps the writer whose val attribute is open, because output is
                // about to point to a new fragment.
                XmlQueryOutput pointWriter = output;
                runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
                pointNodes = XmlQueryNodeSequence.CreateOrReuse(pointNodes);
                iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
                while (iterator.MoveNext())
                {
                    navigator = SyncToNavigator(navigator, iterator.Current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(191), runtime.GetAtomizedName(7)))
                        pointNodes.AddClone(navigator);
                }
                // The call uses an empty unit, so a bare number is read as centimetres. The full
                // first attribute value, suffix included, is converted, not the part tested above.
                ConvertToCentimetres(runtime, "", pointNodes);
                // The outer writer saved in pointWriter receives the rounded number, so it lands in
                // the val attribute opened on it. For example, an RTF value of 0.5 gives round(0.5 ×
                // 2835) = round(1417.5) = 1418, because XPath round takes halves upward.
                pointWriter.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) * 2835d)));
                // After EndRtfConstruction, output is again the writer beneath, so val is closed
                // on the same writer that received the number.
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteEndElement();
            }
        }

        // Minimum line height, written in points
        found = false;
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(7)))
            {
                found = true;
                break;
            }
        }
        // This branch runs last, so returning here keeps any percentage or fixed lnSpc already
        // written.
        if (!found)
            return;

        // This branch mirrors the fixed-height branch step by step, with its own attribute and its
        // own node sequences.
        string minHeight = "";
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(7)))
            {
                minHeight = navigator.Value;
                break;
            }
        }
        runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        minUnitNodes = XmlQueryNodeSequence.CreateOrReuse(minUnitNodes);
        iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
        while (iterator.MoveNext())
        {
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(7)))
                minUnitNodes.AddClone(navigator);
        }
        GetUnit(runtime, minUnitNodes);
        // If the fragment held "cm" and the attribute were "0.4cm", 0.4 would be tested and pass,
        // whereas "0cm" tests 0 and writes nothing.
        if (XsltConvert.ToDouble(XsltFunctions.SubstringBefore(minHeight, runtime.EndRtfConstruction(out output).Value)) > 0d)
        {
            output.WriteStartElement("a", "lnSpc", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", @"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            // Kept for the same reason as pointWriter. The next line redirects output into a fragment.
            XmlQueryOutput minPointWriter = output;
            runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
            minPointNodes = XmlQueryNodeSequence.CreateOrReuse(minPointNodes);
            iterator.Create(navRoot, runtime.GetAtomizedName(93), runtime.GetAtomizedName(7));
            while (iterator.MoveNext())
            {
                navigator = SyncToNavigator(navigator, iterator.Current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(7)))
                    minPointNodes.AddClone(navigator);
            }
            ConvertToCentimetres(runtime, "", minPointNodes);
            // For "4mm", the fragment holds 0.4, and val gets round(0.4 × 2835) = 1134.
            minPointWriter.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) * 2835d)));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "spcPts", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// The decimal format of the line spacing percentage (global slot 1).
    /// </summary>
    private static double LineSpacingFormat(XmlQueryRuntime runtime)
    {
        // Only WriteLineSpacing calls this, and it passes the result to FormatNumberStatic
        // together with the scaled percentage.
        return GetDecimalFormatter(runtime, 1);
    }

    /// <summary>
    /// Writes the first length in centimetres, unrounded: cm, mm, in, pt or pc, and a bare number
    /// in unit ("" is cm). An empty or unreadable length writes nothing.
    /// </summary>
    private static void ConvertToCentimetres(XmlQueryRuntime runtime, string unit, IList<XPathNavigator> length)
    {
        XmlQueryOutput output = runtime.Output;

        // Only the first node counts. An empty sequence is treated as an empty string, which ends
        // as NaN and writes nothing.
        string value = length.Count == 0 ? "" : length[0].Value;
        string number = value;
        // unit applies only when the value ends in no recognised suffix. An empty unit defaults to
        // centimetres.
        string numberUnit = unit.Length == 0 ? "cm" : unit;
        // Suffixes are matched case-sensitively and in this order, and the first match is
        // stripped. "12pt" leaves number "12" with unit "pt", while "12PT" keeps its text and
        // fails to parse.
        foreach (string suffix in new string[] { "cm", "mm", "in", "pt", "pc" })
        {
            if (value.EndsWith(suffix, StringComparison.Ordinal))
            {
                number = value.Substring(0, value.Length - suffix.Length);
                numberUnit = suffix;
                break;
            }
        }
        double centimetres = XsltConvert.ToDouble(number);
        // For example, "5mm" gives 0.5 and "12pt" gives 12 × 2.54 / 72 ≈ 0.4233. "1pc" gives 2.54
        // / 6 ≈ 0.4233 as well, since a pica is twelve points.
        switch (numberUnit)
        {
            case "cm": break;
            case "mm": centimetres = centimetres / 10d; break;
            case "in": centimetres = centimetres * 2.54d; break;
            case "pt": centimetres = centimetres * 2.54d / 72d; break;
            case "pc": centimetres = centimetres * 2.54d / 6d; break;
            // A bare number paired with a unit argument outside these five leaves without writing
            // anything.
            default: return;
        }
        // An empty or non-numeric number part converts to NaN.
        if (!double.IsNaN(centimetres))
            output.WriteStringUnchecked(XsltConvert.ToString(centimetres));
    }

    /// <summary>
    /// Writes the first length in EMU, round(centimetres × 360000). An empty or unreadable length
    /// writes nothing.
    /// </summary>
    private static void ConvertToEmu(XmlQueryRuntime runtime, string unit, IList<XPathNavigator> value)
    {
        XmlQueryOutput output = runtime.Output;

        // The centimetre text is captured in a fragment rather than written directly, so it can be
        // rescaled before anything reaches the caller's writer.
        runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        ConvertToCentimetres(runtime, unit, value);
        string centimetres = runtime.EndRtfConstruction(out output).Value;
        // An empty fragment means ConvertToCentimetres wrote nothing, and then this writes nothing
        // too, which WriteLeftMargin relies on to skip marL. For "2.5cm", the output is round(2.5
        // × 360000) = 900000.
        if (!string.Equals(centimetres, ""))
            output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(centimetres) * 360000d)));
    }

    /// <summary>
    /// Writes the first length as round(centimetres × 2835), the factor of WriteLineSpacing. An
    /// empty or unreadable length writes 0.
    /// </summary>
    private static void ConvertToHundredthPoints(XmlQueryRuntime runtime, string unit, IList<XPathNavigator> length)
    {
        XmlQueryOutput output = runtime.Output;

        // The capture works as in ConvertToEmu. The fragment is closed before anything is written,
        // so output is the caller's writer again.
        runtime.StartRtfConstruction(@"file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        ConvertToCentimetres(runtime, unit, length);
        string centimetres = runtime.EndRtfConstruction(out output).Value;
        // Unlike ConvertToEmu, an unreadable length still yields "0", so the val attribute opened
        // by WriteSpaceBefore or WriteSpaceAfter never ends up empty.
        if (string.Equals(centimetres, ""))
            output.WriteStringUnchecked("0");
        else
            output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(centimetres) * 2835d)));
    }
}
