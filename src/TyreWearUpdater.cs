using UnityEngine;
using Shared;
/// <summary>
/// Scales four wear bars vertically, with the bottom of each bar at ScaleFloor, and can colour them
/// by wear level.
/// </summary>
public class TyreWearUpdater : MonoBehaviour
{
    // public vars
    public GameObject FLWearBar;
    public GameObject FRWearBar;
    public GameObject RLWearBar;
    public GameObject RRWearBar;
    public bool bUseCustomRange = false;
    public float CustomScaleFloor = 0.9f;
    public bool bWearAlert = false;
    public Color LowWearColour = Color.green;
    public float YellowAlert = 0.7f;
    public Color YellowAlertColour = Color.yellow;
    public float RedAlert = 0.5f;
    public Color RedAlertColour = Color.red;

    // private vars
    private float ScaleFloor = 0.9f; // this is the lowest value the tyre displays as (so 1,1,1 would show a bar the size of 90% tyre) 1f means a full length bar


    /// <summary>
    /// Reads the wear values and resizes the wear bars accordingly
    /// </summary>
    void Update()
    {
        // A custom range takes priority over the defaults for each game.
        if (bUseCustomRange)
        {
            ScaleFloor = CustomScaleFloor;
        }
        else if(Global.RunningGame == Shared.GameType.AssettoCorsa)
        {
            // With a floor of 0.93, a wear value of 0.965 fills half the bar.
            ScaleFloor = 0.93f;
        }
        // rrre, rF2, rF1, Automobilista, GSCE, f12017 use a normalised scale with 0.0 = 0% and 1.0 = 100% so no change is necessary when scaling the relative bars to the gauge
        else if (Global.RunningGame == Shared.GameType.RRRE || Global.RunningGame == Shared.GameType.rF2 || Global.RunningGame == Shared.GameType.rF1 || Global.RunningGame == Shared.GameType.Automobilista || Global.RunningGame == GameType.GSCE || Global.RunningGame == GameType.F1_2017)
        {
            ScaleFloor = 0.0f;
        }
        else if(Global.RunningGame == Shared.GameType.PCARS)
        {
            ScaleFloor = 0.5f;
        }

        // Any game not listed keeps the last floor set, which starts at 0.9.
        FLWearBar.transform.localScale = new Vector3(1f, ScaleWear(DataAccessor.TyreWear_FL), 1f);
        FRWearBar.transform.localScale = new Vector3(1f, ScaleWear(DataAccessor.TyreWear_FR), 1f);
        RLWearBar.transform.localScale = new Vector3(1f, ScaleWear(DataAccessor.TyreWear_RL), 1f);
        RRWearBar.transform.localScale = new Vector3(1f, ScaleWear(DataAccessor.TyreWear_RR), 1f);

        if(bWearAlert)
        {
            SetWearAlert();
        }
    }



    /// <summary>
    /// Changes the wear bar to display changes in different ranges
    /// </summary>
    /// <param name="inWear"></param>
    private float ScaleWear(float inWear)
    {
        float scaleRange = 1f - ScaleFloor;
        // A floor of 1 makes the range zero: the bar is then full at the floor and empty below it.
        float newScale = scaleRange > 0f ? (inWear - ScaleFloor) / scaleRange : (inWear < ScaleFloor ? 0f : 1f);

        if(newScale < 0f)
        {
            // Values below the floor are clamped to an empty bar; there is no upper clamp.
            newScale = 0f;
        }

        return newScale;
    }


    public void UpdateOptions()
    {
        // Loaded from Resources by name; the wear bars share this one material asset.
        Material WidgetColourMaterial = (Material)Resources.Load("WidgetColourMaterial", typeof(Material));

        // set the material of the wear elements
        FLWearBar.GetComponent<Renderer>().material = WidgetColourMaterial;
        FRWearBar.GetComponent<Renderer>().material = WidgetColourMaterial;
        RLWearBar.GetComponent<Renderer>().material = WidgetColourMaterial;
        RRWearBar.GetComponent<Renderer>().material = WidgetColourMaterial;

        // set y scaling to 1
        FLWearBar.transform.localScale = new Vector3(1f, 1f, 1f);
        FRWearBar.transform.localScale = new Vector3(1f, 1f, 1f);
        RLWearBar.transform.localScale = new Vector3(1f, 1f, 1f);
        RRWearBar.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    private void SetWearAlert()
    {
        // Goes through the four bars in order FL, FR, RL, RR.
        GameObject tempObj = FLWearBar;

        for (int i=0;i<4;i++)
        {

            if (i == 0)
                tempObj = FLWearBar;
            else if (i == 1)
                tempObj = FRWearBar;
            else if (i == 2)
                tempObj = RLWearBar;
            else if (i == 3)
                tempObj = RRWearBar;

            // if the tyre is greenish, cool and working
            if(tempObj.transform.localScale.y > YellowAlert)
            {
                tempObj.GetComponent<Renderer>().material.color = LowWearColour;
            }

            // if the tyre is in the warning zone, turn yellow
            if(tempObj.transform.localScale.y <= YellowAlert && tempObj.transform.localScale.y > RedAlert)
            {
                tempObj.GetComponent<Renderer>().material.color = YellowAlertColour;
            }

            // if the tyre is bald, make it red
            if(tempObj.transform.localScale.y <= RedAlert)
            {
                tempObj.GetComponent<Renderer>().material.color = RedAlertColour;
            }
        }
    }

}
