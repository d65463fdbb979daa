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
		string itemName = runtime.GetAtomizedName(34);
		string groupName = runtime.GetAtomizedName(46);
		string memberName = runtime.GetAtomizedName(116);
		string markName = runtime.GetAtomizedName(109);
		string markHolderName = runtime.GetAtomizedName(110);

		List<XPathNavigator> containers = new List<XPathNavigator>();
		containers.Add(context);

		for (int depth = 0; depth <= MaxNestingDepth; depth++)
		{
			List<XPathNavigator> items = CollectChildElements(containers, itemName, ns);
			if (items.Count > 0)
			{
				foreach (XPathNavigator item in items)
				{
					List<XPathNavigator> single = new List<XPathNavigator>();
					single.Add(item);

					if (CollectChildElements(single, markName, ns).Count > 0)
					{
						WriteParagraphHyperlinkRelationships(runtime, item, shapeId, bulletLevel, listItemCount, "");
					}

					List<XPathNavigator> holders = CollectChildElements(single, markHolderName, ns);
					if (CollectChildElements(holders, markName, ns).Count > 0)
					{
						WriteParagraphHyperlinkRelationships(runtime, item, shapeId, bulletLevel, listItemCount, "true");
					}
				}
				return;
			}

			if (depth < MaxNestingDepth)
			{
				containers = CollectChildElements(CollectChildElements(containers, groupName, ns), memberName, ns);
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
