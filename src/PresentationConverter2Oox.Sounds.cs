/*
 * Walks each navigator in Page and writes a "1" to the query runtime's output for every selected
 * element whose nested attribute contains the first FilePath string, so the output for one call is
 * a run of marks in scan order. Two string switches decide which elements are selected:
 * isCalledFromGroup chooses between a page's own children and the children of its group elements,
 * and ShapeType chooses which element kinds are walked and in what order. Every selected element
 * goes through the same three-level child walk and the same attribute test, which stops at the
 * first hit. Only CUSTOM consults ShapePosition, and only the group branch can also write a "0".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes the literal "1" to the output once for each matched element. An element matches when
    /// one of its third-level descendants has an xlink:href attribute and that attribute's
    /// value contains the first FilePath value. Every page in Page is handled in turn, and the
    /// marks from all pages go into the same output. isCalledFromGroup picks between the page's
    /// direct children and the children of its draw:g elements. ShapeType picks which element
    /// kinds are scanned. Both are matched by exact, case-sensitive string comparison, so a null or
    /// unrecognised ShapeType writes nothing for that page.
    /// </summary>
    private static void FindEarlierSound(XmlQueryRuntime runtime, IList<XPathNavigator> FilePath, string ShapePosition, IList<XPathNavigator> Page, string ShapeType, string isCalledFromGroup) {
        // ElementContentIterator is a struct, so these start zeroed and get no allocation. Each
        // one is re-initialised by every later Create call, which lets the method reuse them
        // across pages and passes. Each nesting depth has its own iterator: groups for the outer
        // walk, shapes for the elements inside it, then the three levels. If one iterator served
        // two depths at once, the inner Create would reset the outer walk midway, and the outer
        // loop would lose its place.
        ElementContentIterator groups = default(ElementContentIterator);
        ElementContentIterator shapes = default(ElementContentIterator);
        ElementContentIterator firstLevel = default(ElementContentIterator);
        ElementContentIterator secondLevel = default(ElementContentIterator);
        ElementContentIterator thirdLevel = default(ElementContentIterator);
        // One navigator is reused for every attribute probe in every pass. Each probe first
        // re-syncs it to the current third-level element, because a successful MoveToAttribute
        // leaves it on the attribute rather than on the element.
        XPathNavigator attribute = default(XPathNavigator);
        // All pages, branches and passes write into this single output, so the marks from separate
        // pages are not separated. For example, one match on the first page and two on the second
        // give "111".
        XmlQueryOutput output = runtime.Output;
        // The index starts one below zero and is raised before the bounds check. The first pass
        // therefore looks at index 0, and an empty Page leaves the loop at once with no output.
        int pageIndex = -1;
        while (true) {
            pageIndex = (pageIndex + 1);
            // Page.Count is read on every pass, so the loop bound follows the list as it is at
            // each step.
            if ((pageIndex >= Page.Count)) {
                break;
            }
            // Each page is used only as a starting point for child walks. The method reads from
            // the page and never moves or edits it.
            XPathNavigator page = Page[pageIndex];
            // string.Equals is an ordinal, case-sensitive test. A null value, "group" or any other
            // value that is not exactly "GROUP" sends the page to this branch, and the check
            // further down then skips the group branch. The two branches can never both run for
            // one page.
            if (!string.Equals(isCalledFromGroup, "GROUP")) {
                // The ShapeType checks below are separate ifs rather than else-ifs. Because each
                // one needs an exact match to a different literal, at most one of them runs per
                // page.
                if (string.Equals(ShapeType, "CUSTOM")) {
                    // Declared inside the page loop, so numbering restarts at 1 on every page.
                    // Every draw:custom-shape child counts toward the position, whether or not it
                    // later matches.
                    int position = 0;
                    // The walk covers only direct element children of the page that have this name
                    // and namespace. Elements of the same kind nested deeper, for example inside a
                    // group, are not reached here.
                    shapes.Create(page, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        // The counter is raised before the limit test. The first child therefore
                        // gets position 1, and children at or past the limit still advance it.
                        position = (position + 1);
                        // Both sides are compared as doubles, using XPath number conversion. With
                        // ShapePosition "3", positions 1 and 2 pass and position 3 onward fail, so
                        // only the elements before the third are tested. A fractional value such
                        // as "2.5" also lets positions 1 and 2 through. A string that does not
                        // parse as a number becomes NaN, and since every comparison with NaN is
                        // false, nothing is written. The loop has no break: it keeps walking the
                        // rest of the children and does no work for them.
                        if ((XsltConvert.ToDouble(position) < XsltConvert.ToDouble(ShapePosition))) {
                            // The flag is fresh for each element, so a hit on one element never
                            // carries over to the next. It also makes every inner loop stop as
                            // soon as it turns true.
                            bool found = false;
                            // Each level looks only at direct children: office:event-listeners,
                            // then presentation:event-listener, then presentation:sound. An element
                            // missing any level is skipped without output.
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            // The !found test comes before MoveNext. Once a match is seen, no
                            // further children are read at any level, and an element yields at
                            // most one mark however many matching attributes it holds.
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        // The navigator is refreshed from the current third-level
                                        // element on every step. The attribute move below then
                                        // starts from that element, not from wherever the previous
                                        // probe left the navigator.
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        // If the element has no attribute with this name and
                                        // namespace, found keeps its value and the walk goes on to
                                        // the next third-level element.
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            // Only the first FilePath item counts, and any later
                                            // items are ignored. If FilePath is empty the search
                                            // string is "", and since every string contains the
                                            // empty string, any element that has the attribute at
                                            // all matches. With FilePath[0] equal to "snd.wav",
                                            // the values "media/snd.wav" and "snd.wav" both match,
                                            // but "SND.WAV" does not, because the test is
                                            // case-sensitive.
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // A single "1" is written per matching element, whatever the number of
                            // listeners or attributes that matched under it.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
                // Scans only draw:custom-shape children, and unlike CUSTOM it checks every one of
                // them with no position limit.
                if (string.Equals(ShapeType, "RECT")) {
                    // This uses the same name pair as the CUSTOM walk, so it visits the same
                    // elements. ShapePosition is never read here: with three matching children,
                    // the output for this page is "111" whatever ShapePosition holds.
                    shapes.Create(page, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        // found resets for each element, exactly as in the CUSTOM branch.
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        // The attribute test is the same as in every other pass:
                                        // only the first FilePath value, an ordinal contains, and
                                        // true for an empty search string.
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // Each matching element adds one mark, and there is no position limit in
                        // this pass.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                }
                // Scans two kinds, draw:custom-shape and then draw:rect, in separate passes, so a
                // page holding both kinds gets marks from both.
                if (string.Equals(ShapeType, "LINE")) {
                    // First LINE pass. It uses the same element kind that the CUSTOM and RECT
                    // branches scan.
                    shapes.Create(page, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // The marks from this first pass come before any marks from the second
                        // pass on the same page.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // Create re-initialises the shared shapes iterator on the same page with a
                    // different name. The second pass therefore starts from the page's first child
                    // and does not carry on from where the first pass ended.
                    shapes.Create(page, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        // found is declared again in this loop's scope, so this pass does not
                        // inherit the last value from the previous pass.
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // Each pass writes its own marks. A page with two matching elements of the
                        // first kind and one of the second gives "111", in that order.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                }
                // Scans draw:custom-shape, draw:rect and draw:line in three separate passes, each
                // over the whole page.
                if (string.Equals(ShapeType, "FRAME")) {
                    // First of the three FRAME passes. It covers the same element kind as the
                    // first pass of LINE and RECT.
                    shapes.Create(page, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // The total marks for a FRAME page equal the matching elements of all
                        // three kinds added together. Each element is counted once, because each
                        // element has exactly one name and is visited in only one pass.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // Second FRAME pass, over draw:rect children.
                    shapes.Create(page, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                    // This loop sees only the direct children of the page that carry the second
                    // pass's name. It runs after the first pass's loop has fully finished.
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // Marks from the draw:rect pass follow all the marks from the first pass
                        // on this page.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // Third FRAME pass, over draw:line children.
                    shapes.Create(page, runtime.GetAtomizedName(256), runtime.GetAtomizedName(13));
                    // The name pair here appears only in FRAME and CONNECTOR, so these elements
                    // are never checked for the other types.
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // This is the last write for a FRAME page in the page branch.
                        // ShapePosition plays no part in any of the three passes.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                }
                // The widest set of kinds: draw:custom-shape, draw:rect, draw:line and draw:frame,
                // each scanned in its own pass.
                if (string.Equals(ShapeType, "CONNECTOR")) {
                    // CONNECTOR repeats the three FRAME passes in the same order, then adds a
                    // fourth, so its output for a page is always at least as long as FRAME's would
                    // be.
                    shapes.Create(page, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // With no position limit, every matching element of this kind on the page
                        // adds a mark.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // This is the same second-kind walk as in LINE and FRAME, restarted from the
                    // page's first child.
                    shapes.Create(page, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // This is the same third-kind walk as in FRAME, and it uses the same name
                    // pair.
                    shapes.Create(page, runtime.GetAtomizedName(256), runtime.GetAtomizedName(13));
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // The marks from the third pass go before those from the final pass.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                    // draw:frame is scanned only for CONNECTOR, in both the page branch and the
                    // group branch.
                    shapes.Create(page, runtime.GetAtomizedName(20), runtime.GetAtomizedName(13));
                    // The fourth pass runs last, so its marks close the page's output for
                    // CONNECTOR.
                    while (shapes.MoveNext()) {
                        bool found = false;
                        firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                        while (!found && firstLevel.MoveNext()) {
                            secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                            while (!found && secondLevel.MoveNext()) {
                                thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                while (!found && thirdLevel.MoveNext()) {
                                    attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                        found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                    }
                                }
                            }
                        }
                        // A frame matches under the same three-level rule as every other kind. No
                        // extra condition applies to it here.
                        if (found) {
                            output.WriteStringUnchecked("1");
                        }
                    }
                }
            }
            // Reaches only draw:g elements that are direct children of the page, and only their
            // direct children. Contents of a draw:g element nested inside another are not
            // visited. Elements lying directly on the page are not scanned in this branch.
            if (string.Equals(isCalledFromGroup, "GROUP")) {
                // Group-branch CUSTOM. It uses the same position rule as the page branch, but the
                // count runs over the elements found inside groups.
                if (string.Equals(ShapeType, "CUSTOM")) {
                    // The counter is declared outside the group loop, so numbering runs on across
                    // groups on the same page. For example, take groups A and B with two elements
                    // each and ShapePosition "4": A's elements are positions 1 and 2, B's are 3
                    // and 4, so only the first three are tested. The counter still restarts on the
                    // next page.
                    int position = 0;
                    // Only group elements that are direct children of the page are walked. Each
                    // one is then opened as the parent for the element walk.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        // shapes is recreated for each group, so it lists only that group's own
                        // children. The groups iterator keeps its place because it is a separate
                        // struct.
                        shapes.Create(groups.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            // Every element of this kind inside a group raises the position,
                            // whether it matches or not, so elements that fail the test still use
                            // up position numbers.
                            position = (position + 1);
                            // This is the same numeric test as in the page branch. Positions below
                            // ShapePosition are tested, and a non-numeric ShapePosition lets no
                            // element through.
                            if ((XsltConvert.ToDouble(position) < XsltConvert.ToDouble(ShapePosition))) {
                                bool found = false;
                                firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                                while (!found && firstLevel.MoveNext()) {
                                    secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                    while (!found && secondLevel.MoveNext()) {
                                        thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                        while (!found && thirdLevel.MoveNext()) {
                                            attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                                found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                            }
                                        }
                                    }
                                }
                                // Each matching element inside a group adds one mark, and marks
                                // follow group order and then child order.
                                if (found) {
                                    output.WriteStringUnchecked("1");
                                }
                            }
                        }
                    }
                }
                // This check runs after the CUSTOM walk and uses an exact string match, not the
                // numeric test. With ShapePosition "1", no position is below 1, so the walk writes
                // nothing and this line makes the page's output "0". With "1.0" the walk still
                // writes nothing, but this check fails, so that page writes nothing. It is written
                // once per page, and only in the group branch.
                if ((string.Equals(ShapeType, "CUSTOM") && string.Equals(ShapePosition, "1"))) {
                    output.WriteStringUnchecked("0");
                }
                // Checks every draw:custom-shape child of every group with no position limit,
                // like RECT in the page branch.
                if (string.Equals(ShapeType, "RECT")) {
                    // Every group on the page is walked, and all of its children of this kind are
                    // tested with no position limit.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // One mark is written per matching element inside a group. Elements
                            // lying directly on the page add nothing in this branch.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
                // The group-branch LINE has two passes, matching the two kinds the page branch
                // scans for LINE.
                if (string.Equals(ShapeType, "LINE")) {
                    // The first pass walks all groups for the first kind before the second pass
                    // begins.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Marks from every group for the first kind are written before any
                            // mark for the second kind.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // groups is recreated from the page here, which restarts the group walk for
                    // the second kind. Without this the iterator would already be exhausted, and
                    // the second pass would see no groups at all.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        // Inside each group, only children with the second kind's name are listed.
                        shapes.Create(groups.Current, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // A page whose groups hold one matching element of each kind gives
                            // "11": the first kind's mark comes first, whichever group holds it.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
                // Three passes over all groups, for draw:custom-shape, draw:rect and draw:line.
                // Each pass restarts the group walk.
                if (string.Equals(ShapeType, "FRAME")) {
                    // First of the three group passes for FRAME, covering the same kind as the
                    // first LINE pass.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Marks from this pass come first in the page's FRAME output.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // Second FRAME pass over the groups, for draw:rect children.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    // The group walk restarts from the page's first group for the second kind.
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Marks for the second kind follow all the first-kind marks on this
                            // page.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // Third FRAME pass over the groups, for draw:line children.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    // The group walk restarts again, this time for the third kind.
                    while (groups.MoveNext()) {
                        // Only children with the third kind's name are tested in this pass.
                        shapes.Create(groups.Current, runtime.GetAtomizedName(256), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // This is the last write for a FRAME page in the group branch, and
                            // ShapePosition is not read.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
                // Four passes over all groups, for draw:custom-shape, draw:rect, draw:line and
                // draw:frame. This matches the set used for CONNECTOR in the page branch.
                if (string.Equals(ShapeType, "CONNECTOR")) {
                    // First of four group passes. Each pass restarts the group walk from the page,
                    // so its marks are grouped by kind and not by group.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Each matching element of the first kind in any group adds one mark.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // Second CONNECTOR pass, for draw:rect children of each group.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    // The group walk restarts for the second kind, as in FRAME.
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(254), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Marks for the second kind follow those for the first.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // Third CONNECTOR pass, for draw:line children of each group.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    // The group walk restarts for the third kind.
                    while (groups.MoveNext()) {
                        shapes.Create(groups.Current, runtime.GetAtomizedName(256), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // Marks for the third kind follow the first two kinds.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                    // Fourth CONNECTOR pass, for draw:frame children of each group.
                    groups.Create(page, runtime.GetAtomizedName(50), runtime.GetAtomizedName(13));
                    // The last group walk, used only for CONNECTOR.
                    while (groups.MoveNext()) {
                        // This is the same name pair as the page branch's CONNECTOR frame pass,
                        // applied here to the children of each group.
                        shapes.Create(groups.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(13));
                        while (shapes.MoveNext()) {
                            bool found = false;
                            firstLevel.Create(shapes.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(1));
                            while (!found && firstLevel.MoveNext()) {
                                secondLevel.Create(firstLevel.Current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(24));
                                while (!found && secondLevel.MoveNext()) {
                                    thirdLevel.Create(secondLevel.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(24));
                                    while (!found && thirdLevel.MoveNext()) {
                                        attribute = PresentationConverter2Oox.SyncToNavigator(attribute, thirdLevel.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18))) {
                                            found = XsltFunctions.Contains(attribute.Value, ((FilePath.Count > 0) ? FilePath[0].Value : ""));
                                        }
                                    }
                                }
                            }
                            // A matching element of this kind adds the final marks for the page
                            // before the page loop moves on to the next index.
                            if (found) {
                                output.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
            }
        }
    }
}
