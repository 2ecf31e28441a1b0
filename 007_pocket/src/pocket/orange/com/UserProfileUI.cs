/*
 * Builds the profile card once in Init and hides it. Each ShowView fills the same instance's
 * labels from a PlayerInfo, and DestoryView destroys the card and frees its asset. Init must run
 * before ShowView, which uses the panel without a check.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The lobby's profile card ("UserProfile" prefab under "UI Root"): name, id, level, coins,
    /// best coins and best win, wins and losses; the delete button shows for a friend that may be
    /// deleted.
    /// </summary>
    public class UserProfileUI : View
    {
        private GameObject _panel;
        /// <summary>
        /// Kept so DestoryView can dispose the asset the card came from.
        /// </summary>
        private Asset _asset;

        public void Init()
        {
            _asset = AssetManager.GetInstance().LoadAsset("UserProfile", eAssetType.UIPrefab);
            _panel = _asset.Instantiate() as GameObject;
            _panel.name = "UserProfile";
            _panel.AddToParent(GameObject.Find("UI Root").transform);
            UIEventListener.Get(_panel.transform.Find("CloseBtn").gameObject).onClick = go => _panel.SetActive(false);
            // A click on the mask around the card closes it, as the close button does.
            UIEventListener.Get(_panel.transform.Find("BlackMask").gameObject).onClick = go => _panel.SetActive(false);
            _panel.SetActive(false);
        }

        /// <summary>Shows player's card; null (a player not known here) shows nothing.</summary>
        public void ShowView(PlayerInfo player, bool canDelete)
        {
            if (player == null)
            {
                _panel.SetActive(false);
                return;
            }
            _panel.SetActive(true);
            Label("NameLabel").text = player.NickName;
            Label("IdLabel").text = "ID:" + player.UserID;
            Label("LevelLabel").text = "Lv." + player.level;
            Label("MoneyLabel").text = PlayerDataUtil.MoneyFormats(player.money);
            Label("MaxMoneyLabel").text = PlayerDataUtil.MoneyFormats(player.maxmoney);
            Label("MaxWinLabel").text = PlayerDataUtil.MoneyFormats(player.maxwmoney);
            Label("WinLabel").text = player.wintimes.ToString();
            Label("LoseLabel").text = player.losetimes.ToString();
            uint rounds = player.wintimes + player.losetimes;
            // An integer percent, rounded down: 2 wins in 3 rounds gives 200 / 3 = 66, so "66%".
            // No rounds gives "0%" without dividing by zero.
            Label("WinRateLabel").text = (rounds == 0 ? 0 : player.wintimes * 100 / rounds) + "%";
            // Without DefaultResourcesHelper, the head texture is left as it was.
            if (DefaultResourcesHelper.Instance != null)
                _panel.transform.Find("HeadTexture").GetComponent<UITexture>().mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(player.msex);
            // The delete button never shows on the player's own card, whatever canDelete says.
            _panel.transform.Find("DeleteBtn").gameObject.SetActive(canDelete && player.UserID != GameInfo.Instance().Uin);
        }

        public void DestoryView()
        {
            Destroy(_panel);
            AssetManager.GetInstance().DisposeAsset(_asset);
        }

        UILabel Label(string name)
        {
            // Looks the child up on each call; a child name that the prefab lacks makes Find
            // return null and this line throw.
            return _panel.transform.Find(name).GetComponent<UILabel>();
        }
    }
}
