/*
 * Shows the blackjack tutorial's answer screen and claims the tutorial reward from the server.
 * Start reads TutorialManager's BlackJackAnswerNumber: for 1 it plays the first answer narration
 * and reveals Continue after two seconds, and for 2 the second narration and Enter Game; for any
 * other value neither button appears. Both buttons share OnBtOk, and GetReward runs on each Start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using pocket.orange.com;

public class BlackJackTutorialsAnswer : MonoBehaviour
{
    public UILabel GoldCountLab;
    public GameObject Bt_Continue;
    public GameObject Bt_EnterGame;
    bool isGetReward = false;
    int ctn;
    long addMoney;
    long money;
    private void Awake()
    {
        // Both buttons stay hidden until a delay coroutine started in Start reveals the one for
        // the current answer, so neither can be clicked in the first two seconds.
        Bt_Continue.SetActive(false);
        Bt_EnterGame.SetActive(false);
        UIEventListener.Get(Bt_Continue).onClick = OnBtOk;
        UIEventListener.Get(Bt_EnterGame).onClick = OnBtOk;
    }
    private void Start()
    {
        Bt_EnterGame.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00218_GoToGame");
        if (TutorialManager.GetInstance().BlackJackAnswerNumber == 1)
        {
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1);
            StartCoroutine(delayShowContinue(2f));
        }
        else if (TutorialManager.GetInstance().BlackJackAnswerNumber == 2)
        {
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2);
            StartCoroutine(delayShowEnterGame(2f));
        }
        GetReward();
    }

    IEnumerator delayShowContinue(float delay)
    {
        yield return new WaitForSeconds(delay);
        Bt_Continue.SetActive(true);
    }

    IEnumerator delayShowEnterGame(float delay)
    {
        yield return new WaitForSeconds(delay);
        Bt_EnterGame.SetActive(true);
    }

    void OnBtOk(GameObject go)
    {
        // The clicked object tells the two buttons apart, since both route their click here.
        if (go == Bt_Continue)
        {
            // Continue is only revealed after the first answer, so it leads on to the second
            // question step.
            TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_14_BlackJack_Question2);
        }
        else if (go == Bt_EnterGame)
        {
            // Enter Game sets the tutorial flag, forces the blackjack game open and stops the
            // narration, then closes the tutorial screens two seconds later.
            GameInfo.Instance().isOnTutorial = true;
            TutorialManager.GetInstance().OpenTutorialBlackJackForce();
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_StopAudio);
            StartCoroutine(delayCloseTutorials(2f));
        }
    }

    IEnumerator delayCloseTutorials(float delay)
    {
        yield return new WaitForSeconds(delay);
        TutorialManager.GetInstance().CloseTutorialsBlackJack(true);
    }

    IEnumerator delayPlayAudio(float delay, TutorialNewStep step)
    {
        yield return new WaitForSeconds(delay);
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(step);
    }

    void GetReward()
    {
        // The callback's parameters shadow the fields of the same names, so the reply is used only
        // inside this delegate.
        GameSvrLogic.Instance().TutorialReward(delegate(bool isGetReward, int ctn, long addMoney, long money)
        {
            Log.D(ELogTag.Task, "新手引导：isGetReward:" + isGetReward.ToString() + "ctn:" + ctn.ToString() + "addMoney:" + addMoney + "money:" + money.ToString());
            // The added amount is shown and the new balance dispatched only when the reward was
            // granted and ctn is at most 3; for example, isGetReward true with ctn 4 shows the
            // 00210_Label2 text and leaves the balance alone.
            if (isGetReward && ctn <= 3)
            {
                GoldCountLab.text = addMoney.ToString();
                DataReader.GetInstance().GetSignal<UpdateMainPlayerMoney_Signal>().Dispatch(money);
            }
            else
            {
                GoldCountLab.text = LauguageMgr.GetInstance().ShowText("00210_Label2");
            }
        });
    }
}
