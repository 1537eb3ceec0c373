using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//
// App main Menu
//

public class MainMenu : MonoBehaviour {

    private void Update()
    {
        if (InputHelper.IsMenuKeyDown())
        {
            // If a menu closer is present then the escape key was handled by it
            if (MenuCloser.MaxDepth > 0) return;

            // Call the quit function
            FindObjectOfType<Main>().Quit();
        }
    }

    public void OpenSimracingSelection()
	{
        Main.LoadMainMenu();
	}
}
