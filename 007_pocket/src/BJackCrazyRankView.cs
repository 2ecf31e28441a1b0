/*
 * Runs the leaderboard popup. OpenPanel scales the panel in and shows a loading indicator. After
 * the 0.3 s tween, UpdateGrid requests the rank list, refills the shared list and then redraws the
 * grid. The grid handler holds the same list object, and ClosePanel scales the panel out before
 * collapsing it.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Newtonsoft.Json;
using pocket.orange.com;

public class BJackCrazyRankView : MonoBehaviour {

    public GameObject Root;
    public UIScrollView ScrollView;
    public GameObject PrefabObj;
    public UIButton CloseBtn;
    public GameObject MaskObj;
    public UILabel Tips1;
    public UILabel Tips2;
    public GameObject LoadingObj;

    private List<BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo> list = new List<BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo>();

    private BJackCrazyRankItemHandler _gridHandler;
    private ReusableMultiGridView _gridView;

    void Start()
    {
        Register();
        Init();
    }

    private void Register()
    {
        UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseClick;
        UIEventListener.Get(MaskObj).onClick = OnCloseClick;
    }

    private void OnCloseClick(GameObject go)
    {
        ClosePanel();
    }

    public void OpenPanel()
    {
        // The panel is shown or hidden by its own scale. DelayClose sets it to zero, and it is
        // restored here before the root tween runs.
        this.transform.localScale = Vector3.one;
        LoadingObj.SetActive(true);
        ScrollView.gameObject.SetActive(false);
        Root.transform.DOScale(Vector3.one, 0.3f);
        // The request starts only after the 0.3 s open tween has finished.
        this.Invoke("UpdateGrid", 0.3f);
    }

    public void ClosePanel()
    {
        GameSound.Instance.Play("ClosePanel1", 1f, false, SoundType.Type_Sound, false, false);
        Root.transform.DOScale(Vector3.zero, 0.3f);
        // The panel collapses only after the 0.3 s shrink tween ends.
        this.Invoke("DelayClose", 0.3f);
    }

    void DelayClose()
    {
        this.transform.localScale = Vector3.zero;
    }

    void Init()
    {
        Tips1.text = LauguageMgr.GetInstance().ShowText("00630_CrazyRankTips1");
        _gridHandler = new BJackCrazyRankItemHandler(PrefabObj);
        _gridView = ReusableMultiGridView.CreateReusableGridView(ScrollView, _gridHandler, UIWidget.Pivot.Center);
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    public void UpdateGrid()
    {
        GameSvrLogic.Instance().GetPlayerRankList((object jsonObj) =>
        {
            // The untyped reply is serialized and parsed again to turn it into the typed rank
            // list.
            BJackCrazyRankPlayerInfoList tList = JsonConvert.DeserializeObject<BJackCrazyRankPlayerInfoList>(JsonConvert.SerializeObject(jsonObj));
            // A null or empty reply keeps the rows from the previous load, and the loading
            // indicator is still hidden.
            if (tList != null && tList.Data.Length > 0)
            {
                this.list.Clear();
                for (int i = 0; i < tList.Data.Length; i++)
                {
                    this.list.Add(tList.Data[i]);
                }
            }
            this.LoadingObj.SetActive(false);
            this.ScrollView.gameObject.SetActive(true);
            GetMyRankNum();
            // The handler gets this same list object, so clearing and refilling it above also
            // changes the handler's data.
            _gridHandler.UpdateList(list);
            _gridView.UpdateGridView(true);
        });
    }

    /// <summary>
    /// 获取排名
    /// </summary>
    public void GetMyRankNum()
    {
        // Holds the 1-based position of the last entry matching the local player's id, with 0
        // meaning not in the list. For example, a match at entry 4 shows rank 5.
        int index = 0;
        for (int i = 0; i < list.Count; i++)
        {
            BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo info = list[i];
            if (info.mid == (int)GameInfo.Instance().Uin)
            {
                index = i + 1;
            }
        }
        if (index > 0)
        {
            Tips2.text = string.Format(LauguageMgr.GetInstance().ShowText("00631_CrazyRankTips2"),index.ToString());
        }
        else
        {
            Tips2.text = string.Format(LauguageMgr.GetInstance().ShowText("00631_CrazyRankTips2"), LauguageMgr.GetInstance().ShowText("00632_CrazyRankTips3"));
        }
    }
}
