/*
 * Mediator that passes HideShareButtonSignal on to AwardUI.HiddenShareButton while it is
 * registered.
 */
namespace pocket.orange.com
{
    using strange.extensions.mediation.impl;
    using global::com.orange.ixvelin.bgame;

    public class AwardUIMediator : Mediator
    {
        [Inject]
        public AwardUI View { get; set; }
        [Inject]
        public HideShareButtonSignal HideShareButtonSignal { get; set; }

        public override void OnRegister()
        {
            HideShareButtonSignal.AddListener(OnHiddenShareButton);
            // When ShareUIEnable is false, the view is adjusted at once during registration
            // instead of waiting for the signal.
            if (!GameInfo.Instance().ShareUIEnable)
            {
                OnHiddenShareButton();
            }
        }

        /// <summary>
        /// Removes the listener added in OnRegister so a removed view gets no further calls.
        /// </summary>
        public override void OnRemove()
        {
            HideShareButtonSignal.RemoveListener(OnHiddenShareButton);
        }

        private void OnHiddenShareButton()
        {
            View.HiddenShareButton();
        }
    }
}
