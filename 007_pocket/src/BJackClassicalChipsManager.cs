/*
 * Turns a coin amount into chip objects by taking the largest denominations first, and
 * instantiates copies of each chip prefab under a given parent. Every chip made this way is
 * recorded in GcList, so Clear, which also runs from OnDestroy, can destroy them all. Awake
 * registers this GameObject as the static FlyChipsParent and builds the value-to-prefab map.
 * CreateChips depends on the value list that Awake sorts. Further helpers collect the chips under
 * an object, optionally adding chips in flight toward it, and can destroy a chip list or sum its
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 筹码生成
/// </summary>
public class BJackClassicalChipsManager : MonoBehaviour {
    /// <summary>
    /// 飞行筹码的父节点，用于销毁检测
    /// </summary>
    public static GameObject FlyChipsParent;
    // 1/50/100金币筹码
    public BJackClassicalChip chip_1_gren;
    public BJackClassicalChip chip_50_gren;
    public BJackClassicalChip chip_100_gren;
    // 200/500金币筹码
    public BJackClassicalChip chip_200_blue;
    public BJackClassicalChip chip_500_blue;
    //1000金币筹码
    public BJackClassicalChip chip_1000_purple;
    //2000金币筹码
    public BJackClassicalChip chip_2000_red;
    // 5000金币筹码
    public BJackClassicalChip chip_5000_golden;
    // 1万-1000万金币筹码
    public BJackClassicalChip chip_10000_golden;
    public BJackClassicalChip chip_20000_golden;
    public BJackClassicalChip chip_50000_golden;
    public BJackClassicalChip chip_100000_golden;
    public BJackClassicalChip chip_200000_golden;
    public BJackClassicalChip chip_500000_golden;
    public BJackClassicalChip chip_1000000_golden;
    /// <summary>
    /// Maps each denomination to the prefab it is cloned from. It stays null until InitDic runs.
    /// </summary>
    Dictionary<int, BJackClassicalChip> ChipPrefabDic;
    /// <summary>
    /// Holds the denominations from largest to smallest. CreateChips walks this list in order, so
    /// while it is empty every amount yields no chips.
    /// </summary>
    List<int> ChipValueList = new List<int>();

    void InitDic()
    {
        // The null check means repeated calls build the map only once.
        if (ChipPrefabDic == null)
        {
            ChipPrefabDic = new Dictionary<int, BJackClassicalChip>();
            ChipPrefabDic.Add(1, chip_1_gren);
            ChipPrefabDic.Add(50, chip_50_gren);
            ChipPrefabDic.Add(100, chip_100_gren);
            ChipPrefabDic.Add(200, chip_200_blue);
            ChipPrefabDic.Add(500, chip_500_blue);
            ChipPrefabDic.Add(1000, chip_1000_purple);
            ChipPrefabDic.Add(2000, chip_2000_red);
            ChipPrefabDic.Add(5000, chip_5000_golden);
            ChipPrefabDic.Add(10000, chip_10000_golden);
            ChipPrefabDic.Add(20000, chip_20000_golden);
            ChipPrefabDic.Add(50000, chip_50000_golden);
            ChipPrefabDic.Add(100000, chip_100000_golden);
            ChipPrefabDic.Add(200000, chip_200000_golden);
            ChipPrefabDic.Add(500000, chip_500000_golden);
            ChipPrefabDic.Add(1000000, chip_1000000_golden);

            ChipValueList.Clear();
            foreach (KeyValuePair<int, BJackClassicalChip> kv in ChipPrefabDic)
            {
                ChipValueList.Add(kv.Key);
            }
            // The comparer sorts in descending order, so the decomposition in CreateChips always
            // tries the largest chip first.
            ChipValueList.Sort((int a, int b) =>
            {
                if (a > b)
                {
                    return -1;
                }
                else if (a < b)
                {
                    return 1;
                }
                else return 0;
            });
        }
    }

    /// <summary>
    /// 筹码的创建池
    /// </summary>
    List<BJackClassicalChip> GcList = new List<BJackClassicalChip>();

    void Awake()
    {
        FlyChipsParent = gameObject;
        InitDic();
    }
    void OnDestroy()
    {
        Clear();
    }

    /// <summary>
    /// 把coin这个数量分解成筹码
    /// </summary>
    public List<BJackClassicalChip> CreateChips(long coin, Transform parent, float minRotate = 0f, float maxRotate = 0f)
    {
        List<BJackClassicalChip> list = new List<BJackClassicalChip>();
        if (coin <= 0)
        {
            return list;
        }
        long leftCoin = coin;
        // Worked example: for 1250 the loop makes 1000 ×1 with 250 left, then 200 ×1 with 50 left,
        // then 50 ×1, giving three chips. The table includes a 1 chip, so the remainder always
        // reaches zero. A large amount can produce many objects, because each chip is a separate
        // instance.
        foreach (var item in ChipValueList)
        {
            long count = leftCoin / item;
            leftCoin = leftCoin % item;
            if (count > 0)
            {
                Create(item, count, ref list, parent, minRotate, maxRotate);
            }
        }
        return list;
    }

    void Create(int chipValue, long chipCount, ref List<BJackClassicalChip> list, Transform parent, float minRotate = 0, float maxRotate = 0)
    {
        if (chipCount <= 0)
        {
            return;
        }
        if (ChipPrefabDic.ContainsKey(chipValue))
        {
            for (int i = 0; i < chipCount; i++)
            {
                // Each chip is its own clone of the prefab. It is set active whatever the prefab's
                // active state is.
                var chip = Instantiate(ChipPrefabDic[chipValue]);
                chip.gameObject.SetActive(true);
                // After reparenting, the local position is set to zero so that every chip starts
                // at the parent's origin.
                chip.transform.parent = parent;
                chip.transform.localScale = Vector3.one * 0.7f;
                chip.transform.localPosition = Vector3.zero;
                // The Z rotation is picked at random in [minRotate, maxRotate]. With the default
                // values of 0 the chips are not rotated.
                chip.transform.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(minRotate, maxRotate));
                chip.ChipValue = chipValue;
                list.Add(chip);
                // Chips destroyed through DestroyChipList stay in GcList until Clear runs.
                GcList.Add(chip);
            }
        }
    }

    /// <summary>
    /// 清除所有筹码
    /// </summary>
    public void Clear()
    {
        foreach (BJackClassicalChip chip in GcList)
        {
            // Unity's overloaded null check treats chips that were already destroyed as null, so
            // those are skipped.
            if (chip != null && chip.gameObject != null)
            {
                Destroy(chip.gameObject);
            }
        }
        GcList.Clear();
    }

    public List<BJackClassicalChip> GetAllChipInObj(GameObject obj, bool includeFlying = false)
    {
        List<BJackClassicalChip> list = new List<BJackClassicalChip>();
        // obj下的所有筹码
        var chips = obj.GetComponentsInChildren<BJackClassicalChip>();
        if (chips != null && chips.Length > 0)
        {
            list.AddRange(chips);
        }
        if (includeFlying)
        {
            // Chips in flight sit under FlyChipsParent, not under obj. They are counted when
            // GetTargetParent returns obj's transform.
            var flyingChips = FlyChipsParent.GetComponentsInChildren<BJackClassicalChip>();
            if (flyingChips != null && flyingChips.Length > 0)
            {
                foreach (var item in flyingChips)
                {
                    if (item.GetTargetParent() == obj.transform)
                    {
                        list.Add(item);
                    }
                }
            }
        }
        return list;
    }

    public void DestroyChipUnderObj(GameObject obj)
    {
        // Chips in flight toward obj are not included here, because includeFlying keeps its
        // default of false.
        var list = GetAllChipInObj(obj);
        DestroyChipList(list);
    }

    public void DestroyChipList(List<BJackClassicalChip> list)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        // The chips are destroyed but not taken out of the list or out of GcList.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i] != null)
            {
                Destroy(list[i].gameObject);
            }
        }
    }

    public int CalculateTotalValue(List<BJackClassicalChip> list)
    {
        // Null entries add nothing. For example, chips worth 1000, 200 and 50 sum to 1250.
        int totalValue = 0;
        foreach (BJackClassicalChip chip in list)
        {
            if(chip != null)
            {
                totalValue += chip.ChipValue;
            }
        }
        return totalValue;
    }
}
