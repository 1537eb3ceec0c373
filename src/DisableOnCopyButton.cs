/*
 * Turns its button off while DuplicateWidget holds a copied widget and back on once it is pasted.
 * bEnabled records the last state, so interactable is written only when the copy flag changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableOnCopyButton : MonoBehaviour
{
    private Button _button;
    private bool bEnabled;

    void Start()
    {
        bEnabled = true;
        _button = gameObject.GetComponent<Button>();
    }

    public void Update()
    {
        if ((DuplicateWidget.bHasCopied && bEnabled))
        {
            bEnabled = false;
            _button.interactable = false;
        }
        else if(DuplicateWidget.bHasCopied == false && bEnabled == false)
        {
            bEnabled = true;
            _button.interactable = true;
        }
    }
}
