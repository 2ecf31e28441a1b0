/*
 * Manages one loading pop-up built from the LoadingUI prefab, with isShow tracking whether it is
 * up. Show builds the pop-up when none is shown, and Hide removes and destroys it, so a Show after
 * a Hide makes a fresh instance. A positive delay passed to Show starts a one-shot timer that
 * calls Hide.
 */
using UnityEngine;
using System;

public class LoadingController
{
    public LoadingController()
    {

    }

    public bool IsShow
    {
        get { return isShow; }
    }

    private bool isShow;
    private void loadAndShow()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("LoadingUI", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        asset.IsStay = true;

        LoadingUI = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
        if (null == LoadingUI)
        {
            return;
        }
        // Expects the prefab to have a Loading child that holds the Sprite and TipLab children.
        LoadingTransform = LoadingUI.transform.Find("Loading");
        TextureTrsm = LoadingTransform.Find("Sprite");
        TipLab = LoadingTransform.Find("TipLab").GetComponent<UILabel>();
        TipLab.text = LauguageMgr.GetInstance().ShowText("00391_LoadingTip");

        PopUpManager.GetInstance().AddPopUp(LoadingUI, true);
        LoadingUI.transform.localScale = Vector3.one;
        LoadingUI.transform.localPosition = Vector3.zero;
    }

    public void Show(float delayShowUITime = 0)
    {
        // Reuses the current pop-up while one is shown, and rebuilds it when the instance no
        // longer exists.
        if (!IsShow || LoadingUI == null)
        {
            loadAndShow();
        }

        isShow = true;

        // Either way the spinner becomes visible at once. A positive delay such as 1.5 registers a
        // 1500 ms one-shot timer that hides the pop-up. Zero or less cancels any such pending
        // timer instead.
        if (delayShowUITime <= 0)
        {
            LoadingTransform.gameObject.SetActive(true);
            GameTimer.GetInstance().UnRegister(TIMER_DELAY_SHOW_UI);
        }
        else
        {
            LoadingTransform.gameObject.SetActive(true);
            GameTimer.GetInstance().Register(TIMER_DELAY_SHOW_UI, delayShowUITime * 1000, 1, delegate (int count, float ms)
            {
                this.Hide();
            });
        }
    }

    public void Hide()
    {
        if (!IsShow)
        {
            return;
        }

        // Cancels the timer so a pending auto-hide cannot fire after a later Show.
        GameTimer.GetInstance().UnRegister(TIMER_DELAY_SHOW_UI);

        if (null != LoadingUI)
        {
            PopUpManager.GetInstance().RemovePopUp(LoadingUI);
            UnityEngine.Object.Destroy(LoadingUI);
        }

        isShow = false;
    }

    private void LoadingUpdate(int count, float second)
    {
        if (null != TextureTrsm)
        {
            // Turns the spinner 10 degrees about the -Z axis on each call.
            TextureTrsm.Rotate(_axis, 10);
        }
    }

    private const string TIMER_DELAY_SHOW_UI = "TIMER_DELAY_SHOW_UI";

    private GameObject LoadingUI;
    private Transform LoadingTransform;
    private Transform TextureTrsm;
    private UILabel TipLab;

    // 加载UI旋转方向向量
    private Vector3 _axis = new Vector3(0, 0, -1);
}
