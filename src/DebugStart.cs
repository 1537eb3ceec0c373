/*
 * Activates the main object and hides this debug start screen in its place.
 */
using UnityEngine;
using Shared;

public class DebugStart : MonoBehaviour {

    public GameObject MainObject;

    public void StartMain()
    {
        this.MainObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
