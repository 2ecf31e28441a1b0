/*
 * Puts the given text on the label, then destroys its own game object after a timer registered for
 * that many seconds (converted to milliseconds) with count 1.
 */
using UnityEngine;
using pocket.orange.com;


public class LevelUpTips : MonoBehaviour {
    public UILabel TipsLabel;
    public void ShowTips(string content, float second)
    {
        TipsLabel.text = content;
        GameTimer.GetInstance().Register(GetType().Name + "_Timer", second * 1000, 1, (count, ms) =>
        {
            Destroy(gameObject);
        });
    }
}
