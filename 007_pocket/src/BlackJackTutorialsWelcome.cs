using UnityEngine;
using pocket.orange.com;

/// <summary>
/// The welcome page (step 10): its OK button moves on to the introduction pages.
/// </summary>
public class BlackJackTutorialsWelcome : MonoBehaviour
{
    public GameObject Bt_Ok;
    public UILabel Uilabel1;

    void Start()
    {
        Uilabel1.text = LauguageMgr.GetInstance().ShowText("00213_Uilabel1");
        UIEventListener.Get(Bt_Ok).onClick = OnOk;
        TutorialManager.GetInstance().PlayTutorialAutioBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
    }

    void OnOk(GameObject go)
    {
        TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_11_BlackJack_Introduce_Begin);
    }
}
