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
        View.Init();
    }

    public override void OnRemove()
    {
        View.Destroy();
    }
}
