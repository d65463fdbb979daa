using System.CodeDom.Compiler;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
	
	// Writes the nesting level of the current list item, based on how deep its paragraph lies.
	private static void GetLevelCount(XmlQueryRuntime runtime, XPathNavigator current, string levelCount)
	{
		XmlQueryOutput output = runtime.Output;
		// Depths are tried from the shallowest up, so a paragraph directly under current gives "0"
		// even when deeper paragraphs also exist. Each test repeats the walk from current.
		if (HasNestedParagraph(runtime, current, 0))
		{
			output.WriteStringUnchecked("0");
		}
		else if (HasNestedParagraph(runtime, current, 1))
		{
			output.WriteStringUnchecked("1");
		}
		else if (HasNestedParagraph(runtime, current, 2))
		{
			output.WriteStringUnchecked("2");
		}
		else if (HasNestedParagraph(runtime, current, 3))
		{
			output.WriteStringUnchecked("3");
		}
		else if (HasNestedParagraph(runtime, current, 4))
		{
			output.WriteStringUnchecked("4");
		}
		else if (HasNestedParagraph(runtime, current, 5))
		{
			output.WriteStringUnchecked("5");
		}
		else if (HasNestedParagraph(runtime, current, 6))
		{
			output.WriteStringUnchecked("6");
		}
		else if (HasNestedParagraph(runtime, current, 7))
		{
			output.WriteStringUnchecked("7");
		}
		else if (HasNestedParagraph(runtime, current, 8))
		{
			output.WriteStringUnchecked("8");
		}
		else if (HasNestedParagraph(runtime, current, 9))
		{
			// A paragraph nine list levels down sends a message and is reported as "8", the
			// highest value this method writes.
			runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.bulletTypeLevel10", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Presentation/Converter/resources/odf2oox/BulletsNumbering.xsl")));
			output.WriteStringUnchecked("8");
		}
		else
		{
			// This is also reached when no paragraph lies within nine list levels.
			output.WriteStringUnchecked("0");
		}
	}
	
	// Tells whether a paragraph is reached below the node through the given number of list/list-item
	// steps.
	private static bool HasNestedParagraph(XmlQueryRuntime runtime, XPathNavigator navigator, int depth)
	{
		if (depth == 0)
		{
			ElementContentIterator paragraphs = default(ElementContentIterator);
			paragraphs.Create(navigator, runtime.GetAtomizedName(34), runtime.GetAtomizedName(35));
			return paragraphs.MoveNext();
		}
		ElementContentIterator lists = default(ElementContentIterator);
		ElementContentIterator listItems = default(ElementContentIterator);
		// Each level takes a text:list step and then a text:list-item step. Depth 2 checks list,
		// list-item, list, list-item, p.
		lists.Create(navigator, runtime.GetAtomizedName(46), runtime.GetAtomizedName(35));
		while (lists.MoveNext())
		{
			// This is re-created for each list, so it covers the children of the current list
			// only.
			listItems.Create(lists.Current, runtime.GetAtomizedName(116), runtime.GetAtomizedName(35));
			while (listItems.MoveNext())
			{
				if (HasNestedParagraph(runtime, listItems.Current, depth - 1))
				{
					return true;
				}
			}
		}
		return false;
	}
}
