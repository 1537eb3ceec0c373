// The scenes' objects, as the scene files held them: the base scene at start, the others when the
// code loads them (SceneManager raises sceneLoaded and the host builds that scene).
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Scenes
	{
		/// <summary>Called once a start, after the static state (and with it the event) is fresh.</summary>
		public static void Attach()
		{
			SceneManager.sceneLoaded += (scene, mode) => Load(scene.name);
		}

		/// <summary>The base scene: "Main" with the app's controller, the store and the context
		/// controller; the object that registers the save types; the UI event system.</summary>
		public static void BuildBase()
		{
			GameObject main = Build.Object("Main");
			Main m = Build.Fill(main.AddComponent<Main>());
			m.BetaObject.SetActive(false);
			DemoObject demo = Build.Fill(m.DemoObject.AddComponent<DemoObject>());
			demo.DemoCanvas.gameObject.SetActive(false);
			Build.Fill(demo.DemoCanvas.gameObject.AddComponent<DemoTransition>()).DemoText.text = "DEMO";
			main.AddComponent<DashpanelStore>();
			main.AddComponent<ContextController>();
			Build.Add<ES2Init>("ES2Init");
			Build.Add<EventSystem>("EventSystem");
		}

		static void Load(string name)
		{
			switch (name)
			{
				case "MainMenu": MainMenuScene.Create(); break;
				case "DashboardEditor": DashboardScene.Create(); break;
			}
		}
	}
}
