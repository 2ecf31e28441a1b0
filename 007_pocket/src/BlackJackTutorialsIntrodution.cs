/*
 * Walks the player through the blackjack introduction pages with a single OK button. The button's
 * parent is hidden on each page and shown again after a delay. Start sets the localized labels,
 * plays the first narration and schedules three sound effects at fixed times. OnOk finds the
 * active page to move from page 1 to 2 to 3, and from page 3 asks TutorialManager for the first
 * question.
 */
using UnityEngine;
using System.Collections;
using pocket.orange.com;

public class BlackJackTutorialsIntrodution : MonoBehaviour
{

    public GameObject Page1;
    public GameObject Page2;
    public GameObject Page3;
    public GameObject Page4;
    public GameObject Bt_Ok;
    public UILabel Uilabel1;
    public UILabel Uilabel2;
    public UILabel Uilabel3;
    public UILabel Uilabel4;
    // Use this for initialization
    private void Awake()
    {
        Page1.SetActive(true);
        Page2.SetActive(false);
        Page3.SetActive(false);
        // Confirm stays hidden until delayShowConfirm reveals it five seconds after Start, so the
        // first page can't be skipped at once.
        HideConfirm();
    }
    void Start()
    {
        Uilabel1.text = LauguageMgr.GetInstance().ShowText("00213_Uilabel1");
        Uilabel2.text = LauguageMgr.GetInstance().ShowText("00214_Uilabel2");
        Uilabel3.text = LauguageMgr.GetInstance().ShowText("00215_Uilabel3");
        Uilabel4.text = LauguageMgr.GetInstance().ShowText("00399_TutorialIntrodutionTip");
        UIEventListener.Get(Bt_Ok).onClick = OnOk;
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_BlackJack_Introduce1);
        StartCoroutine(delayShowConfirm(5f));
        StartCoroutine(delayPlaySound(6.33f, "21_Win"));
        StartCoroutine(delayPlaySound(10.26f, "Luck25BombPoint"));
        StartCoroutine(delayPlaySound(11.31f, "21_Win"));
    }

    void OnOk(GameObject go)
    {
        // Checks run in page order; when neither page 1 nor page 2 is active, the press counts as
        // finishing page 3.
        if (Page1.activeSelf)
        {
            Page1.SetActive(false);
            Page2.SetActive(true);
            Page3.SetActive(false);
            // Hiding before each new delay means OK can't be pressed again until that page's wait
            // (4 s here, 2 s on page 3) has passed.
            HideConfirm();
            StartCoroutine(delayShowConfirm(4f));
        }
        else if (Page2.activeSelf)
        {
            Page1.SetActive(false);
            Page2.SetActive(false);
            Page3.SetActive(true);
            HideConfirm();
            StartCoroutine(delayShowConfirm(2f));
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_BlackJack_Introduce2);
        }
        else
        {
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_12_BlackJack_Question1);
        }
    }

    IEnumerator delayShowConfirm(float delay)
    {
        yield return new WaitForSeconds(delay);
        // The parent is toggled rather than the button, so hiding also covers anything placed
        // beside the button under that parent.
        Bt_Ok.transform.parent.gameObject.SetActive(true);
    }

    IEnumerator delayPlaySound(float delay, string name)
    {
        yield return new WaitForSeconds(delay);
        // Each effect plays at volume argument 0.1, timed from Start, regardless of which page is
        // showing.
        GameSound.Instance.Play(name, 0.1f);
    }

    IEnumerator delayPlayAudio(float delay, TutorialNewStep step)
    {
        yield return new WaitForSeconds(delay);
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(step);
    }

    void HideConfirm()
    {
        Bt_Ok.transform.parent.gameObject.SetActive(false);
    }
}
