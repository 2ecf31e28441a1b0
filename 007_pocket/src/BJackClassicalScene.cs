/*
 * Unity component for the classic blackjack scene. Initialize finds the global root, adds the
 * invite-friends and gold-broken UIs, builds the logic controller and plays the entry sound, and
 * after that Update ticks the controller each frame. Update does nothing until Initialize has run,
 * and OnDestroy removes both UIs and tears down the controller.
 */
using strange.extensions.command.impl;
using UnityEngine;
using pocket.orange.com;

public class BJackClassicalScene : MonoBehaviour
{
    private Pocket3DProjectRoot _contextView;
    private Transform _transformContext;
    private BJackClassicalLogicController controller;
    private GameObject _inviteFriendUI;
    private GameObject _goldBrokenUI;

    public void Initialize()
    {
        _contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        _transformContext = _contextView.transform;

        _inviteFriendUI = new GameObject();
        _inviteFriendUI.name = "InviteFriendsUI";
        _inviteFriendUI.AddComponent<InviteFriendsUI>();
        _inviteFriendUI.transform.parent = _transformContext;

        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject, false);

        controller = new BJackClassicalLogicController(_contextView.context as Pocket3DContext);

        GameSound.Instance.StopMusic("BlackJackBg", false);
        GameSound.Instance.Play("EnterRoom", 1.0f, false, SoundType.Type_Sound, false, false);

        controller.GetIsFirstEnterGame();
    }

    void Update()
    {
        if (controller != null)
            controller.Update();
    }

    void OnDestroy()
    {
        Destroy(_inviteFriendUI);
        Destroy(_goldBrokenUI);

        if (controller != null)
            controller.Destroy();
    }

}
