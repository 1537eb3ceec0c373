/*
 * Drives the add-widget menu. On wake the filter dropdown is filled with the game names from
 * CompatibilityHelper, and each time the menu is enabled it selects the option whose text matches
 * the running game. Changing the filter reloads the scroll list on the same object. Spawning
 * closes the menu, creates the prefab named by the shared static SelectedPrefab and selects the
 * new widget for editing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AddWidget : MonoBehaviour
{
    // Prefab name
    public static string SelectedPrefab;

    public Transform SceneParent;
    public Transform WidgetHolder;
    public Dropdown WidgetFilterDropDown;

    void Awake()
    {
        WidgetFilterDropDown.ClearOptions();

        List<string> games = CompatibilityHelper.GetGamesList();
        WidgetFilterDropDown.AddOptions(games);
    }

    void OnEnable()
    {
        // If no option text matches the running game, the dropdown keeps its previous value.
        int index = 0;
        foreach (var option in WidgetFilterDropDown.options)
        {
            if (option.text == Global.RunningGame.ToString())
            {
                WidgetFilterDropDown.value = index;
                break;
            }
            index++;
        }
    }

    public void OnWidgetFilterValueChange(int value)
    {
        // Any exception from reloading, including a missing WidgetScrollerController, is
        // swallowed, so the filter change still completes.
        try
        {
            gameObject.GetComponent<WidgetScrollerController>().LoadScrollList();
        }
        catch (System.Exception) { }
    }

    public Shared.GameType GetSelectedFilter()
    {
        // The caption text, not the index, is mapped back to a game type, so this depends on the
        // option texts being the names GetGamesList produced.
        return CompatibilityHelper.GetGameTypeFromString(WidgetFilterDropDown.captionText.text);
    }

    public void SpawnSelectedPrefab()
    {
        FindObjectOfType<EditMenuController>().ToggleAddWidgetMenu();

        GameObject newWidget = WidgetSpawner.SpawnWidget(SelectedPrefab);

        newWidget.GetComponentInChildren<WidgetSelector>().SelectForEdit();
    }
}
