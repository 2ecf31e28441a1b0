/*
 * Shared static values for the blackjack screens: card scales and positions, horizontal card
 * spacing offsets, seat and card limits, the 21-point target, magic-expression multipliers and the
 * numeric result codes the server returns for banker grabbing, betting, room entry and chat.
 */
using UnityEngine;

public class BJackDefine
{
    public static Vector3 MiniPokerScaleVec = new Vector3(0.53f, 0.53f, 0.53f);
    public static Vector3 BigPokerScaleVec = new Vector3(0.72f, 0.72f, 0.72f);

    /// <summary>
    /// Also the modulus BJackModel.GetPlayerPosIndx uses to rotate seat numbers, and the number of
    /// player slots BJackModel.ClearPlayerInfo nulls out.
    /// </summary>
    public const int BlackjackMaxPlayer = 5; //黑杰克一桌人数

    public const int BlackjackMaxPokers = 5; //5张牌为5小龙 能赢牌型

    
    public const int PokersStep = 35;

    /// <summary>
    /// Negated PokersStep, so the two must be changed together to keep cards spaced the same in
    /// both directions.
    /// </summary>
    public const int PokersStepRevert = -35;

    public const int PokersStepMini = 16;

    public const int PokersMyStep = 40;

    public const float MiniPokerScale = 0.6f;

    public const int XiaZhuBtnCountMax = 5;

    /// <summary>
    /// BJackModel.GetTotalPointByUin keeps demoting aces from 11 to 1 while a hand's total is above
    /// this value.
    /// </summary>
    public const int FullPoint = 21;

    public const int RoomIdBase = 0; //ID偏移值 0是初级场 1是高级场

    public const int MagicExpressionMulti28 = 5; //28点魔法表情倍数

    public const int MagicExpressionMulti21 = 10; //21点魔法表情倍数

    public const int ERET_TOSVR_COIN_NOT_ENOUGH = 601; //抢庄下注时金币不足

    public const int ERET_TOSVR_INVALID_QZ_MULTI = 602; //抢庄倍数无效

    public const int ERET_TOSVR_ALREADY_QZ = 603;  //已经抢庄

    public const int ERET_TOSVR_INVALID_XZ_MULTI = 604;  //闲家下注倍数无效

    public const int ERET_TOSVR_ALREADY_XZ = 605;  //已经下注

    public const int ERET_TOSVR_IN_GENTLE_KICK = 609;//已经在温柔踢人名单之中

    public const int ERET_TOSVR_AREADY_IN_ROOM = 610;//已经在房间之中
    public const int ERET_TOSVR_TALK_TOO_MUCH = 611; //聊天内容超过次数限制

    public const int BJackClassicalMaxPlayer = 5; //经典黑杰克最大玩家数

    public static int BJackClassicalMaxPoker =  6;
    public const int BJackClassicalBankerPokersStep = 20;
    /// <summary>
    /// BJackClassicalPokersStepRevert below is the negated value and should track any change here.
    /// </summary>
    public const int BJackClassicalPokersStep =19 ;

    public const int BJackClassicalPokersStepRevert = -19;

    public const int BJackClassicalPokersMyStep = 42;
    public const int BJackClassicalPokersMyStep_2 = 58;


     //疯狂黑杰克
    public const int BJackCrazyMaxShowDesk = 9;
    public const int BJackCrazyPokersStep = 30;
    public static Vector3 GamePokerOtherScale = new Vector3(0.3968f, 0.3968f, 1);
    public static Vector3 GamePokerOwn1Scale = new Vector3(0.628205f, 0.6089744f, 1);
    public static Vector3 GamePokerGridOwnPos = new Vector3(-83.6f, 0, 0);
    public static Vector3 GamePokerOwnPos1 = new Vector3(0, -101.39f, 0);
    public static Vector3 GamePokerOwnPos2 = new Vector3(-161.93f, -101.39f, 0);
}
