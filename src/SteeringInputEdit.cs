using UnityEngine;
using UnityEngine.UI;

public class SteeringInputEdit : MonoBehaviour
{
    public InputField WheelRangeInput;       

    private SteeringUpdater GetSteeringUpdater()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<SteeringUpdater>();
    }

    private void OnEnable()
    {
        SteeringUpdater steeringUpdater = GetSteeringUpdater();
        // Shows the current range of the selected steering widget whenever the panel opens.
        WheelRangeInput.text = steeringUpdater.SteeringRange.ToString();
    }

    public void OnWheelRangeEndEdit(string value)
    {
        // Throws on text that does not parse as a float; negative values are clamped to 0, which
        // freezes the wheel in the non-UDP path.
        float wheelRange = float.Parse(value);
        if(wheelRange <= 0.0f)
        {
            wheelRange = 0;
        }

        GetSteeringUpdater().SteeringRange = wheelRange; 
    }
}
