// Stand-in for the spline library's Spline component: a small working replacement. Its nodes are
// its child transforms in name order; the path runs straight from node to node.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour {

	List<Transform> Nodes ()
	{
		List<Transform> Nodes = new List<Transform> (transform.Children);
		Nodes.Sort ((A, B) => string.CompareOrdinal (A.name, B.name));
		return Nodes;
	}

	/// <summary>
	/// The node before the point at t, from 0 to 1, and how far along the next leg it is.
	/// </summary>
	int Leg (List<Transform> Nodes, float t, out float Along)
	{
		float Position = Mathf.Clamp (t, 0f, 1f) * (Nodes.Count - 1);
		int Index = Math.Min ((int) Position, Math.Max (Nodes.Count - 2, 0));
		Along = Position - Index;
		return Index;
	}

	public Vector3 GetPositionOnSpline (float param)
	{
		List<Transform> Nodes = this.Nodes ();
		if (Nodes.Count < 2) return Nodes.Count == 1 ? Nodes [0].position : transform.position;
		int Index = Leg (Nodes, param, out float Along);
		return Vector3.Lerp (Nodes [Index].position, Nodes [Index + 1].position, Along);
	}

	/// <summary>
	/// Faces the way of travel on the leg at t.
	/// </summary>
	public Quaternion GetOrientationOnSpline (float param)
	{
		List<Transform> Nodes = this.Nodes ();
		if (Nodes.Count < 2) return transform.rotation;
		int Index = Leg (Nodes, param, out float Along);
		return Quaternion.LookRotation (Nodes [Index + 1].position - Nodes [Index].position);
	}
}
