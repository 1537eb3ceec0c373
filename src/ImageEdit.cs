using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel for the selected image widget. ImportFilePath is static so the file browser can set
/// it.
/// </summary>
public class ImageEdit : MonoBehaviour 
{
    public GameObject ImageSelector;
    public GameObject ImportSelector;
    public static string ImportFilePath = string.Empty;

    public InputField TileX;
    public InputField TileY;

    public InputField OffsetX;
    public InputField OffsetY;
    public Toggle Transparent;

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

        // Remembered so that closing the panel rescales the plane only when a different file was
        // picked.
        ImportFilePath = widget.ImportFilePath;
        previousImportFile = ImportFilePath;
    }

    void OnDisable()
    {
        ImageWidget widget =GetImageWidget();
        widget.bTransparentMat = Transparent.isOn;
        bool bExportChange = false;
        // An empty path means a built-in texture, so the imported-image flag is cleared along with
        // the path.
        if(ImportFilePath != string.Empty)
        {
            widget.bImportedImage = true;
            widget.ImportFilePath = ImportFilePath;
            if(ImportFilePath != previousImportFile)
            {
                bExportChange = true;
            }

        
        }
        else
        {
            widget.bImportedImage = false;
            widget.ImportFilePath = string.Empty;
        }

        // Parse runs on the field text as typed. Text that is not a number makes float.Parse throw
        // before Init runs.
        widget.TileX = float.Parse(TileX.text);
        widget.TileY = float.Parse(TileY.text);

        widget.OffsetX = float.Parse(OffsetX.text);
        widget.OffsetY = float.Parse(OffsetY.text);

        // Only a newly chosen import resizes the plane, which keeps any scaling the user already
        // applied.
        widget.Init(bExportChange);
    }

    /// <summary>
    /// Clamps both offsets to the range -1 to 1, whichever field raised the event.
    /// </summary>
    public void OnEndEditOffset(string value)
    {
        float fValue = float.Parse(OffsetX.text);
        if(fValue > 1.0)
        {
            OffsetX.text = "1";
        }
        else if(fValue < -1.0f)
        {
            OffsetX.text = "-1";
        }

        fValue = float.Parse(OffsetY.text);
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
        // Picking a built-in image clears any pending import, so OnDisable treats the widget as
        // built-in.
        ImportFilePath = string.Empty;
        ImageSelector.SetActive(true);
    }

    public void OpenImportSelector()
    {
         ImportSelector.SetActive(true);
    }

}
