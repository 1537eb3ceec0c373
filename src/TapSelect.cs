using UnityEngine;

public class TapSelect : MonoBehaviour
{


	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        CheckForTap();
	}

	/// <summary>
	/// Checks the for tap.
	/// </summary>
	private void CheckForTap()
    {
        bool tap;
        Vector2 tapPos;
        // Off Android a tap is a mouse release. On Android it is any frame with a touch, and
        // Selected is sent below only in the touch's Began phase, so one press selects once.
        if (Application.platform != RuntimePlatform.Android)
        {
            tap = Input.GetMouseButtonUp(0);
            tapPos = Input.mousePosition;
        }
        else
        {
            tap = Input.touchCount > 0;
            tapPos = tap ? Input.touches[0].position : Vector2.zero;
        }

        if (tap)
        {
			Debug.Log("TouchPos " + tapPos);
            // Needs a camera tagged MainCamera. Only 3D colliders are hit, and the target needs a
            // Selected method or SendMessage logs an error.
            Ray ray = Camera.main.ScreenPointToRay(tapPos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (Input.touches[0].phase == TouchPhase.Began)
                        // Send a SELECTED message to the object where is ray has entered
                        hit.transform.SendMessage("Selected");
                }
                else
                    // Send a SELECTED message to the object where is ray has entered
                    hit.transform.SendMessage("Selected");
            }
        }
    }

}
