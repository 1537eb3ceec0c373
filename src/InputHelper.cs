/*
 * Reports whether the right mouse button or Escape went down this frame.
 */
using UnityEngine;

public class InputHelper
{
	public InputHelper()
	{
		
	}
	
	public static bool IsMenuKeyDown()
	{
		return Input.GetKeyDown(KeyCode.Mouse1) ||
						Input.GetKeyDown(KeyCode.Escape);
	}
}
