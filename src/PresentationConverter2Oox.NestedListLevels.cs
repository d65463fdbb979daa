/*
 * Computes a nesting depth for a list node and writes it as text to the XSLT query output.
 * GetNestedLevelCount probes depths one through nine by calling the recursive HasNestedListLevels,
 * which walks alternating child element names down from the node and succeeds only when a leaf
 * element appears at exactly the requested depth.
 */
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
	private static void GetNestedLevelCount(XmlQueryRuntime runtime, XPathNavigator list, string levelCount)
	{
		XmlQueryOutput output = runtime.Output;
		// Depths are tried from 1 upward, so the smallest matching depth wins; a list with paths
		// at depths 2 and 5 writes "2". If no depth from 1 to 9 matches, nothing is written.
		if (HasNestedListLevels(runtime, list, 1))
		{
			output.WriteStringUnchecked("1");
		}
		else if (HasNestedListLevels(runtime, list, 2))
		{
			output.WriteStringUnchecked("2");
		}
		else if (HasNestedListLevels(runtime, list, 3))
		{
			output.WriteStringUnchecked("3");
		}
		else if (HasNestedListLevels(runtime, list, 4))
		{
			output.WriteStringUnchecked("4");
		}
		else if (HasNestedListLevels(runtime, list, 5))
		{
			output.WriteStringUnchecked("5");
		}
		else if (HasNestedListLevels(runtime, list, 6))
		{
			output.WriteStringUnchecked("6");
		}
		else if (HasNestedListLevels(runtime, list, 7))
		{
			output.WriteStringUnchecked("7");
		}
		else if (HasNestedListLevels(runtime, list, 8))
		{
			output.WriteStringUnchecked("8");
		}
		else if (HasNestedListLevels(runtime, list, 9))
		{
			// A depth of 9 is reported through a runtime message, and the written value is then
			// capped at "8".
			runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.bulletTypeLevel10", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/BulletsNumbering.xsl")));
			output.WriteStringUnchecked("8");
		}
	}

	// Tests whether the path text:list-item/text:list repeated 'depth' times, followed by
	// text:list-item/text:p, exists below the context.
	private static bool HasNestedListLevels(XmlQueryRuntime runtime, XPathNavigator context, int depth)
	{
		string namespaceName = runtime.GetAtomizedName(35);
		ElementContentIterator levelIterator = default(ElementContentIterator);
		levelIterator.Create(context, runtime.GetAtomizedName(116), namespaceName);
		while (levelIterator.MoveNext())
		{
			// At depth zero, success needs a leaf child under the current level element.
			if (depth == 0)
			{
				ElementContentIterator leafIterator = default(ElementContentIterator);
				leafIterator.Create(levelIterator.Current, runtime.GetAtomizedName(34), namespaceName);
				if (leafIterator.MoveNext())
				{
					return true;
				}
			}
			else
			{
				ElementContentIterator nestedIterator = default(ElementContentIterator);
				nestedIterator.Create(levelIterator.Current, runtime.GetAtomizedName(46), namespaceName);
				while (nestedIterator.MoveNext())
				{
					// Each recursive call consumes one level, so depth n walks n nested pairs
					// before the leaf test, and the first success ends every enclosing loop.
					if (HasNestedListLevels(runtime, nestedIterator.Current, depth - 1))
					{
						return true;
					}
				}
			}
		}
		// Reached when no branch finds the leaf at the requested depth, including when the context
		// has no matching children.
		return false;
	}
}
