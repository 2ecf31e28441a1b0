/*
 * Defines the TWhiteListCfg record and a loader that parses WhiteListCfg XML into a list and a
 * table keyed by Index. ReadDataFromXmlBuffer clears both collections first, then reads every
 * TWhiteListCfg element under the root. The getters return those same collections.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.orange.ixvelin.bgame
{
	/// <summary>
	/// Each field starts at 0, and it stays 0 when the XML omits its tag.
	/// </summary>
	public class TWhiteListCfg:TConfig
	{
		public int Index;
		public int QQUin;
		public int WXUin;
		public TWhiteListCfg()
		{
			Index = 0;
			QQUin = 0;
			WXUin = 0;
		}
	};
	
	public class WhiteListCfgLoader : IConfigLoader
	{
		tagTResHeadAll resHeadAll;
		ArrayList DataList = new ArrayList();
		Hashtable DataMap = new Hashtable();
		
		public WhiteListCfgLoader()
		{
			
		}
		
		public string ConfigName
		{
			get { return "WhiteListCfg";}
		}
		
		/// <summary>
		/// Matches Index, QQUin and WXUin by tag and skips any other tag. Int32.Parse throws on
		/// text that is not a 32-bit integer, so the returned 0 never signals a failure.
		/// </summary>
		int ReadTWhiteListCfgDataFromXml(SecurityElement dataNode, ref TWhiteListCfg structInfo)
		{
			int iRet = 0;
			if (dataNode.Children.Count > 0)
			{
				for(int i=0; i<dataNode.Children.Count; i++)
				{
					SecurityElement node = (SecurityElement)dataNode.Children[i];
					
					switch (node.Tag)
					{
						case "Index":
							structInfo.Index = Int32.Parse(node.Text);
							break;
						case "QQUin":
							structInfo.QQUin = Int32.Parse(node.Text);
							break;
						case "WXUin":
							structInfo.WXUin = Int32.Parse(node.Text);
							break;
						default:
							break;
					}
				}
			}
			return 0;
		}
		
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{
			DataList.Clear();
			DataMap.Clear();
			
			// A null buffer returns -1, with both collections already emptied.
			if(null == buffer)
			{
				return -1;
			}
			
			SecurityElement nodeRoot = null;
			int iRet = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref nodeRoot);
			if(iRet != 0)
			{
				return iRet;
			}
			if(nodeRoot.Children.Count > 0)
			{
				for(int i=0; i<nodeRoot.Children.Count; i++)
				{
					SecurityElement node = nodeRoot.Children[i] as SecurityElement;
					if(node == null) { continue; }
					
					if(node.Tag.Equals("TWhiteListCfg"))
					{
						TWhiteListCfg structInfo = new TWhiteListCfg();
						iRet = ReadTWhiteListCfgDataFromXml(node, ref structInfo);
						if(iRet != 0)
						{
							return iRet;
						}
						DataList.Add(structInfo);
						// Index must be unique, because a repeat makes Hashtable.Add throw partway
						// through the load.
						DataMap.Add(structInfo.Index, structInfo);
					}
				}
			}
			return 0;
		}
		
		public ArrayList GetConfigList()
		{
			return DataList;
		}
		
		public Hashtable GetConfigMap()
		{
			return DataMap;
		}
	}
}
