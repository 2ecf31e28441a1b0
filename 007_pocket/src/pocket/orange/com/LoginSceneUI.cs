using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The login screen placed in LoginScene: the account to sign in with (the saved sign-in
    /// token when there is one), a sign-in button and a tip line.
    /// </summary>
    public class LoginSceneUI : View
    {
        public UIInput AccountInput;
        public GameObject LoginBtn;
        public UILabel LoginBtnLabel;
        public UILabel TipLabel;

        /// <summary>
        /// Carries the account typed in or kept from the last sign-in.
        /// </summary>
        public Signal<string> SignInSignal = new Signal<string>();

        public void Init()
        {
            AccountInput.value = LoginHelper.GetInstance().getLoginToken();
            LoginBtnLabel.text = LauguageMgr.GetInstance().ShowText("00950_SignIn");
            TipLabel.text = string.Empty;
            UIEventListener.Get(LoginBtn).onClick = OnLoginBtnClick;
        }

        void OnLoginBtnClick(GameObject go)
        {
            SignInSignal.Dispatch(AccountInput.value);
        }

        /// <summary>
        /// While a sign-in is under way the button is hidden, so it is not sent twice.
        /// </summary>
        public void SetSigningIn(bool signingIn)
        {
            LoginBtn.SetActive(!signingIn);
            TipLabel.text = signingIn ? LauguageMgr.GetInstance().ShowText("00951_SigningIn") : string.Empty;
        }

        public void ShowTip(string text)
        {
            TipLabel.text = text;
        }
    }
}
