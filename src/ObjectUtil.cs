/*
 * Finds a descendant by a slash-separated path of child names, one level per segment. Each step
 * collects every child with that name under all nodes of the previous level, so duplicate names
 * branch. The search returns null as soon as a level is empty, and otherwise returns the first
 * match.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectUtil
{
	public static T Find<T>(string fullPath, Transform root) where T : Component
	{
		Transform resultTrans = Find(fullPath, root);
		return resultTrans != null ? resultTrans.GetComponent<T>() : null;
	}

	public static GameObject Find(string fullPath, GameObject root)
	{
		Transform resultTrans = Find(fullPath, root.transform);
		return resultTrans == null ? null : resultTrans.gameObject;
	}

	public static Transform Find(string fullPath, Transform root)
	{
		List<Transform> result = new List<Transform>();
		result.Add(root);
		foreach (string name in fullPath.Split('/'))
		{
			result = Find(name, result);
			if (result.Count == 0)
				return null;
		}

		return result.Count == 0 ? null : result[0];
	}

	private static List<Transform> Find(string name, List<Transform> list)
	{
		List<Transform> result = new List<Transform>();
		foreach (Transform t in list)
		{
			for (int i = 0; i < t.childCount; ++i)
			{
				Transform child = t.GetChild(i);
				if (child.name == name)
					result.Add(child);
			}
		}

		return result;
	}
}
