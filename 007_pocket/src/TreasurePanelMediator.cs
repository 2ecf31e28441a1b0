using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;

/// <summary>
/// Links the injected panel to the mediator lifetime, so the Messenger listeners live as long as
/// the mediation.
/// </summary>
public class TreasurePanelMediator : Mediator
{

    [Inject]
    public TreasurePanel View { get; set; }
    public override void OnRegister()
    {
        // Only the rooms load this panel, so while it is mediated the player is in a game.
        TreasurePanel.IsInGame = true;
        View.Init();
    }

    public override void OnRemove()
    {
        View.Destroy();
        TreasurePanel.IsInGame = false;
    }
}
