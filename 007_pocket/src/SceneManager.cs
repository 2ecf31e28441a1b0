using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene switching: loads go through the persistent SceneSwitcher, and when a scene has
/// loaded (EVENT_LEVEL_LOADED) its preload and cache rules run and the scene's own code starts.
/// </summary>
public class SceneManager
{
    public const string EVENT_LEVEL_LOADED = "Event_LevelLoaded";

    /// <summary>
    /// The scene that was active when the last switch began.
    /// </summary>
    public static string PrevSceneName = string.Empty;

    private static SceneManager _instance;
    private static readonly object _lockHelper = new object();
    private readonly List<GameObject> _delayObjects = new List<GameObject>();

    private SceneManager()
    {
        Messenger<string>.AddListener(EVENT_LEVEL_LOADED, OnLevelLoaded);
    }

    public static SceneManager GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new SceneManager();
            }
        }
        return _instance;
    }

    /// <summary>
    /// True while SceneSwitcher has a load in progress.
    /// </summary>
    public bool Switching
    {
        get { return SceneSwitcher.Instance != null && SceneSwitcher.Instance.LodingLevelName() != null; }
    }

    public void LoadLevel(string level, bool bShowLoading = false)
    {
        if (SceneSwitcher.Instance == null)
        {
            Log.E(ELogTag.SceneLoad, "No SceneSwitcher, can't load {0}", level);
            return;
        }
        SceneSwitcher.Instance.LoadLevel(level, bShowLoading);
    }

    public bool IsGameScene()
    {
        string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        return name == "BlackJackScene" || name == "BlackJackClassicalScene" || name == "BlackJackCrazyScene";
    }

    /// <summary>
    /// Keeps an object that lives on across scene switches (under the persistent UI root) until
    /// the next DestroyDelayObjects, i.e. the next return to the login scene.
    /// </summary>
    public void DelayDestroy(GameObject go)
    {
        if (go != null && !_delayObjects.Contains(go))
            _delayObjects.Add(go);
    }

    public void DestroyDelayObjects()
    {
        for (int i = 0; i < _delayObjects.Count; i++)
        {
            if (_delayObjects[i] != null)
                Object.Destroy(_delayObjects[i]);
        }
        _delayObjects.Clear();
    }

    private void OnLevelLoaded(string level)
    {
        Log.D(ELogTag.SceneLoad, "Level loaded: {0}", level);
        PreLoadManager.GetInstance().ProcessCacheAssets(level);
        PreLoadManager.GetInstance().OnLoadLevel(level);

        // The scene's code runs isolated, as the engine runs each script's Start: a failure is
        // logged and does not leave SceneSwitcher stuck in the switch.
        try
        {
            StartSceneCode(level);
        }
        catch (System.Exception e)
        {
            Log.E(ELogTag.SceneLoad, "Starting {0} failed: {1}", level, e);
        }
    }

    private void StartSceneCode(string level)
    {
        switch (level)
        {
            case "BlackJackScene":
                BlackJackGameMainView mainView = Object.FindObjectOfType<BlackJackGameMainView>();
                if (mainView != null)
                    BJackController.GetInstance().Init(mainView);
                break;
            case "BlackJackClassicalScene":
                BJackClassicalScene classical = Object.FindObjectOfType<BJackClassicalScene>();
                if (classical != null)
                    classical.Initialize();
                break;
            case "BlackJackCrazyScene":
                BJackCrazyScene crazy = Object.FindObjectOfType<BJackCrazyScene>();
                if (crazy != null)
                    crazy.Initialize();
                break;
        }
    }
}
