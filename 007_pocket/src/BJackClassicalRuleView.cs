/*
 * Shows the localized rules popup with a scale-in and scale-out tween. Init must run before the
 * panel is used: it hides the backdrop mask and routes both the confirm button and the mask to
 * ClosePanel. Opening activates the object, waits for the stored delay, plays a sound and scales
 * root to full size, and turns the mask on only when that tween completes. Closing plays a sound,
 * shrinks root to zero and then deactivates the mask and the whole object.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using DG.Tweening;
using System.Collections;
using pocket.orange.com;
public class BJackClassicalRuleView : MonoBehaviour
{
    public GameObject ConfirmButton;
    public Animation _animation;
    public GameObject mask;
    public GameObject root;

    public UILabel Content1;
    public UILabel Content2;
    public UILabel Content3;
    public UILabel Content4;
    public UILabel Tips;

    public UILabel TitleLabel0;
    public UILabel TitleLabel1;
    public UILabel TitleLabel2;
    public UILabel TitleLabel3;
    public UILabel OKLabel;

    public UILabel OtherLabel1;
    public UILabel OtherLabel2;
    public UILabel OtherLabel3;
    public UILabel OtherLabel4;
    public UILabel OtherLabel5;
    public UILabel OtherLabel6;
    public UILabel OtherLabel7;

    Tweener openTweener;
    Tweener closeTweener;

    /// <summary>
    /// Starts at 0. Once OpenPanelFirst sets it to 2, every later OpenPanel also waits 2 seconds,
    /// because nothing resets it.
    /// </summary>
    float delay;

    // Use this for initialization
    void Start()
    {
        // Start fills the texts on the first frame the object is active, so the labels are filled
        // in no earlier than the first open.
        Content1.text = LauguageMgr.GetInstance().ShowText("00578_BJC_RuleContent1");
        Content2.text = LauguageMgr.GetInstance().ShowText("00579_BJC_RuleContent2");
        Content3.text = LauguageMgr.GetInstance().ShowText("00580_BJC_RuleContent3");
        Content4.text = LauguageMgr.GetInstance().ShowText("00581_BJC_RuleContent4");
        Tips.text = LauguageMgr.GetInstance().ShowText("00582_BJC_RuleContent5");

        TitleLabel0.text = LauguageMgr.GetInstance().ShowText("00710_Rule");
        TitleLabel1.text = LauguageMgr.GetInstance().ShowText("00711_Rule");
        TitleLabel2.text = LauguageMgr.GetInstance().ShowText("00712_Rule");
        TitleLabel3.text = LauguageMgr.GetInstance().ShowText("00713_Rule");
        OKLabel.text = LauguageMgr.GetInstance().ShowText("00705_crazyRule");
        OtherLabel1.text = LauguageMgr.GetInstance().ShowText("00714_Rule");
        OtherLabel2.text = LauguageMgr.GetInstance().ShowText("00715_Rule");
        OtherLabel3.text = LauguageMgr.GetInstance().ShowText("00716_Rule");
        OtherLabel4.text = LauguageMgr.GetInstance().ShowText("00717_Rule");
        OtherLabel5.text = LauguageMgr.GetInstance().ShowText("00718_Rule");
        OtherLabel6.text = LauguageMgr.GetInstance().ShowText("00719_Rule");
        OtherLabel7.text = LauguageMgr.GetInstance().ShowText("00720_Rule");
    }

    public void Init()
    {
        mask.SetActive(false);
        UIEventListener.Get(ConfirmButton).onClick = ClosePanel;
        UIEventListener.Get(mask).onClick = ClosePanel;
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        StartCoroutine(OpenPanelAnim(delay));
        
    }

    public void OpenPanelFirst()
    {
        gameObject.SetActive(true);
        delay = 2;
        StartCoroutine(OpenPanelAnim(delay));

    }

    void Open()
    {
        // The backdrop becomes clickable only after the scale-in ends, so a tap on it can close
        // the panel only once the panel is fully open.
        mask.SetActive(true);
    }

    public void ClosePanel(GameObject go)
    {
        ClosePanelAnim();
    }

    public void Close()
    {
        mask.SetActive(false);
        gameObject.SetActive(false);
    }

    IEnumerator OpenPanelAnim(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        GameSound.Instance.Play("OpenPanel1", 1f, false, SoundType.Type_Sound, false, false);
        // Tweens root from its current scale up to 1 in 0.27 seconds; after a close, that starting
        // scale is zero.
        openTweener = root.transform.DOScale(Vector3.one, 0.27f).SetEase(Ease.OutQuart).OnComplete(Open);
    }

    void ClosePanelAnim()
    {
        GameSound.Instance.Play("ClosePanel1", 1f, false, SoundType.Type_Sound, false, false);
        // Deactivation waits in OnComplete, so the object stays active until the 0.17-second
        // shrink has finished.
        closeTweener = root.transform.DOScale(Vector3.zero, 0.17f).SetEase(Ease.OutQuart).OnComplete(Close);
    }
}
