/*
 * Holds the shared warning colours that each WarningLightController copies in its Start.
 */
using UnityEngine;

public class WarningLights : MonoBehaviour 
{
	public Color RedWarn;
	public Color YellowWarn;
	public Color BlueWarn;
	public Color GreenWarn;
}
