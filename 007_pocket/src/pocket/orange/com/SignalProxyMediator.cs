/*
 * Bridges a static SharePhotoUISignal to the injected one so code outside injection can reach it.
 * On register, it initializes the view and forwards every static dispatch to the injected signal.
 */
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    public class SignalProxyMediator : Mediator
    {
        [Inject]
        public SignalProxyUI View { get; set; }
        [Inject]
        public SharePhotoUISignal sharePhotoUISignal { get; set; }
        
        public static SharePhotoUISignal ProxySharePhotoUiSignal = new SharePhotoUISignal();
        public override void OnRegister()
        {
            base.OnRegister();
            View.Initialize();
            ProxySharePhotoUiSignal.AddListener(signal =>
            {
                sharePhotoUISignal.Dispatch(signal);
            });
        }
    }
}
