using UnityEngine;
using pocket.orange.com;

/// <summary>
/// Black jack tutorials question1.
/// </summary>
public class BlackJackTutorialsQuestion1 : MonoBehaviour {
    public GameObject tips1;
    public GameObject tips2;
    public GameObject btn_a;
    public GameObject btn_b;

    public UILabel Uilabel1;

    public GameObject Poker1;
    public GameObject Poker2;
    public GameObject Poker3;

    public UILabel btn_aLabel;
    public UILabel btn_bLabel;

    /// <summary>The question's step, and the answer number and step its right answer opens.</summary>
    protected virtual TutorialNewStep QuestionStep { get { return TutorialNewStep.TutorialNewStep_12_BlackJack_Question1; } }
    protected virtual int AnswerNumber { get { return 1; } }
    protected virtual TutorialNewStep AnswerStep { get { return TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1; } }

    // Use this for initialization
    void Start () {
        Uilabel1.text = LauguageMgr.GetInstance().ShowText("00222_Question");

        btn_aLabel.text = LauguageMgr.GetInstance().ShowText("00225_Answer1");
        btn_bLabel.text = LauguageMgr.GetInstance().ShowText("00226_Answer2");

        // The hint text is filled in now while the hint stays hidden until a wrong answer.
        tips2.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00420_TutorialTips");
        tips1.SetActive (false);
        tips2.SetActive (false);

        Poker1.SetActive (true);
        Poker2.SetActive (false);
        Poker3.SetActive (false);

        // Assigning onClick replaces any earlier handler on these buttons rather than adding to
        // it.
        UIEventListener.Get(btn_a).onClick = OnBtPress;
        UIEventListener.Get(btn_b).onClick = OnBtPress;

        TutorialManager.GetInstance().PlayTutorialAutioBlackJack (QuestionStep);

    }

    /// <summary>
    /// Both buttons share this handler, so the sender decides the outcome; btn_a is the correct
    /// answer, and any other sender does nothing.
    /// </summary>
    private void OnBtPress(GameObject go)
    {
        if (go == btn_a) {
            AnswerRight (true);
        } else if (go == btn_b) {
            AnswerRight (false);
            TutorialManager.GetInstance().PlayTutorialAutioBlackJack (TutorialNewStep.TutorialNewStep_AnswerWrong);
        }
    }
        
    /// <summary>
    /// Despite its name, this handles both answers: true records the answer number and moves the
    /// tutorial to the answer step, false only shows the hint and leaves the quiz open for another
    /// try.
    /// </summary>
    private void AnswerRight(bool isRight)
    {
        if(isRight)
        {
            TutorialManager.GetInstance ().BlackJackAnswerNumber = AnswerNumber;
            TutorialManager.GetInstance().ShowTutorialBlackJack (AnswerStep);
        }
        else 
        {
            tips2.SetActive(true);
        }
    }
}
