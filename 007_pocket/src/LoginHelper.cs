using UnityEngine;

/// <summary>
/// The account session seen from outside the login scene: the saved login token, and the way
/// back to the login scene.
/// </summary>
public class LoginHelper
{
    public const string LOGIN_TOKEN_KEY = "LoginToken";

    private static LoginHelper _instance;
    private static readonly object _lockHelper = new object();

    public static LoginHelper GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new LoginHelper();
            }
        }
        return _instance;
    }

    /// <summary>
    /// The token of the last sign-in ("" when none is saved).
    /// </summary>
    public string getLoginToken()
    {
        return PlayerPrefs.GetString(LOGIN_TOKEN_KEY);
    }

    /// <summary>
    /// Leaves the game: the hall connection is closed without reconnecting, the objects kept for
    /// the session go, and the login scene loads. clearToken also forgets the saved sign-in, so
    /// the next login asks for an account.
    /// </summary>
    public void GameLogout(bool clearToken)
    {
        GameInfo.Instance().IsForceLogout = true;
        NetworkManager.Instance().StopReconnectSomeTimes();
        NetworkManager.Instance().IsConnected = false;
        NetworkAdaptor.DisconnectLotus();
        if (clearToken)
        {
            PlayerPrefs.SetString(LOGIN_TOKEN_KEY, string.Empty);
            PlayerPrefs.Save();
        }
        SceneManager.GetInstance().DestroyDelayObjects();
        SceneManager.GetInstance().LoadLevel("LoginScene", false);
    }
}
