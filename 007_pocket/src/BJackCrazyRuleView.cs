using UnityEngine;
using DG.Tweening;
using pocket.orange.com;

/// <summary>
/// Rules panel of the crazy room (prefab "BJackCrazyRuleView", made with the room, hidden until
/// the menu's rules item opens it): the root scales in, the close button or the mask closes it.
/// </summary>
public class BJackCrazyRuleView : MonoBehaviour
{
    public GameObject root;
    public GameObject mask;
    public GameObject CloseBtn;
    public UILabel TitleLabel;
    public UILabel Content;

    private static readonly string[] RuleKeys = { "00714_Rule", "00715_Rule", "00716_Rule", "00717_Rule", "00718_Rule", "00719_Rule", "00720_Rule" };

    void Awake()
    {
        UIEventListener.Get(CloseBtn).onClick = ClosePanel;
        UIEventListener.Get(mask).onClick = ClosePanel;
        gameObject.SetActive(false);
    }

    void Start()
    {
        TitleLabel.text = LauguageMgr.GetInstance().ShowText("00124_Patterns");
        string text = string.Empty;
        foreach (string key in RuleKeys)
        {
            text += (text.Length > 0 ? "\n" : string.Empty) + LauguageMgr.GetInstance().ShowText(key);
        }
        Content.text = text;
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
        GameSound.Instance.Play("OpenPanel1", 1f, false, SoundType.Type_Sound, false, false);
        root.transform.localScale = Vector3.zero;
        root.transform.DOScale(Vector3.one, 0.27f).SetEase(Ease.OutQuart);
    }

    void ClosePanel(GameObject go)
    {
        GameSound.Instance.Play("ClosePanel1", 1f, false, SoundType.Type_Sound, false, false);
        root.transform.DOScale(Vector3.zero, 0.17f).SetEase(Ease.OutQuart).OnComplete(() => gameObject.SetActive(false));
    }
}
