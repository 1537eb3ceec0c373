/*
 * Each frame, sets this object's material colour from the current flag: None shows Green and each
 * other listed flag its same-named colour field, while edit mode shows Green.
 */
using UnityEngine;
using Shared;

public class FlagUpdater : MonoBehaviour 
{
	public Color Green = Color.green;
	public Color Yellow = Color.yellow;
	public Color Blue = Color.blue;
	public Color Black = Color.black;
	public Color White = Color.white;

	void Update () 
	{
		Material mat = this.gameObject.GetComponent<Renderer>().material;
		if(EditMenuController.bIsEditMode)
		{
			mat.color = Green;
			return;
		}
        // A flag value not listed among these cases leaves the colour as an earlier frame set it.
        switch (DataAccessor.Flag)
        {
            case FlagType.None:
                mat.color = Green;
                break;
            case FlagType.Yellow:
                mat.color = Yellow;
                break;
            case FlagType.Blue:
                mat.color = Blue;
                break;
            case FlagType.Black:
                mat.color = Black;
                break;
            case FlagType.White:
                mat.color = White;
                break;
        }
    }
}
