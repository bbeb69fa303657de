/*
 * Serves as the base of every test. The first constructor snapshots each writable static field of
 * the game and engine assemblies. Each constructor then restores them, captures console output,
 * runs the optional hook, builds the scene and runs one short frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene anew, every static as the program starts, and reads what
/// the player would see.
/// </summary>
public abstract class World
{
	private static Dictionary<FieldInfo, object> initial;
	private StringWriter output = new StringWriter();

	protected World(System.Action beforeStart = null)
	{
		initial ??= typeof(AdService).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
			.Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly)
			.ToDictionary(f => f, f => f.GetValue(null));
		foreach (var (field, value) in initial)
		{
			// The snapshot holds the same collection instance, so collections get a fresh empty
			// one to keep one test's contents out of the next.
			field.SetValue(null, value is ICollection ? Activator.CreateInstance(field.FieldType) : value);
		}
		Console.SetOut(output);
		beforeStart?.Invoke();
		GameScene.Build();
		Engine.Run(.05f);
	}

	protected Buttons Buttons => Get<Buttons>();

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static int Coins => IStore.GetBalance("vc");

	protected static T Get<T>() => (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));

	/// <summary>
	/// Splitting on the text counts non-overlapping matches: output "a,a" split on "a" gives three
	/// parts, so the count is 2.
	/// </summary>
	protected int Count(string text) => output.ToString().Split(text).Length - 1;

	protected void Has(string text) => Assert.Contains(text, output.ToString());
}
