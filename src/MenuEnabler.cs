/*
 * Each call to Toggle flips MenuObject between shown and hidden, for use by a button.
 */
using UnityEngine;

public class MenuEnabler : MonoBehaviour
{
    public GameObject MenuObject;

    public void Toggle()
    {
        MenuObject.SetActive(!MenuObject.activeSelf);
    }

}
