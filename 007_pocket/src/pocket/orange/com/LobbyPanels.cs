using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The welfare panel under "UI Root(2D)"; rooms close it when they open.
    /// </summary>
    public class WheelPanel : View
    {
        public void Close()
        {
            gameObject.SetActive(false);
        }
    }

    public class WheelPanelMediator : Mediator
    {
        [Inject]
        public WheelPanel View { get; set; }
    }

    /// <summary>
    /// The activity popup; the context binds it to its mediator.
    /// </summary>
    public class ActivityPopupUI : View
    {
    }

    public class ActivityPopupMediator : Mediator
    {
        [Inject]
        public ActivityPopupUI View { get; set; }
    }
}
