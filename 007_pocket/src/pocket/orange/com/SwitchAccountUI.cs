/*
 * Builds and drives the guest switch-account panel. init instantiates the panel under "UI Root",
 * hides it and wires its buttons by child path. Show makes the panel visible and queues the
 * enlarge clip. The close, guest and mask clicks queue the shrink clip and deactivate the panel
 * after the clip's length. The two login buttons dispatch switchLoginAccount with 1 or 2, which
 * SwitchAccountMediator handles.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace pocket.orange.com
{
	public class SwitchAccountUI : View
	{
		UnityEngine.GameObject _switchAccountUI;
		UnityEngine.GameObject _gLoginWX;
		UnityEngine.GameObject _gLoginQQ;
		private UIGrid _gridView;
		Animation uiAnimation;
		
		public Signal<int> switchLoginAccount = new Signal<int>();
		
		
		internal void init() 
		{
			GameObject uiroot = GameObject.Find("UI Root");
			
			// A missing root, asset or instance leaves _switchAccountUI null, and Show then does
			// nothing.
			if (uiroot == null) return;

			Asset asset = AssetManager.GetInstance().LoadAsset("GuestSwitchAccountPanel", eAssetType.UIPrefab);
			if (asset == null || asset.Value == null) return;
			
			_switchAccountUI = UnityEngine.Object.Instantiate(asset.Value, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			if (_switchAccountUI == null) return;
			
			UnityEngine.Transform tempTF = _switchAccountUI.transform;
			tempTF.parent = uiroot.transform;
			_switchAccountUI.transform.localScale = Vector3.one;
			// Created hidden; it appears only through Show.
			_switchAccountUI.SetActive(false);

			//关闭按钮
			GameObject closeButton = tempTF.Find ("root/CloseBtn").gameObject;
			UIEventListener.Get (closeButton).onClick = OnCloseBtnClick;
			
			//使用游客按钮
			GameObject doButton = tempTF.Find ("root/UseGuestBtn").gameObject;
			// Choosing to stay a guest just closes the panel, the same as the close button.
			UIEventListener.Get (doButton).onClick = OnCloseBtnClick;

			//遮罩
			GameObject maskBG = tempTF.Find("MaskBG").gameObject;
			UIEventListener.Get(maskBG).onClick = OnCloseBtnClick;
			
			_gridView = tempTF.Find("root/Grid").GetComponent<UIGrid>();
			_gLoginWX = _gridView.transform.Find("LoginWX").gameObject;
			_gLoginQQ = _gridView.transform.Find("LoginQQ").gameObject;
			UIEventListener.Get(_gLoginWX).onClick = OnLoginBtnClick;
			UIEventListener.Get(_gLoginQQ).onClick = OnLoginBtnClick;
			
			tempTF = tempTF.Find("root");
			uiAnimation = tempTF.GetComponent<Animation>();
			// Keeps the root animation from playing on its own, so only Show and the close handler
			// start clips.
			uiAnimation.playAutomatically = false;
			
		}
		
		internal void Show()
		{
			if (_switchAccountUI == null) return;

			GameSound.Instance.Play("CommonConfirm", 1, false, SoundType.Type_Sound, false, false);
			_switchAccountUI.SetActive(true);
			uiAnimation.gameObject.GetComponent<UIWidget>().alpha=0;
			uiAnimation.PlayQueued("tongyongfangda");
		}

		internal void Close () 
		{
			if (_switchAccountUI)
			{
				_switchAccountUI.SetActive(false);
			}
		}

		

		void OnCloseBtnClick(GameObject go)
		{
			GameSound.Instance.Play("CommonSelect", 1, false, SoundType.Type_Sound, false, false);
			uiAnimation.PlayQueued("tongyongsuoxiao");
			// Close runs by name after the shrink clip's length, so the panel is deactivated only
			// once the clip has had time to play.
			Invoke("Close", uiAnimation.GetClip("tongyongsuoxiao").length);
		}

		void OnLoginBtnClick(GameObject buttonType)
		{
			GameSound.Instance.Play("CommonConfirm", 1, false, SoundType.Type_Sound, false, false);
			// Compares the clicked object with the two cached buttons: the WX button sends 1 and
			// the QQ button sends 2.
			if (buttonType == _gLoginWX)
			{
				switchLoginAccount.Dispatch(1);
			}
			else if (buttonType == _gLoginQQ)
			{
				switchLoginAccount.Dispatch(2);
			}
		}
	}
}
