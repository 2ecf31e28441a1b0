using UnityEngine;

/// <summary>
/// The round's result popup (prefab "BlackJackResultView") of all three rooms: one of its
/// win / lose / push pictures is shown for showTime seconds. The callers play the sound.
/// </summary>
public class BJackResultView : MonoBehaviour
{
    public GameObject victory;
    public GameObject failure;
    public GameObject dogfall;
    public float showTime = 2.5f;

    public void Initialize()
    {
        CancelInvoke("HideResult");
        HideResult();
    }

    public void ShowResult(GameResultType type)
    {
        CancelInvoke("HideResult");
        victory.SetActive(type == GameResultType.Victory);
        failure.SetActive(type == GameResultType.Failure);
        dogfall.SetActive(type == GameResultType.Dogfall);
        Invoke("HideResult", showTime);
    }

    private void HideResult()
    {
        victory.SetActive(false);
        failure.SetActive(false);
        dogfall.SetActive(false);
    }
}
