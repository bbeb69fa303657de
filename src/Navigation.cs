using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Navigation : MonoBehaviour
{
	public static Navigation Instance;

	private Stack<string> left = new Stack<string>();

	private void Awake()
	{
		if (Navigation.Instance == null)
		{
			Navigation.Instance = this;
		}
	}

	/// <summary>
	/// Remembers the scene it leaves, for Back.
	/// </summary>
	public void LoadLevel(Navigation.LEVEL level)
	{
		this.left.Push(SceneManager.GetActiveScene().name);
		SceneManager.LoadScene(level.ToString());
	}

	public void Back()
	{
		if (this.left.Count > 0)
		{
			SceneManager.LoadScene(this.left.Pop());
		}
	}

	public enum LEVEL
	{
		GAMEPLAY,
		PURCHASE,
		STAT,
		LANGUAGE,
		MORE
	}
}
