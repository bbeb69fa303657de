/*
 * Static helpers: find the direct children of a GameObject that carry a tag, draw random ints not
 * already in a list and record them, and build a 2D rotation facing a target.
 */
using System;using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameBehaviour
{
	public static GameObject[] FindGameObjectsWithTagInChild(GameObject parentGameObject, string tag)
	{
		return (from c in parentGameObject.transform.Cast<Transform>()
		                        where c.gameObject.tag == tag
		                        select c.gameObject).ToArray<GameObject>();
	}

	/// <summary>
	/// Redraws from 0 to maxNum-1 until the value is missing from list, then adds it so later calls
	/// skip it.
	/// </summary>
	public static int UniqueRandomNumber(int maxNum, List<int> list)
	{
		int num = UnityEngine.Random.Range(0, maxNum);
		while (list.Contains(num))
		{
			num = UnityEngine.Random.Range(0, maxNum);
		}
		list.Add(num);
		return num;
	}

	/// <summary>
	/// Doubles each draw, so results are even numbers from 0 to 2*(maxNum-1).
	/// </summary>
	public static int UniqueRandomNumber(int maxNum, int offset, List<int> list)
	{
		int num = UnityEngine.Random.Range(0, maxNum);
		num *= 2;
		while (list.Contains(num))
		{
			num = UnityEngine.Random.Range(0, maxNum);
			num *= 2;
		}
		list.Add(num);
		return num;
	}

	/// <summary>
	/// Angle is atan2(dx, dy) about -Z: a target straight up gives no rotation; one to the right
	/// turns 90 degrees clockwise.
	/// </summary>
	public static Quaternion LookAt(Vector3 current, Vector3 target)
	{
		return Quaternion.AngleAxis(Mathf.Atan2((target - current).x, (target - current).y) * Mathf.Rad2Deg, -Vector3.forward);
	}
}
