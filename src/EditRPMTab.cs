/*
 * Edit tab for the RPM light mode, the light colours and the RPM points of the shared controller.
 * On enable it selects the current mode and fills both selectors. On disable it saves the mode and
 * colours, saves the points only in Custom mode, and then reinitialises the lights. Changing the
 * mode applies it at once so the point selector can show the new mode's points.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditRPMTab : MonoBehaviour
{
    public Dropdown LightModeDropDown;

    public LightColourSelector lightColourSelector;
    public RPMPointSelector rpmPointSelector;


    private void OnEnable()
    {
        RPMLightController lightController = RPMLightEditDetails.LightController;

        // set light mode
        DropdownHelper.SetDropdownToString(LightModeDropDown, lightController.RPMRangeType.ToString());

        // Both selectors build their rows from the controller's current state.
        lightColourSelector.Initialise(lightController);

        rpmPointSelector.Initialise(lightController);
    }


    private void OnDisable()
    {
        RPMLightController lightController = RPMLightEditDetails.LightController;

        // save selections

        // set light mode
        lightController.RPMRangeType = DropdownHelper.GetTypeFromDropdown<RPMLightController.RPMRangeTypes>(LightModeDropDown);

        // always save colours
        lightColourSelector.ReadLightSelection(lightController);

        // only save custom RPMs if we are in custom mode
        if(lightController.RPMRangeType == RPMLightController.RPMRangeTypes.Custom)
        {
            // In any other mode the points come from the mode itself, so edited points are
            // ignored.
            rpmPointSelector.ReadLightSelection(lightController);
        }

        // set up lights
        lightController.Init();
    }


    public void OnLightModeChange()
    {
        RPMLightController lightController = RPMLightEditDetails.LightController;

        lightController.RPMRangeType = DropdownHelper.GetTypeFromDropdown<RPMLightController.RPMRangeTypes>(LightModeDropDown);

        // Init has to run before the point selector is rebuilt, so the selector shows the points
        // of the newly chosen mode.
        lightController.Init();

        // reinit rpm points
        rpmPointSelector.Initialise(lightController);
    }
}
