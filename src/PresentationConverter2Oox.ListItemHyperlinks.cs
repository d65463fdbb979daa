using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;
using System.CodeDom.Compiler;
public static partial class PresentationConverter2Oox
{
  private const int SmPartName = 34;
  private const int DefaultNamespace = 35;
  private const int GroupName = 110;
  private const int PiName = 109;
  private const int SpName = 46;
  private const int TlLvParaName = 116;
  private const int SIndexName = 17;
  private const int NoNamespace = 18;

  static void GetListItemHyperlink(XmlQueryRuntime runtime, XPathNavigator _input, XPathNavigator blvl) {
    XmlQueryOutput output = runtime.Output;
    if ((XsltConvert.ToDouble(blvl.Value) == 0))
    {
      WriteLevelIndexes(runtime, output, _input, 0, false);
    }
    else
    {
      if (string.Equals(blvl.Value, "1"))
      {
        WriteLevelIndexes(runtime, output, _input, 1, false);
      }
      else
      {
        if (string.Equals(blvl.Value, "2"))
        {
          WriteLevelIndexes(runtime, output, _input, 2, false);
        }
        else
        {
          if (string.Equals(blvl.Value, "3"))
          {
            WriteLevelIndexes(runtime, output, _input, 3, false);
          }
          else
          {
            if (string.Equals(blvl.Value, "4"))
            {
              WriteLevelIndexes(runtime, output, _input, 4, false);
            }
            else
            {
              if (string.Equals(blvl.Value, "5"))
              {
                WriteLevelIndexes(runtime, output, _input, 5, false);
              }
              else
              {
                if (string.Equals(blvl.Value, "6"))
                {
                  WriteLevelIndexes(runtime, output, _input, 6, false);
                }
              }
            }
          }
        }
      }
    }
  }

  // Writes the index of the grouped shape first, then the one of the plain shape, each only when present.
  private static void WriteLevelIndexes(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator context, int depth, bool valueStartsWithPara)
  {
    WriteShapeIndex(runtime, output, context, BuildShapePath(depth, false, true), BuildShapePath(depth, valueStartsWithPara, true));
    WriteShapeIndex(runtime, output, context, BuildShapePath(depth, false, false), BuildShapePath(depth, valueStartsWithPara, false));
  }

  private static int[] BuildShapePath(int depth, bool startsWithPara, bool inGroup)
  {
    List<int> path = new List<int>();
    if (startsWithPara)
      path.Add(TlLvParaName);
    for (int i = 0; i < depth; i++)
    {
      path.Add(SpName);
      path.Add(TlLvParaName);
    }
    path.Add(SmPartName);
    if (inGroup)
      path.Add(GroupName);
    path.Add(PiName);
    return path.ToArray();
  }

  private static void WriteShapeIndex(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator context, int[] testPath, int[] valuePath)
  {
    if (!HasElementPath(runtime, context, testPath, 0))
      return;
    XmlQueryOutput _outputForvalueOf = output;
    XPathNavigator attribute = null;
    string value = FindIndexAttribute(runtime, context, valuePath, 0, ref attribute) ? attribute.Value : "";
    _outputForvalueOf.WriteStringUnchecked(value);
  }

  private static bool HasElementPath(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int step)
  {
    ElementContentIterator iter = default(ElementContentIterator);
    iter.Create(context, runtime.GetAtomizedName(path[step]), runtime.GetAtomizedName(DefaultNamespace));
    while (iter.MoveNext())
    {
      if (step == path.Length - 1 || HasElementPath(runtime, iter.Current, path, step + 1))
        return true;
    }
    return false;
  }

  private static bool FindIndexAttribute(XmlQueryRuntime runtime, XPathNavigator context, int[] path, int step, ref XPathNavigator attribute)
  {
    ElementContentIterator iter = default(ElementContentIterator);
    iter.Create(context, runtime.GetAtomizedName(path[step]), runtime.GetAtomizedName(DefaultNamespace));
    while (iter.MoveNext())
    {
      if (step == path.Length - 1)
      {
        attribute = SyncToNavigator(attribute, iter.Current);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(SIndexName), runtime.GetAtomizedName(NoNamespace)))
          return true;
      }
      else if (FindIndexAttribute(runtime, iter.Current, path, step + 1, ref attribute))
      {
        return true;
      }
    }
    return false;
  }
}
