/*
 * Shows the player's own chip counts for a blackjack seat. On Start it fills the instruction label
 * with localized text and calls Rest, which hides the insurance and right-hand total groups.
 * SplitChipsAllCount then slides the left and right totals apart over 0.3 seconds, and the right
 * group is shown only when its tween finishes.
 */
using UnityEngine;
using DG.Tweening;

public class BJackClassicalChipsInfoOwnView : MonoBehaviour {

    public GameObject Chips13Go;
    public GameObject ChipsAdd13Go;
    public GameObject ChipsMinus13Go;
    public UILabel ChipsAdd13Count;
    public UILabel ChipsMinus13Count;

    public GameObject ChipsAllLeftGo;
    public UILabel ChipsAllLeftCount;
    public GameObject ChipsAllRightGo;
    public UILabel ChipsAllRightCount;

    public GameObject InsuranceChipsGo;
    public UILabel InsuranceChipsCount;

    public UILabel InstructionLabel;

    private Tweener _curMoveTweener;

    void Start()
    {
        InstructionLabel.text = LauguageMgr.GetInstance().ShowText("00525_Bet13Instruction");
        Rest();
    }

    public void Rest()
    {
        InsuranceChipsGo.SetActive(false);
        ChipsAllRightGo.SetActive(false);
        ChipsAllLeftGo.transform.position = new Vector3(0, ChipsAllRightGo.transform.position.y, 0);
        ChipsAllRightGo.transform.position = new Vector3(0, ChipsAllRightGo.transform.position.y, 0);
    }

    public void SplitChipsAllCount()
    {
        ChipsAllLeftGo.transform.DOLocalMoveX(-62, 0.3f);
        // Only the right-hand tween is kept and given a completion callback, so the right group
        // appears after the move ends, not when it starts.
        _curMoveTweener = ChipsAllRightGo.transform.DOLocalMoveX(62, 0.3f).SetEase(Ease.OutQuart).OnComplete(MoveTweenCompleted);
    }

    void MoveTweenCompleted()
    {
        // The stored reference is dropped once the tween has finished.
        _curMoveTweener = null;
        ChipsAllRightGo.SetActive(true);
    }
}
