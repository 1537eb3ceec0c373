using UnityEngine;
using UnityEngine.UI;

public class SavedMessage : MonoBehaviour
{
    public GameObject ParentObject;
    public Image PanelImage;
    public Text MessageText;

    public static string SaveMessageString;
    public float FadeTime = 5f;

    /// <summary>
    /// Fades out over FadeTime and then hides the parent, so enabling it again shows
    /// SaveMessageString.
    /// </summary>
    void OnEnable()
    {
        MessageText.text = SaveMessageString;

        // The previous fade left both at zero, so they are shown in full again first.
        PanelImage.CrossFadeAlpha(1f, 0f, true);
        MessageText.CrossFadeAlpha(1f, 0f, true);
        PanelImage.CrossFadeAlpha(0f, FadeTime, false);
        MessageText.CrossFadeAlpha(0f, FadeTime, false);

        Invoke("DisableObject", FadeTime);
    }

    void DisableObject()
    {
        ParentObject.SetActive(false);
    }
}
