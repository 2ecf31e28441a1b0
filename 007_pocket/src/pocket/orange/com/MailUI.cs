/*
 * Builds and runs the mail list window. Initialize instantiates the "MailUI" prefab under "UI
 * Root", finds its parts and hides the item template. SetVisible(true) waits for the open
 * animation, then fetches mail from the server. RefreshMail stores the list in MailModel and
 * clones one row per mail from the template. Closing clears the rows, plays the shrink animation,
 * and hides the window when it ends. Static signals let item rows and MailMediator reach the
 * window without an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
namespace pocket.orange.com
{
    public class MailUI : View
    {//邮件UI
        private GameObject UIRoot;
        private GameObject CloseBtn;
        private GameObject ComtentContain;
        private UIGrid Grid;
        private GameObject Item;
        private MailDetailController DetailCtrl;
        private GameObject Tips;
        private GameObject Tips2;
        private UIScrollView MyView;
        private Animation UIAnimation;
        private Asset asset;
        /// <summary>
        /// Static signals are shared by every MailUI instance, and listeners stay on them until
        /// removed.
        /// </summary>
        public static Signal<Byte, Int32> ReqReceiveSig = new Signal<Byte, Int32>();
        public static Signal<MailDetailInfo> ReqDetailSig = new Signal<MailDetailInfo>();
        public static Signal<ActivityEntryGotoType> ReqGotoSig = new Signal<ActivityEntryGotoType>();
        private List<MailItemController> indexCloneList = new List<MailItemController>();
        /// <summary>
        /// Set in Initialize to the most recently initialized window.
        /// </summary>
        public static MailUI Instance;

        private UILabel _uilabel1;
        private UILabel _uilabel2;
        private UILabel _uilabel3;

        [Inject]
        public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }
        [Inject]
        public IMailModel MailModel { get; set; }

        /// <summary>
        /// The local UIRoot finds the scene root; the field of the same name is set below to the
        /// new prefab.
        /// </summary>
        public void Initialize()
        {
            Instance = this;
            GameObject UIRoot = GameObject.Find("UI Root");
            asset = AssetManager.GetInstance().LoadAsset("MailUI", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
            {
                return;
            }

            GameObject prefab = UnityEngine.Object.Instantiate(asset.Value) as GameObject;
            prefab.name = "MailUI";
            prefab.transform.parent = UIRoot.transform;
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localRotation = Quaternion.identity;
            prefab.transform.localScale = Vector3.one;
            this.UIRoot = prefab;

            GameObject blackBG = prefab.transform.Find("MailIndexPanel/BlackBG").gameObject;
            UIEventListener.Get(blackBG).onClick = CloseBtnOnClick;

            _uilabel2 = prefab.transform.Find("MailIndexPanel/Root/Content/Tips").GetComponent<UILabel>();
            _uilabel2.text = LauguageMgr.GetInstance().ShowText("00258_Tips");

            _uilabel3 = prefab.transform.Find("MailIndexPanel/Root/Content/Tips2").GetComponent<UILabel>();
            _uilabel3.text = LauguageMgr.GetInstance().ShowText("00259_Tips2");
            
            UIAnimation = prefab.transform.Find("MailIndexPanel/Root").GetComponent<Animation>();
            CloseBtn = prefab.transform.Find("MailIndexPanel/Root/CloseBtn").gameObject;
            ComtentContain = prefab.transform.Find("MailIndexPanel/Root/Content/").gameObject;
            Grid = prefab.transform.Find("MailIndexPanel/Root/Content/ItemRoot/Grid").GetComponent<UIGrid>();
            Item = prefab.transform.Find("MailIndexPanel/Root/Content/ItemRoot/Grid/Item").gameObject;
            DetailCtrl = prefab.transform.Find("DetailPanel").GetComponent<MailDetailController>();
            Tips = prefab.transform.Find("MailIndexPanel/Root/Content/Tips").gameObject;
            Tips2 = prefab.transform.Find("MailIndexPanel/Root/Content/Tips2").gameObject;
            MyView = prefab.transform.Find("MailIndexPanel/Root/Content/ItemRoot").GetComponent<UIScrollView>();
            // The template row stays hidden; rows are clones of it made in RefreshIndexDelay.
            Item.SetActive(false);
            Clear();
            RegisterEvent();
        }

        public void SetVisible(bool isVisible)
        {
            this.UIRoot.SetActive(isVisible);
            if (isVisible == true)
            {
                ComtentContain.SetActive(true);
                // Mail is fetched only after the open animation's length has passed.
                StartCoroutine(DelayShowItemContain(UIAnimation.GetClip("tongyongfangda").length));
            }
            else
            {
                ComtentContain.SetActive(false);
            }
        }

        IEnumerator DelayShowItemContain(float delay)
        {
            yield return new WaitForSeconds(delay);
            RefreshMailIndex();
        }

        void RegisterEvent()
        {
            UIEventListener.Get(CloseBtn).onClick = CloseBtnOnClick;
        }


        /// <summary>
        /// Dispatches an unread count of 0, then asks the server for mail, and the reply goes to
        /// RefreshMail.
        /// </summary>
        public void RefreshMailIndex()
        {//请求请求
            RspMailUnReadNumSignal.Dispatch(0);
            GameSvrLogic.Instance().GetUserMessage((list) => { RefreshMail(list); });
        }

        //邮件刷新
        public void RefreshMail(List<MailDetailInfo> mailDataList)
        {
            // The model is updated before the rows are rebuilt, so MailMediator's later redraws
            // use this list.
            MailModel.SetMailList(mailDataList);
            Clear();
            RefreshIndexDelay(mailDataList);
        }

        private void RefreshIndexDelay(List<MailDetailInfo> mailDataList)
        {
            if (mailDataList != null)
            {
                for (int i = 0; i < mailDataList.Count; i++)
                {
                    GameObject clone = UnityEngine.Object.Instantiate<GameObject>(Item);
                    clone.name = i.ToString();
                    clone.transform.parent = Grid.transform;
                    clone.transform.localScale = Vector3.one;
                    clone.transform.localRotation = Quaternion.identity;
                    clone.transform.localPosition = new Vector3(0, 0, 0);
                    // A clone with no MailItemController is still shown and added as null, and
                    // Clear skips null entries.
                    MailItemController controller = clone.GetComponent<MailItemController>();
                    if (controller != null)
                    {
                        controller.Refresh(mailDataList[i]);
                    }
                    clone.SetActive(true);
                    indexCloneList.Add(controller);
                }
                // repositionNow asks the NGUI grid to lay the rows out again on its next update.
                Grid.repositionNow = true;
                MyView.ResetPosition();
                // Tips shows for an empty list and Tips2 for a list with mail. A null list leaves
                // Tips hidden by Clear.
                Tips.SetActive(mailDataList.Count == 0);
                Tips2.SetActive(mailDataList.Count != 0);
            }
        }//邮件回来

        //邮件详情刷新
        public void RefreshMailDetail(MailDetailInfo info)
        {
            DetailCtrl.Refresh(info);
        }//邮件详情回来

        /// <summary>
        /// Destroys every cloned row and empties the list.
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < indexCloneList.Count; i++)
            {
                MailItemController controller = indexCloneList[i];
                if (controller != null)
                {
                    GameObject.Destroy(controller.gameObject);
                }
            }
            indexCloneList.Clear();
            // The static selection is reset, so it does not point at a row that was just
            // destroyed.
            MailItemController.SelectItem = null;
            Tips.SetActive(false);
        }//初始化消除

        /// <summary>
        /// Both the close button and the black background call this.
        /// </summary>
        public void CloseBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("ClosePanel1", 1f);
            Clear();
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // Invoke looks up CloseUI by its name string, so renaming that method breaks closing.
            // The window hides only after the shrink clip's length has passed.
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        void CloseUI()
        {
            SetVisible(false);
        }

        /// <summary>
        /// The instantiated prefab is not a child of this view, so it is destroyed here and the
        /// loaded asset is released.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            GameObject.Destroy(UIRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
        }

    }
}
