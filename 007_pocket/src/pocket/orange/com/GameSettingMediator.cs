/*
 * Ties the settings view to GameSettingCtrSignal. On register, it initializes the view, starts
 * listening and corrects the stored "Agile" value. On removal, it uninitializes the view and stops
 * listening.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
	public class GameSettingMediator : Mediator
	{
		[Inject]
		public GameSettingUI view { get; set; }

		[Inject]
		public GameSettingCtrSignal gameSettingCtrSignal { get; set; }

		[Inject]
		public ShowUserProfileSignal ShowUserProfileSignal { get;set; }

		public override void OnRegister()
		{
			view.init();
			gameSettingCtrSignal.AddListener(OnGameSettingCtr);
			ApplyGameSetting();
		}

		public override void OnRemove()
		{
			view.unInit();
			gameSettingCtrSignal.RemoveListener(OnGameSettingCtr);
		}

		private void OnViewOps()
		{
			this.ShowUserProfileSignal.Dispatchs(GameInfo.Instance().Uin);
		}

		private void OnGameSettingCtr(string strCmd)
		{
			// The command string is never inspected, so every dispatch just shows the view.
			view.Show();
		}

		private void ApplyGameSetting()
		{
			int param = GameSetting.LoadIntData("Agile");
			// Stored values 1 to 3 are kept. Anything else, such as 0 or 7, is overwritten with 2.
			switch (param)
			{
				case 1:
				case 2:
				case 3:
					break;
				default:
					GameSetting.SaveIntData("Agile", 2);
					break;
			};
		}
	}
}
