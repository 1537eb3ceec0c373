/*
 * Goes back to the main menu whenever the menu key is pressed, checked once per frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class DefaultSceneNavigator : MonoBehaviour
{

    private void Update()
    {
        if (InputHelper.IsMenuKeyDown())
        {
            Main.LoadMainMenu();
        }
    }
}
