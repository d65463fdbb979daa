using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;
using System.CodeDom.Compiler;
public static partial class PresentationConverter2Oox
{
  private const int ParagraphName = 34;
  private const int TextNamespace = 35;
  private const int SpanName = 110;
  private const int LinkName = 109;
  private const int ListName = 46;
  private const int ListItemName = 116;
  private const int HrefName = 17;
  private const int XlinkNamespace = 18;

  static void GetListItemHyperlink(XmlQueryRuntime runtime, XPathNavigator listItem, XPathNavigator level) {
    XmlQueryOutput output = runtime.Output;
    // Only the "0" test converts the value to a number, so any string that XPath number rules turn
    // into 0 matches it. Levels 1 to 6 need the exact string. Any other value, including "7" and
    // above, writes nothing.
    if ((XsltConvert.ToDouble(level.Value) == 0))
    {
      WriteLevelHrefs(runtime, output, listItem, 0, false);
    }
    else
    {
      if (string.Equals(level.Value, "1"))
      {
        WriteLevelHrefs(runtime, output, listItem, 1, false);
      }
      else
      {
        if (string.Equals(level.Value, "2"))
        {
          WriteLevelHrefs(runtime, output, listItem, 2, false);
        }
        else
        {
          if (string.Equals(level.Value, "3"))
          {
            WriteLevelHrefs(runtime, output, listItem, 3, false);
          }
          else
          {
            if (string.Equals(level.Value, "4"))
            {
              WriteLevelHrefs(runtime, output, listItem, 4, false);
            }
            else
            {
              if (string.Equals(level.Value, "5"))
              {
                WriteLevelHrefs(runtime, output, listItem, 5, false);
              }
              else
              {
                if (string.Equals(level.Value, "6"))
                {
                  WriteLevelHrefs(runtime, output, listItem, 6, false);
                }
              }
            }
          }
        }
      }
    }
  }

  // Writes the href of a text:a in a text:span first, then of one right in the text:p, each if
  // present.
  private static void WriteLevelHrefs(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator context, int depth, bool valueStartsWithListItem)
  {
    // Only the value path can start with a list item, and only when valueStartsWithListItem is
    // true. With false, as in every call from GetListItemHyperlink, the test path and value path
    // are the same.
    WriteLinkHref(runtime, output, context, BuildLinkPath(depth, false, true), BuildLinkPath(depth, valueStartsWithListItem, true));
    WriteLinkHref(runtime, output, context, BuildLinkPath(depth, false, false), BuildLinkPath(depth, valueStartsWithListItem, false));
  }

  /// <summary>
  /// The path length is 2*depth + 2, plus one for inSpan and one for startsWithListItem. For
  /// example, depth 2 with inSpan gives list, list-item, list, list-item, p, span, a, which is
  /// seven steps.
  /// </summary>
  private static int[] BuildLinkPath(int depth, bool startsWithListItem, bool inSpan)
  {
    List<int> path = new List<int>();
    if (startsWithListItem)
      path.Add(ListItemName);
    for (int i = 0; i < depth; i++)
    {
      path.Add(ListName);
      path.Add(ListItemName);
    }
    path.Add(ParagraphName);
    if (inSpan)
      path.Add(SpanName);
    path.Add(LinkName);
    return path.ToArray();
  }

  private static void WriteLinkHref(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator context, int[] testPath, int[] valuePath)
  {
    // Nothing is written unless every step of the test path exists. If the path exists but no link
    // on it has the href, an empty string is still written.
    if (!HasElementPath(runtime, context, testPath, 0))
      return;
    XPathNavigator attribute = null;
    string value = FindHrefAttribute(runtime, context, valuePath, 0, ref attribute) ? attribute.Value : "";
    output.WriteStringUnchecked(value);
  }

  private static bool HasElementPath(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int step)
  {
    ElementContentIterator iter = default(ElementContentIterator);
    // Every step is matched in TextNamespace only. The path is never empty, because BuildLinkPath
    // always ends with the paragraph and link names.
    iter.Create(context, runtime.GetAtomizedName(path[step]), runtime.GetAtomizedName(TextNamespace));
    while (iter.MoveNext())
    {
      if (step == path.Length - 1 || HasElementPath(runtime, iter.Current, path, step + 1))
        return true;
    }
    return false;
  }

  private static bool FindHrefAttribute(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int step, ref XPathNavigator attribute)
  {
    ElementContentIterator iter = default(ElementContentIterator);
    // The search is depth-first. Every match under the first element at a step is tried before its
    // next sibling, so the first href in document order wins.
    iter.Create(context, runtime.GetAtomizedName(path[step]), runtime.GetAtomizedName(TextNamespace));
    while (iter.MoveNext())
    {
      if (step == path.Length - 1)
      {
        // One navigator is passed by ref through the recursion and repositioned on each candidate.
        // A failed MoveToAttribute leaves it on the element.
        attribute = SyncToNavigator(attribute, iter.Current);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(HrefName), runtime.GetAtomizedName(XlinkNamespace)))
          return true;
      }
      else if (FindHrefAttribute(runtime, iter.Current, path, step + 1, ref attribute))
      {
        return true;
      }
    }
    return false;
  }
}
