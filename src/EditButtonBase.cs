/*
 * Base for edit buttons: each frame the button is interactable only while some item is selected in
 * the edit menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditButtonBase : MonoBehaviour
{
    public void Update()
    {
        if (EditMenuController.currSelectedItem == null)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        else
        {
            gameObject.GetComponent<Button>().interactable = true;
        }
    }
}
