/*
 * Shows the award pot on the table as a rolling digit counter. SetCurPotValue starts a looping
 * wheel sound and sets the reel target. The finish callback set up in Start stops that sound once
 * every reel has stopped. A click on the background dispatches SignalOpenAwardPotDetail.
 */
using pocket.orange.com;
using UnityEngine;

public class BJackCrazyAwardPotView : MonoBehaviour
{
    public UILabel Title;
    public GameObject BG;
    public BJackCrazyEndlessScrollView EndlessView;
    public strange.extensions.signal.impl.Signal SignalOpenAwardPotDetail = new strange.extensions.signal.impl.Signal();


    void Start()
    {
        Title.text = LauguageMgr.GetInstance().ShowText("00635_AwardPot");
        UIEventListener.Get(BG).onClick = OnClosePotView;
        // Only the finish callback stops the looping sound that SetCurPotValue starts.
        EndlessView.SetFinishCallback(OnFinishRoll);
    }

    private void OnClosePotView(GameObject go)
    {
        SignalOpenAwardPotDetail.Dispatch();
    }

    public void SetCurPotValue(long v)
    {
        // The sound keeps looping until OnFinishRoll, so it lasts exactly as long as the reels are
        // rolling.
        GameSound.Instance.Play("WheelRotate", 2, true, SoundType.Type_Sound, true, true);
        EndlessView.SetTargetValue(v);
    }

    private void OnFinishRoll(long curVal)
    {
        GameSound.Instance.StopSound("WheelRotate");
    }
}
