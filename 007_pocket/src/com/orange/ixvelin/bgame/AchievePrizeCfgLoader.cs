/*
 * Loads achievement prize configuration from an in-memory XML buffer into a list and a table keyed
 * by Level. ReadDataFromXmlBuffer clears both collections and has XMLReader parse the buffer. It
 * then builds one TAchievePrizeCfg for each root child tagged TAchievePrizeCfg, reading that
 * child's fields and its nested PrizeList children into Prize objects. GetConfigList and
 * GetConfigMap return the same live collections, so they reflect the most recent read.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Collections;

namespace com.orange.ixvelin.bgame
{
	public class Prize : TConfig
	{
		public const int MAX_PRIZE_COUNT = 4;
		/*TCompensationPrize.xml 数据定义*/
		public int ID;		//礼包ID
		public int Count;             //个数
		public int ValidTime;         //两周的秒数 0表示当前永久
	};
	public class TAchievePrizeCfg : TConfig
	{
		public const int MAX_PRIZE_COUNT = 4;
		/*TAchievePrizeCfg.xml 数据定义*/
		public int Level;		//玩家等级
		public int exp;      //经验值
		public int PrizeCount;       //礼包个数
		public Prize[] PrizeList; //礼包列表
	};
	
	public class AchievePrizeCfgLoader : IConfigLoader
	{

		private tagTResHeadAll resHeadAll;

		private ArrayList DataList = new ArrayList();
		private Hashtable DataMap = new Hashtable();
		
		public string ConfigName { get { return "AchievePrizeCfg"; } }
		/// <summary>
		/// 从xml节点 读取 到 结构体
		/// </summary>
		private int ReadPrizeDataFromXml(SecurityElement dataNode, ref Prize structInfo)
		{
			int i;
			// Unknown child tags are skipped. int.Parse throws on missing or non-numeric text, so
			// one bad value aborts the whole load by exception instead of returning an error code.
			for (i = 0; i < dataNode.Children.Count; i++){
				SecurityElement member = dataNode.Children[i] as SecurityElement;
				switch(member.Tag){
					case "ID":
						structInfo.ID = int.Parse(member.Text);
						break;
					case "Count":
						structInfo.Count = int.Parse(member.Text);
						break;
					case "ValidTime":
						structInfo.ValidTime = int.Parse(member.Text);
						break;
				}
			}
			return 0;
		}
		/// <summary>
		/// 从xml节点 读取 到 结构体
		/// </summary>
		private int ReadTAchievePrizeCfgDataFromXml(SecurityElement dataNode, ref TAchievePrizeCfg structInfo)
		{
			int i;
			int current_Count_of_PrizeList = 0;
			for (i = 0; i < dataNode.Children.Count; i++){
				SecurityElement member = dataNode.Children[i] as SecurityElement;
				switch(member.Tag){
					case "Level":
						structInfo.Level = int.Parse(member.Text);
						break;
					case "exp":
						structInfo.exp = int.Parse(member.Text);
						break;
					case "PrizeCount":
						structInfo.PrizeCount = int.Parse(member.Text);
						break;
					case "PrizeList":
						// The array is sized from whatever PrizeCount has been read so far, so
						// PrizeCount must come before the first PrizeList child. If it comes
						// later, the array has length 0 and every prize is dropped. For example,
						// PrizeCount 2 followed by three PrizeList nodes fills slots 0 and 1 and
						// ignores the third.
						if(structInfo.PrizeList == null){
							current_Count_of_PrizeList = 0;
							structInfo.PrizeList = new Prize[structInfo.PrizeCount];
						}
						if(current_Count_of_PrizeList < structInfo.PrizeCount){
							structInfo.PrizeList[current_Count_of_PrizeList] = new Prize();
							ReadPrizeDataFromXml(member, ref structInfo.PrizeList[current_Count_of_PrizeList++]);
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

			// Both collections are cleared first. An early return on a null buffer or a reader
			// error therefore leaves them empty, and an exception midway leaves only the rows read
			// before it.
			DataList.Clear();
			DataMap.Clear();
			
			if (buffer == null) 
				return -1;
			
			SecurityElement xmlRoot = null;

			// Any nonzero result from the reader is passed back unchanged as this method's result.
			int ret = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref xmlRoot);

			if (ret != 0) {
				return ret;
			}

			if (xmlRoot.Children.Count > 0){
				for(int k = 0;k < xmlRoot.Children.Count; ++k){
					SecurityElement dataNode = xmlRoot.Children[k] as SecurityElement;
					if((dataNode == null) || (!dataNode.Tag.Equals("TAchievePrizeCfg"))){
						continue;
					}
					TAchievePrizeCfg data = new TAchievePrizeCfg();
					ret = ReadTAchievePrizeCfgDataFromXml(dataNode, ref data);
					if (ret != 0) {
						return ret;
					}
					DataList.Add(data);
					// Hashtable.Add throws on a duplicate key, so two rows with the same Level
					// abort the load with the earlier rows already added.
					DataMap.Add(data.Level, data);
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
