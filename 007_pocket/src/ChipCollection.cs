/*
 * Maps each chip denomination to its prefab, from 50 up to 1,000,000, for code that needs the chip
 * object for a given value. The dictionary is built lazily on the first GetChipPrefabDic call and
 * then reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipCollection : MonoBehaviour
{
	//chips
	public GameObject chip_50_gren;
	public GameObject chip_100_gren;
	public GameObject chip_200_blue;
	public GameObject chip_500_blue;
	public GameObject chip_1000_purple;
	public GameObject chip_2000_red;
	public GameObject chip_5000_golden;
	public GameObject chip_10000_golden;
	public GameObject chip_20000_golden;
	public GameObject chip_50000_golden;
	public GameObject chip_100000_golden;
	public GameObject chip_200000_golden;
	public GameObject chip_500000_golden;
	public GameObject chip_1000000_golden;

    private Dictionary<int, GameObject > ChipPrefabDic;
    public Dictionary<int, GameObject> GetChipPrefabDic()
    {
        // Built only once. Prefab fields reassigned after the first call are not reflected, and a
        // duplicate key here would throw on Add.
        if (ChipPrefabDic == null)
        {
            ChipPrefabDic = new Dictionary<int, GameObject>();
            ChipPrefabDic.Add(50, chip_50_gren);
            ChipPrefabDic.Add(100, chip_100_gren);
            ChipPrefabDic.Add(200, chip_200_blue);
            ChipPrefabDic.Add(500, chip_500_blue);
            ChipPrefabDic.Add(1000, chip_1000_purple);
            ChipPrefabDic.Add(2000, chip_2000_red);
            ChipPrefabDic.Add(5000, chip_5000_golden);
            ChipPrefabDic.Add(10000, chip_10000_golden);
            // Keys are plain chip values; for example, a lookup of 20000 returns
            // chip_20000_golden.
            ChipPrefabDic.Add(20 * 1000, chip_20000_golden);
            ChipPrefabDic.Add(50 * 1000, chip_50000_golden);
            ChipPrefabDic.Add(100 * 1000, chip_100000_golden);
            ChipPrefabDic.Add(200 * 1000, chip_200000_golden);
            ChipPrefabDic.Add(500 * 1000, chip_500000_golden);
            ChipPrefabDic.Add(1000 * 1000, chip_1000000_golden);
        }
        return ChipPrefabDic;
    }
}
