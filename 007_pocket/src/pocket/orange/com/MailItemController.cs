/*
 * Displays one mail row with sender, content, time, type icon and status marker, and on a click
 * requests the mail's detail through MailUI.ReqDetailSig. Refresh must be called with the row's
 * data first. Clicks are ignored until a bean is set, and also while its status is anything but
 * "1".
 */
using System;
using UnityEngine;

namespace pocket.orange.com
{
    public class MailItemController : MonoBehaviour
    {
        public UISprite ReadSpt;
        public GameObject ReadSptLogo;
        public UILabel SenderLbl;
        public UILabel TitleLbl;
        public UILabel TimeLbl;

        [HideInInspector]
        public MailDetailInfo Bean;

        /// <summary>
        /// Static, so it is shared by every row and holds whichever row GameObject was clicked
        /// last.
        /// </summary>
        public static GameObject SelectItem;

        void Awake()
        {
            UIEventListener.Get(this.gameObject).onClick = OnIndexItemClick;
        }

        public void Refresh(MailDetailInfo bean)
        {
            Bean = bean;
            SenderLbl.text = LauguageMgr.GetInstance().ShowText("00027_SenderLbl");
            TitleLbl.text = bean.Content;
            // Time must be a numeric string; Convert.ToUInt64 throws on anything else, leaving the
            // sender and title already filled but the rest of the row unset.
            var time = TimeHelper.ConvertUtcToDateTime(Convert.ToUInt64(bean.Time));
            TimeLbl.text = string.Format(LauguageMgr.GetInstance().ShowText("00350_TimeFormat"), time.Month, time.Day, time.Hour, time.Minute);
            if (bean.Type == "2") {
                ReadSpt.spriteName = "r_Ren";
            } else if (bean.Type == "3") {
                ReadSpt.spriteName = "J_jinBidui";
            } else {
                //公告
                ReadSpt.spriteName = "H_gongGao";
            }
            if (bean.Status == "1") {
                ReadSptLogo.SetActive(true);
            } else {
                ReadSptLogo.SetActive(false);
            }
        }

        void OnIndexItemClick(GameObject obj)
        {
            if (this.Bean == null || this.Bean.Status != "1") {
               return; 
            }
            GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
            SelectItem = obj;
            // Only the marker is hidden; Bean.Status stays "1", so the row still accepts clicks.
            ReadSptLogo.SetActive(false);
            MailUI.ReqDetailSig.Dispatch(this.Bean);
        }
    }
}
