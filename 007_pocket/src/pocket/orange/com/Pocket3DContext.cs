/*
 * Builds the main game's StrangeIoC context, which Pocket3DProjectRoot creates in Awake. It swaps
 * in a signal-based command binder, then maps models, views to mediators, signals to commands, and
 * many signals as shared singletons. On Start it dispatches StartSignal, so StartCommand runs once
 * the bindings exist. DispatchSignal lets outside code fire a two-argument signal by type.
 * CreateModuleUI finds or creates a GameObject under "GlobalObject" that holds a given View
 * component.
 */
using System.Collections;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.orange.com
{
	//this is the general MVC implementation of the SignalCommand 
	//extension library.  Note that we use SignalCommandBinder instead of 
	//the egular EventCommandBinder.
	public class Pocket3DContext : MVCSContext
	{
		public Pocket3DContext(MonoBehaviour view) : base(view)
		{
		}
		
		/// <summary>
		/// The flags let the caller change how the base context launches and maps instead of using
		/// the default automatic startup.
		/// </summary>
		public Pocket3DContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}
		
		/// <summary>
		/// Base must run first so a default ICommandBinder exists to unbind. Replacing it with
		/// SignalCommandBinder is what lets commandBinder.Bind below take signal types instead of
		/// event keys.
		/// </summary>
		protected override void addCoreComponents()
		{
			base.addCoreComponents ();
			injectionBinder.Unbind<ICommandBinder> ();
			injectionBinder.Bind<ICommandBinder> ().To<SignalCommandBinder> ().ToSingleton ();
		}
		
		/// <summary>
		/// Dispatching after base.Start matters: the StartSignal-to-StartCommand binding made in
		/// mapBindings must already exist, or the dispatch would reach no command.
		/// </summary>
		override public IContext Start()
		{
			base.Start (); //required for all commands, mediators, etc, to function
			StartSignal starter = injectionBinder.GetInstance<StartSignal>();
			starter.Dispatch ();
			return this;
		}
				
		//后增加的方法
		public void DispatchSignal<SignalType>(string key, Hashtable data)
		{			
			// SignalType must resolve in injectionBinder to a Signal<string, Hashtable>. For any
			// other type the as-cast yields null and the Dispatch call throws. For example,
			// DispatchSignal<MsgSignal>("login", table) hands ("login", table) to that signal's
			// listeners.
			SignalType signal = injectionBinder.GetInstance<SignalType>();

			//推荐使用这种反射方式，Cast的方式是安全反射。
			(signal as global::strange.extensions.signal.impl.Signal<string ,Hashtable>).Dispatch(key, data);
		}
		
		protected override void mapBindings()
		{
			base.mapBindings();
			
			// Models bound ToSingleton mean every command and mediator injecting IPlayerModel and
			// the rest shares one instance and sees the same state.
			injectionBinder.Bind<IPlayerModel>().To<PlayerModel>().ToSingleton();
			injectionBinder.Bind<IPlayerProfileModel>().To<PlayerProfileModel>().ToSingleton();
			injectionBinder.Bind<IFriendModel>().To<FriendModel>().ToSingleton();
			injectionBinder.Bind<IRankModel>().To<RankModel>().ToSingleton();
			injectionBinder.Bind<IFreeGiftModel>().To<FreeGiftModel>().ToSingleton();
			injectionBinder.Bind<IActivityModel>().To<ActivityModel>().ToSingleton();
			injectionBinder.Bind<IFacebookModel>().To<FacebookModel>().ToSingleton();
			injectionBinder.Bind<IMailModel>().To<MailModel>().ToSingleton();
			injectionBinder.Bind<IQuotaModel>().To<QuotaModel>().ToSingleton();
			
			// Each pair attaches the named mediator to a view of that type when the view registers
			// with this context. A view without a binding here gets no mediator.
			mediationBinder.Bind<LoginSceneUI>().To<LoginSceneMediator>();
			mediationBinder.Bind<HomeSceneUI>().To<HomeSceneMediator>();
			mediationBinder.Bind<MarketUI>().To<MarketMediator>();
			mediationBinder.Bind<FriendListUI>().To<FriendListUIMediator>();
			mediationBinder.Bind<UserProfileUI>().To<UserProfileMediator>();
			mediationBinder.Bind<GameProfileUI>().To<GameProfileMediator>();
			mediationBinder.Bind<MailUI>().To<MailMediator>();
			mediationBinder.Bind<GameSettingUI>().To<GameSettingMediator>();
			mediationBinder.Bind<SwitchAccountUI>().To<SwitchAccountMediator>();
			mediationBinder.Bind<RankUI>().To<RankMediator>();
			mediationBinder.Bind<FriendGiftListUI>().To<FriendGiftListUIMediator>();
			mediationBinder.Bind<NewTaskUI>().To<NewTaskMediator>();
			mediationBinder.Bind<DayLoginPanel>().To<DayLoginMediator>();
			mediationBinder.Bind<ActivityPopupUI>().To<ActivityPopupMediator>();
			mediationBinder.Bind<WheelPanel>().To<WheelPanelMediator>();
			mediationBinder.Bind<FacebookInviteUI>().To<FacebookInviteUIMediator>();
			mediationBinder.Bind<BigWheelInviteUI>().To<BigWheelMediator>();
			mediationBinder.Bind<EffectManager>().To<EffectManagerMediator>();
			mediationBinder.Bind<ActivityUI>().To<ActivityMediator>();
			mediationBinder.Bind<BroadcastUI>().To<BroadcastMediator>();
			mediationBinder.Bind<HeartBeatProcessUI>().To<HeartBeatProcessMediator>();
			mediationBinder.Bind<BlackJackTutorialsReward>().To<BlackJackTutorialsRewardMediator>();
			mediationBinder.Bind<SignalProxyUI>().To<SignalProxyMediator>();
			mediationBinder.Bind<AwardUI>().To<AwardUIMediator>();
			// Signals bound ToSingleton on injectionBinder give the dispatching and listening
			// sides the same object. Without that, each injection would get a separate signal and
			// listeners would never hear dispatches.
			injectionBinder.Bind<ShowMarketSignal>().ToSingleton();
			
			mediationBinder.Bind<RoundQuestUI>().To<RoundQuestMediator>();

			mediationBinder.Bind<GoldBrokenUI>().To<GoldBrokenMediator>();

			//Bind Command//

			commandBinder.Bind<StartSignal> ().To<StartCommand> ().Once ();
			// Dispatching NetworkInitSignal runs a fresh NetworkCommand each time, because no Once
			// is applied here.
			commandBinder.Bind<NetworkInitSignal>().To<NetworkCommand>();
			commandBinder.Bind<SnsShareSignal>().To<SnsShareCommand>();
			commandBinder.Bind<SnsInfoShareSignal>().To<SnsInfoShareCommand>();
			injectionBinder.Bind<ShowUserProfileSignal> ().ToSingleton ();
			commandBinder.Bind<ShowGameProfileSignal>().To<ShowGameProfileCommand>();
			
			commandBinder.Bind<SendSignalToCommandOutFrame>().To<SignalFromOutFrameCommand>();
			commandBinder.Bind<ApplyAddFriendsList_Signal>().To<ApplyAddFriendsList_Command>();
			injectionBinder.Bind<UpdateAddFriendList_Signal>().ToSingleton();
			injectionBinder.Bind<InviteFB_signal>().ToSingleton();
			injectionBinder.Bind<CloseActivityPanel_Signal>().ToSingleton();

			mediationBinder.Bind<UserInfoDetailUI>().To<UserInfoDetail_Mediator>();
			commandBinder.Bind<GetFriendsList_Signal>().To<GetFriendsList_Command>();

			injectionBinder.Bind<GetFriendsListResp_Signal>().ToSingleton();
			mediationBinder.Bind<InviteFriendsUI>().To<InviteFriendsUIMediator>();
			injectionBinder.Bind<InviteFriendPlaySignal>().ToSingleton();
			injectionBinder.Bind<GetFriendsListSignal>().ToSingleton();
			mediationBinder.Bind<FriendInfoUI>().To<FriendInfoUIMediator>();
			injectionBinder.Bind<ShowInviteFriendSignal>().ToSingleton();
			injectionBinder.Bind<ClearFriendInfoListSignal>().ToSingleton();
			
			mediationBinder.Bind<ProfilePanel>().To<ProfilePanel_Mediator>();
			
			injectionBinder.Bind<ForceTabSwitch_Signal>().ToSingleton();
			injectionBinder.Bind<UpdateMainPlayerMoney_Signal>().ToSingleton();
			mediationBinder.Bind<TreasurePanel>().To<TreasurePanelMediator>();
			injectionBinder.Bind<BuyItemSignal>().ToSingleton();
			injectionBinder.Bind<BuyBrokenItemSignal>().ToSingleton();
			
			commandBinder.Bind<SharePhotoUISignal>().To<SharePhotoUICommand>();
			injectionBinder.Bind<NetworkFinishSignal>().ToSingleton();
			injectionBinder.Bind<MsgFromOutFrameworkSignal>().ToSingleton();
			injectionBinder.Bind<MsgGameAndUserInfoSignal>().ToSingleton();
			
			injectionBinder.Bind<HeartbeatSignal>().ToSingleton();
			injectionBinder.Bind<ActivityOfflineSignal>().ToSingleton();
			injectionBinder.Bind<CloseSlotsSignal>().ToSingleton();
			injectionBinder.Bind<ShowSignInUISignal>().ToSingleton();
			injectionBinder.Bind<UICloseSignal>().ToSingleton();
			injectionBinder.Bind<UpdateGameModeCfgSignal>().ToSingleton();
			injectionBinder.Bind<ShowSettingSignal>().ToSingleton();
			injectionBinder.Bind<UpdateItemsSignal>().ToSingleton();
			injectionBinder.Bind<DisCountSignal>().ToSingleton();
			injectionBinder.Bind<UseItemRspSignal>().ToSingleton();
			injectionBinder.Bind<SynUseItemRspSignal>().ToSingleton();
			injectionBinder.Bind<ShowRechargeExchangeSignal>().ToSingleton();

			
			injectionBinder.Bind<ShowUISignal>().ToSingleton();
			injectionBinder.Bind<OpenWheelSignal>().ToSingleton();
			injectionBinder.Bind<UpdateFriendListViewSignal>().ToSingleton();
			injectionBinder.Bind<UpdateUserInfoSignal>().ToSingleton();
			injectionBinder.Bind<FriendOperSignal>().ToSingleton();
			injectionBinder.Bind<UpdateListUISignal>().ToSingleton();
			injectionBinder.Bind<ShowBackpackSignal>().ToSingleton();
			injectionBinder.Bind<UpdateFriendGiftIconSignal>().ToSingleton();
			injectionBinder.Bind<UpdateHomeRankSignal>().ToSingleton();
			injectionBinder.Bind<RequestFriendInfoSignal>().ToSingleton();
			injectionBinder.Bind<RspMailDeleteSignal>().ToSingleton();
			injectionBinder.Bind<ReqMailUnReadNumSignal>().ToSingleton();
			injectionBinder.Bind<RspMailUnReadNumSignal>().ToSingleton();
			injectionBinder.Bind<RspInviteFriendSignal>().ToSingleton();
			injectionBinder.Bind<GameSettingCtrSignal>().ToSingleton();
			injectionBinder.Bind<SettingApplySignal>().ToSingleton();
			injectionBinder.Bind<TaskSignal>().ToSingleton();
			injectionBinder.Bind<QuesSkiptSignal>().ToSingleton();
			injectionBinder.Bind<OpenAchievementSignal>().ToSingleton();
			injectionBinder.Bind<CfgActivitySignal>().ToSingleton();
			injectionBinder.Bind<SignalOpenUI>().ToSingleton();
			injectionBinder.Bind<SharePhotoResultSignal>().ToSingleton();
			injectionBinder.Bind<HideShareButtonSignal>().ToSingleton();
			injectionBinder.Bind<EffectSignal>().ToSingleton();
			injectionBinder.Bind<BroadcastSwitchUISignal>().ToSingleton();
			injectionBinder.Bind<BroadcastChangeDepthSignal>().ToSingleton();
			injectionBinder.Bind<UpdateActivityRedIconSignal>().ToSingleton();
			injectionBinder.Bind<ActivityGoingToSignal>().ToSingleton();
			injectionBinder.Bind<GameFriendOperSignal>().ToSingleton();
			injectionBinder.Bind<LvUpSignal>().ToSingleton();

			injectionBinder.Bind<global::com.orange.ixvelin.bgame.FastBuyGoldSignal>().ToSingleton();
			// The same signal is injectable as a singleton and also bound to a command, so one
			// dispatch reaches both injected listeners and FastBuyGoldCommond.
			commandBinder.Bind<global::com.orange.ixvelin.bgame.FastBuyGoldSignal>().To<global::com.orange.ixvelin.bgame.FastBuyGoldCommond>();
			injectionBinder.Bind<global::com.orange.ixvelin.bgame.LockAllRoomSignal>().ToSingleton();
			injectionBinder.Bind<global::com.orange.ixvelin.bgame.PlayerBrokenSignal>().ToSingleton();
			injectionBinder.Bind<global::com.orange.ixvelin.bgame.TFHeartBeatSignal>().ToSingleton();
			
			injectionBinder.Bind<RoundQuestSignal>().ToSingleton();

			injectionBinder.Bind<GoldBrokenViewSignal>().ToSingleton();

			injectionBinder.Bind<IGoldBrokenModle>().To<GoldBrokenModle>().ToSingleton();

			injectionBinder.Bind<LevelUpSignal>().ToSingleton();
			injectionBinder.Bind<StopLoginSignal>().ToSingleton();

			// Binding a concrete type to itself as a singleton lets classes inject
			// BJackClassicalModel directly and share one instance.
			injectionBinder.Bind<BJackClassicalModel>().To<BJackClassicalModel>().ToSingleton();
			injectionBinder.Bind<BJackCrazyModel>().To<BJackCrazyModel>().ToSingleton();
			// Runs last, after all other bindings are in place.
			mapBindsBJack();
		}

		private void mapBindsBJack(){
			injectionBinder.Bind<IBJackModel>().To<BJackModel>().ToSingleton();
		}

		/// <summary>
		/// Returns the GameObject that carries component T, named after T, under a root. When
		/// isSingle is true an existing child of that name is reused. For example,
		/// CreateModuleUI&lt;MarketUI&gt;() returns GlobalObject's child "MarketUI" if one exists,
		/// or otherwise a new child with MarketUI added.
		/// </summary>
		public static GameObject CreateModuleUI<T>(GameObject projectRoot = null, bool isSingle = true) where T : View
		{
			//获取根节点
			if(projectRoot == null)
			{
				// Falls back to the scene object named "GlobalObject". If that is also absent, the
				// method returns null and creates nothing.
				projectRoot =  GameObject.Find("GlobalObject");
				
			}
			if(projectRoot == null)
			{
				return null;
			}
			string name = typeof(T).Name;
			// With isSingle false, a new object is created even if one of the same name exists.
			// Transform.Find then only ever returns the first of those duplicates.
			if(isSingle)
			{
				Transform t = projectRoot.transform.Find(name);
				if(t != null)
				{
					return t.gameObject;
				}
			}
			GameObject go = new GameObject();
			go.name = name;
			go.transform.parent = projectRoot.transform;
			// The component is added after parenting, so T's Awake already sees its place in the
			// hierarchy.
			go.AddComponent<T>();
			return go;
		}


	}

	/// <summary>
	/// A payload-free signal that both Pocket3DContext and StartupContext dispatch from Start to
	/// run StartCommand.
	/// </summary>
	public class StartSignal : strange.extensions.signal.impl.Signal{}
}
