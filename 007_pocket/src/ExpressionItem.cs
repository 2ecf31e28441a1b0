/*
 * Drives one clickable expression icon. Init records the chat config key, the target uin and two
 * callbacks, shows or hides the cost marker, and sets the icon and gold cost. A later click plays
 * a select sound, hands the key and uin to the click callback, then passes this object to the
 * close callback. UpdateSetting rebinds the target and callbacks but keeps the icon and key.
 */
using System;
using pocket.orange.com;
using com.orange.ixvelin.bgame;
using UnityEngine;
using UnityEngine.UI;

public class ExpressionItem : MonoBehaviour
{
    public int Index;
    public UISprite IconSprite;
    public UILabel Count;
    public GameObject Cost;
    private int _chatCfgId;
    private uint _destUin;
    private UIEventListener.VoidDelegate _closeDelegate;
    private Action<int, uint> _onClick;

    private void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickExpression;
    }

    /// <summary>
    /// Picks the room config by the loaded scene's name: only BlackJackScene with a non-null
    /// blackjack model yields one, so every other scene returns null.
    /// </summary>
    private RoomShow getMatchCfg()
    {
        RoomShow cfg = null;
        var loadScene = Application.loadedLevelName;
        switch (loadScene)
        {
            case "BlackJackScene":
                var tba = DataReader.GetInstance().GetBJackModel();
                if (tba == null)
                {
                    return null;
                }

                cfg = tba.RoomCfg;
                break;
        }

        return cfg;
    }

    public void Init(TChatCfg chatCfg, uint destUin, UIEventListener.VoidDelegate closeDelegate, Action<int, uint> action, bool showCost = true)
    {
        _chatCfgId = chatCfg.Key;
        _destUin = destUin;
        _closeDelegate = closeDelegate;
        _onClick = action;
        if (showCost)
        {
            Cost.SetActive(true);
        }
        else
        {
            Cost.SetActive(false);
        }
        // With an empty VoiceMale, the icon and the cost text are left as they were.
        if (!string.IsNullOrEmpty(chatCfg.VoiceMale))
        {
            IconSprite.spriteName = chatCfg.VoiceMale;
            IconSprite.MakePixelPerfect();

            var matchCfg = getMatchCfg();
            if (matchCfg==null)
            {
                // With no room config, Count keeps its previous text even though the icon is
                // already updated.
                return;
            }
            Count.text = matchCfg.ExpressionGoldCost.ToString();
        }
    }

    public void UpdateSetting(uint destUin, UIEventListener.VoidDelegate closeDelegate, Action<int, uint> action, bool showCost =true)
    {
        _destUin = destUin;
        _closeDelegate = closeDelegate;
        _onClick = action;
        Cost.SetActive(showCost);
    }

    private void OnClickExpression(GameObject go)
    {
        GameSound.Instance.Play("CommonSelect", 1f, false, SoundType.Type_Sound, false, false);
        if (_onClick != null)
        {
            _onClick(_chatCfgId, _destUin);
        }

        //根据设置和一些情况自动关闭
        if (_closeDelegate != null)
        {
            _closeDelegate(gameObject);
        }
    }
}
