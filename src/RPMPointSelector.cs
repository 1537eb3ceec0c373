/*
 * Rebuilds the threshold editor rows. Existing entries are destroyed, then one entry is created
 * per light, using the same count rule as the controller, and seeded with that light's current
 * threshold. Entries are editable only in Custom range mode. ReadLightSelection copies the entry
 * values back, in child order, into RPMCustomStepValues.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMPointSelector : MonoBehaviour 
{
	public GameObject RPMSelectorUIPrefab;
	public GameObject LayoutObject; 

	public void Initialise(RPMLightController lightController)
	{
		//destroy all existing
		RPMPointCustom[] allPoints = LayoutObject.GetComponentsInChildren<RPMPointCustom>();
		foreach (RPMPointCustom point in allPoints)
		{
			// Destroy takes effect at the end of the frame, so the old entries are still children
			// until then.
			Destroy(point.gameObject);
		}

		int numPoints;

		if (lightController.bFullEdit)
		{
			numPoints = lightController.NumberOfLights;
		}
		else
		{
			numPoints = lightController.RPMLightColourList.Count;
		}

		for (int i = 0; i < numPoints; i++)
		{
			GameObject newGO = Instantiate<GameObject>(RPMSelectorUIPrefab);
			newGO.transform.SetParent(LayoutObject.transform, false);

			RPMPointCustom point = newGO.GetComponentInChildren<RPMPointCustom>();
			float threshold = lightController.RPMLights[i].RPMThreshold;
			point.Init(threshold);

			InputField inputField = point.GetComponentInChildren<InputField>();
			if (lightController.RPMRangeType == RPMLightController.RPMRangeTypes.Custom)
			{
				inputField.interactable = true;
			}
			else
			{
				inputField.interactable = false;
			}
		}
	}

	public void ReadLightSelection(RPMLightController lightController)
	{
		RPMPointCustom[] allPoints = LayoutObject.GetComponentsInChildren<RPMPointCustom>();
		for (int i = 0; i < allPoints.Length; i++)
		{
			// Values are matched to lights by child order. RPMCustomStepValues must already hold
			// an entry for each row, which the Custom branch of InitialiseRPMThresholds provides
			// by padding it to the light count.
			lightController.RPMCustomStepValues[i] = allPoints[i].GetValue();
		}
	}
}
