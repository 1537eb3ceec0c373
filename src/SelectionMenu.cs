/*
 * Holds, as statics shared across scenes, the chosen scene and whether it opens through the
 * dashboard editor.
 */
using UnityEngine;
using UnityEngine.UI;


public class SelectionMenu : MonoBehaviour
{
	public static bool bLoadFromEditor;

	public static string SelectedScene = string.Empty;
}
