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
        // Text that does not parse as a float leaves the range as it was; negative values are
        // clamped to 0, which freezes the wheel in the non-UDP path.
        if (!float.TryParse(value, out float wheelRange))
        {
            return;
        }
        if(wheelRange <= 0.0f)
        {
            wheelRange = 0;
        }

        GetSteeringUpdater().SteeringRange = wheelRange; 
    }
}
