using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A typed session of the start: an empty scene built by the start's own code, PlayerPrefs in a
/// temporary folder, and what the program prints kept for the test to read.
/// </summary>
public abstract class Session : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter printed = new StringWriter ();
	protected readonly string dataFolder = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

	protected Session ()
	{
		Application.persistentDataPath = dataFolder;
		Console.SetOut (printed);
		Start ();
	}

	/// <summary>
	/// As a new run of the program: the scene is built anew and PlayerPrefs read from the file.
	/// </summary>
	protected void Start ()
	{
		Engine.Reset ();
		GameCondition.CurrentGameConditionState = GameConditionState.Uninitialized;
		UnityEngine.Random.InitState (7);
		StartScene.Build ();
		Engine.Frame ();
	}

	protected void Type (params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	protected string Screen ()
	{
		int from = printed.GetStringBuilder ().Length;
		Program.Run ("screen");
		return printed.ToString ().Substring (from);
	}

	protected string TapAt (Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint (world);
		return "tap " + p.x.ToString (System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Taps the odd block of the lowest row.
	/// </summary>
	protected void TapGood ()
	{
		Type (TapAt (GameSceneManager.Instance.GoodQueue.Peek ().transform.position));
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		if (Directory.Exists (dataFolder))
			Directory.Delete (dataFolder, true);
	}
}
