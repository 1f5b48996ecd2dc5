/*
 * XML helpers for the designer. AnalysisINS reads an instance result document and appends each
 * result string to the entity it belongs to. The Get and Find methods read names, transition
 * targets and locations from process definition nodes. They return an empty string or a zero point
 * when an attribute is absent.
 */
using System.Xml;
using System.Drawing;


namespace GALRALIX.XBPM.Design.Wpf
{
	class Utility
	{
		
		#region 状态链表相关的工具

		/// <summary>
		/// 解析实例返回的xml,状态链表和状态文档
		/// </summary>
		/// <param name="xml">实例返回xml</param>
		/// <param name="endNodeName">流程则是主process名称，活动则为当前活动名称</param>
		/// <param name="entityList"></param>
		/// <param name="docResult"></param>
		internal static void AnalysisINS(string xml,string endNodeName, ref EntityList entityList, ref string docResult)
		{
			// An empty string returns before parsing, leaving entityList and docResult as passed
			// in. Any other text goes to LoadXml, which throws if the text is not well-formed XML.
			if (xml == "")
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser does not fetch external DTDs or entities the document
			// refers to.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			XmlNodeList mainItemList = doc.SelectNodes("//main//item");

			string result;
			for (int i = 0; i < mainItemList.Count; i++)
			{
				XmlNode node = mainItemList[i];
				// Every main item's result goes to the single entity named endNodeName, in
				// document order with duplicates kept. Items without a result attribute are
				// skipped.
				if (node.Attributes["result"] != null)
				{
					result = node.Attributes["result"].Value;
					//添加到文档
					if (i == mainItemList.Count - 1)
					{
						// docResult takes the last main item's result only if that item has one;
						// otherwise docResult keeps its previous value.
						docResult = result;
					}
					// A null from the indexer means no entity of that name exists yet, so one is
					// added and looked up again before appending.
					Entity e = entityList[endNodeName];
					if (e == null)
					{
						entityList.Add(new Entity( endNodeName));
						e = entityList[endNodeName];
					}
					if (e != null)
					{
						e.InstanceResults.Add(result);
					}
				}
			}


			XmlNodeList detailItemList = doc.SelectNodes("//detail//item");

			for (int i = 0; i < detailItemList.Count; i++)
			{
				XmlNode node = detailItemList[i];
				// Detail items need both a name and a result. Each result is appended to the
				// entity of that name, which is created the first time the name appears.
				if (node.Attributes["name"] != null && node.Attributes["result"] != null)
				{
					string nodeName = node.Attributes["name"].Value;
					result = node.Attributes["result"].Value;

					Entity e = entityList[nodeName];
					if (e == null)
					{
						entityList.Add(new Entity( nodeName));
						e =  entityList[nodeName];
					}
					if (e != null)
					{
						e.InstanceResults.Add(result);
					}  
				}
			}
		}

		#endregion

		#region 获取动态图相关的状态节点属性

		/// <summary>
		/// 获取节点转移到那个节点的信息
		/// </summary>
		/// <param name="stateNode"></param>
		/// <returns></returns>
		internal static string GetTransferTo(XmlNode stateNode)
		{
			string transferTo = "";
			// Only the first transition child is read. Nodes with several transitions are handled
			// by GetDecisionTransferTo.
			XmlNode trans = stateNode.SelectSingleNode("transition");
			if (trans != null && trans.Attributes["to"] != null)
			{
				transferTo = trans.Attributes["to"].Value;
			}
			return transferTo;
		}

		/// <summary>
		/// 获取节点转移到那个节点的信息，这是一个分支控制相关的技术
		/// </summary>
		/// <param name="decisionStateNode"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		internal static string GetDecisionTransferTo(XmlNode decisionStateNode, ref int count)
		{
			string result = "";
			XmlNodeList transList = decisionStateNode.SelectNodes("transition");
			// count covers every transition child, including ones without a "to" attribute.
			count = transList.Count;
			if (count > 0)
			{

				for (int i = 0; i < count; i++)
				{
					string str = "";
					if (transList[i].Attributes["to"] != null)
					{
						str = transList[i].Attributes["to"].Value;
					}
					// Each target is followed by "|" and the final one is trimmed. For to="A", a
					// transition with no "to", then to="C", the result is "A||C" with count 3. No
					// transitions leaves "" and count 0.
					result = result + str + "|";
				}
				if (result != "")
				{
					result = result.Substring(0, result.Length - 1);
				}
			}
			return result;
		}

		/// <summary>
		/// 获取在图表中显示的节点名称
		/// </summary>
		/// <param name="stateNode"></param>
		/// <returns></returns>
		internal static string GetNodeName(XmlNode stateNode)
		{
			string nodeName = "";
			if (stateNode.Attributes["name"] != null)
			{
				nodeName = stateNode.Attributes["name"].Value;
			}
			return nodeName;
		}

		/// <summary>
		/// 获取节点定位的信息
		/// </summary>
		/// <param name="stateNode"></param>
		/// <returns></returns>
		internal static Point GetNodeLocation(XmlNode stateNode)
		{
			System.Drawing.Point p = new System.Drawing.Point();
			if (stateNode.Attributes["location"] != null)
			{
				// A missing location gives (0, 0). A present one is parsed by GetPoint under its
				// rules for text that does not match or has extra characters.
				p = DsmlHepler.GetPoint(stateNode.Attributes["location"].Value);
			}
			return p;
		}

		#endregion

		#region 获取文档相关的属性

		/// <summary>
		/// 查找流程图最后节点名称
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		internal static string FindEndStateName(XmlDocument doc)
		{
			// The path starts at a root element named process and takes the first end element at
			// any depth under activities. If none is found, the method returns "".
			XmlNode endNode = doc.SelectSingleNode("process//activities//end");
			if (endNode != null)
			{
				return GetNodeName(endNode); 
			}
			return "";
		}

		#endregion
	}
}
