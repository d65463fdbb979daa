/*
 * Picks an attribute value from a fixed chain of descendant elements below a node and writes it to
 * the query runtime's output. The string value of level selects one of ten branches. Each branch
 * nests one ElementContentIterator loop per step, and re-creates the inner iterator under every
 * element the outer one yields. The innermost loop places a navigator on each final-step element
 * through SyncToNavigator and tries to move it onto the attribute. A found flag shared by every
 * loop of the branch stops them all on the first hit. Element and attribute names all come from
 * runtime.GetAtomizedName by index, with index 35 as the namespace throughout.
 */
#pragma warning disable 1591

    using System;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Xml.Schema;
    using System.Data.SqlTypes;


    public static partial class PresentationConverter2Oox
    {
        /// <summary>
        /// Writes one text value to runtime.Output, chosen by the digit in level. For level "d" it
        /// walks 2d+2 child-element steps below node. The steps are text:list-item, then d pairs of
        /// text:list and text:list-item, then text:p. The first element reached by the last step
        /// that carries the attribute text:style-name supplies the value. If no element has it,
        /// an empty string is written. Only the exact strings "0" through "9" are recognised, and
        /// they are compared ordinally. Values such as " 1", "01", "10" or an empty level match no
        /// branch, and the method then writes nothing at all, not even an empty string.
        /// </summary>
        private static void GetListParagraphStyleName(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator level)
        {
            // The iterator sets are grouped by branch. The set for level N has 2N+2 iterators,
            // from two for level "0" up to twenty for level "9", one per nested loop of that
            // branch. Only the set of the branch taken is ever used, and the other nine keep their
            // default values for the whole call. Each iterator gets its parent and names from
            // Create right before the loop that reads it.
            ElementContentIterator level0Step0 = default(ElementContentIterator), level0Step1 = default(ElementContentIterator);
            // level0Node starts null and first gets a value from SyncToNavigator inside the
            // innermost loop. On every later candidate the same variable is passed back in and
            // reassigned, so one variable serves the whole walk. Each levelNNode below plays the
            // same role for its own branch, and no branch shares one with another.
            XPathNavigator level0Node = null;
            ElementContentIterator level1Step0 = default(ElementContentIterator), level1Step1 = default(ElementContentIterator), level1Step2 = default(ElementContentIterator), level1Step3 = default(ElementContentIterator);
            XPathNavigator level1Node = null;
            ElementContentIterator level2Step0 = default(ElementContentIterator), level2Step1 = default(ElementContentIterator), level2Step2 = default(ElementContentIterator), level2Step3 = default(ElementContentIterator), level2Step4 = default(ElementContentIterator), level2Step5 = default(ElementContentIterator);
            XPathNavigator level2Node = null;
            ElementContentIterator level3Step0 = default(ElementContentIterator), level3Step1 = default(ElementContentIterator), level3Step2 = default(ElementContentIterator), level3Step3 = default(ElementContentIterator), level3Step4 = default(ElementContentIterator), level3Step5 = default(ElementContentIterator), level3Step6 = default(ElementContentIterator), level3Step7 = default(ElementContentIterator);
            XPathNavigator level3Node = null;
            ElementContentIterator level4Step0 = default(ElementContentIterator), level4Step1 = default(ElementContentIterator), level4Step2 = default(ElementContentIterator), level4Step3 = default(ElementContentIterator), level4Step4 = default(ElementContentIterator), level4Step5 = default(ElementContentIterator), level4Step6 = default(ElementContentIterator), level4Step7 = default(ElementContentIterator), level4Step8 = default(ElementContentIterator), level4Step9 = default(ElementContentIterator);
            XPathNavigator level4Node = null;
            ElementContentIterator level5Step0 = default(ElementContentIterator), level5Step1 = default(ElementContentIterator), level5Step2 = default(ElementContentIterator), level5Step3 = default(ElementContentIterator), level5Step4 = default(ElementContentIterator), level5Step5 = default(ElementContentIterator), level5Step6 = default(ElementContentIterator), level5Step7 = default(ElementContentIterator), level5Step8 = default(ElementContentIterator), level5Step9 = default(ElementContentIterator), level5Step10 = default(ElementContentIterator), level5Step11 = default(ElementContentIterator);
            XPathNavigator level5Node = null;
            ElementContentIterator level6Step0 = default(ElementContentIterator), level6Step1 = default(ElementContentIterator), level6Step2 = default(ElementContentIterator), level6Step3 = default(ElementContentIterator), level6Step4 = default(ElementContentIterator), level6Step5 = default(ElementContentIterator), level6Step6 = default(ElementContentIterator), level6Step7 = default(ElementContentIterator), level6Step8 = default(ElementContentIterator), level6Step9 = default(ElementContentIterator), level6Step10 = default(ElementContentIterator), level6Step11 = default(ElementContentIterator), level6Step12 = default(ElementContentIterator), level6Step13 = default(ElementContentIterator);
            XPathNavigator level6Node = null;
            ElementContentIterator level7Step0 = default(ElementContentIterator), level7Step1 = default(ElementContentIterator), level7Step2 = default(ElementContentIterator), level7Step3 = default(ElementContentIterator), level7Step4 = default(ElementContentIterator), level7Step5 = default(ElementContentIterator), level7Step6 = default(ElementContentIterator), level7Step7 = default(ElementContentIterator), level7Step8 = default(ElementContentIterator), level7Step9 = default(ElementContentIterator), level7Step10 = default(ElementContentIterator), level7Step11 = default(ElementContentIterator), level7Step12 = default(ElementContentIterator), level7Step13 = default(ElementContentIterator), level7Step14 = default(ElementContentIterator), level7Step15 = default(ElementContentIterator);
            XPathNavigator level7Node = null;
            ElementContentIterator level8Step0 = default(ElementContentIterator), level8Step1 = default(ElementContentIterator), level8Step2 = default(ElementContentIterator), level8Step3 = default(ElementContentIterator), level8Step4 = default(ElementContentIterator), level8Step5 = default(ElementContentIterator), level8Step6 = default(ElementContentIterator), level8Step7 = default(ElementContentIterator), level8Step8 = default(ElementContentIterator), level8Step9 = default(ElementContentIterator), level8Step10 = default(ElementContentIterator), level8Step11 = default(ElementContentIterator), level8Step12 = default(ElementContentIterator), level8Step13 = default(ElementContentIterator), level8Step14 = default(ElementContentIterator), level8Step15 = default(ElementContentIterator), level8Step16 = default(ElementContentIterator), level8Step17 = default(ElementContentIterator);
            XPathNavigator level8Node = null;
            // The level "9" set, with twenty iterators, is the largest, and no set exists for any
            // deeper walk. Following the same pattern, a level "10" walk would take 2*10+2 = 22
            // iterators plus its own navigator variable.
            ElementContentIterator level9Step0 = default(ElementContentIterator), level9Step1 = default(ElementContentIterator), level9Step2 = default(ElementContentIterator), level9Step3 = default(ElementContentIterator), level9Step4 = default(ElementContentIterator), level9Step5 = default(ElementContentIterator), level9Step6 = default(ElementContentIterator), level9Step7 = default(ElementContentIterator), level9Step8 = default(ElementContentIterator), level9Step9 = default(ElementContentIterator), level9Step10 = default(ElementContentIterator), level9Step11 = default(ElementContentIterator), level9Step12 = default(ElementContentIterator), level9Step13 = default(ElementContentIterator), level9Step14 = default(ElementContentIterator), level9Step15 = default(ElementContentIterator), level9Step16 = default(ElementContentIterator), level9Step17 = default(ElementContentIterator), level9Step18 = default(ElementContentIterator), level9Step19 = default(ElementContentIterator);
            XPathNavigator level9Node = null;
            // The output is read once into a local. It is written only from inside the matching
            // branch, as that branch's last statement. level is tested through its string value,
            // so any navigator whose value is one of the digit strings works. For example, an
            // attribute holding "3" selects the eight-step walk, while "3.0" or "three" selects
            // none.
            XmlQueryOutput output = runtime.Output;
            // Each branch is a separate, fully unrolled copy of the same walk, differing only in
            // how many text:list/text:list-item pairs it contains. A change to a step name, the
            // namespace or the attribute has to be made in all ten branches, or the depths will
            // disagree with each other.
            if (String.Equals(level.Value, "0"))
            {
                // Step0 enumerates only the direct text:list-item children of node. Text,
                // attributes and children with other names are not visited. At depth 0 there is
                // no text:list step, so the walk is just text:list-item and then text:p.
                level0Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // value is replaced at most once, in the innermost loop. Otherwise the empty
                // string set here is what gets written, whether node has no first-step child or
                // every final element lacks the attribute.
                string value = "";
                // found is the one exit signal for every loop of the branch. Each loop condition
                // tests it before MoveNext, so once it is true the && short-circuits at each level
                // in turn and no iterator is advanced again. This is what keeps a later candidate
                // from overwriting the first hit's value.
                bool found = false;
                // If node has no child matching the first step, MoveNext returns false at once,
                // the body never runs, and the empty default is written.
                while (!found && level0Step0.MoveNext()) {
                    // Create is called anew for every element the outer loop yields, pointing the
                    // same inner iterator at the new parent. One iterator per step is therefore
                    // enough, however many elements each step yields. At this depth the second
                    // step already asks for name 34, the final step.
                    level0Step1.Create(level0Step0.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                    // When this inner loop ends without a hit, control returns to the outer
                    // condition. That condition advances to the next first-step child, and the
                    // inner iterator is re-created below it.
                    while (!found && level0Step1.MoveNext()) {
                        // The navigator handed back by SyncToNavigator is stored in level0Node and
                        // then probed. On the next candidate the same variable is passed in again,
                        // whatever position the previous probe left it at.
                        level0Node = SyncToNavigator(level0Node, level0Step1.Current);
                        // When the attribute is absent, MoveToAttribute returns false and leaves
                        // the navigator where it was. The loop then simply moves on to the next
                        // text:p element.
                        if (level0Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                            // After a successful MoveToAttribute the navigator sits on the
                            // attribute, so Value is the attribute's string value rather than the
                            // element's text. Example: a candidate whose attribute holds "P1"
                            // gives "P1". An attribute that is present but empty gives "" and
                            // still counts as a hit, so later candidates are not examined.
                            value = level0Node.Value;
                            // Setting found ends this inner loop. Through the same test in the
                            // outer condition, it ends the outer loop as well.
                            found = true;
                        }
                    }
                }

                // Example for level "0": node has two first-step children. The first has one
                // final-step child without the attribute, and the second has one whose attribute
                // holds "P2". The first child's inner loop ends without a hit, the outer loop
                // moves on, and "P2" is written.
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "1"))
            {
                // Four steps for level "1": text:list-item, text:list, text:list-item, then text:p.
                // The attribute is read on the text:p elements found four levels below node.
                level1Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // The same empty default and found flag as for level "0" apply, now with four
                // nested loops. value is replaced only in the innermost loop, so an attribute of
                // that name on an element met at an intermediate step is never read.
                string value = "";
                bool found = false;
                // Example for level "1": suppose the first step-0 child has a step-1 child whose
                // step-2 children hold no final-name element. Steps 2 and 3 then find nothing, and
                // control unwinds to step 1 and then step 0. The walk continues under node's next
                // step-0 child.
                while (!found && level1Step0.MoveNext()) {
                    // Step 1 asks for name 46 under each step-0 element. A step-0 element lacking
                    // such a child contributes nothing to this walk, even if it directly holds a
                    // final-name element.
                    level1Step1.Create(level1Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level1Step1.MoveNext()) {
                        // The text:list-item step repeats after each text:list step. The walk
                        // therefore alternates between the two names at every level, and only the
                        // final step switches to text:p.
                        level1Step2.Create(level1Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level1Step2.MoveNext()) {
                            // Step 3 is created under each step-2 element and asks for name 34,
                            // ending the four-step chain. Its elements are the only ones probed
                            // for the attribute.
                            level1Step3.Create(level1Step2.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                            while (!found && level1Step3.MoveNext()) {
                                // Each branch syncs only its own navigator and nests only its own
                                // iterators. Reusing one iterator in two nested loops would
                                // re-Create it under the inner parent while the outer loop still
                                // depends on its position. Iterator names therefore have to stay
                                // distinct within a branch.
                                level1Node = SyncToNavigator(level1Node, level1Step3.Current);
                                if (level1Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                    value = level1Node.Value;
                                    found = true;
                                }
                            }
                        }
                    }
                }

                // After this write the method returns, since the remaining else-if arms are not
                // evaluated once one test has succeeded.
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "2"))
            {
                // Six steps for level "2": text:list-item, then two text:list/text:list-item
                // pairs, then text:p.
                level2Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has six nested loops. The number of probes grows with the product of
                // the matches per step. With three matches at each step and no attribute anywhere,
                // 3^6 = 729 final-step elements are probed before the empty string is written.
                string value = "";
                bool found = false;
                while (!found && level2Step0.MoveNext()) {
                    level2Step1.Create(level2Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level2Step1.MoveNext()) {
                        level2Step2.Create(level2Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level2Step2.MoveNext()) {
                            // Step 3 again asks for name 46, under each step-2 element, so each
                            // pair descends exactly one nesting level. A structure that skips a
                            // level, such as a step-2 element holding the final element directly,
                            // is not matched here.
                            level2Step3.Create(level2Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level2Step3.MoveNext()) {
                                // Step 4 returns to name 116 under each step-3 element. Steps 0, 2
                                // and 4 thus ask for the same name, at depths one, three and five
                                // below node.
                                level2Step4.Create(level2Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level2Step4.MoveNext()) {
                                    level2Step5.Create(level2Step4.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                    while (!found && level2Step5.MoveNext()) {
                                        // level2Node is assigned only here, at elements six levels
                                        // below node, and is read only on the following lines.
                                        level2Node = SyncToNavigator(level2Node, level2Step5.Current);
                                        if (level2Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                            value = level2Node.Value;
                                            found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // An empty value written here covers two cases that the output cannot tell apart.
                // Either no six-step chain exists below node, or every final element lacks the
                // attribute.
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "3"))
            {
                // Eight steps for level "3": text:list-item, then three text:list/text:list-item
                // pairs, then text:p. The elements that can carry the attribute sit eight element
                // levels below node.
                level3Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // Worked depth for level "3": 2*3+2 = 8 steps, Step0 to Step7. Step0 uses name
                // 116, the pair 46 and 116 then repeats three times in Step1 to Step6, and Step7
                // uses name 34.
                string value = "";
                bool found = false;
                while (!found && level3Step0.MoveNext()) {
                    level3Step1.Create(level3Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level3Step1.MoveNext()) {
                        level3Step2.Create(level3Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level3Step2.MoveNext()) {
                            level3Step3.Create(level3Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level3Step3.MoveNext()) {
                                // Three more nested loops remain below this one. Each inner Create
                                // runs only after its parent loop has produced an element, so an
                                // empty step cuts off every step beneath it.
                                level3Step4.Create(level3Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level3Step4.MoveNext()) {
                                    level3Step5.Create(level3Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level3Step5.MoveNext()) {
                                        level3Step6.Create(level3Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level3Step6.MoveNext()) {
                                            level3Step7.Create(level3Step6.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                            while (!found && level3Step7.MoveNext()) {
                                                // If several final elements qualify, the one written
                                                // is the first met in this depth-first walk. Every
                                                // chain below one step-0 element is tried before the
                                                // next step-0 element, and likewise at each deeper
                                                // step.
                                                level3Node = SyncToNavigator(level3Node, level3Step7.Current);
                                                if (level3Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                    value = level3Node.Value;
                                                    found = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One write for level "3", holding either the first attribute value found or the
                // empty default.
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "4"))
            {
                // Ten steps for level "4": text:list-item, then four text:list/text:list-item
                // pairs, then text:p.
                level4Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has ten loops, Step0 to Step9. Because every header tests found
                // first, stopping after a hit costs one failed condition per enclosing loop, ten
                // in all, with no further iterator moves.
                string value = "";
                bool found = false;
                while (!found && level4Step0.MoveNext()) {
                    level4Step1.Create(level4Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level4Step1.MoveNext()) {
                        level4Step2.Create(level4Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level4Step2.MoveNext()) {
                            level4Step3.Create(level4Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level4Step3.MoveNext()) {
                                level4Step4.Create(level4Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level4Step4.MoveNext()) {
                                    level4Step5.Create(level4Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level4Step5.MoveNext()) {
                                        level4Step6.Create(level4Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level4Step6.MoveNext()) {
                                            level4Step7.Create(level4Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level4Step7.MoveNext()) {
                                                level4Step8.Create(level4Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level4Step8.MoveNext()) {
                                                    // Step9 is created under each Step8 element. It is
                                                    // the only step in this branch that asks for name 34
                                                    // instead of 116 or 46.
                                                    level4Step9.Create(level4Step8.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                    while (!found && level4Step9.MoveNext()) {
                                                        // Example: with level "4", an attribute on a final
                                                        // element ten levels below node is read. One on a
                                                        // final element only eight levels down, the depth
                                                        // used for level "3", is not reached by this branch.
                                                        level4Node = SyncToNavigator(level4Node, level4Step9.Current);
                                                        if (level4Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                            value = level4Node.Value;
                                                            found = true;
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
                }

                // One write for level "4".
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "5"))
            {
                // Twelve steps for level "5": text:list-item, then five text:list/text:list-item
                // pairs, then text:p.
                level5Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has twelve loops, Step0 to Step11. The step names follow the same
                // pattern as the shallower branches: 116 first, then 46 and 116 alternating.
                string value = "";
                bool found = false;
                while (!found && level5Step0.MoveNext()) {
                    level5Step1.Create(level5Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level5Step1.MoveNext()) {
                        level5Step2.Create(level5Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level5Step2.MoveNext()) {
                            level5Step3.Create(level5Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level5Step3.MoveNext()) {
                                level5Step4.Create(level5Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level5Step4.MoveNext()) {
                                    level5Step5.Create(level5Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level5Step5.MoveNext()) {
                                        level5Step6.Create(level5Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level5Step6.MoveNext()) {
                                            level5Step7.Create(level5Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level5Step7.MoveNext()) {
                                                level5Step8.Create(level5Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level5Step8.MoveNext()) {
                                                    level5Step9.Create(level5Step8.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                    while (!found && level5Step9.MoveNext()) {
                                                        level5Step10.Create(level5Step9.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                        while (!found && level5Step10.MoveNext()) {
                                                            // Step11 is the final step and asks for name 34. Its
                                                            // parent is a Step10 element eleven levels below
                                                            // node, so the probed elements sit twelve levels
                                                            // down.
                                                            level5Step11.Create(level5Step10.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                            while (!found && level5Step11.MoveNext()) {
                                                                level5Node = SyncToNavigator(level5Node, level5Step11.Current);
                                                                if (level5Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                                    value = level5Node.Value;
                                                                    found = true;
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
                        }
                    }
                }

                // One write for level "5".
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "6"))
            {
                // Fourteen steps for level "6": text:list-item, then six text:list/text:list-item
                // pairs, then text:p.
                level6Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has fourteen loops, Step0 to Step13, with the probed elements
                // fourteen levels below node.
                string value = "";
                bool found = false;
                while (!found && level6Step0.MoveNext()) {
                    level6Step1.Create(level6Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level6Step1.MoveNext()) {
                        level6Step2.Create(level6Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level6Step2.MoveNext()) {
                            level6Step3.Create(level6Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level6Step3.MoveNext()) {
                                level6Step4.Create(level6Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level6Step4.MoveNext()) {
                                    level6Step5.Create(level6Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level6Step5.MoveNext()) {
                                        level6Step6.Create(level6Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level6Step6.MoveNext()) {
                                            level6Step7.Create(level6Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level6Step7.MoveNext()) {
                                                level6Step8.Create(level6Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level6Step8.MoveNext()) {
                                                    level6Step9.Create(level6Step8.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                    while (!found && level6Step9.MoveNext()) {
                                                        level6Step10.Create(level6Step9.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                        while (!found && level6Step10.MoveNext()) {
                                                            level6Step11.Create(level6Step10.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                            while (!found && level6Step11.MoveNext()) {
                                                                level6Step12.Create(level6Step11.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                while (!found && level6Step12.MoveNext()) {
                                                                    // Step13 asks for name 34 under each Step12 element.
                                                                    // Every other step in this branch uses 116 or 46.
                                                                    level6Step13.Create(level6Step12.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                    while (!found && level6Step13.MoveNext()) {
                                                                        // level6Node is this branch's own navigator,
                                                                        // assigned only here and read on the following
                                                                        // lines.
                                                                        level6Node = SyncToNavigator(level6Node, level6Step13.Current);
                                                                        if (level6Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                                            value = level6Node.Value;
                                                                            found = true;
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
                                }
                            }
                        }
                    }
                }

                // One write for level "6".
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "7"))
            {
                // Sixteen steps for level "7": text:list-item, then seven text:list/text:list-item
                // pairs, then text:p.
                level7Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has sixteen loops, Step0 to Step15, reaching elements sixteen levels
                // below node. With two matches per step and no attribute present, 2^16 = 65,536
                // candidates are probed.
                string value = "";
                bool found = false;
                while (!found && level7Step0.MoveNext()) {
                    level7Step1.Create(level7Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level7Step1.MoveNext()) {
                        level7Step2.Create(level7Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level7Step2.MoveNext()) {
                            level7Step3.Create(level7Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level7Step3.MoveNext()) {
                                level7Step4.Create(level7Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level7Step4.MoveNext()) {
                                    level7Step5.Create(level7Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level7Step5.MoveNext()) {
                                        level7Step6.Create(level7Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level7Step6.MoveNext()) {
                                            level7Step7.Create(level7Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level7Step7.MoveNext()) {
                                                level7Step8.Create(level7Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level7Step8.MoveNext()) {
                                                    level7Step9.Create(level7Step8.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                    while (!found && level7Step9.MoveNext()) {
                                                        level7Step10.Create(level7Step9.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                        while (!found && level7Step10.MoveNext()) {
                                                            level7Step11.Create(level7Step10.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                            while (!found && level7Step11.MoveNext()) {
                                                                level7Step12.Create(level7Step11.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                while (!found && level7Step12.MoveNext()) {
                                                                    level7Step13.Create(level7Step12.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                    while (!found && level7Step13.MoveNext()) {
                                                                        level7Step14.Create(level7Step13.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                        while (!found && level7Step14.MoveNext()) {
                                                                            // Step15 asks for name 34 and is the last step. A
                                                                            // Step14 element without such children ends this
                                                                            // loop at once, and control returns to Step14.
                                                                            level7Step15.Create(level7Step14.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                            while (!found && level7Step15.MoveNext()) {
                                                                                level7Node = SyncToNavigator(level7Node, level7Step15.Current);
                                                                                if (level7Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                                                    value = level7Node.Value;
                                                                                    found = true;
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
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One write for level "7".
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "8"))
            {
                // Eighteen steps for level "8": text:list-item, then eight text:list/text:list-item
                // pairs, then text:p.
                level8Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has eighteen loops, Step0 to Step17, with the probed elements
                // eighteen levels below node.
                string value = "";
                bool found = false;
                while (!found && level8Step0.MoveNext()) {
                    level8Step1.Create(level8Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level8Step1.MoveNext()) {
                        level8Step2.Create(level8Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level8Step2.MoveNext()) {
                            level8Step3.Create(level8Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level8Step3.MoveNext()) {
                                level8Step4.Create(level8Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level8Step4.MoveNext()) {
                                    level8Step5.Create(level8Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level8Step5.MoveNext()) {
                                        level8Step6.Create(level8Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level8Step6.MoveNext()) {
                                            level8Step7.Create(level8Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level8Step7.MoveNext()) {
                                                level8Step8.Create(level8Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level8Step8.MoveNext()) {
                                                    level8Step9.Create(level8Step8.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                    while (!found && level8Step9.MoveNext()) {
                                                        level8Step10.Create(level8Step9.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                        while (!found && level8Step10.MoveNext()) {
                                                            level8Step11.Create(level8Step10.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                            while (!found && level8Step11.MoveNext()) {
                                                                level8Step12.Create(level8Step11.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                while (!found && level8Step12.MoveNext()) {
                                                                    level8Step13.Create(level8Step12.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                    while (!found && level8Step13.MoveNext()) {
                                                                        level8Step14.Create(level8Step13.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                        while (!found && level8Step14.MoveNext()) {
                                                                            level8Step15.Create(level8Step14.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                            while (!found && level8Step15.MoveNext()) {
                                                                                level8Step16.Create(level8Step15.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                                while (!found && level8Step16.MoveNext()) {
                                                                                    // Step17 is the final step and is re-created under
                                                                                    // every Step16 element that the enclosing loop
                                                                                    // yields.
                                                                                    level8Step17.Create(level8Step16.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                                    while (!found && level8Step17.MoveNext()) {
                                                                                        level8Node = SyncToNavigator(level8Node, level8Step17.Current);
                                                                                        if (level8Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                                                            value = level8Node.Value;
                                                                                            found = true;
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
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One write for level "8".
                output.WriteStringUnchecked(value);
            }
            else if (String.Equals(level.Value, "9"))
            {
                // Twenty steps for level "9", the deepest walk here: text:list-item, then nine
                // text:list/text:list-item pairs, then text:p. There is no branch for any level
                // beyond "9".
                level9Step0.Create(node, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));

                // This branch has twenty loops, Step0 to Step19, with the probed elements twenty
                // levels below node. The same empty default and found flag apply.
                string value = "";
                bool found = false;
                while (!found && level9Step0.MoveNext()) {
                    level9Step1.Create(level9Step0.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                    while (!found && level9Step1.MoveNext()) {
                        level9Step2.Create(level9Step1.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                        while (!found && level9Step2.MoveNext()) {
                            level9Step3.Create(level9Step2.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                            while (!found && level9Step3.MoveNext()) {
                                level9Step4.Create(level9Step3.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                while (!found && level9Step4.MoveNext()) {
                                    level9Step5.Create(level9Step4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                    while (!found && level9Step5.MoveNext()) {
                                        level9Step6.Create(level9Step5.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                        while (!found && level9Step6.MoveNext()) {
                                            level9Step7.Create(level9Step6.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                            while (!found && level9Step7.MoveNext()) {
                                                level9Step8.Create(level9Step7.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                while (!found && level9Step8.MoveNext()) {
                                                    level9Step9.Create(level9Step8.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                    while (!found && level9Step9.MoveNext()) {
                                                        level9Step10.Create(level9Step9.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                        while (!found && level9Step10.MoveNext()) {
                                                            level9Step11.Create(level9Step10.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                            while (!found && level9Step11.MoveNext()) {
                                                                level9Step12.Create(level9Step11.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                while (!found && level9Step12.MoveNext()) {
                                                                    level9Step13.Create(level9Step12.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                    while (!found && level9Step13.MoveNext()) {
                                                                        level9Step14.Create(level9Step13.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                        while (!found && level9Step14.MoveNext()) {
                                                                            level9Step15.Create(level9Step14.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                            while (!found && level9Step15.MoveNext()) {
                                                                                level9Step16.Create(level9Step15.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                                while (!found && level9Step16.MoveNext()) {
                                                                                    level9Step17.Create(level9Step16.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
                                                                                    while (!found && level9Step17.MoveNext()) {
                                                                                        level9Step18.Create(level9Step17.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
                                                                                        while (!found && level9Step18.MoveNext()) {
                                                                                            // Step19 asks for name 34 under each Step18 element,
                                                                                            // closing the chain of nine pairs of names 46 and
                                                                                            // 116.
                                                                                            level9Step19.Create(level9Step18.Current, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
                                                                                            while (!found && level9Step19.MoveNext()) {
                                                                                                // As in every branch, the probe runs only on
                                                                                                // elements of the last step. An attribute with the
                                                                                                // same name on any of the nineteen elements above is
                                                                                                // ignored.
                                                                                                level9Node = SyncToNavigator(level9Node, level9Step19.Current);
                                                                                                if (level9Node.MoveToAttribute(runtime.GetAtomizedName(44), runtime.GetAtomizedName(35))) {
                                                                                                    value = level9Node.Value;
                                                                                                    found = true;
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
                }

                // One write for level "9", the last of the ten branches.
                output.WriteStringUnchecked(value);
            }
        }
    }

#pragma warning restore 1591
