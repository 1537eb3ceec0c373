// Stand-in for the Vectrosity line library: a VectorLine keeps its name, points (the caller's list,
// as the library does), width, type, joins and material; drawing only snapshots the points.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous = 0 }
	public enum Joins { Weld = 1 }

	public class VectorLine
	{
		public string name;
		public List<Vector3> points3;
		public float lineWidth;
		public LineType lineType;
		public Joins joins;
		public Material material;
		/// <summary>The points as of the last Draw3D.</summary>
		public Vector3[] drawnPoints = new Vector3[0];

		public VectorLine(string name, List<Vector3> points, float width, LineType lineType, Joins joins)
		{
			this.name = name; points3 = points; lineWidth = width; this.lineType = lineType; this.joins = joins;
		}

		public void Draw3D() => drawnPoints = points3.ToArray();

		public static void Destroy(ref VectorLine line) => line = null;
	}
}
