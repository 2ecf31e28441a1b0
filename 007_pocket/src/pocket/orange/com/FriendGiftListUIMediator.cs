/*
 * Mediator that shows the injected FriendGiftListUI when a ShowUISignal carries its type.
 */
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// Opens the gift list popup when ShowUISignal names it.
    /// </summary>
    public class FriendGiftListUIMediator : Mediator
    {
        [Inject]
        public FriendGiftListUI View { get; set; }
        [Inject]
        public ShowUISignal ShowUISignal { get; set; }

        public override void OnRegister()
        {
            ShowUISignal.AddListener(OnShowUI);
        }

        public override void OnRemove()
        {
            ShowUISignal.RemoveListener(OnShowUI);
        }

        void OnShowUI(System.Type type)
        {
            // Compares the runtime type, so requests for other views pass by. OnRemove drops the
            // listener, so a removed view is no longer shown.
            if (type == View.GetType())
                View.SetVisible(true);
        }
    }
}
