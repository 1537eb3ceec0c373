/*
 * Resets the global text colour to white and the font to index 0, and tints the shared widget
 * material.
 */
using UnityEngine;

public class Defaults : MonoBehaviour {

    void Awake()
    {
        UpdateTextData.GlobalColour = Color.white;
        UpdateTextData.GlobalFont = 0;

        Material material = Resources.Load("WidgetColourMaterial", typeof(Material)) as Material;
        material.color = UpdateTextData.GlobalColour;
    }
}
