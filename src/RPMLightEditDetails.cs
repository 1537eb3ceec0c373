/*
 * Gives the edit UI the light controller found among the selected item's children.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMLightEditDetails : MonoBehaviour
{
	public static RPMLightController LightController
	{
		get
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<RPMLightController>();
		}
	}
}
