/*
 * Splits an amount into chip objects, largest values first, copying the chip templates found among
 * this object's children and tracking every copy so Clear can destroy them. It also collects,
 * destroys and totals the chips under a given object. FlyChipsParent is set to this object in
 * Awake, and GetAllChipInObj searches it for chips still flying toward a target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pocket.orange.com;

public class BJackCrazyChipsManager : MonoBehaviour
{

    /// <summary>
    /// Static, so the most recently awoken manager is the one every caller sees.
    /// </summary>
    public static GameObject FlyChipsParent;

    /// <summary>
    /// Built once by InitDic; ChipValue must be unique among the children, since Dictionary.Add
    /// throws on a duplicate key.
    /// </summary>
    private Dictionary<int, BJackClassicalChip> ChipPrefabDic;

    /// <summary>
    /// Chip values in descending order, so CreateChips tries the largest first.
    /// </summary>
    private List<int> ChipValueList = new List<int>();
    /// <summary>
    /// Every chip Create has instantiated, kept for Clear.
    /// </summary>
    private List<BJackClassicalChip> GcList = new List<BJackClassicalChip>();

    void InitDic()
    {
        if (ChipPrefabDic == null)
        {
            ChipPrefabDic = new Dictionary<int, BJackClassicalChip>();
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform chip = transform.GetChild(i);
                BJackClassicalChip comp = chip.GetComponent<BJackClassicalChip>();
                if (null != comp)
                {
                    ChipPrefabDic.Add(comp.ChipValue, comp);
                }
            }

            ChipValueList.Clear();
            foreach (var item in ChipPrefabDic)
            {
                ChipValueList.Add(item.Key);
            }
            // Returns -1 when a > b, giving descending order, e.g. 10, 1000, 100 becomes 1000,
            // 100, 10.
            ChipValueList.Sort(delegate(int a, int b)
               {
                   if (a > b)
                       return -1;
                   else if (a < b)
                       return 1;
                   else
                       return 0;
               });
        }
    }

    void Awake()
    {
        FlyChipsParent = gameObject;
        InitDic();
    }

    void OnDestroy()
    {
        Clear();
    }

    public List<BJackClassicalChip> CreateChips(long coin, Transform parent, float minRotate = 0, float maxRotate = 0)
    {
        List<BJackClassicalChip> list = new List<BJackClassicalChip>();
        if (coin <= 0)
        {
            return list;
        }
        // Greedy split: with values 1000, 100, 10 and coin 2350 this makes two 1000s, three 100s
        // and five 10s; a remainder below the smallest value gets no chip.
        long exCoin = coin;
        foreach (var item in ChipValueList)
        {
            long chipCount = exCoin / item;
            exCoin = exCoin % item;
            if (chipCount > 0)
            {
                Create(item, chipCount, ref list, parent, minRotate, maxRotate);
            }
        }

        return list;
    }

    private void Create(int chipValue, long chipCount, ref List<BJackClassicalChip> list, Transform parent, float minRotate = 0, float maxRotate = 0)
    {
        if (chipCount <= 0)
        {
            return;
        }
        if (ChipPrefabDic.ContainsKey(chipValue))
        {
            // Each chip is a fresh copy of the child template, placed at the parent's origin with
            // a random z rotation between minRotate and maxRotate.
            for (int i = 0; i < chipCount; i++)
            {
                BJackClassicalChip chip = GameObject.Instantiate(ChipPrefabDic[chipValue]) as BJackClassicalChip;
                chip.gameObject.SetActive(true);
                chip.transform.parent = parent;
                chip.transform.localScale =Vector3.one*0.7f;
                chip.transform.localPosition = Vector3.zero;
                chip.transform.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(minRotate, maxRotate));
                chip.ChipValue = chipValue;
                list.Add(chip);
                GcList.Add(chip);
            }
        }
    }

    public void Clear()
    {
        foreach (var item in GcList)
        {
            // Chips already destroyed elsewhere, e.g. by DestroyChipList, compare equal to null in
            // Unity and are skipped.
            if (item != null)
            {
                if (item.gameObject!=null)
                {
                    GameObject.Destroy(item.gameObject);
                }
                
            }
        }

        GcList.Clear();
    }
    /// <summary>
    /// 获取当前节点下的所有筹码
    /// </summary>
    /// <param name="includeFlying">是否包含飞行中的筹码</param>
    public List<BJackClassicalChip> GetAllChipInObj(GameObject obj, bool includeFlying = false)
    {
        List<BJackClassicalChip> list = new List<BJackClassicalChip>();
        BJackClassicalChip[] chips = obj.GetComponentsInChildren<BJackClassicalChip>();
        if (chips != null && chips.Length > 0)
        {
            list.AddRange(chips);
        }
        if (includeFlying)
        {
            chips = FlyChipsParent.GetComponentsInChildren<BJackClassicalChip>();

            if (chips != null && chips.Length > 0)
            {
                foreach (var chip in chips)
                {
                    // A flying chip counts only when its target parent is obj itself, not one of
                    // obj's children.
                    if (chip.GetTargetParent() == obj.transform)
                    {
                        list.Add(chip);
                    }
                }
            }
        }
        return list;
    }

    public void DestroyChipUnderObj(GameObject obj)
    {
        // Chips still flying toward obj are not included here.
        List<BJackClassicalChip> list = GetAllChipInObj(obj);
        DestroyChipList(list);
    }

    public void DestroyChipList(List<BJackClassicalChip> list)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i] != null)
                GameObject.Destroy(list[i].gameObject);
        }
    }

    public int CalculateTotalValue(List<BJackClassicalChip> list)
    {
        // Null entries are skipped; the sum is kept as an int.
        int ret = 0;
        foreach (var item in list)
        {
            if(item!=null)
                ret += item.ChipValue;
        }
        return ret;
    }
}
