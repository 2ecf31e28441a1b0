/*
 * Builds the settings popup, binds its controls and keeps them in step with the stored settings.
 * init instantiates the prefab under UI Root, calls Refresh and then attaches the toggle handlers.
 * Show rebuilds the panel if it has gone, refreshes it and plays the opening animation. Each
 * handler writes its toggle to GameSetting and applies the change at once, unless the _refreshing
 * flag shows that Refresh is setting the values.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.orange.com
{
	/// <summary>
	/// Settings panel: music, sound, friend invites, effects level and play speed ("Agile"), kept in
	/// PlayerPrefs through GameSetting (-1 = off), and the way to switch account. Built once in init
	/// and hidden until Show.
	/// </summary>
	public class GameSettingUI : View
	{
		[Inject]
		public ShowUISignal ShowUiSignal { get; set; }

		GameObject _settingUI;
		UIToggle _music;
		UIToggle _sound;
		UIToggle _friendInvite;
		UIToggle _effect;
		UIToggle[] _agile = new UIToggle[3];
		Animation uiAnimation;
		// Set while Refresh shows the stored values, so the toggles' handlers do not store them again.
		bool _refreshing;

		internal void init()
		{
			GameObject uiroot = GameObject.Find("UI Root");
			// Any missing piece returns with _settingUI still null, so the next Show tries init
			// again.
			if (uiroot == null) return;

			Asset asset = AssetManager.GetInstance().LoadAsset("GameSettingUI", eAssetType.UIPrefab);
			if (asset == null || asset.Value == null) return;

			_settingUI = Object.Instantiate(asset.Value, Vector3.zero, Quaternion.identity) as GameObject;
			if (_settingUI == null) return;

			Transform tempTF = _settingUI.transform;
			tempTF.parent = uiroot.transform;
			tempTF.localScale = Vector3.one;
			_settingUI.SetActive(false);

			UIEventListener.Get(tempTF.Find("root/CloseBtn").gameObject).onClick = OnCloseBtnClick;
			UIEventListener.Get(tempTF.Find("MaskBG").gameObject).onClick = OnCloseBtnClick;
			UIEventListener.Get(tempTF.Find("root/SwitchAccountBtn").gameObject).onClick = OnSwitchAccountClick;

			_music = tempTF.Find("root/Music").GetComponent<UIToggle>();
			_sound = tempTF.Find("root/Sound").GetComponent<UIToggle>();
			_friendInvite = tempTF.Find("root/FriendInvite").GetComponent<UIToggle>();
			_effect = tempTF.Find("root/Effect").GetComponent<UIToggle>();
			for (int i = 0; i < _agile.Length; i++)
			{
				_agile[i] = tempTF.Find("root/Agile/Agile" + (i + 1)).GetComponent<UIToggle>();
			}
			// Called before the handlers are added, so the first values are not written back.
			Refresh();
			EventDelegate.Add(_music.onChange, OnMusicChange);
			EventDelegate.Add(_sound.onChange, OnSoundChange);
			EventDelegate.Add(_friendInvite.onChange, OnFriendInviteChange);
			EventDelegate.Add(_effect.onChange, OnEffectChange);
			for (int i = 0; i < _agile.Length; i++)
			{
				EventDelegate.Add(_agile[i].onChange, OnAgileChange);
			}

			uiAnimation = tempTF.Find("root").GetComponent<Animation>();
			// The opening animation plays only when Show queues it.
			uiAnimation.playAutomatically = false;
		}

		internal void unInit()
		{
			if (_settingUI != null)
			{
				Destroy(_settingUI);
				_settingUI = null;
			}
		}

		internal void Show()
		{
			// The panel went with the last scene's UI Root: build it again under this one.
			if (_settingUI == null) init();
			if (_settingUI == null) return;

			GameSound.Instance.Play("CommonConfirm", 1, false, SoundType.Type_Sound, false, false);
			Refresh();
			_settingUI.SetActive(true);
			uiAnimation.PlayQueued("tongyongfangda");
		}

		internal void Close()
		{
			// A destroyed panel converts to false here.
			if (_settingUI)
			{
				_settingUI.SetActive(false);
			}
		}

		/// <summary>Shows the stored settings; an unset key counts as on, as its readers take it.</summary>
		void Refresh()
		{
			_refreshing = true;
			_music.value = GameSetting.LoadIntData("Music") != -1;
			_sound.value = GameSetting.LoadIntData("Sound") != -1;
			_friendInvite.value = GameSetting.LoadIntData("FriendInvite") != -1;
			// Effects count as on unless an EffectManager reports LOW.
			_effect.value = EffectManager.Instance == null || EffectManager.Instance.EffectLevel != EffectLevelEnum.LOW;
			int agile = GameSetting.LoadIntData("Agile");
			for (int i = 0; i < _agile.Length; i++)
			{
				// Only the toggle that matches a stored value of 1, 2 or 3 is on; any other value
				// turns all three off.
				_agile[i].value = agile == i + 1;
			}
			_refreshing = false;
		}

		void OnMusicChange()
		{
			if (_refreshing) return;
			// 1 means on and -1 means off, and the music is muted or unmuted at once.
			GameSetting.SaveIntData("Music", _music.value ? 1 : -1);
			if (_music.value)
			{
				GameSound.Instance.UnmuteAllMusics();
			}
			else
			{
				GameSound.Instance.MuteAllMusics();
			}
		}

		void OnSoundChange()
		{
			if (_refreshing) return;
			GameSetting.SaveIntData("Sound", _sound.value ? 1 : -1);
			if (_sound.value)
			{
				GameSound.Instance.UnmuteAllSounds();
			}
			else
			{
				GameSound.Instance.MuteAllSounds();
			}
		}

		void OnFriendInviteChange()
		{
			if (_refreshing) return;
			GameSetting.SaveIntData("FriendInvite", _friendInvite.value ? 1 : -1);
		}

		void OnEffectChange()
		{
			if (_refreshing) return;
			// The level is stored as the enum's int under EffectLevel and, when an EffectManager
			// exists, applied to it at once.
			EffectLevelEnum level = _effect.value ? EffectLevelEnum.HIGH : EffectLevelEnum.LOW;
			GameSetting.SaveIntData("EffectLevel", (int)level);
			if (EffectManager.Instance != null)
			{
				EffectManager.Instance.EffectLevel = level;
			}
		}

		/// <summary>The three speed toggles act as one group: the one switched on is stored.</summary>
		void OnAgileChange()
		{
			// Turning the other toggles off fires this handler again, and those calls see a false
			// value and return. For example, choosing Agile2 stores 2 and clears Agile1 and
			// Agile3.
			if (_refreshing || !UIToggle.current.value) return;
			for (int i = 0; i < _agile.Length; i++)
			{
				if (_agile[i] == UIToggle.current)
				{
					GameSetting.SaveIntData("Agile", i + 1);
				}
				else
				{
					_agile[i].value = false;
				}
			}
		}

		void OnSwitchAccountClick(GameObject go)
		{
			// Settings closes first; then the SwitchAccountUI module is created and asked to show
			// through ShowUiSignal.
			Close();
			Pocket3DContext.CreateModuleUI<SwitchAccountUI>();
			ShowUiSignal.Dispatch(typeof(SwitchAccountUI));
		}

		void OnCloseBtnClick(GameObject go)
		{
			GameSound.Instance.Play("CommonSelect", 1, false, SoundType.Type_Sound, false, false);
			uiAnimation.PlayQueued("tongyongsuoxiao");
			// Close is called by its name after the length of the shrink clip, so renaming Close
			// would break the delayed hide.
			Invoke("Close", uiAnimation.GetClip("tongyongsuoxiao").length);
		}
	}
}
