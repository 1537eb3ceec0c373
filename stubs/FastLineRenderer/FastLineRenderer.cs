// Stand-in for the FastLineRenderer asset (DigitalRuby.FastLineRenderer): keeps the line points
// appended since the last Reset (with their properties) and, on Apply, the set last applied; draws
// nothing.
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRuby.FastLineRenderer
{
	public enum FastLineRendererLineJoin { AdjustPosition = 1, Round = 2 }

	[System.Flags]
	public enum FastLineRendererSplineFlags { StartCap = 1, EndCap = 2 }

	public class FastLineRendererProperties
	{
		public Vector3 Start;
		public float Radius;
		public Color Color = Color.white;
		public FastLineRendererLineJoin LineJoin;
		internal FastLineRendererProperties Copy() => (FastLineRendererProperties)MemberwiseClone();
	}

	public class FastLineRenderer : MonoBehaviour
	{
		public Material Material;
		public Camera Camera;
		/// <summary>Points appended since the last Reset, each with the properties it was given.</summary>
		[System.NonSerialized] public readonly List<FastLineRendererProperties> Points = new List<FastLineRendererProperties>();
		/// <summary>The points as of the last Apply.</summary>
		[System.NonSerialized] public FastLineRendererProperties[] Applied = new FastLineRendererProperties[0];

		public void Reset() { Points.Clear(); Applied = new FastLineRendererProperties[0]; }

		/// <summary>Continues the line to props.Start.</summary>
		public void AppendLine(FastLineRendererProperties props) => Points.Add(props.Copy());

		public void AppendSpline(FastLineRendererProperties props, IList<Vector3> points, int numberOfSegments, FastLineRendererSplineFlags flags)
		{
			foreach (Vector3 p in points)
			{
				FastLineRendererProperties copy = props.Copy();
				copy.Start = p;
				Points.Add(copy);
			}
		}

		public void Apply() => Applied = Points.ToArray();
	}
}
