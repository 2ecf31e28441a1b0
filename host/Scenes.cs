// Plays the engine's part for the client: the scenes the game loads, built in code because there are
// no scene files. "Startup" is the first scene; the others are registered by name and built when the
// game loads them. An object a scene places with serialized references is made from the placeholder
// prefab "Scenes/<scene>/<object>" (or a .prefab.json there), so its fields are filled as the engine's
// stand-in fills a prefab's.
using System;
using pocket.orange.com;
using UnityEngine;

namespace PocketHost
{
	public static class Scenes
	{
		/// <summary>
		/// Points the game's web base and CDN at 'url' (the stand-in server), registers every scene and
		/// loads "Startup"; the first Engine.Frame() builds it.
		/// </summary>
		public static void Boot(string url)
		{
			GameConfig.CurUrlMode = GameConfig.UrlMode.Online;
			GameConfig.URL_ONLIE = url;
			GameConfig.CDNAddr = url;
			Register();
			UnityEngine.SceneManagement.SceneManager.LoadScene("Startup");
		}

		public static void Register()
		{
			UnityEngine.SceneManagement.SceneManager.Register("Startup", BuildStartup);
			UnityEngine.SceneManagement.SceneManager.Register("LoginScene", () => Place("LoginScene", "LoginSceneUI", UIRoot(), typeof(LoginSceneUI)));
			UnityEngine.SceneManagement.SceneManager.Register("HomeScene", () => Place("HomeScene", "HomeSceneUI", UIRoot(), typeof(HomeSceneUI)));
			UnityEngine.SceneManagement.SceneManager.Register("BlackJackScene", BuildBlackJack);
			UnityEngine.SceneManagement.SceneManager.Register("BlackJackClassicalScene", () => Place("BlackJackClassicalScene", "BJackClassicalScene", UIRoot(), typeof(ExpressionManager), typeof(BJackClassicalScene)));
			UnityEngine.SceneManagement.SceneManager.Register("BlackJackCrazyScene", () => Place("BlackJackCrazyScene", "BJackCrazyScene", UIRoot(), typeof(ExpressionManager), typeof(BJackCrazyScene)));
		}

		/// <summary>
		/// GlobalObject {UI Root(2D) {Camera}, AudioRootObject}, Main Camera and the kept helpers
		/// exist before Pocket3DProjectRoot wakes on GlobalObject; EffectManager follows it.
		/// </summary>
		public static void BuildStartup()
		{
			GameObject global = new GameObject("GlobalObject");
			GameObject root2D = Child(global, "UI Root(2D)");
			root2D.AddComponent<UIRoot>();
			GameObject camera = Child(root2D, "Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			Child(global, "AudioRootObject");

			GameObject main = new GameObject("Main Camera");
			main.tag = "MainCamera";
			main.AddComponent<Camera>();

			GameObject helpers = new GameObject("Managers");
			UnityEngine.Object.DontDestroyOnLoad(helpers);
			helpers.AddComponent<CoroutineManager>();
			helpers.AddComponent<SceneSwitcher>();
			helpers.AddComponent<DefaultResourcesHelper>();

			global.AddComponent<Pocket3DProjectRoot>();
			// the effect level's owner (a view: its mediator reads the saved level)
			Child(global, "EffectManager").AddComponent<EffectManager>();
		}

		static void BuildBlackJack()
		{
			GameObject root = UIRoot();
			Child(root, "CenterRoot");
			// its parts come from its prefab file, where HeGuanManager refers to the view beside it
			Place("BlackJackScene", "BlackJackGameMainView", root);
		}

		/// <summary>The scene's own NGUI root, "UI Root".</summary>
		static GameObject UIRoot()
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			return root;
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		/// <summary>A scene object with its serialized references, under 'parent', carrying 'components'.</summary>
		static GameObject Place(string scene, string name, GameObject parent, params Type[] components)
		{
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Scenes/" + scene + "/" + name, typeof(GameObject)));
			go.name = name;
			go.transform.SetParent(parent.transform, false);
			foreach (Type t in components)
				go.AddComponent(t);
			return go;
		}
	}
}
