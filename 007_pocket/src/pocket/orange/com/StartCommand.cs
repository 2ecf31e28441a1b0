/*
 * Applies app-wide startup settings. The screen never sleeps, background loading runs at high
 * priority, and the context view and the Main Camera survive scene loads. Log and GameSound are
 * then initialized, with sounds loaded from resources.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace pocket.orange.com
{
    public class StartCommand : Command
    {
        public StartCommand() { }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public override void Execute()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.High;
            UnityEngine.Object.DontDestroyOnLoad(contextView);
            GameObject mainCamera = GameObject.Find("Main Camera");
            UnityEngine.Object.DontDestroyOnLoad(mainCamera);
            Log.GetInstance();
            GameSound.Instance.Initialize(LoadSoundType.TYPE_RESOURCES);
        }
    }
}
