/*
 * Switches between the blackjack tutorial screens. ShowMainView maps a step to a UI prefab name
 * and creates one shared BlackJackTutorialsCommon under _CommonRoot the first time. It then hides
 * the previous step screen, instantiates the new one under _SubTutorialsRoot and shows the rule
 * button only on the two question steps. Start publishes the static Instance and prepares an
 * AudioSource on GlobalObject; OnDestroy clears Instance. Close hides the object at once and
 * destroys it two seconds later.
 */
using UnityEngine;
using DG.Tweening;
using pocket.orange.com;

public class BlackJackTutorialsMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Start, not Awake, so it is null until this component's first Start has run; OnDestroy
    /// puts it back to null.
    /// </summary>
    public static BlackJackTutorialsMgr Instance = null;
    public GameObject _SubTutorialsRoot;
    public GameObject _CommonRoot;
    GameObject _lastSubTutorial;
    BlackJackTutorialsCommon BlackJackTutorialsCommon;
    AudioSource _source;
    public AudioClip ClipWelcomeToGame;
    public AudioClip ClipIntrodute21_1;
    public AudioClip ClipIntrodute21_2;
    public AudioClip ClipQuetion1;
    public AudioClip ClipwQuetion2;
    public AudioClip ClipAnswerRight2;
    public AudioClip ClipAnswerWrong;
    public AudioClip ClipNextToRealGame;

    void Start()
    {
        Instance = this;
        // The AudioSource on GlobalObject is reused when present, otherwise added, then set to
        // play only on demand and without looping.
        _source = GameObject.Find("GlobalObject").GetComponent<AudioSource>();
        if (_source == null)
        {
            _source = GameObject.Find("GlobalObject").AddComponent<AudioSource>();
        }
        _source.loop = false;
        _source.playOnAwake = false;
        GameSound.Instance.StopMusic("BlackJackBg");
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ShowMainView(TutorialNewStep nowStep)
    {
        string assetName = GetAssetName(nowStep);
        // A step with no prefab is logged and ignored, leaving the current screen on show.
        if (string.IsNullOrEmpty(assetName))
        {
            Log.D(ELogTag.Tutorial, "ShowMainView Empty nowstep:{0}", nowStep);
            return;
        }
        // The common view is created once and kept across steps; the rule call below assumes
        // loading it succeeded.
        if (BlackJackTutorialsCommon == null)
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackTutorialsCommon", eAssetType.UIPrefab);
            GameObject loadObj = GameObject.Instantiate(asset.Value) as GameObject;
            if (loadObj != null)
            {
                loadObj.transform.parent = _CommonRoot.transform;
                loadObj.transform.localPosition = Vector3.zero;
                loadObj.transform.localScale = Vector3.one;
                BlackJackTutorialsCommon = loadObj.GetComponent<BlackJackTutorialsCommon>();
            }
        }
        if (_lastSubTutorial != null)
        {
            // The previous screen is deactivated, not destroyed, so each step leaves an inactive
            // copy under _SubTutorialsRoot.
            _lastSubTutorial.SetActive(false);
        }
        Asset _asset = AssetManager.GetInstance().LoadAsset(assetName, eAssetType.UIPrefab);
        _lastSubTutorial = GameObject.Instantiate(_asset.Value) as GameObject;
        if (_lastSubTutorial != null)
        {
            _lastSubTutorial.transform.parent = _SubTutorialsRoot.transform;
            _lastSubTutorial.transform.localPosition = Vector3.zero;
            _lastSubTutorial.transform.localScale = Vector3.one;
        }

        // For example, Question1 and Question2 show the rule button, while Answer1 or
        // Introduce_Begin hides it.
        BlackJackTutorialsCommon.SetRuleBtShow(nowStep == TutorialNewStep.TutorialNewStep_12_BlackJack_Question1 || nowStep == TutorialNewStep.TutorialNewStep_14_BlackJack_Question2);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        // DestroySelf is called by name through Invoke after 2 seconds.
        Invoke("DestroySelf", 2f);
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Both answer steps map to the same prefab; BlackJackTutorialsAnswer picks its content from
    /// TutorialManager's BlackJackAnswerNumber. Any other step returns an empty name.
    /// </summary>
    string GetAssetName(TutorialNewStep nowStep)
    {
        switch (nowStep)
        {
            case TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome:
                return "BlackJackTutorials1";
            case TutorialNewStep.TutorialNewStep_11_BlackJack_Introduce_Begin:
                return "BlackJackTutorials2";
            case TutorialNewStep.TutorialNewStep_12_BlackJack_Question1:
                return "BlackJackTutorialsQuestion1";
            case TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1:
                return "BlackJackTutorialsAnswer";
            case TutorialNewStep.TutorialNewStep_14_BlackJack_Question2:
                return "BlackJackTutorialsQuestion2";
            case TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2:
                return "BlackJackTutorialsAnswer";
        }
        return string.Empty;
    }

    public void PlayTutorialSound(TutorialNewStep step)
    {
    }
}
