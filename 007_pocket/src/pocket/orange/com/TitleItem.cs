/*
 * One row in a title list. Awake binds the get, equip and unequip buttons and hides them together
 * with the equipped marker; Init stores the row's data and callback, then calls Refresh. Equip and
 * unequip send the local player's Uin and cfg.ID to the game server. Get-title closes an open
 * profile screen, then broadcasts the title's Proficiency.
 */
using System;
using UnityEngine;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    public class TitleItem : MonoBehaviour
    {
        private System.Action<int> _onClickCB;
        public TItemInfoCfg cfg;

        public GameObject BG;           //称号皮肤碎皮，用于显示称号
        public UISprite title;           //称号皮肤,用于显示称号

        public GameObject ToGet;    //获取称号
        public GameObject Equip;    //佩戴称号按钮
        public GameObject Unequip;  //取下称号按钮
        public GameObject NotGot;   //未获得称号
        public GameObject EquipFlag;    //佩戴标识

        public UIToggle Tog_Selected;
        public GameObject go_notGotMask;    //遮罩，未显示

        private TitleItemData _refTitleItemData;

        private const int GroundUILayer = 9;
        public TitleItemData RefTitleItemData
        {
            get
            {
                return _refTitleItemData;
            }
        }

        private void Awake()
        {
            // All four button objects must be assigned in the Inspector, or the SetActive calls
            // below throw here.
            UIEventListener.Get(this.ToGet).onClick = this.OnToGet;
            UIEventListener.Get(this.Equip).onClick = this.OnEquip;
            UIEventListener.Get(this.Unequip).onClick = this.OnUnEquip;
            this.Equip.SetActive(false);
            this.Unequip.SetActive(false);
            this.ToGet.SetActive(false);
            this.EquipFlag.SetActive(false);

        }

        public void Init(TitleItemData data, Action<int> onClickCB)
        {
            this._onClickCB = onClickCB;
           this._refTitleItemData = data;
            this.Refresh();
        }

        public void Refresh()
        {
            
        }

        private void OnEquip(GameObject go)
        {
            //向服务器请求佩戴某称号
            GameSvrLogic.Instance().EquipItem(GameInfo.Instance().Uin, 0, this.cfg.ID, 0, 0);
        }

        private void OnUnEquip(GameObject go)
        {
            // Same request as OnEquip except for the second argument, 1 here versus 0 there, which
            // is all that separates unequip from equip.
            GameSvrLogic.Instance().EquipItem(GameInfo.Instance().Uin, 1, this.cfg.ID, 0, 0);
        }

        private void OnToGet(GameObject go)
        {
            // Looks the screen up by its scene path on every click; if it is not open, only the
            // broadcast below happens.
            GameObject parent = GameObject.Find("GlobalObject/GameProfileUI");
            if (parent != null)
            {
                //如果称号界面已经打开，则关闭
                parent.GetComponent<GameProfileUI>().OnBackClick(null);
            }

            Messenger<int>.Broadcast("Event_4501", this.cfg.Proficiency);
        }

        public void SetSelected(bool isSelected)
        {
            this.Tog_Selected.value = isSelected;
        }
    }
}
