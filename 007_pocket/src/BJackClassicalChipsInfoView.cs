/*
 * Holds the chip-count widgets for a blackjack seat, and on Start calls Rest, which hides the
 * insurance chip group.
 */
using UnityEngine;

public class BJackClassicalChipsInfoView : MonoBehaviour {

    public GameObject Chips13Go;
    public GameObject ChipsAdd13Go;
    public GameObject ChipsMinus13Go;
    public UILabel ChipsAdd13Count;
    public UILabel ChipsMinus13Count;

    public GameObject ChipsAllGo;
    public UILabel ChipsAllCount;

    public GameObject InsuranceChipsGo;
    public UILabel InsuranceChipsCount;

    void Start()
    {
        Rest();
    }

    public void Rest()
    {
        InsuranceChipsGo.SetActive(false);
    }
}
