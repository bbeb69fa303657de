using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines that move a value to its target over a time, one step a frame.
/// </summary>
public class Action
{
	/// <summary>
	/// The alpha of the object's sprites, its own and its children's.
	/// </summary>
	public static IEnumerator FadeTo(GameObject target, float alpha, float seconds)
	{
		SpriteRenderer[] sprites = target.GetComponentsInChildren<SpriteRenderer>();
		float[] from = System.Array.ConvertAll(sprites, s => s.color.a);
		return Over(seconds, delegate (float part)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				Color color = sprites[i].color;
				color.a = Mathf.Lerp(from[i], alpha, part);
				sprites[i].color = color;
			}
		});
	}

	public static IEnumerator ZoomTo(GameObject target, Vector3 scale, float seconds)
	{
		Vector3 from = target.transform.localScale;
		return Over(seconds, delegate (float part)
		{
			target.transform.localScale = Vector3.Lerp(from, scale, part);
		});
	}

	private static IEnumerator Over(float seconds, System.Action<float> step)
	{
		for (float time = 0; time < seconds; time += Time.deltaTime)
		{
			step(time / seconds);
			yield return null;
		}
		step(1);
	}
}
