// Stand-in for the TouchScript asset: the tap gesture, the transform gesture and transformer the
// project switches on and off, and the hit data a tap reports. Plain state holders; no touch input.
// Stand-in-only API: TapGesture.SimulateTap(Vector2 screenPosition) is what the host calls for a tap
// on the object: it records the position and raises Tapped (when the gesture is active and enabled).
using System;
using UnityEngine;

namespace TouchScript.Hit
{
	public struct HitData
	{
		public Vector3 Point { get; }
		public HitData(Vector3 point) { Point = point; }
	}
}

namespace TouchScript.Gestures
{
	using TouchScript.Hit;

	public class TapGesture : MonoBehaviour
	{
		public event EventHandler<EventArgs> Tapped;
		public Vector2 ScreenPosition { get; private set; }

		/// <summary>Stand-in only: a tap at this screen position.</summary>
		public void SimulateTap(Vector2 screenPosition)
		{
			if (!isActiveAndEnabled) return;
			ScreenPosition = screenPosition;
			Tapped?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>What is under the tap: the nearest collider on the main camera's ray, else the tap's
		/// world point.</summary>
		public HitData GetScreenPositionHitData()
		{
			Camera cam = Camera.main;
			if (cam == null) return new HitData(ScreenPosition);
			if (Physics.Raycast(cam.ScreenPointToRay(ScreenPosition), out RaycastHit hit)) return new HitData(hit.point);
			return new HitData(cam.ScreenToWorldPoint(ScreenPosition));
		}
	}
}

namespace TouchScript.Gestures.TransformGestures
{
	public class TransformGesture : MonoBehaviour { }
}

namespace TouchScript.Behaviors
{
	public class Transformer : MonoBehaviour { }
}
