/*
 * Edit panel for the selected P2PUpdater. Start copies its two colours and two display flags into
 * the colour widgets and toggles. OnDisable writes them back and calls Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class P2PUpdaterEdit : MonoBehaviour
{
    public DefaultColourWidget PTPAvailColourWidget;
    public DefaultColourWidget PTPActiveColourWidget;
    public Toggle DisplayIndicator;
    public Toggle DisplayNumber;
    
    private P2PUpdater GetP2PUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<P2PUpdater>();
    }

    // Use this for initialization
    void Start () {
        P2PUpdater p2pUpdater = GetP2PUpdater();
        PTPAvailColourWidget.SetColour(p2pUpdater.P2PAvailableColour);
        PTPActiveColourWidget.SetColour(p2pUpdater.P2POpenColour);
        DisplayIndicator.isOn = p2pUpdater.bDisplayIndicator;
        DisplayNumber.isOn = p2pUpdater.bDisplayNumber;
    }    

    void OnDisable()
    {      
        P2PUpdater p2pUpdater = GetP2PUpdater();
        p2pUpdater.P2PAvailableColour = PTPAvailColourWidget.CurrentColour;
        p2pUpdater.P2POpenColour = PTPActiveColourWidget.CurrentColour;
        p2pUpdater.bDisplayIndicator = DisplayIndicator.isOn;
        p2pUpdater.bDisplayNumber = DisplayNumber.isOn;
        // Init reads bDisplayIndicator and bDisplayNumber, so it must run after they are written
        // to apply the new visibility and placement.
        p2pUpdater.Init();
    }
}
