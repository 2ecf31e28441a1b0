/*
 * Registers Firebase Cloud Messaging handlers once per process, after checking that Firebase
 * dependencies are available. When the stored FirebaseIsNew value is 0 or less, it stores 1 and
 * skips registration, so handlers are registered only on a later launch. Received tokens go to the
 * game server, and each data value of an incoming message is passed to MessageManager.
 */
using Firebase;
using Firebase.Messaging;
using UnityEngine;

public class FirebaseManager : MonoBehaviour
{
    /// <summary>
    /// Static, so any later instance of this component in the same run returns from Start at once.
    /// </summary>
    static bool first = true;

    private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

    void Start()
    {
        if (!first)
            return;
        first = false;
        int firstStart = GameSetting.LoadIntData("FirebaseIsNew");
        if (0 >= firstStart) {
            GameSetting.SaveIntData("FirebaseIsNew", 1);
            return;
        }

        dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus != DependencyStatus.Available)
        {
            // The continuation can run off Unity's main thread. It checks availability again
            // before registering the handlers.
            FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus == DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }

    protected void InitializeFirebase()
    {
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
    }


    public static void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        Log.D(ELogTag.UnityLog, "GCM Received Registration Token: " + token.Token);
        GameSvrLogic.Instance().UpdateGcmToken(token.Token);
    }

    public static void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Log.D(ELogTag.UnityLog, "GCM Received a new message");

        if (e.Message.From.Length > 0)
        {
            Log.D(ELogTag.UnityLog, "GCM Received from: " + e.Message.From);
        }

        if (e.Message.Data.Count > 0)
        {
            Log.D(ELogTag.UnityLog, "GCM Received data:");
            // Dialog is called once per data key, so a message with several keys produces several
            // calls.
            foreach (var item in e.Message.Data)
            {
                Log.D(ELogTag.UnityLog, "GCM Received key:" + item.Key + "  value: " + item.Value);
                MessageManager.GetInstance().Dialog(item.Value);
            }
        }
    }
}
