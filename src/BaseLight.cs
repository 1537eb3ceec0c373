/*
 * Keeps up to four optional parts of one light, a Light, a coloured object, a halo object and a
 * lens flare, in step. UpdateLight switches each assigned part on or off from bIsOn, and SetColour
 * pushes one colour to each assigned part; unassigned parts are skipped.
 */
using UnityEngine;

public class BaseLight : MonoBehaviour
{
    public bool bIsOn;
    public Light LightObj;
    public GameObject ColourObj;
    public GameObject HaloShader;
    public LensFlare FlareObj;

    private Color _currColour;
    /// <summary>
    /// Lets the very first SetColour call through even when the colour equals the default value
    /// held in _currColour.
    /// </summary>
    private bool bFirstSet = true;


    public void UpdateLight()
    {
        if (LightObj)
        {
            LightObj.enabled = bIsOn;
        }


        if (ColourObj)
        {
            ColourObj.SetActive(bIsOn);
        }


        if (HaloShader)
        {
            HaloShader.SetActive(bIsOn);
        }


        if (FlareObj)
        {
            FlareObj.enabled = bIsOn;
        }
    }


    public void SetColour(Color col)
    {
        // dont allow setting the same color as the current
        if (!bFirstSet && col == _currColour)
        {
            return;
        }        
        
        if (LightObj)
        {
            LightObj.color = col;
        }

        if (ColourObj)
        {
            // Reading .material gives this renderer its own material instance, so other objects
            // sharing the material keep their colour.
            Material mat = ColourObj.GetComponent<Renderer>().material;
            mat.color = col;
        }
        
        if (HaloShader)
        {
            Material mat = HaloShader.GetComponent<Renderer>().material;
            mat.SetColor("_EmisColor", col);
        }
        
        if (FlareObj)
        {
            FlareObj.color = col;
        }


        _currColour = col;
        bFirstSet = false;
    }
}
