/*
 * Component holding one GameObject reference, TargetWidgetHolder, exposed in the inspector.
 */
using UnityEngine;

public class WidgetBuilder : MonoBehaviour
{
	public GameObject TargetWidgetHolder;
}
