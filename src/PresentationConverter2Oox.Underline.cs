/*
 * Turns a text element's underline properties into an OOXML underline value, written as a "u"
 * attribute on the current output. WriteUnderline tests a fixed list of style, type and width
 * combinations, and the first one that matches wins. Each test goes through HasStyle, which pairs
 * a style check with one more attribute check, and HasChildAttribute, which scans the properties
 * children of the context node.
 */
#pragma warning disable 1591

    
    
    public static partial class PresentationConverter2Oox {
        /// <summary>
        /// These are indexes into the runtime's atomized name table. PropertiesNamespace serves as
        /// the namespace for both the child elements and their attributes.
        /// </summary>
        private const int PropertiesName = 107;
        private const int PropertiesNamespace = 7;
        private const int UnderlineTypeName = 203;
        private const int UnderlineStyleName = 204;
        private const int UnderlineWidthName = 205;

        private static void WriteUnderline(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            string underline = null;
            // This is the only test that skips the style check and matches the type exactly, so a
            // "single" type yields "sng" whatever the style or width.
            if (HasChildAttribute(runtime, context, UnderlineTypeName, "single", false)) {
                underline = "sng";
            }
            else if (HasStyle(runtime, context, "solid", false, UnderlineTypeName, "double")) {
                underline = "dbl";
            }
            else if (HasStyle(runtime, context, "solid", false, UnderlineWidthName, "bold")) {
                underline = "heavy";
            }
            else if (HasStyle(runtime, context, "solid", false, UnderlineWidthName, "auto")) {
                underline = "sng";
            }
            else if (HasStyle(runtime, context, "dotted", false, UnderlineWidthName, "auto")) {
                underline = "dotted";
            }
            else if (HasStyle(runtime, context, "dotted", false, UnderlineWidthName, "bold")) {
                underline = "dottedHeavy";
            }
            else if (HasStyle(runtime, context, "dash", false, UnderlineWidthName, "auto")) {
                underline = "dash";
            }
            else if (HasStyle(runtime, context, "dash", false, UnderlineWidthName, "bold")) {
                underline = "dashHeavy";
            }
            else if (HasStyle(runtime, context, "long-dash", false, UnderlineWidthName, "auto")) {
                underline = "dashLong";
            }
            else if (HasStyle(runtime, context, "long-dash", false, UnderlineWidthName, "bold")) {
                underline = "dashLongHeavy";
            }
            else if (HasStyle(runtime, context, "dot-dash", false, UnderlineWidthName, "auto")) {
                underline = "dotDash";
            }
            else if (HasStyle(runtime, context, "dot-dash", false, UnderlineWidthName, "bold")) {
                underline = "dotDashHeavy";
            }
            else if (HasStyle(runtime, context, "dot-dot-dash", false, UnderlineWidthName, "auto")) {
                underline = "dotDotDash";
            }
            else if (HasStyle(runtime, context, "dot-dot-dash", false, UnderlineWidthName, "bold")) {
                underline = "dotDotDashHeavy";
            }
            else if (HasStyle(runtime, context, "wave", true, UnderlineTypeName, "double")) {
                underline = "wavyDbl";
            }
            else if (HasStyle(runtime, context, "wave", true, UnderlineWidthName, "auto")) {
                underline = "wavy";
            }
            else if (HasStyle(runtime, context, "wave", true, UnderlineWidthName, "bold")) {
                underline = "wavyHeavy";
            }
            // If no combination matches, nothing is written and the element inherits no underline
            // attribute. Because this writes an attribute, the output must still be positioned
            // before element content.
            if (underline != null) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underline);
                output.WriteEndAttribute();
            }
        }

        private static bool HasStyle(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, string style, bool styleContains, int otherName, string otherValue) {
            // The two checks scan the children separately, so the style and the other attribute
            // may come from different properties elements. The second check always uses substring
            // matching, so a width of "auto" matches any value containing "auto".
            return HasChildAttribute(runtime, context, UnderlineStyleName, style, styleContains)
                && HasChildAttribute(runtime, context, otherName, otherValue, true);
        }

        private static bool HasChildAttribute(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, int attributeName, string value, bool contains) {
            System.Xml.Xsl.Runtime.ElementContentIterator children = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator navigator = default(System.Xml.XPath.XPathNavigator);
            // This walks only the element children whose name and namespace match the properties
            // entries.
            children.Create(context, runtime.GetAtomizedName(PropertiesName), runtime.GetAtomizedName(PropertiesNamespace));
            while (children.MoveNext()) {
                // The navigator is moved back onto each child before use, because a successful
                // MoveToAttribute leaves it on the attribute.
                navigator = SyncToNavigator(navigator, children.Current);
                // Children that lack the attribute are skipped, not treated as a failed match.
                if (!navigator.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(PropertiesNamespace))) {
                    continue;
                }
                bool matches = contains
                    ? System.Xml.Xsl.Runtime.XsltFunctions.Contains(navigator.Value, value)
                    : string.Equals(navigator.Value, value);
                if (matches) {
                    return true;
                }
            }
            // This is reached when there are no properties children or none of them has a matching
            // value.
            return false;
        }
    }

#pragma warning restore 1591
