// Stand-in for iTweenPath, the iTween add-on that keeps named paths in the scene: a path object
// registers its nodes under its name while it is enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(StringComparer.OrdinalIgnoreCase);

	void OnEnable() { paths[pathName] = this; }

	void OnDisable() { if (paths.ContainsKey(pathName) && paths[pathName] == this) paths.Remove(pathName); }

	/// <summary>The nodes of the enabled path of that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath p;
		return paths.TryGetValue(requestedName, out p) && p != null ? p.nodes.ToArray() : null;
	}
}
