/*
 * Destroys the objects SceneManager holds for delayed destruction, then loads the scene named
 * LoginScene.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace startup.te.se.com
{
    public class StartCommand : Command
    {
        public StartCommand() { }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public override void Execute()
        {
            SceneManager.GetInstance().DestroyDelayObjects();
            // Loading happens after the cleanup, so the delayed objects are gone before the login
            // scene starts.
            Application.LoadLevel("LoginScene");
        }
    }
}
