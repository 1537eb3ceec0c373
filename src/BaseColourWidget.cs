using UnityEngine;

/// <summary>
/// Base of the colour swatches: holds the colour shown and opens the colour tray when tapped; the
/// tray hands the chosen colour back through SetColour.
/// </summary>
public class BaseColourWidget : MonoBehaviour
{
	public Color CurrentColour = Color.white;
	public GameObject PresetColourSelector;

	/// <summary>
	/// The colour tray in this swatch's scene. It is hidden until opened, so hidden objects are
	/// searched too.
	/// </summary>
	protected GameObject GetColourTrayCanvas()
	{
		foreach (GameObject root in gameObject.scene.GetRootGameObjects())
		{
			ColourTrayPanel tray = root.GetComponentInChildren<ColourTrayPanel>(true);
			if (tray != null)
			{
				return tray.gameObject;
			}
		}
		return null;
	}

	public virtual void SetColour(Color col)
	{
		CurrentColour = col;
	}

	/// <summary>
	/// The swatch's button: the tray opens on the current colour and reports back to this swatch.
	/// </summary>
	public void OpenColourTray()
	{
		if (PresetColourSelector == null)
		{
			PresetColourSelector = GetColourTrayCanvas();
		}
		ColourTrayPanel.CallingColourWidget = this;
		PresetColourSelector.SetActive(true);
		PresetColourSelector.GetComponent<ColourTrayPanel>().SetColour(CurrentColour);
	}
}
