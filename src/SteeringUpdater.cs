/*
 * Rotates the wheel about z each frame from DataAccessor.Steering, mapping it to degrees according
 * to the running game.
 */
using UnityEngine;

public class SteeringUpdater : MonoBehaviour
{
    public float SteeringRange = 180f;
    public Color SteeringWheelColour = Color.grey;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {            
        if (Global.RunningGame == Shared.GameType.AssettoCorsa_UDP)
        {
            // For AssettoCorsa_UDP the steering value is used directly as the angle.
            this.gameObject.transform.localRotation = Quaternion.Euler(0.0F, 0.0F, DataAccessor.Steering);
        }
        else
        {
            // Otherwise the value is scaled by half of SteeringRange and negated. With a range of
            // 180, a value of 0.5 gives -45 degrees.
            float rotation = (SteeringRange / 2);
            float rot = -(DataAccessor.Steering * rotation);                
            this.gameObject.transform.localRotation = Quaternion.Euler(0.0F, 0.0F, rot);
        }
    }
}
