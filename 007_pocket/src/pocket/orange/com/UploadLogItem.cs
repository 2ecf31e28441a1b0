/*
 * One selectable log-file row. Refresh stores a log name and shows it on the label, and clicking
 * anywhere on the row plays a confirm sound and flips its checkbox.
 */
using UnityEngine;



namespace pocket.orange.com
{
    //上传log文件到邮箱的UI界面//
    public class UploadLogItem : MonoBehaviour
    {
        public UILabel LogNameLbl;
        public UIToggle CheckBox;

        [HideInInspector]
        public string LogName;


        void Awake()
        {
            UIEventListener.Get(gameObject).onClick = OnIndexItemClick;
        }

        public void Refresh(string LogName)
        {
             this.LogName = LogName;
             this.LogNameLbl.text = LogName;
        }

        void OnIndexItemClick(GameObject obj)
        {
                GameSound.Instance.Play("CommonConfirm");

                CheckBox.value = !CheckBox.value;
        }
    }
}
