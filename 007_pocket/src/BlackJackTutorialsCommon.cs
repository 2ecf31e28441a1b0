/*
 * Holds the pieces shared by every tutorial step: a rule button that opens a popup, and a
 * countdown label. Awake fills the localized texts, finds the CountDown child and RuleView's Bg,
 * and hides the rule parts with Bg scaled to zero. Start wires the press handlers and hides the
 * countdown. The manager toggles the rule button per step, and StartCountDown runs a one-second
 * timer that ends in a callback.
 */
using UnityEngine;
using DG.Tweening;

public class BlackJackTutorialsCommon : MonoBehaviour
{
    public GameObject Rule;
    public GameObject RuleView;
    public UILabel Uilabel1;
    public UILabel Uilabel2;

    Transform Content;
    UISprite Mask;
    GameObject CountDown;
    UILabel CountDownLab;

    public delegate void OnTimeOutCallBack();

    private void Awake()
    {
        Uilabel1.text = LauguageMgr.GetInstance().ShowText("00219_RuleLabel");
        Uilabel2.text = LauguageMgr.GetInstance().ShowText("00220_Rule");

        CountDown = transform.Find("CountDown").gameObject;
        CountDownLab = transform.Find("CountDown").GetComponent<UILabel>();
        CountDownLab.text = LauguageMgr.GetInstance().ShowText("00221_TimeUp");

        Rule.SetActive(false);
        Content = RuleView.transform.Find("Bg");

        RuleView.SetActive(false);

        // Bg starts at zero scale so that the first SetShowRule(true) grows it out of nothing.
        Content.localScale = Vector3.zero;
    }
    public void SetRuleBtShow(bool isShow)
    {
        Rule.SetActive(isShow);
    }
    void Start()
    {
        // Neither press handler reads state, so pressing and releasing both call SetShowRule with
        // the same value.
        UIEventListener.Get(Rule).onPress = OnRulePress;
        UIEventListener.Get(RuleView.transform.Find("Bg").gameObject).onPress = OnRuleClose;
        SetCountDown(false);
    }

    void OnRuleClose(GameObject go, bool state)
    {
        SetShowRule(false);
    }

    void OnRulePress(GameObject go, bool state)
    {
        SetShowRule(true);
    }

    void SetShowRule(bool isShow)
    {
        // RuleView is activated only the first time; closing leaves it active and only shrinks Bg,
        // so a later show needs just the scale tween.
        if (!RuleView.activeSelf && isShow)
        {
            RuleView.SetActive(true);
        }
        if (isShow)
        {
            Content.DOScale(Vector3.one, 0.3f);
            RuleView.transform.DOScale(Vector3.one, 0.3f);
        }
        else
        {
            Content.DOScale(Vector3.zero, 0.3f);
        }
    }
    void SubTransTweenAlpha(Transform subTrans, float from, float to, float delay = 0f)
    {
        // An existing TweenAlpha is reused, so repeated calls don't stack components on the same
        // object.
        TweenAlpha tween = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        tween.from = from;
        tween.to = to;
        tween.delay = delay;
        tween.duration = 0.5f;
        tween.method = UITweener.Method.EaseOut;
        tween.PlayForward();
    }

    public void SetCountDown(bool isShow)
    {
        CountDown.SetActive(isShow);
    }

    public void StartCountDown(OnTimeOutCallBack callBack)
    {
        SetCountDown(true);
        string callerKey = "BlackJackTutorialss";
        // Unregistering under the fixed key first lets a second StartCountDown replace the earlier
        // timer instead of running beside it.
        GameTimer.GetInstance().UnRegister(callerKey);
        int TotalCount = 6;
        // Ticks every 1000 ms, 7 times in all; the labels read 6 down to 0 and callBack fires on
        // the seventh tick.
        GameTimer.GetInstance().Register(callerKey, 1000, TotalCount + 1, delegate (int count, float millisecond)
        {
            // TotalCount is captured by the closure and shared across ticks, so each tick sees the
            // value the previous tick left.
            CountDownLab.text = LauguageMgr.GetInstance().ShowText("00068_CountDownLab")+(TotalCount--).ToString();
            if (TotalCount<0)
            {
                SetCountDown(false);
                if(callBack!=null)
                {
                    callBack();
                }
            }
        });
    }
}
