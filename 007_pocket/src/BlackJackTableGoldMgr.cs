/*
 * Builds betting-chip and gold-coin GameObjects for a blackjack table and animates them with
 * DOTween sequences and TweenAlpha fades. CreateChips picks chips either from a fixed lookup table
 * or by breaking an amount greedily into denominations. Create then instantiates each chip at
 * Spawn under ChipRoot, and FlyChip scatters it and adds it to the shared Coins list once its wait
 * ends. ChipFly and CoinFly_2 later fly the chips in Coins to a target, while CreateChips1 and
 * Create1 fill a caller-owned list that GoldFly flies and then clears. CoinFly is separate: it
 * spawns a pool of gold children under this transform, flies them, and destroys them when the last
 * one lands; all flights share the single onCallBack slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using pocket.orange.com;
using DG.Tweening;

/// <summary>
/// Scene setup must assign Spawn, ChipRoot, goldBasePrefab and ChipPrefabDic; Create and Create1
/// read ChipPrefabDic and ChipRoot with no null check.
/// </summary>
public class BlackJackTableGoldMgr : MonoBehaviour
{
    /// <summary>
    /// Signature of the completion callback kept in onCallBack; it takes no arguments and returns
    /// nothing.
    /// </summary>
    public delegate void onFlyFinish();
    // 飞金币总时间
    float flyTime = 0.7f;
    // 金币淡出时间
    float AlphaTime = 0.6f;

    /// <summary>
    /// Its localPosition is copied into every new chip as a position local to ChipRoot, so all
    /// chips start stacked on one point.
    /// </summary>
    public GameObject Spawn;
    /// <summary>
    /// Template for the pool coins that RandCreatePoolGold parents under this transform for
    /// CoinFly.
    /// </summary>
    public GameObject goldBasePrefab;
    /// <summary>
    /// Parent of every chip made by Create and Create1; chip positions and FlyChip targets are
    /// local to it.
    /// </summary>
    public GameObject ChipRoot;

    /// <summary>
    /// Chips from Create, each added by FlyChip after its wait; ChipFly and CoinFly_2 animate this
    /// list, ClearChips empties it, and ShowCoin can swap in a new list.
    /// </summary>
    ArrayList Coins = new ArrayList();

    /// <summary>
    /// Start delay of the first coin in every flight method; each later coin adds a fixed or random
    /// step to it.
    /// </summary>
    float DelayDealerTime = 0f;
    /// <summary>
    /// One shared slot: GoldFly, ChipFly and CoinFly each overwrite it, and only OnGoldFlyEnd,
    /// OnPoolGoldFlyEnd and OnCoinFlyEnd invoke it.
    /// </summary>
    onFlyFinish onCallBack;

    /// <summary>
    /// Set true by Create once it has a positive count to place, reset by ClearChips; Create1
    /// leaves it alone.
    /// </summary>
    public bool isCreatCoin = false;

    /// <summary>
    /// Maps a chip value such as 500 or 1000000 to its prefab; a value missing here is skipped by
    /// Create and Create1, so those chips are not drawn.
    /// </summary>
    public Dictionary<int, GameObject> ChipPrefabDic;

    /// <summary>
    /// Preset chip layouts for bank multiplier 1, keyed by taxGold and then playerMul. Each array
    /// alternates count and chip value, so {1, 100, 2, 200, 1, 500} means one 100, two 200 and one
    /// 500 chip. For taxGold 50 and playerMul 10 the entry 1×100 + 2×200 = 500 equals 50×1×10, the
    /// amount the fallback in CreateChips would split.
    /// </summary>
    public static readonly Dictionary<int, Dictionary<int, int[]>> CHIP_CREATE_NUM_TABLE1 = new Dictionary<int, Dictionary<int, int[]>> 
    {
        {50, new Dictionary<int, int[]>{
            {5, new[]{1, 50, 1, 200}},
            {10, new[]{1, 100, 2, 200}},
            {20, new[]{1, 100, 2, 200, 1, 500}},
            {25, new[]{1, 50, 2, 100, 2, 500}},
        }},
        {100, new Dictionary<int, int[]>{
            {5, new[]{1, 500}},
            {10, new[]{2, 500}},
            {20, new[]{4, 500}},
            {25, new[]{5, 500}},
        }},
        {200, new Dictionary<int, int[]>{
            {5, new[]{1, 1000}},
            {10, new[]{2, 1000}},
            {20, new[]{4, 1000}},
            {25, new[]{5, 1000}},
        }},
        {500, new Dictionary<int, int[]>{
            {5, new[]{1, 500, 1, 2000} },
            {10, new[]{1, 1000, 2, 2000}},
            {20, new[]{1, 1000, 2, 2000, 1, 5000}},
            {25, new[]{1, 500, 2, 1000, 2, 5000}},
        }},
        {1000, new Dictionary<int, int[]>{
            {5, new[]{1, 5000}},
            {10, new[]{2, 5000}},
            {20, new[]{4, 5000}},
            {25, new[]{5, 5000}},
        }},
        {2000, new Dictionary<int, int[]>{
            {5, new[]{1, 10000}},
            {10, new[]{2, 10000}},
            {20, new[]{4, 10000}},
            {25, new[]{5, 10000}},
        }},
        {5000, new Dictionary<int, int[]>{
            {5, new[]{1, 5000, 1, 20000}},
            {10, new[]{1, 10000, 2, 20000}},
            {20, new[]{1, 10000, 2, 20000, 1, 50000}},
            {25, new[]{1, 5000, 2, 10000, 2, 50000}},
        }},
        {10000, new Dictionary<int, int[]>{
            {5, new[]{1, 50000}},
            {10, new[]{2, 50000}},
            {20, new[]{4, 50000}},
            {25, new[]{5, 50000}},
        }},
        {20000, new Dictionary<int, int[]>{
            {5, new[]{1, 100000}},
            {10, new[]{2, 100000}},
            {20, new[]{4, 100000}},
            {25, new[]{5, 100000}},
        }},
        {50000, new Dictionary<int, int[]>{
            {5, new[]{1, 50000, 1, 200000}},
            {10, new[]{1, 100000, 2, 200000}},
            {20, new[]{1, 100000, 2, 200000, 1, 500000}},
            {25, new[]{1, 50000, 2, 100000, 2, 500000}},
        }},
        {100000, new Dictionary<int, int[]>{
            {5, new[]{1, 500000}},
            {10, new[]{2, 500000}},
            {20, new[]{4, 500000}},
            {25, new[]{5, 500000}},
        }},
        {200000, new Dictionary<int, int[]>{
            {5, new[]{1, 1000000}},
            {10, new[]{2, 1000000}},
            {20, new[]{4, 1000000}},
            {25, new[]{5, 1000000}},
        }},
    };
    /// <summary>
    /// Layouts for bank multiplier 2; for example taxGold 100 with playerMul 20 gives four 1000
    /// chips, totalling 4000 = 100×2×20.
    /// </summary>
    public static readonly Dictionary<int, Dictionary<int, int[]>> CHIP_CREATE_NUM_TABLE2 = new Dictionary<int, Dictionary<int, int[]>> 
    {
        {50, new Dictionary<int, int[]>{
            {5, new[]{1, 500}},
            {10, new[]{2, 500}},
            {20, new[]{4, 500}},
            {25, new[]{5, 500}},
        }},
        {100, new Dictionary<int, int[]>{
            {5, new[]{1, 1000}},
            {10, new[]{2, 1000}},
            {20, new[]{4, 1000}},
            {25, new[]{5, 1000}},
        }},
        {200, new Dictionary<int, int[]>{
            {5, new[]{1, 2000}},
            {10, new[]{2, 2000}},
            {20, new[]{4, 2000}},
            {25, new[]{5, 2000}},
        }},
        {500, new Dictionary<int, int[]>{
            {5, new[]{1, 5000}},
            {10, new[]{2, 5000}},
            {20, new[]{4, 5000}},
            {25, new[]{5, 5000}},
        }},
        {1000, new Dictionary<int, int[]>{
            {5, new[]{1, 10000}},
            {10, new[]{2, 10000}},
            {20, new[]{4, 10000}},
            {25, new[]{5, 10000}},
        }},
        {2000, new Dictionary<int, int[]>{
            {5, new[]{1, 20000}},
            {10, new[]{2, 20000}},
            {20, new[]{4, 20000}},
            {25, new[]{5, 20000}},
        }},
        {5000, new Dictionary<int, int[]>{
            {5, new[]{1, 50000}},
            {10, new[]{2, 50000}},
            {20, new[]{4, 50000}},
            {25, new[]{5, 50000}},
        }},
        {10000, new Dictionary<int, int[]>{
            {5, new[]{1, 100000}},
            {10, new[]{2, 100000}},
            {20, new[]{4, 100000}},
            {25, new[]{5, 100000}},
        }},
        {20000, new Dictionary<int, int[]>{
            {5, new[]{1, 200000}},
            {10, new[]{2, 200000}},
            {20, new[]{4, 200000}},
            {25, new[]{5, 200000}},
        }},
        {50000, new Dictionary<int, int[]>{
            {5, new[]{1, 500000}},
            {10, new[]{2, 500000}},
            {20, new[]{4, 500000}},
            {25, new[]{5, 500000}},
        }},
        {100000, new Dictionary<int, int[]>{
            {5, new[]{1, 1000000}},
            {10, new[]{2, 1000000}},
            {20, new[]{4, 1000000}},
            {25, new[]{5, 1000000}},
        }},
        {200000, new Dictionary<int, int[]>{
            {5, new[]{2, 1000000}},
            {10, new[]{4, 1000000}},
            {20, new[]{8, 1000000}},
            {25, new[]{10, 1000000}},
        }},
    };
    /// <summary>
    /// Layouts for bank multiplier 3, often mixing several values; taxGold 200 with playerMul 25
    /// gives 5×2000 + 1×5000 = 15000 = 200×3×25.
    /// </summary>
    public static readonly Dictionary<int, Dictionary<int, int[]>> CHIP_CREATE_NUM_TABLE3 = new Dictionary<int, Dictionary<int, int[]>> 
    {
        {50, new Dictionary<int, int[]>{
            {5, new[]{1, 50, 1, 200, 1, 500}},
            {10, new[]{3, 500}},
            {20, new[]{3, 1000}},
            {25, new[]{1, 50, 1, 200, 1, 500, 3, 1000}},
        }},
        {100, new Dictionary<int, int[]>{
            {5, new[]{3, 500}},
            {10, new[]{3, 1000}},
            {20, new[]{3, 2000}},
            {25, new[]{1, 500, 2, 1000, 1, 5000}},
        }},
        {200, new Dictionary<int, int[]>{
            {5, new[]{3, 1000}},
            {10, new[]{3, 2000}},
            {20, new[]{2, 1000, 2, 5000}},
            {25, new[]{5, 2000, 1, 5000}},
        }},
        {500, new Dictionary<int, int[]>{
            {5, new[]{1, 500, 1, 2000, 1, 5000}},
            {10, new[]{3, 5000}},
            {20, new[]{3, 10000}},
            {25, new[]{1, 500, 1, 2000, 1, 5000, 3, 10000}},
        }},
        {1000, new Dictionary<int, int[]>{
            {5, new[]{3, 5000}},
            {10, new[]{3, 10000}},
            {20, new[]{3, 20000}},
            {25, new[]{1, 5000, 1, 10000, 3, 20000}},
        }},
        {2000, new Dictionary<int, int[]>{
            {5, new[]{3, 10000}},
            {10, new[]{3, 20000}},
            {20, new[]{2, 10000, 2, 50000}},
            {25, new[]{3, 50000}},
        }},
        {5000, new Dictionary<int, int[]>{
            {5, new[]{1, 5000, 1, 20000, 1, 50000}},
            {10, new[]{3, 50000}},
            {20, new[]{3, 100000}},
            {25, new[]{1, 5000, 1, 20000, 1, 50000, 3, 100000}},
        }},
        {10000, new Dictionary<int, int[]>{
            {5, new[]{3, 50000}},
            {10, new[]{3, 100000}},
            {20, new[]{3, 200000}},
            {25, new[]{1, 50000, 1, 100000, 3, 200000}},
        }},
        {20000, new Dictionary<int, int[]>{
            {5, new[]{3, 100000}},
            {10, new[]{3, 200000}},
            {20, new[]{2, 100000, 2, 500000}},
            {25, new[]{3, 500000}},
        }},
        {50000, new Dictionary<int, int[]>{
            {5, new[]{1, 50000, 1, 200000, 1, 500000}},
            {10, new[]{3, 500000}},
            {20, new[]{3, 1000000}},
            {25, new[]{1, 50000, 1, 200000, 1, 500000, 3, 1000000}},
        }},
        {100000, new Dictionary<int, int[]>{
            {5, new[]{3, 500000}},
            {10, new[]{3, 1000000}},
            {20, new[]{6, 1000000}},
            {25, new[]{1, 500000, 7, 1000000}},
        }},
        {200000, new Dictionary<int, int[]>{
            {5, new[]{3, 1000000}},
            {10, new[]{6, 1000000}},
            {20, new[]{12, 1000000}},
            {25, new[]{15, 1000000}},
        }},
    };
    /// <summary>
    /// Layouts for bank multiplier 4; taxGold 10000 with playerMul 25 gives 5×100000 + 1×500000 =
    /// 1000000 = 10000×4×25.
    /// </summary>
    public static readonly Dictionary<int, Dictionary<int, int[]>> CHIP_CREATE_NUM_TABLE4 = new Dictionary<int, Dictionary<int, int[]>> 
    {
        {50, new Dictionary<int, int[]>{
            {5, new[]{1, 1000}},
            {10, new[]{2, 1000}},
            {20, new[]{4, 1000}},
            {25, new[]{5, 1000}},
        }},
        {100, new Dictionary<int, int[]>{
            {5, new[]{1, 2000}},
            {10, new[]{2, 2000}},
            {20, new[]{4, 2000}},
            {25, new[]{5, 2000}},
        }},
        {200, new Dictionary<int, int[]>{
            {5, new[]{2, 2000}},
            {10, new[]{1, 1000, 1, 2000, 1, 5000}},
            {20, new[]{1, 1000, 3, 5000}},
            {25, new[]{4, 5000}},
        }},
        {500, new Dictionary<int, int[]>{
            {5, new[]{1, 10000}},
            {10, new[]{2, 10000}},
            {20, new[]{4, 10000}},
            {25, new[]{5, 10000}},
        }},
        {1000, new Dictionary<int, int[]>{
            {5, new[]{1, 20000}},
            {10, new[]{2, 20000}},
            {20, new[]{4, 20000}},
            {25, new[]{5, 20000}},
        }},
        {2000, new Dictionary<int, int[]>{
            {5, new[]{2, 20000}},
            {10, new[]{1, 10000, 1, 20000, 1, 50000}},
            {20, new[]{1, 10000, 3, 50000}},
            {25, new[]{4, 50000}},
        }},
        {5000, new Dictionary<int, int[]>{
            {5, new[]{1, 100000}},
            {10, new[]{2, 100000}},
            {20, new[]{4, 100000}},
            {25, new[]{5, 100000}},
        }},
        {10000, new Dictionary<int, int[]>{
            {5, new[]{2, 100000}},
            {10, new[]{2, 200000}},
            {20, new[]{1, 100000, 1, 200000, 1, 500000}},
            {25, new[]{5, 100000, 1, 500000}},
        }},
        {20000, new Dictionary<int, int[]>{
            {5, new[]{2, 200000}},
            {10, new[]{1, 100000, 1, 200000, 1, 500000}},
            {20, new[]{1, 100000, 3, 500000}},
            {25, new[]{4, 500000}},
        }},
        {50000, new Dictionary<int, int[]>{
            {5, new[]{1, 1000000}},
            {10, new[]{2, 1000000}},
            {20, new[]{4, 1000000}},
            {25, new[]{5, 1000000}},
        }},
        {100000, new Dictionary<int, int[]>{
            {5, new[]{2, 1000000}},
            {10, new[]{4, 1000000}},
            {20, new[]{8, 1000000}},
            {25, new[]{10, 1000000}},
        }},
        {200000, new Dictionary<int, int[]>{
            {5, new[]{4, 1000000}},
            {10, new[]{8, 1000000}},
            {20, new[]{16, 1000000}},
            {25, new[]{20, 1000000}},
        }},
    };
    /// <summary>
    /// Top level keyed by bankMul 1 to 4; CreateChips indexes it as [bankMul][taxGold][playerMul]
    /// and uses the greedy split when any key is missing.
    /// </summary>
    public static readonly Dictionary<int, Dictionary<int, Dictionary<int, int[]>>> CHIP_CREATE_NUM_TABLE = new Dictionary<int , Dictionary<int, Dictionary<int, int[]>>>
	{
		{1, CHIP_CREATE_NUM_TABLE1},
		{2, CHIP_CREATE_NUM_TABLE2},
		{3, CHIP_CREATE_NUM_TABLE3},
		{4, CHIP_CREATE_NUM_TABLE4},
	};

    public void Start()
    {

    }

    public void ClearChips()
    {
        isCreatCoin = false;
        // Each chip goes to the Destroy coroutine, which waits one frame before its Destroy call,
        // while the list is emptied right away below.
        for (int i = 0; i < Coins.Count; i++)
        {
            GameObject obj = Coins[i] as GameObject;
            StartCoroutine(Destroy(obj));
        }
        // Coins is emptied at once, so chips that pending FlyChip coroutines add after their wait
        // end up in the emptied list.
        Coins.Clear();
    }
    public void ClearChips1(ArrayList Coins1)
    {
        // Unlike ClearChips, this leaves the caller's list, its entries and isCreatCoin as they
        // are; it only starts the deferred Destroy coroutine for each entry.
        for (int i = 0; i < Coins1.Count; i++)
        {
            GameObject obj = Coins1[i] as GameObject;
            StartCoroutine(Destroy(obj));
        }
    }

    IEnumerator Destroy(GameObject go)
    {
        yield return null;
        Destroy(go);
    }

    //独立抽象出来 对每一个透明度物体 渐隐
    private void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        //增加tween透明度组件 
        TweenAlpha twAlpha = subTrans.gameObject.AddComponent<TweenAlpha>();
        // Fades to alpha 0 over a fixed 0.5 s after the given delay; a new TweenAlpha is added on
        // every call, so fading one object twice leaves two tweeners on it.
        twAlpha.to = 0f;
        // Callers pass AlphaTime plus the coin's start delay: with delay 0.1 the fade runs from
        // 0.7 s to 1.2 s while the 0.7 s flight runs from 0.1 s to 0.8 s, so the coin fades over
        // the end of its flight and just after landing.
        twAlpha.delay = delay;
        twAlpha.duration = 0.5f;
        twAlpha.method = UITweener.Method.EaseOut;
        twAlpha.PlayForward();
    }

    //生成池子
    public void RandCreatePoolGold(int nGoldNum)
    {
        // Creates nGoldNum coins, none when it is zero or negative, as children of this transform
        // named Gold_0, Gold_1 and so on; CoinFly animates every child of this transform, these
        // included.
        for (int i = 0; i < nGoldNum; i++)
        {
            GameObject newGoldObj = GameObject.Instantiate(goldBasePrefab) as GameObject;
            newGoldObj.SetActive(true);
            newGoldObj.transform.name = "Gold_" + i;
            newGoldObj.transform.parent = transform;
            newGoldObj.transform.localScale = new Vector3(0.8f, 0.8f);
            newGoldObj.transform.localPosition = Vector3.zero;

            //随机旋转金币
            float angleZinit = Random.Range(-35, 35);
            //金币分布位置
            Vector3 goldPositionLocalrandom = new Vector3(0, 0, 0);           
            newGoldObj.transform.localPosition = goldPositionLocalrandom;
            // The offset vector is all zeros, so every coin sits at the local origin; Random.Range
            // with int arguments gives a whole-number z rotation from -35 to 34 degrees.
            newGoldObj.transform.localRotation = Quaternion.Euler(0, 0, angleZinit);
        }
    }

    public void CreateChips(int taxGold, int bankMul, int playerMul)
	{
		// All three keys must exist; otherwise the product taxGold × bankMul × playerMul goes to
		// the greedy split, e.g. taxGold 30, bankMul 2, playerMul 10 gives 600, drawn as one 500
		// and one 100 chip.
		if(CHIP_CREATE_NUM_TABLE.ContainsKey(bankMul) && CHIP_CREATE_NUM_TABLE[bankMul].ContainsKey(taxGold) && CHIP_CREATE_NUM_TABLE[bankMul][taxGold].ContainsKey(playerMul))
		{
			// Only the table path clears here; the fallback clears inside CreateChips(int).
			ClearChips();
			int[] chipInfo = CHIP_CREATE_NUM_TABLE[bankMul][taxGold][playerMul];
			// Reads the array two entries at a time, the even index as count and the odd index as
			// value, so {1, 50, 2, 100, 2, 500} becomes Create(50, 1), Create(100, 2), Create(500,
			// 2).
			for (int i = 0, count = chipInfo.Length; i < count/2; ++i)
			{
				Create(chipInfo[i*2+1], chipInfo[i*2]);
			}
		}
		else
		{
			CreateChips(taxGold * bankMul * playerMul);
		}
	}
	
    public void CreateChips(int chips = 5000)
    {
        // A negative amount returns before clearing, so existing chips stay; zero clears and
        // creates nothing.
        if (chips < 0)
        {
            return;
        }
        ClearChips();
        // Greedy split from 1000000 down to 50: each step takes as many chips of that value as fit
        // and keeps the remainder. For 12750 this gives one 10000, one 2000, one 500, one 200 and
        // one 50; a remainder below 50, such as the 30 left from 130, is not drawn.
        int remainChips = chips;
        int num1 = remainChips / 1000000; //百万
		remainChips = remainChips % 1000000;
        Create(1000000, num1);

        int num2 = remainChips / 500000; //50万
        remainChips = remainChips % 500000;
        Create(500000, num2);

        int num3 = remainChips / 200000; //20万
        remainChips = remainChips % 200000;
        Create(200000, num3);

        int num4 = remainChips / 100000;//10万
        remainChips = remainChips % 100000;
        Create(100000, num4);

        int num5 = remainChips / 50000; //5万
        remainChips = remainChips % 50000;
        Create(50000, num5);

        int num6 = remainChips / 20000; //2万
        remainChips = remainChips % 20000;
        Create(20000, num6);

        int num7 = remainChips / 10000; //1万
        remainChips = remainChips % 10000;
        Create(10000, num7);

        int num8 = remainChips / 5000; //5千
        remainChips = remainChips % 5000;
        Create(5000, num8);

        int num9 = remainChips / 2000; //2千
        remainChips = remainChips % 2000;
        Create(2000, num9);

        int num10 = remainChips / 1000; //1千
        remainChips = remainChips % 1000;
        Create(1000, num10);

        int num11 = remainChips / 500; //500
        remainChips = remainChips % 500;
        Create(500, num11);

        int num12 = remainChips / 200; //200
        remainChips = remainChips % 200;
        Create(200, num12);

        int num13 = remainChips / 100; //100
        remainChips = remainChips % 100;
        Create(100, num13);

        int num14 = remainChips / 50; //50
        remainChips = remainChips % 50;
        Create(50, num14);
    }

    void Create(int chipValue, int chipCount)
    {
        // Zero or negative counts return before the flag is set, so a split that yields no chips
        // leaves isCreatCoin false after ClearChips.
        if (chipCount <= 0)
        {
            return;
        }
        isCreatCoin = true;
        // A value with no prefab still sets isCreatCoin but creates nothing.
        if (ChipPrefabDic.ContainsKey(chipValue))
        {
            // Every chip of this call gets the same 0.3 s, which FlyChip uses both as its wait and
            // as its tween duration.
            float delayTime = 0.3f;
            for (int i = 0; i < chipCount; i++)
            {
                GameObject newGoldObj = GameObject.Instantiate(ChipPrefabDic[chipValue]) as GameObject;
                newGoldObj.SetActive(true);
                newGoldObj.transform.parent = ChipRoot.transform;
                newGoldObj.transform.localScale = new Vector3(0.8f, 0.8f);
                newGoldObj.transform.localPosition = Spawn.transform.localPosition;
                // Float arguments, so the tilt can be any angle between -60 and 60 degrees.
                newGoldObj.transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-60f, 60f));


                // With times = 1 GaussianDistribution is a single int Random.Range draw, so the
                // target is a whole-number point around ChipRoot's origin with x from -80 to 79
                // and y from -60 to 59.
                Vector3 toPos = new Vector3(GaussianDistribution(-80, 80, 1), GaussianDistribution(-60, 60, 1), 0);
                StartCoroutine(FlyChip(newGoldObj, toPos, delayTime));
            }
        }
    }

    IEnumerator FlyChip(GameObject newGoldObj, Vector3 ToPos, float delayTime)
    {
        // The chip joins Coins only after this wait, so a ClearChips or ChipFly started during the
        // wait does not see it.
        yield return new WaitForSeconds(delayTime);
        //飞金币 飞到传入的本地坐标位置
        //****FLY金币****//
        Sequence seq = DOTween.Sequence();
        // Moves over delayTime seconds, 0.3 s when started from Create, with OutQuad easing; the
        // sequence plays without being kept anywhere.
        seq.Append(newGoldObj.transform
            .DOLocalMove(ToPos, delayTime)
            .SetEase(Ease.OutQuad));

        delayTime += 0.3f;
        Coins.Add(newGoldObj);
    }

    void ChipFlyToTable()
    {
    }

    //发奖时飞金币动画 传入起始位置 结束位置
    public void GoldFly(Vector3 start, Vector3 end, ArrayList Coins1, onFlyFinish callback = null)
    {
        // A null or empty list returns before onCallBack is set, so the earlier callback stays and
        // this call's callback never runs.
        if (Coins1 == null || Coins1.Count == 0)
        {
            return;
        }
        onCallBack = callback;

        Vector3 goldFlyEnd3V = end;
        float delaytime = DelayDealerTime;

        // Each coin lands within ±0.08 world units of end on x and y.
        float rangeEnd = 0.08f;
        // 各个金币起点的随机偏移
        float rangeStart = 0.015f;
        // Walks the list backwards, so the last element flies first at DelayDealerTime and index 0
        // flies last; with 10 coins index 9 starts at 0 s and index 0 at 0.18 s, landing at 0.88
        // s.
        for (int i = Coins1.Count - 1; i >= 0; i--)
        {
            Transform child = (Coins1[i] as GameObject).transform;
            float rr22 = Random.Range(-rangeStart, rangeStart);
            float rr3 = Random.Range(-rangeStart, rangeStart);

            Vector3 goldFlyStart3V = child.position;

            // end点的随机偏移
            float rr = Random.Range(-rangeEnd, rangeEnd);
            float rr33 = Random.Range(-rangeEnd, rangeEnd);
            goldFlyEnd3V = end + new Vector3(rr, rr33, 0);

            Vector3 offsetV3 = goldFlyEnd3V - goldFlyStart3V;
            // verticalV3 is the flight direction turned 90 degrees in the x-y plane; it is flipped
            // when the coin moves left, so for a mostly horizontal flight it points upward either
            // way.
            Vector3 verticalV3 = new Vector3(-offsetV3.y, offsetV3.x);
            verticalV3 = verticalV3.normalized;
            if (goldFlyStart3V.x > goldFlyEnd3V.x)
            {
                verticalV3 = -verticalV3;
            }
            // Random.Range(9, 11) with ints returns 9 or 10, so the sideways offset is a ninth or
            // a tenth of the flight distance; verticalV3_End is the midpoint pushed by it, while
            // path below holds only start and end.
            Vector3 verticalV3_Offset = verticalV3 * Vector3.Distance(goldFlyStart3V, goldFlyEnd3V) / Random.Range(9, 11);
            Vector3 verticalV3_End = verticalV3_Offset + (goldFlyEnd3V + goldFlyStart3V) / 2;

            // 飞行路径
            Vector3[] path = new Vector3[]
            {
                    goldFlyStart3V,
                    goldFlyEnd3V
            };

            //****FLY****//
            Sequence seq = DOTween.Sequence();

            if (i == 0)
            {
                // Tweening to the current position for delaytime holds the coin still to stagger
                // its start, then DOPath moves it linearly over flyTime. Index 0 starts last and
                // lands last, so its callback clears this list's chips and fires onCallBack after
                // every other coin has landed.
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(() => OnGoldFlyEnd(Coins1)); //结束后清除金币并回调
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else if (i == Coins1.Count - 1)
            {
                // The first coin to fly gets the empty OnGoldFlyStrat; with a single coin only the
                // index-0 branch runs.
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(OnGoldFlyStrat);
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            // Fixed 0.02 s stagger between consecutive coins.
            delaytime += 0.02f;
        }

        // The sound plays once per call, when the flights are scheduled rather than when coins
        // land.
        GameSound.Instance.Play("21_Gold", 1f, false, SoundType.Type_Sound);
    }

    /// <summary>
    /// Builds the same per-coin sequence as the loop in GoldFly for one transform, one frame later;
    /// i must be the coin's index in Coins1 so the first and last branches get the right callbacks.
    /// </summary>
    IEnumerator GoldFly(Transform subTrans, int i, float delayTime, Vector3[] path, ArrayList Coins1)
    {
        yield return null;

        //****FLY****//
        Sequence seq = DOTween.Sequence();
        if (i == 0)
        {
            seq.Append(subTrans.DOMove(subTrans.position, delayTime));
            seq.Append(subTrans.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
            seq.AppendCallback(() => OnGoldFlyEnd(Coins1)); //结束后清除金币并回调
            SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
        }
        else if (i == Coins1.Count - 1)
        {
            seq.Append(subTrans.DOMove(subTrans.position, delayTime));
            seq.Append(subTrans.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
            seq.AppendCallback(OnGoldFlyStrat);
            SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
        }
        else
        {
            seq.Append(subTrans.DOMove(subTrans.position, delayTime));
            seq.Append(subTrans.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
            SubTransTweenAlpha(subTrans, AlphaTime + delayTime);
        }
    }

    /// <summary>
    /// ClearChips acts on the shared Coins list, not on Coins1; new chips are appended to Coins1
    /// without emptying it first.
    /// </summary>
    public void CreateChips1(ref ArrayList Coins1, int chips = 50)
    {
        ClearChips();
        // While fewer than limit chips are counted so far, one chip of each denomination found is
        // put back into the remainder, so smaller chips carry its value and more chips are drawn.
        // For 300 the single 200 goes back, leaving 300; three 100s become two with 100 back, and
        // that 100 becomes two 50s, giving 2×100 + 2×50. There is no 1000000, 500000 or 20000
        // step, so those values are never created here.
        int limit = 20;
        int remainChips = chips;
        int num200 = remainChips / 200000; //20万
        remainChips = remainChips % 200000;
        // The count checked grows step by step: num200 alone here, num100 + num200 next, and so
        // on. Once it reaches 20 nothing is put back, so 25 chips of 200000 are all kept.
        if (num200 < limit && num200 > 0)
        {
            remainChips = remainChips + 200000;
            num200--;
        }
        Create1(200000, num200, ref Coins1);

        int num100 = remainChips / 100000;//10万
        remainChips = remainChips % 100000;
        if (num100 + num200 < limit && num100 > 0)
        {
            remainChips = remainChips + 100000;
            num100--;
        }
        Create1(100000, num100, ref Coins1);

        int num50 = remainChips / 50000; //5万
        remainChips = remainChips % 50000;
        if (num50 + num100 + num200 < limit && num50 > 0)
        {
            remainChips = remainChips + 50000;
            num50--;
        }
        Create1(50000, num50, ref Coins1);


        int num1 = remainChips / 10000; //1万
        remainChips = remainChips % 10000;
        if (num1 + num50 + num100 + num200 < limit && num1 > 0)
        {
            remainChips = remainChips + 10000;
            num1--;
        }
        Create1(10000, num1, ref Coins1);

        int num05 = remainChips / 5000; //5千
        remainChips = remainChips % 5000;
        if (num05 + num1 + num50 + num100 + num200 < limit && num05 > 0)
        {
            remainChips = remainChips + 5000;
            num05--;
        }
        Create1(5000, num05, ref Coins1);

        int num02 = remainChips / 2000; //2千
        remainChips = remainChips % 2000;
        if (num02 + num05 + num1 + num50 + num100 + num200 < limit && num02 > 0)
        {
            remainChips = remainChips + 2000;
            num02--;
        }
        Create1(2000, num02, ref Coins1);

        int num01 = remainChips / 1000; //1千
        remainChips = remainChips % 1000;
        if (num01 + num02 + num05 + num1 + num50 + num100 + num200 < limit && num01 > 0)
        {
            remainChips = remainChips + 1000;
            num01--;
        }
        Create1(1000, num01, ref Coins1);

        int num005 = remainChips / 500; //500
        remainChips = remainChips % 500;
        if (num005 + num01 + num02 + num05 + num1 + num50 + num100 + num200 < limit && num005 > 0)
        {
            remainChips = remainChips + 500;
            num005--;
        }
        Create1(500, num005, ref Coins1);

        int num002 = remainChips / 200; //200
        remainChips = remainChips % 200;
        if (num002 + num005 + num01 + num02 + num05 + num1 + num50 + num100 + num200 < limit && num002 > 0)
        {
            remainChips = remainChips + 200;
            num002--;
        }
        Create1(200, num002, ref Coins1);

        int num001 = remainChips / 100; //100
        remainChips = remainChips % 100;
        if (num001 + num002 + num005 + num01 + num02 + num05 + num1 + num50 + num100 + num200 < limit && num001 > 0)
        {
            remainChips = remainChips + 100;
            num001--;
        }
        Create1(100, num001, ref Coins1);

        // The 50 step puts nothing back, so whatever reaches it is drawn as 50s and a remainder
        // below 50 is dropped.
        int num000 = remainChips / 50; //50
        remainChips = remainChips % 50;
        Create1(50, num000, ref Coins1);
    }

    void Create1(int chipValue, int chipCount, ref ArrayList Coins1)
    {
        // Unlike Create, chips here stay stacked at Spawn with no rotation, fly tween or
        // isCreatCoin change, and each joins Coins1 at once; zero or negative counts create
        // nothing.
        if (ChipPrefabDic.ContainsKey(chipValue))
        {
            for (int i = 0; i < chipCount; i++)
            {
                GameObject newGoldObj = GameObject.Instantiate(ChipPrefabDic[chipValue]) as GameObject;
                newGoldObj.SetActive(true);
                newGoldObj.transform.parent = ChipRoot.transform;
                newGoldObj.transform.localScale = new Vector3(0.8f, 0.8f);
                newGoldObj.transform.localPosition = Spawn.transform.localPosition;
                Coins1.Add(newGoldObj);
            }
        }
    }

    float GaussianDistribution(int range1, int range2, int times)
    {
        // Averages times int draws from range1 up to but not including range2; more draws pull the
        // result toward the middle, times = 1 is a plain uniform draw, and times = 0 gives 0/0,
        // which is NaN for float.
        float baseValue = 0;
        for (int i = 0; i < times; i++)
        {
            baseValue += Random.Range(range1, range2);
        }
        return baseValue / times;
    }

    public ArrayList ShowCoin(BlackJackPlayerHeadView player, Vector3 pos, int coinNum = 30)
    {
        // Coins now refers to the returned list, so chips the caller adds to it are the ones
        // ChipFly, CoinFly_2 and ClearChips work on; the earlier Coins contents are no longer
        // tracked here.
        ArrayList coin1 = new ArrayList();
        Coins = coin1;
        return coin1;
    }

    //飞金币 传入起始位置 传入目的位置
    public void ChipFly(Vector3 start, Vector3 end, int coinNum = 40, onFlyFinish callback = null)
    {
        // Returns before storing callback when there is nothing to fly.
        if (Coins == null || Coins.Count == 0)
        {
            return;
        }
        // The sequences below call only OnCoinFlyStart, which is empty, so this callback fires
        // only if a later OnGoldFlyEnd, OnPoolGoldFlyEnd or OnCoinFlyEnd runs before another
        // flight replaces it.
        onCallBack = callback;

        Vector3 goldFlyEnd = end;
        float delaytime = DelayDealerTime;//应服务器的需求去掉等待间隔
        float rangeEnd = 0.05f;
        float rangeStart = 0.015f;
        // Forward order with a 0.05 s step and ±0.05 landing scatter: with 5 chips index 0 starts
        // at 0 s and index 4 at 0.2 s, landing at 0.9 s. Chips stay in Coins after landing, faded
        // by the alpha tween, until ClearChips.
        for (int i = 0; i < Coins.Count; i++)
        {
            Transform child = (Coins[i] as GameObject).transform;
            float rr22 = Random.Range(-rangeStart, rangeStart);
            float rr3 = Random.Range(-rangeStart, rangeStart);

            Vector3 goldFlyStart3V = child.position;

            float rr = Random.Range(-rangeEnd, rangeEnd);
            float rr33 = Random.Range(-rangeEnd, rangeEnd);
            goldFlyEnd = end + new Vector3(rr, rr33, 0);
            Vector3 offsetV3 = goldFlyEnd - goldFlyStart3V;
            Vector3 verticalV3 = new Vector3(-offsetV3.y, offsetV3.x);
            verticalV3 = verticalV3.normalized;
            if (goldFlyStart3V.x > goldFlyEnd.x)
            {
                verticalV3 = -verticalV3;
            }
            Vector3 verticalV3_Offset = verticalV3 * Vector3.Distance(goldFlyStart3V, goldFlyEnd) / Random.Range(9, 11);
            Vector3 verticalV3_End = verticalV3_Offset + (goldFlyEnd + goldFlyStart3V) / 2;

            //飞行路径
            Vector3[] path = new Vector3[]
            {
                goldFlyStart3V,
                goldFlyEnd
            };

            //****FLY****//
            Sequence seq = DOTween.Sequence();

            if (i == 0)
            {
                // Index 0 flies first in this forward walk, so the start callback goes on it.
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(OnCoinFlyStart);
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else if (i == Coins.Count - 1)
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            delaytime += 0.05f;
        }

        GameSound.Instance.Play("21_Gold", 1f, false, SoundType.Type_Sound);
    }

    //发奖时飞金币
    public void CoinFly_2(Vector3 start, Vector3 end)
    {
        if (Coins == null || Coins.Count == 0)
        {
            return;
        }

        // Same flight as GoldFly but over the shared Coins list and with no completion callback;
        // the chips stay in Coins after landing.
        Vector3 goldFlyEnd = end;
        float delaytime = DelayDealerTime;//应服务器的需求去掉等待间隔
        float rangeEnd = 0.08f;
        float rangeStart = 0.015f;
        //逆向飞行金币 最先飞出最顶层的筹码
        for (int i = Coins.Count - 1; i >= 0; i--)
        {
            Transform child = (Coins[i] as GameObject).transform;
            float rr22 = Random.Range(-rangeStart, rangeStart);
            float rr3 = Random.Range(-rangeStart, rangeStart);
            Vector3 goldFlyStart3V = child.position;

            float rr = Random.Range(-rangeEnd, rangeEnd);
            float rr33 = Random.Range(-rangeEnd, rangeEnd);
            goldFlyEnd = end + new Vector3(rr, rr33, 0);
            Vector3 offsetV3 = goldFlyEnd - goldFlyStart3V;
            Vector3 verticalV3 = new Vector3(-offsetV3.y, offsetV3.x);
            verticalV3 = verticalV3.normalized;
            if (goldFlyStart3V.x > goldFlyEnd.x)
            {
                verticalV3 = -verticalV3;
            }
            Vector3 verticalV3_Offset = verticalV3 * Vector3.Distance(goldFlyStart3V, goldFlyEnd) / Random.Range(9, 11);
            Vector3 verticalV3_End = verticalV3_Offset + (goldFlyEnd + goldFlyStart3V) / 2;

            //飞行路径
            Vector3[] path = new Vector3[]
            {
                goldFlyStart3V,
                goldFlyEnd
            };

            //****FLY****//
            Sequence seq = DOTween.Sequence();

            if (i == 0)
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else if (i == Coins.Count - 1)
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(OnGoldFlyStrat);
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            // 0.02 s stagger, so the chip last in the list leaves first and index 0 leaves last.
            delaytime += 0.02f;
        }

        GameSound.Instance.Play("21_Gold", 1f, false, SoundType.Type_Sound);
    }

    //进包飞金币 传入起始位置及目的位置
    public void CoinFly(Vector3 start, Vector3 end, int coinNum = 40, onFlyFinish callback = null)
    {
        // The pool is created first and the loop walks every child of this transform, so leftover
        // children from an earlier CoinFly still in flight are sent off again too.
        RandCreatePoolGold(coinNum);

        onCallBack = callback;

        // Every coin starts at the same world point start and flies to end with ±0.08 scatter;
        // unlike the list-based flights, where the coin was before is ignored.
        Vector3 goldFlyStart = start;
        Vector3 goldFlyEnd = end;
        float delaytime = DelayDealerTime;//应服务器的需求去掉等待间隔
        float rangeEnd = 0.08f;
        float rangeStart = 0.015f;
        //逆向飞行金币 最先飞出最顶层的金币
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform child = transform.GetChild(i);
            float rr22 = Random.Range(-rangeStart, rangeStart);
            float rr3 = Random.Range(-rangeStart, rangeStart);
            //设置金币起始位置
            child.position = goldFlyStart;

            float rr = Random.Range(-rangeEnd, rangeEnd);
            float rr33 = Random.Range(-rangeEnd, rangeEnd);
            goldFlyEnd = end + new Vector3(rr, rr33, 0);
            Vector3 offsetV3 = goldFlyEnd - goldFlyStart;
            Vector3 verticalV3 = new Vector3(-offsetV3.y, offsetV3.x);
            verticalV3 = verticalV3.normalized;
            if (goldFlyStart.x > goldFlyEnd.x)
            {
                verticalV3 = -verticalV3;
            }
            Vector3 verticalV3_Offset = verticalV3 * Vector3.Distance(goldFlyStart, goldFlyEnd) / Random.Range(9, 11);
            Vector3 verticalV3_End = verticalV3_Offset + (goldFlyEnd + goldFlyStart) / 2;

            //飞行路径
            Vector3[] path = new Vector3[]
            {
                goldFlyStart,
                goldFlyEnd
            };

            //****FLY****//
            Sequence seq = DOTween.Sequence();

            if (i == 0)
            {
                // Child 0 starts last, so OnPoolGoldFlyEnd runs when the last coin lands; with
                // coinNum 0 and no other children no sequence is built and the callback never
                // runs.
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(OnPoolGoldFlyEnd);
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else if (i == transform.childCount - 1)
            {
                // The highest child index flies first and gets the empty OnCoinFlyStart; delays
                // grow by a random 0.01 to 0.03 s per coin, so with 40 coins the last leaves about
                // 0.39 to 1.17 s after the first.
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                seq.AppendCallback(OnCoinFlyStart);
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            else
            {
                seq.Append(child.DOMove(child.position, delaytime));
                seq.Append(child.DOPath(path, flyTime, PathType.Linear, PathMode.Full3D, 10));
                SubTransTweenAlpha(child, AlphaTime + delaytime);
            }
            //随机飞行动画延时
            delaytime += Random.Range(0.01f, 0.03f);
        }

        // The last gold to fly destroys the gold children and invokes onCallBack when it lands.
        GameSound.Instance.Play("21_Gold", 1f, false, SoundType.Type_Sound);
    }

    void OnPoolGoldFlyEnd()
    {
        // Walks children from the last index down, destroying each, which also takes coins of any
        // newer pool under this transform.
        for (int j = transform.childCount - 1; j >= 0; j--)
            GameObject.Destroy(transform.GetChild(j).gameObject);
        if (onCallBack != null)
            onCallBack();
    }

    void OnGoldFlyEnd(ArrayList Coins1)
    {
        // Clears only the chips of the list this flight was built from, then fires the shared
        // callback, which belongs to whichever flight set it last.
        ClearChips1(Coins1);
        if (onCallBack != null)
            onCallBack();
    }

    //金币飞行开始回调
    void OnGoldFlyStrat()
    {
    }

    //金币飞行结束回调
    void OnCoinFlyEnd()
    {
        // Empties the shared Coins list through ClearChips, which also resets isCreatCoin, before
        // firing the callback.
        ClearChips();
        if (onCallBack != null)
            onCallBack();
    }

    //金币飞行开始回调
    void OnCoinFlyStart()
    {
    }
}
