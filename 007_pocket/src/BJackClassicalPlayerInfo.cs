using System.Collections.Generic;

public class BJackClassicalGameConfig
{
    public int game_id;
    public int room_type;									    //房间类型
    public int room_level;									    //房间级别
    public int ticket;											//门票价格
    public int basic_score;									    //底分
    public int game_start_count_down_time;					    //游戏开始倒计时时间  (单位: s)
    public int bet_count_down_time;						        //下注阶段倒计时时间  (单位: s)
    public int deal_card_count_down_time;						//发牌阶段倒计时时间  (单位: s)
    public int user_opr_count_down_time;				        //玩家操作阶段倒计时时间  (单位: s)
    public int banker_opr_count_down_time;					//庄家操作阶段倒计时时间  (单位: s)
    /// <summary>
    /// Each entry is a ratio, so fractional multiples are possible.
    /// </summary>
    public List<float> buy_multi_list;		//买保险倍数 (比例) 列表
    public List<int> bet_multi_list;				//下注倍数列表
    /// <summary>
    /// Balance needed to sit down. Join result 7 shows this value in its dialog.
    /// </summary>
    public long min_ante;										//入桌最低携带金币
}


public class BJackClassicalPlayerInfo
{ 
    public int lid;											    //登录类型
    public int uid;											    //玩家uid

    public BJackClassicalPlayerState status;								//玩家status
    /// <summary>
    /// Values 0-4. The model rotates them onto five screen positions.
    /// </summary>
    public int seat_id;										    //玩家所在的桌子座位 000, 001, 002, 003, 004
    public long money;										    //玩家现有游戏币s
    public long bet_money;										//玩家投注下注金额
    public long thirteen_money;								    //玩家投注+-13金额
    public int thirteen_type;									//玩家投注+-13类型

    public long insurance_money;								//玩家投注买保险金额
    public int card_count;									    //玩家手牌的张数

    public List<int> card_char_array;		//玩家所持有的牌   flaghzmz... card层数： 两个0值:不存在状态, 1-10:扑克牌 J-Q-K-A: 11-14 第三层牌 ♦, ♣, ♥, ♠

    /// <summary>
    /// UTF-8 JSON that the model parses into PlayerInfo.
    /// </summary>
    public byte[] strinfo;										//玩家信息buffer串 长度： 128
    public bool is_splited;									    //玩家是否已经分牌
    /// <summary>
    /// Used only when is_splited is true.
    /// </summary>
    public int cur_opr_split;									    //玩家当前操作分的牌 1: 第一副牌, 2：第二幅牌

    public List<int> card_char_array_s1;		//玩家第一部分牌 flaghzmz... card层数：两个0值:不存在状态, 1-10:扑克牌 J-Q-K-A: 11-14 第三层牌 ♦, ♣, ♥, ♠
    public List<int> card_char_array_s2;		//玩家第二部分牌 flaghzmz... card层数：两个0值:不存在状态, 1-10:扑克牌 J-Q-K-A: 11-14 第三层牌 ♦, ♣, ♥, ♠  

    public long bet_money_s1;					            //玩家第一部分牌金额
    public long bet_money_s2;				            	//玩家第二部分牌金额
}
