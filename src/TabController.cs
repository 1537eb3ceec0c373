/*
 * Shows the panel that goes with whichever tab toggle is on, and can remember the chosen tab per
 * scene name. The memory is kept in a static list, so it outlives this component. Start restores a
 * remembered tab or adds the scene with tab 0, then UpdatePanels, also hooked to the toggles,
 * syncs the panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TabController : MonoBehaviour
{

    public Toggle[] TabButtons;
    /// <summary>
    /// TabPanels[i] goes with TabButtons[i], so this array must be at least as long as TabButtons.
    /// </summary>
    public GameObject[] TabPanels;

    static List<TabState> TabStates = new List<TabState>();

    public bool bRememberTab = true;

    class TabState
    {
        public string SceneName;
        public int selectedTab;
    }

    void Start()
    {
        // Find the active scene tab
        var tabState = TabStates.Find(x => x.SceneName == this.gameObject.scene.name);
        // On the first visit the scene is added with tab 0 and the toggles stay as laid out; on a
        // later visit the saved tab is turned on.
        if(tabState == null)
            TabStates.Add(new TabState() {SceneName = this.gameObject.scene.name, selectedTab = 0});
        else
            SetPanels(tabState.selectedTab);

        UpdatePanels();
    }

    void SetPanels(int toggledButton)
    {
        for (int i = 0; i < TabButtons.Length; i++)
        {
            Toggle button = TabButtons[i];

            if (i == toggledButton)
                button.isOn = true;
            else
                button.isOn = false;
        }
    }

    // UpdatePanels is hooked up to the onValueChange on the tab buttons, so when one changes this gets called
    public void UpdatePanels()
    {
        for (int i = 0; i < TabButtons.Length; i++)
        {
            Toggle button = TabButtons[i];

            if (button.isOn)
            {
                TabPanels[i].SetActive(true);

                if (bRememberTab)
                    TabStates.Find(x => x.SceneName == this.gameObject.scene.name).selectedTab = i;
            }
            else
                TabPanels[i].SetActive(false);
        }
    }
}
