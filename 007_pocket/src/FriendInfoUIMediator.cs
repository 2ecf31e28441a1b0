/*
 * Connects one FriendInfoUI row to the app. It forwards the row's invite click, carrying the
 * friend id, to the shared InviteFriendPlaySignal. It subscribes in OnRegister and unsubscribes in
 * OnRemove.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using pocket.orange.com;

/// <summary>
/// 好友信息UI中介
/// </summary>
public class FriendInfoUIMediator : Mediator
{
    [Inject]
    public FriendInfoUI FriendInfoUI { get; set; }

    [Inject]
    public InviteFriendPlaySignal ShowInviteFriendSignal { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();
        FriendInfoUI.InvitePlayerSignal.AddListener(InvitePlayer);
    }

    public void InvitePlayer(int id)
    {
        ShowInviteFriendSignal.Dispatch(id);
    }

    public override void OnRemove()
    {
        base.OnRemove();
        FriendInfoUI.InvitePlayerSignal.RemoveListener(InvitePlayer);
    }
}
