/*
 * Binds the switch-account view: a ShowUISignal naming that view opens it, and choosing either
 * login platform logs the player out.
 */
using System;
using strange.extensions.mediation.impl;
using com.tencent.pandora;
using UnityEngine;

namespace pocket.orange.com
{
	public class SwitchAccountMediator : Mediator
	{
		[Inject]
		public SwitchAccountUI View { get; set; }
		
		[Inject]
		public ShowUISignal ShowUiSignal { get; set; }
		
		public override void OnRegister()
		{
			View.init();
			View.switchLoginAccount.AddListener(OnSwitchAccount);
			
			ShowUiSignal.AddListener(ShowListView);
		}	

		public override void OnRemove()
		{
			ShowUiSignal.RemoveListener(ShowListView);
			View.switchLoginAccount.RemoveListener(OnSwitchAccount);
			
		}

		private void ShowListView(Type type)
		{
			if (type == View.GetType())
			{
				View.Show();
			}
		}

		private void OnSwitchAccount(int platform)
		{
			// The platform number from the view (1 or 2) is not used; both choices log out the
			// same way.
			LoginHelper.GetInstance().GameLogout(true);
		}
	}
}
