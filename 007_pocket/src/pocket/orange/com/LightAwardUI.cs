/*
 * Light reward popup: clicking its background sprite calls Close, and Close only invokes
 * CloseCallback, so the owner decides what happens.
 */
namespace pocket.orange.com
{
    using UnityEngine;
    using System;
    using Pocket;
    using global::com.orange.ixvelin.bgame;

    public class LightAwardUI : MonoBehaviour
    {
        public Animation Animation;        
        public UISprite sp_bg;       
        public UILabel TitleText;
        public System.Action CloseCallback = null;
        public EventDelegate.Callback messageCallback = null;

        void Awake()
        {
            UIEventListener.Get(sp_bg.gameObject).onClick = OnClickClose;
        }

        void OnClickClose(GameObject obj)
        {
            Close();
        }

        /// <summary>
        /// With no CloseCallback set, the popup stays open.
        /// </summary>
        public void Close()
        {
            if (CloseCallback != null)
            {
                CloseCallback();
            }
        }
    }
}
