using UnityEngine;
using pocket.orange.com;

/// <summary>
/// A rule text popup (prefab "TextRulePanel", opened by MessageManager.ShowRule): one label and a
/// close button, stacked by PopUpManager.
/// </summary>
public class TextRulePanel : MonoBehaviour
{
    public UILabel RuleLabel;
    public GameObject CloseBtn;
    public GameObject MaskBG;

    public void setRuleLabelText(string text)
    {
        RuleLabel.text = text;
    }

    /// <summary>Stacks the panel above the open popups; with playAnimation it opens with the common zoom clip.</summary>
    public void Show(bool playAnimation)
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
        UIEventListener.Get(MaskBG).onClick = OnCloseBtnClick;
        PopUpManager.GetInstance().AddPopUp(gameObject);
        transform.localScale = Vector3.one;
        gameObject.SetActive(true);
        Animation anim = GetComponent<Animation>();
        if (playAnimation && anim != null)
        {
            anim.PlayQueued("tongyongfangda");
        }
    }

    void OnCloseBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonSelect");
        PopUpManager.GetInstance().RemovePopUp(gameObject);
        Destroy(gameObject);
    }
}
