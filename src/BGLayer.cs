/*
 * Loops circleSprites between fully transparent and 0.3 alpha after a random delay, with each fade
 * lasting a random 2 to 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class BGLayer : MonoBehaviour 
{
	public GameObject circleSprites;
	public float fadeDuration;

	void Start()
	{
		fadeDuration = Random.Range(2f, 3f);
		// OnEnable runs before Start, so this stops the loop that OnEnable began, leaving only one
		// loop running.
		StopAllCoroutines();
		StartCoroutine(FadeInOut());
	}

	void OnEnable()
    {
        fadeDuration = Random.Range(2f, 3f);
		StartCoroutine(FadeInOut());
	}

	IEnumerator FadeInOut()
	{
		// Integer overload, so the start delay is a whole 0 to 4 seconds.
		yield return new WaitForSeconds(Random.Range(0, 5));
		while (true)
		{
			StartCoroutine(Action.FadeTo(circleSprites, 0f, fadeDuration));
			yield return new WaitForSeconds(fadeDuration);
			StartCoroutine(Action.FadeTo(circleSprites, 0.3f, fadeDuration));
			yield return new WaitForSeconds(fadeDuration);
			yield return null;
		}
	}
}
