/*
 * Edit panel for the selected item's ImageWidget. Enabling copies its transparency, tiling,
 * offsets and import path into the fields; disabling writes them back and calls Init. The static
 * ImportFilePath is the hand-off point: OpenImageSelector clears it and the file browser sets it.
 * A non-empty path on close marks the image as imported, and a path differing from the one seen at
 * enable makes Init rescale the plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageEdit : MonoBehaviour 
{
    public GameObject ImageSelector;
    public GameObject ImportSelector;
    /// <summary>
    /// Static so the file browser can set it without a reference to this panel.
    /// </summary>
    public static string ImportFilePath = string.Empty;

    public InputField TileX;
    public InputField TileY;

    public InputField OffsetX;
    public InputField OffsetY;
    public Toggle Transparent;

    /// <summary>
    /// The path seen at enable, compared on close to tell whether a new file was chosen.
    /// </summary>
    private string previousImportFile = string.Empty;

    ImageWidget GetImageWidget()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<ImageWidget>();
    }

    // Use this for initialization
    void OnEnable () 
    {
        ImageWidget widget = GetImageWidget();
        Transparent.isOn = widget.bTransparentMat;
        TileX.text = widget.TileX.ToString();
        TileY.text = widget.TileY.ToString();

        OffsetX.text = widget.OffsetX.ToString();
        OffsetY.text = widget.OffsetY.ToString(); 

        ImportFilePath = widget.ImportFilePath;
        previousImportFile = ImportFilePath;
    }

    void OnDisable()
    {
        ImageWidget widget =GetImageWidget();
        widget.bTransparentMat = Transparent.isOn;
        bool bImportChange = false;
        // An empty path means no import, so Init falls back to the built-in texture by name or to
        // the first entry.
        if(ImportFilePath != string.Empty)
        {
            widget.bImportedImage = true;
            widget.ImportFilePath = ImportFilePath;
            if(ImportFilePath != previousImportFile)
            {
                bImportChange = true;
            }

        
        }
        else
        {
            widget.bImportedImage = false;
            widget.ImportFilePath = string.Empty;
        }

        // An empty or non-numeric field leaves its value as it was.
        if (float.TryParse(TileX.text, out float tileX)) widget.TileX = tileX;
        if (float.TryParse(TileY.text, out float tileY)) widget.TileY = tileY;

        if (float.TryParse(OffsetX.text, out float offsetX)) widget.OffsetX = offsetX;
        if (float.TryParse(OffsetY.text, out float offsetY)) widget.OffsetY = offsetY;

        // Init must come after every field is written, since it reads them to set the texture,
        // tiling and offset.
        widget.Init(bImportChange);
    }

    /// <summary>
    /// Clamps both offsets to the range -1 to 1, whichever field raised the event. Text that is not
    /// a number is left as typed (TryParse gives 0, which needs no clamp).
    /// </summary>
    public void OnEndEditOffset(string value)
    {
        float.TryParse(OffsetX.text, out float fValue);
        if(fValue > 1.0)
        {
            OffsetX.text = "1";
        }
        else if(fValue < -1.0f)
        {
            OffsetX.text = "-1";
        }

        float.TryParse(OffsetY.text, out fValue);
        if(fValue > 1.0)
        {
            OffsetY.text = "1";
        }
        else if(fValue < -1.0f)
        {
            OffsetY.text = "-1";
        }
    }

    public void OpenImageSelector()
    {
        ImportFilePath = string.Empty;
        ImageSelector.SetActive(true);
    }

    public void OpenImportSelector()
    {
         ImportSelector.SetActive(true);
    }

}
