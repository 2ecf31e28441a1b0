/*
 * Builds and drives the daily sign-in reward window from the DayLoginRewardPanel prefab, placed
 * under the scene's UI Root. InitView runs once and caches widgets into shared arrays: slots 0 to
 * 2 hold the three new-player days and slots 3 to 9 the seven weekly days. ShowView picks the
 * section from the model, fills reward labels, masks earlier days and highlights today's item when
 * unclaimed. Clicks only raise RewardSignal or close, leaving the claim logic to the mediator.
 * CloseView plays a close animation, then hides the panel, may start the blackjack tutorial and
 * raises CloseSignal.
 */
using UnityEngine;
using System;

namespace pocket.orange.com
{
    public class DayLoginPanel : strange.extensions.mediation.impl.View
    {
        public strange.extensions.signal.impl.Signal CloseSignal = new strange.extensions.signal.impl.Signal();
        public strange.extensions.signal.impl.Signal RewardSignal = new strange.extensions.signal.impl.Signal();

        /// <summary>
        /// Number of new-player days; also the offset where weekly items start in the shared
        /// arrays.
        /// </summary>
        private const int NEW_SIGN_NUM = 3;
        /// <summary>
        /// Number of weekly days; with NEW_SIGN_NUM it fills all 10 array slots.
        /// </summary>
        private const int SIGN_NUM = 7;
        private Transform _selfTrans;
        private Transform _weekSignInRoot;
        private Transform _newSignInRoot;
        /// <summary>
        /// Ten slots, matching NEW_SIGN_NUM plus SIGN_NUM.
        /// </summary>
        private UISprite[] _signInStates = new UISprite[10];
        private UISprite[] _rewardSprites = new UISprite[10];
        private UISprite[] _dayMasks = new UISprite[10];
        private UILabel[] _signRewards = new UILabel[10];
        private GameObject[] _todaySign = new GameObject[10];
        private Animation[] _weekAnimations = new Animation[10];
        private GameObject _holder;
        private GameObject _viewPanel;
        
        private GameObject _uiRoot;
        private GameObject _loadingUI;

        private UILabel _title, _newSignTip, _signTip;
        private GameObject _siginBtn1, _siginBtn2;
        private UISprite _siginTextGetReward1, _siginTextGetReward2, _siginTextConfirm2, _siginTextConfirm1;
        private GameObject _effectGetReward, _effectCoin;

        private UILabel GetRewardBtn1, GetRewardBtn2;

        [Inject]
        public IFreeGiftModel FreeGiftModel { get; set; }

        public void InitView()
        {
            // _selfTrans is only set after a successful instantiation, so repeat calls return
            // early while a failed load lets a later call try again.
            if (_selfTrans != null)
                return;
    
            _holder = GameObject.Find("UI Root");
            Asset asset = AssetManager.GetInstance().LoadAsset("DayLoginRewardPanel", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
                return;

            _viewPanel = asset.Instantiate() as GameObject;
            if (_viewPanel == null)
                return;

            _viewPanel.transform.name = "DayLoginRewardPanel";
            _viewPanel.transform.parent = _holder.transform;
            _viewPanel.transform.localScale = Vector3.one;
            // Kept hidden until ShowView activates it.
            _viewPanel.SetActive(false);



            _selfTrans = _viewPanel.transform.Find("view");

            _weekSignInRoot = _selfTrans.Find("root/WeekSignInRoot");
            _newSignInRoot = _selfTrans.Find("root/NewSignInRoot");

            //常规签到部分
            int startIndex = NEW_SIGN_NUM;
            for (int i = 0; i < NEW_SIGN_NUM; i++)
            {
                // Scene children are numbered from 1, so i = 0 reads
                // "NewSignIn/DaySignInItem1/...".
                int temp = i + 1;
                string path = string.Format("NewSignIn/DaySignInItem{0}/GetState", temp);
                _signInStates[i] = _newSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("NewSignIn/DaySignInItem{0}/RewardSprite", temp);
                _rewardSprites[i] = _newSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("NewSignIn/DaySignInItem{0}/Mask", temp);
                _dayMasks[i] = _newSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("NewSignIn/DaySignInItem{0}/RewardLab", temp);
                _signRewards[i] = _newSignInRoot.Find(path).gameObject.GetComponent<UILabel>();
                path = string.Format("NewSignIn/DaySignInItem{0}/Effect_lingqu", temp);
                _todaySign[i] = _newSignInRoot.Find(path).gameObject;
                path = string.Format("NewSignIn/DaySignInItem{0}", temp);
                _weekAnimations[i] = _newSignInRoot.Find(path).gameObject.GetComponent<Animation>();

            }
            //每周签到部分
            for (int i = 0; i < SIGN_NUM; i++)
            {
                int temp = i + 1;
                string path = string.Format("WeekSignIn/DaySignInItem{0}/GetState", temp);
                // Weekly day 1 (i = 0) lands in slot 3 and day 7 (i = 6) in slot 9.
                _signInStates[i + startIndex] = _weekSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("WeekSignIn/DaySignInItem{0}/RewardSprite", temp);
                _rewardSprites[i + startIndex] = _weekSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("WeekSignIn/DaySignInItem{0}/Mask", temp);
                _dayMasks[i + startIndex] = _weekSignInRoot.Find(path).gameObject.GetComponent<UISprite>();
                path = string.Format("WeekSignIn/DaySignInItem{0}/RewardLab", temp);
                _signRewards[i + startIndex] = _weekSignInRoot.Find(path).gameObject.GetComponent<UILabel>();
                path = string.Format("WeekSignIn/DaySignInItem{0}/Effect_lingqu", temp);
                _todaySign[i + startIndex] = _weekSignInRoot.Find(path).gameObject;
                path = string.Format("WeekSignIn/DaySignInItem{0}", temp);
                _weekAnimations[i + startIndex] = _weekSignInRoot.Find(path).gameObject.GetComponent<Animation>();

            }

            _uiRoot = _selfTrans.Find("root").gameObject;
            _loadingUI = _selfTrans.Find("root/bgLoading").gameObject;

            _newSignTip = _selfTrans.Find("root/NewSignInRoot/Label").gameObject.GetComponent<UILabel>();
            _signTip = _selfTrans.Find("root/WeekSignInRoot/Label").gameObject.GetComponent<UILabel>();

            _siginBtn1 = _selfTrans.Find("root/NewSignInRoot/GetRewardBtn/BtRoot").gameObject;
            _siginBtn2 = _selfTrans.Find("root/WeekSignInRoot/GetRewardBtn/BtRoot").gameObject;


            _siginTextGetReward1 = _selfTrans.Find("root/NewSignInRoot/GetRewardBtn/BtRoot/Sprite").gameObject.GetComponent<UISprite>();
            _siginTextGetReward2 = _selfTrans.Find("root/WeekSignInRoot/GetRewardBtn/BtRoot/Sprite").gameObject.GetComponent<UISprite>();
            GetRewardBtn1 = _selfTrans.Find("root/NewSignInRoot/GetRewardBtn/BtRoot/Sprite/Uilabel").gameObject.GetComponent<UILabel>();
            // Both buttons get the same localized caption once, at build time.
            GetRewardBtn1.text = LauguageMgr.GetInstance().ShowText("00229_GetRewardBtn");
            GetRewardBtn2 = _selfTrans.Find("root/WeekSignInRoot/GetRewardBtn/BtRoot/Sprite/Uilabel").gameObject.GetComponent<UILabel>();
            GetRewardBtn2.text = LauguageMgr.GetInstance().ShowText("00229_GetRewardBtn");

            _siginTextConfirm1 = _selfTrans.Find("root/NewSignInRoot/GetRewardBtn/BtRoot/DisableSp").gameObject.GetComponent<UISprite>();
            _siginTextConfirm2 = _selfTrans.Find("root/WeekSignInRoot/GetRewardBtn/BtRoot/DisableSp").gameObject.GetComponent<UISprite>();

            _effectCoin = _selfTrans.Find("root/effect_gold").gameObject;

            // Both sections share one handler; only one section is visible at a time.
            UIEventListener.Get(_siginBtn1).onClick = OnClickSignIn;
            UIEventListener.Get(_siginBtn2).onClick = OnClickSignIn;

            // EventDelegate.Set replaces any existing handlers; these close buttons hide the panel
            // immediately, without the close animation or sound.
            EventDelegate.Set(_selfTrans.Find("root/WeekSignInRoot/CloseBtn").GetComponent<UIButton>().onClick, new EventDelegate.Callback(OnCloseClick));
            EventDelegate.Set(_selfTrans.Find("root/NewSignInRoot/CloseBtn").GetComponent<UIButton>().onClick, new EventDelegate.Callback(OnCloseClick));
            _newSignTip.text = LauguageMgr.GetInstance().ShowText("00054_NewSignTip");
            _signTip.text = LauguageMgr.GetInstance().ShowText("00053_SignTip");
        }


        public void DestoryView()
        {
            // The instance is destroyed before the prefab asset is released back to the asset
            // manager.
            UnityEngine.Object.Destroy(_viewPanel);
            AssetManager.GetInstance().DisposeAsset("DayLoginRewardPanel", eAssetType.UIPrefab);
        }

        public void ShowView()
        {
            // Does nothing if InitView could not build the panel.
            if (_viewPanel == null)
                return;
            _viewPanel.SetActive(true);
            _uiRoot.SetActive(true);
            _loadingUI.SetActive(false);
            _effectCoin.SetActive(false);

            // Exactly one of the two sections is visible, chosen by IsRegist.
            _newSignInRoot.gameObject.SetActive(FreeGiftModel.IsRegist);
            _weekSignInRoot.gameObject.SetActive(!FreeGiftModel.IsRegist);

            // New player: num 3, startIndex 0, slots 0 to 2; otherwise num 7, startIndex 3, slots
            // 3 to 9.
            int num = FreeGiftModel.IsRegist ? NEW_SIGN_NUM : SIGN_NUM;
            int startIndex = FreeGiftModel.IsRegist ? 0 : NEW_SIGN_NUM;


            // Signed shows the confirm sprite and hides the get-reward sprite; unsigned does the
            // reverse, on both buttons.
            _siginTextConfirm1.gameObject.SetActive(FreeGiftModel.IsSign);
            _siginTextGetReward1.gameObject.SetActive(!FreeGiftModel.IsSign);
            _siginTextConfirm2.gameObject.SetActive(FreeGiftModel.IsSign);
            _siginTextGetReward2.gameObject.SetActive(!FreeGiftModel.IsSign);

            // Zero-based index of the current day: with Days = 3, items 0 and 1 show as signed and
            // masked, and item 2 gets the effect if unclaimed.
            var today = FreeGiftModel.Days - 1;
            for (int i = 0; i < num; i++)
            {
                UISprite signSprite = _signInStates[i + startIndex];
                UISprite mask = _dayMasks[i + startIndex];
                GameObject effectGetSprite = _todaySign[i + startIndex];
                UILabel labelReward = _signRewards[i + startIndex];

                // AwardList must contain the keys "1" up to num, or the lookup throws.
                labelReward.text = FreeGiftModel.AwardList[string.Format("{0}", i + 1)].ToString();

                // Days before today show the signed mark and the mask.
                if (i < today)
                {
                    signSprite.gameObject.SetActive(true);
                    mask.gameObject.SetActive(true);
                }
                else
                {
                    mask.gameObject.SetActive(false);
                    signSprite.gameObject.SetActive(false);
                    // The claim effect appears only on today's item and only while today is
                    // unclaimed; EffectManager decides whether it is shown.
                    if (!FreeGiftModel.IsSign)
                    {
                        if (i == today)
                        {
                            effectGetSprite.SetActive(EffectManager.Instance.ShowEffect());
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 显示领取动效
        /// </summary>
        public void ShowAwardEffect()
        {
            // The coin effect stays on until the next ShowView turns it off.
            _effectCoin.SetActive(true);
            GameSound.Instance.Play("SignIn", 1.0f, false, SoundType.Type_Sound);
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        public void CloseView()
        {
            GameSound.Instance.Play("CommonSelect", 1.0f, false, SoundType.Type_Sound);
            Animator animator = _viewPanel.GetComponent<Animator>();
            animator.Play("DayLoginRewardPanel_close");
            // DoClose is called by name after 0.4 seconds, giving the close animation time before
            // the panel is hidden.
            Invoke("DoClose", 0.4f);
        }

        void DoClose()
        {
            _viewPanel.SetActive(false);

            //新手教程
            if (FreeGiftModel.IsRegist)
            {
                Log.D(ELogTag.Tutorial, "新手教程首次进入：isFirstTutorial:{0}  IsTutorialPop:{1}   playerUin:{2}", GameSetting.LoadIntData("isFirstTutorial"), GameInfo.Instance().IsTutorialPop, GameInfo.Instance().Uin);
                // The tutorial starts only when the stored isFirstTutorial value differs from the
                // player's Uin and IsTutorialPop is 1.
                if (GameSetting.LoadIntData("isFirstTutorial") != GameInfo.Instance().Uin && GameInfo.Instance().IsTutorialPop == 1)
                {
                    Log.D(ELogTag.Tutorial, "进入新手教程");
                    TutorialManager.GetInstance().ShowTutorialBlackJack(TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome);
                }
            }

            // Raised after hiding; the mediator turns it into the UI close signal.
            CloseSignal.Dispatch();
        }

        void OnClickSignIn(GameObject go)
        {
            RewardSignal.Dispatch();
        }

        void OnCloseClick()
        {
            // Skips the sound, animation and delay of CloseView.
            DoClose();
        }
    }
}
