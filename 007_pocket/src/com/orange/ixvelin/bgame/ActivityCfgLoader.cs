/*
 * Loads activity configuration from an in-memory XML buffer into a list and a table keyed by
 * activity ID. ReadDataFromXmlBuffer clears both collections, has XMLReader parse the buffer, and
 * turns each root child tagged TActivityCfg into a TActivityCfg through
 * ReadTActivityCfgDataFromXml. That method fills the scalar fields and hands ActPreCond and
 * ActFinishCond children to the two item readers. Count fields size the pre-condition,
 * finish-condition and prize-ID arrays, so each count must appear in the XML before its array's
 * elements. The getters return the live collections.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace com.orange.ixvelin.bgame
{
	public class ResActPreCondItem:TConfig
	{
		public const int MAX_PRECOND_COUNT = 2;
		public const int MAX_FINISH_COND_COUNT = 5;
		public const int MAX_ACTCFG_PRIZE_COUNT = 10;
		public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
		public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
		public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
		public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;
		/// <summary>
		/// Read from the PreCondType and Value child tags by ReadResActPreCondItemDataFromXml.
		/// </summary>
		public int PreCondType;
		public int Value;
	};
	public class ResActFinishCondItem:TConfig
	{
		public const int MAX_PRECOND_COUNT = 2;
		public const int MAX_FINISH_COND_COUNT = 5;
		public const int MAX_ACTCFG_PRIZE_COUNT = 10;
		public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
		public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
		public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
		public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;
		/// <summary>
		/// Read from the CondType, CondID and ExpectNum child tags by
		/// ReadResActFinishCondItemDataFromXml.
		/// </summary>
		public int CondType;
		public int CondID;
		public int ExpectNum;
	};
	public class TActivityCfg : TConfig
	{
		public const int MAX_PRECOND_COUNT = 2;
		public const int MAX_FINISH_COND_COUNT = 5;
		public const int MAX_ACTCFG_PRIZE_COUNT = 10;
		public const int MAX_ACTIVITY_PRIZE_MAIL_TITLE_LEN = 40;
		public const int MAX_ACTIVITY_PRIZE_MAIL_CONTENT_LEN = 1024;
		public const int MAX_ACTIVITY_ENTRY_NAME_LEN = 40;
		public const int MAX_ACTIVITY_ENTRY_DESC_LEN = 650;
		public int ID;
		public int Sort;
		public string Name;
		public string Desc;
		public int Type;
		public int Importance;
		public int Platform;
		public sbyte Tag;	
		public sbyte Entry;	
		public string Icon;
		public string BackgroundPic;
		public int DataSaveIndex;
		public int WillShowBeforeBegin;
		/// <summary>
		/// BeginTime and EndTime keep the raw element text and are not parsed as dates here.
		/// </summary>
		public string BeginTime;
		public string EndTime;
		public int DataClearMode;
		public int NeedDataUpdateNotify;
		public sbyte PreCondCount;
		public ResActPreCondItem[] ActPreCond;
		public sbyte FinishCondCount;
		public ResActFinishCondItem[] ActFinishCond;
		public sbyte AutoSendPrize;
		public sbyte AutoSendPrizeNotify;
		public string PrizeMailTitle;
		public string PrizeMailContent;
		public sbyte SendPrizeMode;
		public short PrizeCount;
		public short[] PrizeIDArray;
	};
	
	public class ActivityCfgLoader : IConfigLoader
	{

		private tagTResHeadAll resHeadAll;

		private static Dictionary<string, int> ResActPreCondItem_dict;
		
		private ArrayList DataList = new ArrayList();
		private Hashtable DataMap = new Hashtable();
		
		public string ConfigName { get { return "ActivityCfg"; } }
		/// <summary>
		/// 从xml节点 读取 到 结构体
		/// </summary>
		private int ReadResActPreCondItemDataFromXml(SecurityElement dataNode, ref ResActPreCondItem structInfo)
		{
			int i;
			for (i = 0; i < dataNode.Children.Count; i++){
				SecurityElement member = dataNode.Children[i] as SecurityElement;
				switch(member.Tag){
					case "PreCondType":
						structInfo.PreCondType = int.Parse(member.Text);
						break;
					case "Value":
						structInfo.Value = int.Parse(member.Text);
						break;
				}
			}
			return 0;
		}
		/// <summary>
		/// 从xml节点 读取 到 结构体
		/// </summary>
		private int ReadResActFinishCondItemDataFromXml(SecurityElement dataNode, ref ResActFinishCondItem structInfo)
		{
			int i;
			for (i = 0; i < dataNode.Children.Count; i++){
				SecurityElement member = dataNode.Children[i] as SecurityElement;
				switch(member.Tag){
					case "CondType":
						structInfo.CondType = int.Parse(member.Text);
						break;
					case "CondID":
						structInfo.CondID = int.Parse(member.Text);
						break;
					case "ExpectNum":
						structInfo.ExpectNum = int.Parse(member.Text);
						break;
				}
			}
			return 0;
		}
		/// <summary>
		/// 从xml节点 读取 到 结构体
		/// </summary>
		private int ReadTActivityCfgDataFromXml(SecurityElement dataNode, ref TActivityCfg structInfo)
		{
			int i;
			// One counter serves all three arrays and is reset to 0 only when an array is first
			// allocated. Each array's elements must therefore appear together: after its count and
			// before the next array's elements begin.
			int current_Count = 0;
			for (i = 0; i < dataNode.Children.Count; i++){
				SecurityElement member = dataNode.Children[i] as SecurityElement;
				switch(member.Tag){
					case "ID":
						structInfo.ID = int.Parse(member.Text);
						break;
					case "Sort":
						structInfo.Sort = int.Parse(member.Text);
						break;
					case "Name":
						structInfo.Name = member.Text;
						break;
					case "Desc":
						structInfo.Desc = member.Text;
						break;
					case "Type":
						structInfo.Type = int.Parse(member.Text);
						break;
					case "Importance":
						structInfo.Importance = int.Parse(member.Text);
						break;
					case "Platform":
						structInfo.Platform = int.Parse(member.Text);
						break;
					case "Tag":
						// sbyte fields accept -128 to 127. Larger text makes sbyte.Parse throw an
						// OverflowException, which aborts the load.
						structInfo.Tag = sbyte.Parse(member.Text.Trim());
						break;
					case "Entry":
						structInfo.Entry = sbyte.Parse(member.Text.Trim());
						break;
					case "Icon":
						structInfo.Icon = member.Text;
						break;
					case "BackgroundPic":
						structInfo.BackgroundPic = member.Text;
						break;
					case "DataSaveIndex":
						structInfo.DataSaveIndex = int.Parse(member.Text);
						break;
					case "WillShowBeforeBegin":
						structInfo.WillShowBeforeBegin = int.Parse(member.Text);
						break;
					case "BeginTime":
						structInfo.BeginTime = member.Text;
						break;
					case "EndTime":
						structInfo.EndTime = member.Text;
						break;
					case "DataClearMode":
						structInfo.DataClearMode = int.Parse(member.Text);
						break;
					case "NeedDataUpdateNotify":
						structInfo.NeedDataUpdateNotify = int.Parse(member.Text);
						break;
					case "PreCondCount":
						structInfo.PreCondCount = sbyte.Parse(member.Text.Trim());
						break;
					case "ActPreCond":
						if(structInfo.ActPreCond == null){
							current_Count = 0;
							// Sized from the PreCondCount read so far. If the count comes later or
							// is missing, the array has length 0 and every ActPreCond element is
							// skipped. A negative count makes the allocation throw.
							structInfo.ActPreCond = new ResActPreCondItem[structInfo.PreCondCount];
						}
						// Extra elements are ignored: with PreCondCount 2 and three ActPreCond
						// nodes, slots 0 and 1 are filled and the third is dropped.
						if(current_Count < structInfo.PreCondCount){
							structInfo.ActPreCond[current_Count] = new ResActPreCondItem();
							ReadResActPreCondItemDataFromXml(member, ref structInfo.ActPreCond[current_Count++]);
						}
						break;
					case "FinishCondCount":
						structInfo.FinishCondCount = sbyte.Parse(member.Text.Trim());
						break;
					case "ActFinishCond":
						if(structInfo.ActFinishCond == null){
							current_Count = 0;
							// Follows the same rule as ActPreCond: FinishCondCount must come
							// first, and elements beyond it are ignored.
							structInfo.ActFinishCond = new ResActFinishCondItem[structInfo.FinishCondCount];
						}
						if(current_Count < structInfo.FinishCondCount){
							structInfo.ActFinishCond[current_Count] = new ResActFinishCondItem();
							ReadResActFinishCondItemDataFromXml(member, ref structInfo.ActFinishCond[current_Count++]);
						}
						break;
					case "AutoSendPrize":
						structInfo.AutoSendPrize = sbyte.Parse(member.Text.Trim());
						break;
					case "AutoSendPrizeNotify":
						structInfo.AutoSendPrizeNotify = sbyte.Parse(member.Text.Trim());
						break;
					case "PrizeMailTitle":
						structInfo.PrizeMailTitle = member.Text;
						break;
					case "PrizeMailContent":
						structInfo.PrizeMailContent = member.Text;
						break;
					case "SendPrizeMode":
						structInfo.SendPrizeMode = sbyte.Parse(member.Text.Trim());
						break;
					case "PrizeCount":
						structInfo.PrizeCount = short.Parse(member.Text);
						break;
					case "PrizeIDArray":
						// Unlike the condition arrays, all prize IDs come from one element's text.
						// For example, "3 7 9" with PrizeCount 3 gives {3, 7, 9}.
						if(structInfo.PrizeIDArray == null){
							current_Count = 0;
							structInfo.PrizeIDArray = new short[structInfo.PrizeCount];
						}
						// current_Count is not advanced here, so a repeated PrizeIDArray element
						// is parsed again into the same array and the last one wins.
						if(current_Count < structInfo.PrizeCount){
							String CharSeparatePrizeIDArray = member.Text;
							// The text is split on single spaces. Doubled spaces yield empty
							// pieces that make short.Parse throw. Fewer than PrizeCount pieces
							// throws IndexOutOfRangeException. Pieces beyond PrizeCount are
							// ignored.
							string[] SeparateStrArrayPrizeIDArray = Regex.Split(CharSeparatePrizeIDArray, " ", RegexOptions.IgnoreCase);
							for(int si = 0;si < structInfo.PrizeCount; ++ si){
								structInfo.PrizeIDArray[si] = short.Parse(SeparateStrArrayPrizeIDArray[si]);
							}
						}
						break;
				}
			}
			return 0;
		}
		/// <summary>
		/// 从xml buffer 读取 到 结构体map
		/// </summary>
		public int ReadDataFromXmlBuffer(ref byte[] buffer)
		{

			// Clearing first means an early return or an exception leaves the collections empty or
			// holding only the rows read before the failure.
			DataList.Clear();
			DataMap.Clear();
			
			if (buffer == null) 
				return -1;
			
			SecurityElement xmlRoot = null;

			int ret = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref xmlRoot);

			if (ret != 0) {
				return ret;
			}

			if (xmlRoot.Children.Count > 0){
				for(int k = 0;k < xmlRoot.Children.Count; ++k){
					SecurityElement dataNode = xmlRoot.Children[k] as SecurityElement;
					if((dataNode == null) || (!dataNode.Tag.Equals("TActivityCfg"))){
						continue;
					}
					TActivityCfg data = new TActivityCfg();
					ret = ReadTActivityCfgDataFromXml(dataNode, ref data);
					if (ret != 0) {
						return ret;
					}
					DataList.Add(data);
					// A duplicate ID makes Hashtable.Add throw, ending the load after the earlier
					// rows have been added.
					DataMap.Add(data.ID, data);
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
