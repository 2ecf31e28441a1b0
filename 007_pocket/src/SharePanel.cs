/*
 * Popup that shows the title sprite, picture and button text for one share type. It scales in on
 * Open, scales out on Close, and dispatches ShareSignal, which ShareManager listens to, when the
 * share button is pressed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using pocket.orange.com;

public class SharePanel : MonoBehaviour
{
    public GameObject Root;
    public GameObject Mask;
    public UIButton CloseBtn;
    public UISprite TitleSpr;
    public UITexture ContentTexture;
    public UIButton ShareBtn;
    public UILabel ShareLabel;

    public Signal ShareSignal = new Signal();

    /// <summary>
    /// All three arrays are indexed by the ShareType value passed to SetShareType, so each needs
    /// one entry per type, in the same order.
    /// </summary>
    string[] _titleSprArr = new string[] { "Z_fenxianglingjinbi_zi", "Z_blackjack_zi", "Z_wuliansheng_zi" };
    string[] _contentSprArr = new string[] { "T_fenxianglingjinbi_tu", "T_blackjack_tu", "T_wuliansheng_tu" };
    string[] _shareBtnLbArr = new string[] { "00645_ShareGetAward", "00646_ShareTip", "00646_ShareTip" };

    void Awake()
    {
        EventDelegate.Add(CloseBtn.onClick, Close);
        EventDelegate.Add(ShareBtn.onClick, Share);
        UIEventListener.Get(Mask).onClick = OnCloseClick;

        // Hides the panel right away, so a newly instantiated one stays hidden until Open.
        DelayClose();
    }

    void OnCloseClick(GameObject go)
    {
        Close();
    }

    void Share()
    {
        GameSound.Instance.Play("CommonConfirm", 1.0f, false, SoundType.Type_Sound);
        ShareSignal.Dispatch();
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    public void Open()
    {
        this.gameObject.SetActive(true);
        Root.transform.localScale = Vector3.zero;
        Root.transform.DOScale(Vector3.one, 0.3f);
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void Close()
    {
        GameSound.Instance.Play("21_Game_PlayerInfo_Close", 1.0f, false, SoundType.Type_Sound);
        Root.transform.DOScale(Vector3.zero, 0.3f);
        // Deactivates the panel once the 0.3 s scale-out ends. Invoke finds the method by its name
        // string, so renaming DelayClose breaks closing.
        Invoke("DelayClose", 0.3f);
    }

    void DelayClose()
    {
        this.gameObject.SetActive(false);
        Root.transform.localScale = Vector3.zero;
    }

    public void SetShareType(int type)
    {
        TitleSpr.spriteName = _titleSprArr[type];
        TitleSpr.MakePixelPerfect();
        ShareLabel.text = LauguageMgr.GetInstance().ShowText(_shareBtnLbArr[type]);

        Asset asset = AssetManager.GetInstance().LoadAsset(_contentSprArr[type], eAssetType.BigTexture);
        if (asset != null && asset.Value != null)
        {
            // If the texture fails to load, the picture from the previous type stays.
            ContentTexture.mainTexture = asset.Value as Texture;
        }
    }
}
