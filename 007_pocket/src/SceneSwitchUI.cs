/*
 * Shows a full-screen loading overlay while scenes switch. Show instantiates the "SwitchUI"
 * prefab, picks a dated background with UpdateBG and a random tip, resets the bar and adds the
 * overlay as a pop-up. Hide unregisters the progress timer and destroys the overlay. Progress
 * reads and writes the prefab's progress bar directly, so it needs a successful Show first.
 */
using UnityEngine;
using DG.Tweening;
using System.IO;
using System.Xml;
using com.orange.ixvelin.bgame;

/// <summary>
/// 切换场景的时候显示的东西
/// </summary>
public class SceneSwitchUI
{
    /// <summary>
    /// Timer key that Hide unregisters; ProgressUpdate has the count-and-seconds shape of a timer
    /// callback.
    /// </summary>
    private const string TIMER_PROGRESS_UPDATE = "ProgressUpdateTimer";
    private Asset SwitchAsset = null;
    private GameObject SwitchUI = null;
    private UIProgressBar ProgressBar = null;
    private UILabel TipText = null;
    /// <summary>
    /// Amount ProgressUpdate adds per call; at 0.01 the bar needs 100 calls to go from 0 to 1.
    /// </summary>
    public float ProgressSpeed = 0.01f;
    public float ProgressSpeedHundred = 0.01f;

    /// <summary>
    /// 显示切换场景的UI
    /// </summary>
    public void Show(bool friendBattle = false)
    {
        SwitchAsset = AssetManager.GetInstance().LoadAsset("SwitchUI", eAssetType.UIPrefab);

        // If the prefab is missing, the method returns before any field is set.
        if (SwitchAsset == null || SwitchAsset.Value == null)
        {
            return;
        }
        SwitchAsset.IsStay = true;

        SwitchUI = SwitchAsset.Instantiate() as GameObject;
        ProgressBar = SwitchUI.transform.Find("Process").GetComponent<UIProgressBar>();

        // Must run after SwitchUI is assigned, because UpdateBG looks up "Background" under it.
        UpdateBG();

        TipText = SwitchUI.transform.Find("Process/Tips").GetComponent<UILabel>();
        System.Collections.ArrayList tipsList = ConfigManager.GetInstance().GetConfigList<TLoadingTipsCfg>();
        if (tipsList != null && tipsList.Count > 0)
        {
            System.Random tRandom = new System.Random();
            // Next's upper bound is exclusive: with 5 tips the index is 0 to 4.
            int nIndex = tRandom.Next(0, tipsList.Count);
            if (nIndex >= 0 && nIndex < tipsList.Count)
            {
                TipText.text = (tipsList[nIndex] as TLoadingTipsCfg).Tips;
            }
            else
            {
                TipText.text = (tipsList[0] as TLoadingTipsCfg).Tips;
            }
            
        }
        else
        {
            TipText.text = string.Empty;
        }
        
        Progress = 0;

        // The position and scale are reset after the pop-up is added, so the overlay sits at the
        // origin at scale 1.
        PopUpManager.GetInstance().AddPopUp(SwitchUI, true);

        SwitchUI.transform.localScale = Vector3.one;
        SwitchUI.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 更换背景图
    /// </summary>
    public void UpdateBG()
    {
        // Expects XML shaped as a data root holding bg elements with start_time, end_time and
        // background_texture attributes.
        Asset configs = AssetManager.GetInstance().LoadAsset("LoadingBgConfig", eAssetType.Config);

        if (configs == null || configs.Value == null)
        {
            return;
        }

        TextAsset textAsset = configs.Value as TextAsset;
        if (textAsset == null)
        {
            return;
        }

        XmlReader reader = XmlReader.Create(new StringReader(textAsset.text));

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(reader);
        //获取节点对象
        XmlNode dataNode = xmlDoc.SelectSingleNode("data");
        // Any missing config, node or texture ends the method and leaves the prefab's own
        // background.
        if (dataNode == null)
        {
            return;
        }

        XmlNodeList bgNodeList = dataNode.SelectNodes("bg");
        if (bgNodeList == null)
        {
            return;
        }

        for (int i = 0; i < bgNodeList.Count; i++)
        {
            XmlNode node = bgNodeList[i];

            // The lookups assume every bg node has both attributes.
            string beginTime = node.Attributes["start_time"].Value;
            string endTime = node.Attributes["end_time"].Value;

            int nowTimeStamp = TimeHelper.GetNowDateTimeStamp();
            // The first bg whose window JudgeTheTime reports as active (result above 0) wins, and
            // the break skips the rest.
            if (TimeHelper.JudgeTheTime(beginTime, endTime, nowTimeStamp) > 0)
            {
                Asset textureAsset = AssetManager.GetInstance().LoadAsset(node.Attributes["background_texture"].Value, eAssetType.BigTexture);
                if (textureAsset == null || textureAsset.Value == null)
                {
                    return;
                }

                Texture tTexture = textureAsset.Value as Texture;
                if (tTexture == null)
                {
                    return;
                }

                SwitchUI.transform.Find("Background").GetComponent<UITexture>().mainTexture = tTexture;
                break;
            }
        }
    }

    /// <summary>
    /// 移除UI
    /// </summary>
    public void Hide()
    {
        GameTimer.GetInstance().UnRegister(TIMER_PROGRESS_UPDATE);

        // The timer is unregistered even when Show never created the overlay.
        if (SwitchUI != null)
        {
            PopUpManager.GetInstance().RemovePopUp(SwitchUI);
            GameObject.Destroy(SwitchUI);
        }
    }

    /// <summary>
    /// 设置显示的进度
    /// </summary>
    /// <value>The progress.</value>
    public float Progress
    {
        get { return ProgressBar.value; }
        set { ProgressBar.value = value; }
    }

    private void ProgressUpdate(int count, float sec)
    {
        // At a speed of 0.5, two calls take the bar from 0 to 1.
        Progress += ProgressSpeed;
    }
}
