/*
 * Loads the WheelActivity config from an XML buffer. ReadDataFromXmlBuffer parses the buffer
 * through XMLReader, turns each TWheelActivity element into a record, and stores it both in an
 * ordered list and in a table keyed by ID. Both collections are cleared at the start of every
 * load, and the getters hand out these same collections rather than copies.
 */
using System;
using System.Collections;
using System.Security;
using UnityEngine;

namespace com.orange.ixvelin.bgame
{
	public class WheelActivityLoader : IConfigLoader
	{
		tagTResHeadAll resHeadAll;
		ArrayList DataList = new ArrayList();
		Hashtable DataMap = new Hashtable();
		
		public WheelActivityLoader()
		{
			
		}
		
		public string ConfigName
		{
			get { return "WheelActivity";}
		}
		
		/// <summary>
		/// Fills fields by matching child tag names; unknown tags are skipped, and absent ones keep
		/// their defaults. Int32.Parse throws on non-numeric text, so the returned 0 never reports
		/// a failure.
		/// </summary>
		int ReadTWheelActivityDataFromXml(SecurityElement dataNode, ref TWheelActivity structInfo)
		{
			int iRet = 0;
			if (dataNode.Children.Count > 0)
			{
				for(int i=0; i<dataNode.Children.Count; i++)
				{
					SecurityElement node = (SecurityElement)dataNode.Children[i];
					
					switch (node.Tag)
					{
						case "ID":
							structInfo.ID = Int32.Parse(node.Text);
							break;
						case "PacketID":
							structInfo.PacketID = Int32.Parse(node.Text);
							break;
						case "ShowName":
							structInfo.ShowName = node.Text;
							break;
						case "ShowIcon":
							structInfo.ShowIcon = Int32.Parse(node.Text);
							break;
						case "ActivityID":
							structInfo.ActivityID = Int32.Parse(node.Text);
							break;
						case "FeeType":
							structInfo.FeeType = Int32.Parse(node.Text);
							break;
						default:
							break;
					}
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Returns -1 for a null buffer and passes on XMLReader's nonzero code. In both cases the
		/// earlier data has already been cleared.
		/// </summary>
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{
			DataList.Clear();
			DataMap.Clear();
			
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
					
					if(node.Tag.Equals("TWheelActivity"))
					{
						TWheelActivity structInfo = new TWheelActivity();
						iRet = ReadTWheelActivityDataFromXml(node, ref structInfo);
						if(iRet != 0)
						{
							return iRet;
						}
						DataList.Add(structInfo);
						// A repeated ID makes Hashtable.Add throw, and by then the record is
						// already in the list.
						DataMap.Add(structInfo.ID, structInfo);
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
