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

	private static void ao(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator bulletLevel, string listItemCount, XPathNavigator rootNode, XPathNavigator shapeId)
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
						ar(runtime, item, shapeId, bulletLevel, listItemCount, "");
					}

					List<XPathNavigator> holders = CollectChildElements(single, markHolderName, ns);
					if (CollectChildElements(holders, markName, ns).Count > 0)
					{
						ar(runtime, item, shapeId, bulletLevel, listItemCount, "true");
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
}
