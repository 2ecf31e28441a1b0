/*
 * Sets up and tears down the crazy blackjack scene. Initialize builds the invite-friends and
 * gold-broken UI under the global context, creates the logic controller and switches from
 * background music to the enter sound. Unity then calls Update each frame to drive the controller,
 * and OnDestroy removes both UI objects and destroys the controller.
 */
using UnityEngine;
using strange.extensions.context.impl;
using pocket.orange.com;

public class BJackCrazyScene : UnityEngine.MonoBehaviour
{
    private Pocket3DProjectRoot _contextView;
    private Transform _transformContext;
    private BJackCrazyLogicController controller;
    private GameObject _inviteFriendUI;
    private GameObject _goldBrokenUI;

    //========================== life cycle ==========================
    public void Initialize()
    {
        _contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        _transformContext = _contextView.transform;

        _inviteFriendUI = new GameObject();
        _inviteFriendUI.name = "InviteFriendsUI";
        _inviteFriendUI.AddComponent<InviteFriendsUI>();
        _inviteFriendUI.transform.parent = _transformContext;
        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject, false);

        controller = new BJackCrazyLogicController(_contextView.context as Pocket3DContext);

        GameSound.Instance.StopMusic("BlackJackBg");
        GameSound.Instance.Play("EnterRoom");
    }

    void Update()
    {
        // Does nothing until Initialize has created the controller.
        if (controller != null)
        {
            controller.Update();
        }
    }

    void OnDestroy()
    {
        GameObject.Destroy(_inviteFriendUI);
        GameObject.Destroy(_goldBrokenUI);

        if (controller != null)
        {
            controller.Destroy();
        }
    }
}
