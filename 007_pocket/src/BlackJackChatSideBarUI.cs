/*
 * Builds the room chat panel from a UI prefab, wires up its buttons and expression grid, and turns
 * user input into chat requests. Each request goes through whichever room handler fits the loaded
 * scene. Initialize must run first: it creates the panel and registers the three Messenger
 * listeners that OnDestroy later removes. If the prefab fails to load, the listeners are still
 * added and ShowPanel returns early. Incoming chat is drawn as temporary objects under the
 * speaker's root object, and a coroutine on this component destroys each one after ShowSeconds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.orange.ixvelin.bgame;

/// <summary>
/// Chat of the normal and classical rooms: a side panel (prefab "BlackJackChatSideBar" under the
/// room's UI root) with a text line and the small expressions, opened by Event_501 (1 chat,
/// 2 expressions, 0 close). Sends through the loaded room's protocol handler (RequestChat);
/// magic expressions from a profile panel arrive as Event_506. What the table says comes back as
/// Event_503 and is shown at the speaker's head for a few seconds: text as a bubble, an
/// expression as its icon.
/// </summary>
public class BlackJackChatSideBarUI : MonoBehaviour
{
    /// <summary>
    /// How long each bubble or expression icon stays, as waited in DestroyLater; WaitForSeconds
    /// counts scaled game time.
    /// </summary>
    public const float ShowSeconds = 3f;

    private GameObject _panel;
    private UIInput _input;
    private UIGrid _emotionGrid;
    private GameObject _emotionTemplate;
    private UILabel _history;

    public void Initialize(GameObject uiRoot)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackChatSideBar", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            _panel = asset.Instantiate() as GameObject;
            _panel.transform.parent = uiRoot.transform;
            _panel.transform.localScale = Vector3.one;
            _input = _panel.transform.Find("Root/Input").GetComponent<UIInput>();
            // Enter in the text field and the send button both route to SendText, so its
            // empty-text check covers both.
            EventDelegate.Add(_input.onSubmit, SendText);
            UIEventListener.Get(_panel.transform.Find("Root/SendBtn").gameObject).onClick = go => SendText();
            UIEventListener.Get(_panel.transform.Find("Root/CloseBtn").gameObject).onClick = go => ShowPanel(0);
            _history = _panel.transform.Find("Root/History").GetComponent<UILabel>();
            _emotionGrid = _panel.transform.Find("Root/EmotionGrid").GetComponent<UIGrid>();
            _emotionTemplate = _emotionGrid.transform.Find("EmotionItem").gameObject;
            // Must run after _emotionGrid and _emotionTemplate are found, since it clones the
            // template into the grid.
            InitEmotions();
            _panel.SetActive(false);
        }
        // Registered even when the prefab is missing, so OnChat can still show bubbles. OnDestroy
        // removes exactly these three handlers.
        Messenger<int>.AddListener("Event_501", ShowPanel);
        Messenger<ChatNotifyData>.AddListener("Event_503", OnChat);
        Messenger<int, uint>.AddListener("Event_506", OnMagicExpression);
    }

    private void OnDestroy()
    {
        Messenger<int>.RemoveListener("Event_501", ShowPanel);
        Messenger<ChatNotifyData>.RemoveListener("Event_503", OnChat);
        Messenger<int, uint>.RemoveListener("Event_506", OnMagicExpression);
        if (_panel != null)
        {
            Destroy(_panel);
        }
    }

    private void InitEmotions()
    {
        ArrayList cfgs = ConfigManager.GetInstance().GetConfigList<TEmotionCfg>();
        if (cfgs != null)
        {
            foreach (object o in cfgs)
            {
                TEmotionCfg cfg = o as TEmotionCfg;
                if (cfg == null)
                    continue;
                // Clones are made while the template is still active, so they start visible. The
                // template itself is hidden only after the loop.
                GameObject item = (GameObject)Instantiate(_emotionTemplate);
                item.name = "Emotion" + cfg.ID;
                item.transform.parent = _emotionGrid.transform;
                item.transform.localScale = Vector3.one;
                item.GetComponent<UISprite>().spriteName = cfg.Icon;
                // Copies the id into a per-iteration local, so each click handler sends its own
                // expression id.
                int id = cfg.ID;
                UIEventListener.Get(item).onClick = go => SendEmotion(id);
            }
        }
        _emotionTemplate.SetActive(false);
        _emotionGrid.Reposition();
    }

    /// <summary>0 closes the panel, 1 opens it on the text line, 2 on the expressions.</summary>
    private void ShowPanel(int mode)
    {
        if (_panel == null)
            return;
        // Any nonzero mode opens the panel, but only 1 and 2 show a section; mode 3, for example,
        // opens it with both sections hidden.
        _panel.SetActive(mode != 0);
        _emotionGrid.gameObject.SetActive(mode == 2);
        _input.gameObject.SetActive(mode == 1);
    }

    private void SendText()
    {
        string text = _input.value;
        if (string.IsNullOrEmpty(text))
            return;
        // The field is cleared before sending, so submitting again at once finds it empty and does
        // nothing.
        _input.value = string.Empty;
        // Text goes out as UTF-8 bytes with id 0 and target 0. Expressions instead send their id
        // with no bytes.
        RequestChat((int)PbCLBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_QUICK_TALK, 0, 0, Encoding.UTF8.GetBytes(text));
        ShowPanel(0);
    }

    private void SendEmotion(int id)
    {
        RequestChat((int)PbCLBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_EXPRESS, id, 0, null);
        ShowPanel(0);
    }

    private void OnMagicExpression(int chatCfgId, uint dstUin)
    {
        // Unlike the panel actions, this leaves the panel as it is.
        RequestChat((int)PbCLBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_MAGIC_EXPRESS, chatCfgId, dstUin, null);
    }

    protected virtual void RequestChat(int type, int id, uint dstUin, byte[] message)
    {
        // The scene name picks the handler, and any other scene uses the normal room's handler. If
        // the chosen handler is not registered, the request is dropped without notice.
        if (Application.loadedLevelName == "BlackJackClassicalScene")
        {
            BJackClassicalNetHelper classical = ProtocolManager.Instance().GetProtocol<BJackClassicalNetHelper>();
            if (classical != null)
                classical.RequestChat(type, id, dstUin, message);
        }
        else
        {
            BJRoomProtocolHandler normal = ProtocolManager.Instance().GetProtocol<BJRoomProtocolHandler>();
            if (normal != null)
                normal.RequestChat(type, id, dstUin, message);
        }
    }

    /// <summary>
    /// Text goes into the panel's history too; a speaker without a seat (no head) only there.
    /// </summary>
    private void OnChat(ChatNotifyData data)
    {
        // Decodes only the first nMsgLength bytes, so any tail of the buffer is ignored. A length
        // of 0 gives no text.
        string text = data.nMsgLength > 0 ? Encoding.UTF8.GetString(data.szMsg, 0, data.nMsgLength) : string.Empty;
        // Expressions return before the history update, so only text ever reaches _history.
        if (data.nType == (short)PbCLBJRoomMsgPara.BJ_TALK_TYPE.BJ_TALK_EXPRESS)
        {
            TEmotionCfg cfg = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(data.nTalkID);
            if (cfg != null && data.rootObj != null)
            {
                GameObject emotion = new GameObject("Emotion");
                emotion.transform.parent = data.rootObj.transform;
                emotion.transform.position = data.emotionPos;
                UISprite sprite = emotion.AddComponent<UISprite>();
                sprite.spriteName = cfg.Icon;
                if (data.emotionBase != null)
                    sprite.depth = data.emotionBase.depth + 1;
                StartCoroutine(DestroyLater(emotion));
            }
            return;
        }
        if (string.IsNullOrEmpty(text))
            return;
        if (_history != null)
            _history.text = (string.IsNullOrEmpty(data.name) ? data.iSrcUin.ToString() : data.name) + ": " + text;
        if (data.rootObj != null)
        {
            GameObject bubble = new GameObject("ChatBubble");
            bubble.transform.parent = data.rootObj.transform;
            bubble.transform.position = data.bubblePos;
            bubble.AddComponent<UILabel>().text = text;
            StartCoroutine(DestroyLater(bubble));
        }
    }

    private IEnumerator DestroyLater(GameObject go)
    {
        yield return new WaitForSeconds(ShowSeconds);
        // The object may already be gone, for example destroyed along with its parent root, and
        // Unity's null check covers that case.
        if (go != null)
            Destroy(go);
    }
}
