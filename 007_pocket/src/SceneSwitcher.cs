/*
 * Switches scenes with one object that survives scene changes. LoadLevel can show a SceneSwitchUI,
 * records the scene being left, and starts LoadRealLevel. LoadRealLevel frees all assets and loads
 * the target asynchronously, holding activation until progress reaches 0.9. OnLevelWasLoaded ends
 * the switch when the target scene is active: it hides the UI, broadcasts EVENT_LEVEL_LOADED and
 * clears the state. Otherwise it sets StartSwitch, and LateUpdate starts LoadRealLevel again for
 * LoadingLevel. A request made mid-load only replaces LoadingLevel. So if B is asked for while A
 * loads, A's arrival fails the match and leads to loading B.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// 负责切换场景的脚本
/// </summary>
public class SceneSwitcher : MonoBehaviour
{
    /// <summary>
    /// Points at the most recently awakened instance.
    /// </summary>
    public static SceneSwitcher Instance = null;
    private SceneSwitchUI SceneSwitchUI = null;
    private bool IsLoading = false;
    private string LoadingLevel = null;
    private bool StartSwitch = false;

    private AsyncOperation AsyncOperation = null;

	void Awake ()
    {
		Instance = this;
		// Keeps this object and its running coroutines alive across the scene loads it starts.
		DontDestroyOnLoad(gameObject);
	}

    /// <summary>
    /// 执行切换场景的逻辑，进入某个场景
    /// </summary>
    /// <param name="level">Level.</param>
    public void LoadLevel(string level, bool bShowLoading)
    {
        if (!IsLoading)
        {
            Log.D(ELogTag.SceneLoad, "Load Scene start: " + level);
            IsLoading = true;

            if (bShowLoading)
            {
                SceneSwitchUI = new SceneSwitchUI();
                SceneSwitchUI.Show();
                // Shows a full bar right after Show has reset it to 0.
                SceneSwitchUI.Progress = 1;
            }


            LoadingLevel = level;

            // Read before loading, so it names the scene being left.
            SceneManager.PrevSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

            StartCoroutine(LoadRealLevel(level));
        }
        else
        {
            Log.D(ELogTag.SceneLoad, "Scene is switching , request switch another scene: " + level);
            // Only retargets; OnLevelWasLoaded picks up the new name when the current load lands.
            LoadingLevel = level;
        }
    }

    public string LodingLevelName()
    {
        // Null when no switch is pending.
        return LoadingLevel;
    }

    private IEnumerator LoadLevelCorotine(string level)
    {
        while (Application.isLoadingLevel)
        {
            yield return new WaitForEndOfFrame();
        }

        LoadingLevel = level;
        // Loads the "Switcher" scene; its arrival in OnLevelWasLoaded sets StartSwitch, which
        // starts the real load of LoadingLevel.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Switcher");
    }

    /// <summary>
    /// 读取到Switcher完成时响应
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "OnLevelWasLoaded " + level);
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Switcher"))
        {
            StartSwitch = true;
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(LoadingLevel))
        {
            if (SceneSwitchUI != null)
            {
                SceneSwitchUI.Hide();
                SceneSwitchUI = null;
            }

            Messenger<string>.Broadcast(SceneManager.EVENT_LEVEL_LOADED, LoadingLevel);

            LoadingLevel = null;
            IsLoading = false;
        }
        else if (!string.IsNullOrEmpty(LoadingLevel))
        {
            StartSwitch = true;
        }
    }

    /// <summary>
    /// 开始处理真正的场景加载部分
    /// </summary>
    void LateUpdate()
    {
        if (StartSwitch)
        {
            // Cleared first, so each time the flag is set it starts exactly one coroutine.
            StartSwitch = false;
            StartCoroutine(LoadRealLevel(LoadingLevel));
        }
    }

    private IEnumerator LoadRealLevel(string level)
    {
        Log.D(ELogTag.SceneLoad, "LoadRealLevel 1 " + level);
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "LoadRealLevel 1 " + level);

        // Frees all loaded assets before the next scene starts loading.
        AssetManager.GetInstance().DisposeAllAsset();

        BuglyAgent.PrintLog(LogSeverity.LogInfo, "LoadRealLevel 2 " + level);
        Log.D(ELogTag.SceneLoad, "LoadRealLevel 2 " + level);

        yield return new WaitForEndOfFrame();

        AsyncOperation = Application.LoadLevelAsync(level);

        if (AsyncOperation != null)
        {
            // With activation held, Unity's async progress stops at 0.9, which is why the loop
            // exits at that value.
            AsyncOperation.allowSceneActivation = false;
            Application.backgroundLoadingPriority = ThreadPriority.Low;

            int displayProgress = 0;
            int toProgress = 0;
            while (AsyncOperation.progress < 0.9f)
            {
                // For example, a progress of 0.45 becomes 45, and displayProgress steps up to
                // match it.
                toProgress = (int)(AsyncOperation.progress * 100);
                while (displayProgress < toProgress)
                {
                    ++displayProgress;
                }

                BuglyAgent.PrintLog(LogSeverity.LogInfo, "Progress: " + toProgress);
                Log.D(ELogTag.SceneLoad, "Progress: " + toProgress);
                yield return new WaitForEndOfFrame();
            }
            toProgress = 100;

            // Lets the scene activate; the coroutine ends without waiting, and OnLevelWasLoaded
            // handles completion.
            AsyncOperation.allowSceneActivation = true;

            // Cleared here, so IsDone afterwards logs an error and returns false.
            AsyncOperation = null;
        }

        BuglyAgent.PrintLog(LogSeverity.LogInfo, "LoadRealLevel 3 " + level);
        Log.D(ELogTag.SceneLoad, "LoadRealLevel 3 " + level);
    }

    /// <summary>
    /// 真正的控制场景切换的逻辑
    /// </summary>
    /// <returns>The level logic.</returns>
    private IEnumerator ProcessRealLevelLogic()
    {
        while (Application.isLoadingLevel)
        {
            yield return new WaitForEndOfFrame();
        }

        if (SceneSwitchUI != null)
        {
            // Raises the per-call step to 0.5 so the bar reaches 1 in at most two calls.
            SceneSwitchUI.ProgressSpeed = 0.5f;
        }

        // Reads SceneSwitchUI without the null check used just above.
        while (!Mathf.Approximately(SceneSwitchUI.Progress, 1))
        {
            yield return new WaitForEndOfFrame();
        }

        // Waits three more frames after the bar fills before checking which scene is active.
        for (int i = 0; i < 3; ++i)
        {
            yield return new WaitForEndOfFrame();
        }
        

        Log.D(ELogTag.SceneLoad, "ProcessRealLevelLogic Load Scene Success: " + LoadingLevel);
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(LoadingLevel))
        {
            if (SceneSwitchUI != null)
            {
                SceneSwitchUI.Hide();
                SceneSwitchUI = null;
            }

            Messenger<string>.Broadcast(SceneManager.EVENT_LEVEL_LOADED, LoadingLevel);

            LoadingLevel = null;
            IsLoading = false;
        }
        else
        {
            Log.D(ELogTag.SceneLoad, "ProcessRealLevelLogic Load Scene Unusual: " + LoadingLevel + ", real Level:" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // 场景加载出现意外情况
            IsLoading = false;
            StartCoroutine(LoadRealLevel(LoadingLevel));
        }
    }

    /// <summary>
    /// 异步加载是否已经加载完成
    /// </summary>
    /// <returns><c>true</c>, if done was ised, <c>false</c> otherwise.</returns>
    private bool IsDone()
    {
        if (AsyncOperation == null)
        {
            Log.E(ELogTag.SceneLoad, "SceneSwitch has no begin load, can't judge is done");
            return false;
        }

        // A progress of 0.9 counts as done, because that is where a load with activation held
        // stops.
        if (AsyncOperation.isDone || AsyncOperation.progress >= 0.9f)
        {
            return true;
        }

        return false;
    }
}
