/*
 * Component listing the games a widget works with, in Compatability.
 */
using System.Collections.Generic;
using UnityEngine;

public class WidgetBase : MonoBehaviour
{
	public List<Shared.GameType> Compatability;
}
