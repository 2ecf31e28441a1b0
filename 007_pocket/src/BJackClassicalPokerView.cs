/*
 * Holds one seat's card area and hides its overlays. Close deactivates the bomb sprite, the
 * current and result point displays, the full-point effect and the highlight, and leaves the cards
 * and PokerMask as they are. SetPokerMaskEnable switches the mask child of each card view in
 * pokersList.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;

public class BJackClassicalPokerView : MonoBehaviour
{

    public GameObject pokersObj;
    public GameObject pokersResultObj;
    public GameObject pokersOpenBombSp;
    public GameObject pokersResultPointObj;
    public GameObject pokerNowPointObj;
    public UILabel pokerNowPointLab;
    public GameObject FullPointEffect;
    public UILabel pokersResultPointLab;
    public List<BlackJackPokersView> pokersList = new List<BlackJackPokersView>();
    public GameObject PokerHighLight;
    public GameObject PokerMask;

    public int playerIndex;

    public UIGrid _pokerGrid;

    public void Close()
    {
        pokersOpenBombSp.SetActive(false);
        pokerNowPointObj.SetActive(false);
        pokersResultPointObj.SetActive(false);
        FullPointEffect.SetActive(false);
        PokerHighLight.SetActive(false);
    }
    public void SetPokerMaskEnable(bool enabel) 
    {
        // With no cards there is nothing to mask, so the method returns at once.
        if(pokersList.Count <= 0)
            return;
        for(int i = 0;i<pokersList.Count;i++) 
        {
            BlackJackPokersView temp = pokersList[i];
            temp.mask.SetActive(enabel);
        }
    }

}
