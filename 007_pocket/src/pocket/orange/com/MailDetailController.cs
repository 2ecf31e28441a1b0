/*
 * Detail popup for one mail. Refresh shows the panel with the mail's content, and the OK button
 * plays a confirm sound and hides it again.
 */
using UnityEngine;

namespace pocket.orange.com
{
    public class MailDetailController : MonoBehaviour
    {
        public GameObject OkBtn;
        public UILabel ContentLbl;
        MailParseBean paraBean;

        ITextParse parse = new MailTextParaHandle();

        /// <summary>
        /// OkBtn must be assigned before Awake, because the click handler is bound here.
        /// </summary>
        void Awake()
        {
            UIEventListener.Get(OkBtn).onClick = OnBtnClick;
        }

        void OnBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm", 1f);
            gameObject.SetActive(false);
        }

        //刷新
        public void Refresh(MailDetailInfo info)
        {
            // Clearing first makes sure old content is not left if the new content is set to
            // nothing.
            Clear();
            this.gameObject.SetActive(true);
            ContentLbl.text = info.Content;
        }

        //重置清理
        private void Clear()
        {
            ContentLbl.text = string.Empty;
        }
    }
}
