using System.Runtime;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

[GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "2.0.0.0")]
public static partial class PresentationConverter2Oox
{
	private const int MaxNestingDepth = 8;

	private static void WriteHyperlinkRelationships(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator bulletLevel, string listItemCount, XPathNavigator rootNode, XPathNavigator shapeId)
	{
		string ns = runtime.GetAtomizedName(35);
		string paragraphName = runtime.GetAtomizedName(34);
		string listName = runtime.GetAtomizedName(46);
		string listItemName = runtime.GetAtomizedName(116);
		string linkName = runtime.GetAtomizedName(109);
		string spanName = runtime.GetAtomizedName(110);

		List<XPathNavigator> containers = new List<XPathNavigator>();
		containers.Add(context);

		for (int depth = 0; depth <= MaxNestingDepth; depth++)
		{
			List<XPathNavigator> paragraphs = CollectChildElements(containers, paragraphName, ns);
			if (paragraphs.Count > 0)
			{
				foreach (XPathNavigator paragraph in paragraphs)
				{
					List<XPathNavigator> single = new List<XPathNavigator>();
					single.Add(paragraph);

					if (CollectChildElements(single, linkName, ns).Count > 0)
					{
						WriteParagraphHyperlinkRelationships(runtime, paragraph, shapeId, bulletLevel, listItemCount, "");
					}

					List<XPathNavigator> holders = CollectChildElements(single, spanName, ns);
					if (CollectChildElements(holders, linkName, ns).Count > 0)
					{
						WriteParagraphHyperlinkRelationships(runtime, paragraph, shapeId, bulletLevel, listItemCount, "true");
					}
				}
				return;
			}

			if (depth < MaxNestingDepth)
			{
				containers = CollectChildElements(CollectChildElements(containers, listName, ns), listItemName, ns);
			}
		}
	}

	private static List<XPathNavigator> CollectChildElements(List<XPathNavigator> parents, string localName, string ns)
	{
		List<XPathNavigator> result = new List<XPathNavigator>();
		foreach (XPathNavigator parent in parents)
		{
			ElementContentIterator iterator = default(ElementContentIterator);
			iterator.Create(parent, localName, ns);
			while (iterator.MoveNext())
			{
				result.Add(iterator.Current.Clone());
			}
		}
		return result;
	}

	/// <summary>
	/// Writes one hyperlink Relationship for each text:a of the paragraph that links outside the
	/// document; "#" links stay inside it. With inSpan "true" the links are taken from the
	/// paragraph's text:span children instead. The Id, "hlink" and the generated id of the
	/// text:a, is the one the run's a:hlinkClick uses.
	/// </summary>
	private static void WriteParagraphHyperlinkRelationships(XmlQueryRuntime runtime, XPathNavigator paragraph, XPathNavigator shapeId, XPathNavigator bulletLevel, string listItemCount, string inSpan)
	{
		XmlQueryOutput output = runtime.Output;
		string ns = runtime.GetAtomizedName(35);
		List<XPathNavigator> holders = new List<XPathNavigator>();
		holders.Add(paragraph);
		if (string.Equals(inSpan, "true"))
		{
			holders = CollectChildElements(holders, runtime.GetAtomizedName(110), ns);
		}

		XPathNavigator href = null;
		foreach (XPathNavigator link in CollectChildElements(holders, runtime.GetAtomizedName(109), ns))
		{
			href = SyncToNavigator(href, link);
			if (!href.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(18)) || XsltFunctions.StartsWith(href.Value, "#"))
			{
				continue;
			}
			WriteRelationship(output, "hlink" + runtime.GenerateId(link), "hyperlink", href.Value, "External");
		}
	}
}
