using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Unity's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new start of the game, played from typed commands as the README's start plays it.</summary>
public abstract class Session
{
	readonly StringWriter output = new StringWriter();
	Host host;
	/// <summary>What the start printed.</summary>
	protected readonly string started;

	protected Session()
	{
		Console.SetOut(output);
		PlayerPrefs.Values.Clear();
		host = new Host();
		started = output.ToString();
	}

	/// <summary>Starts the game again with the saves kept, and returns what the start printed.</summary>
	protected string Restart()
	{
		int from = output.GetStringBuilder().Length;
		host = new Host();
		return output.ToString().Substring(from);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Command(command);
		return output.ToString().Substring(from);
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	protected static Vector3 At(string name) => GameObject.Find(name).transform.position;

	/// <summary>The piece that came last: the moving one while a game runs.</summary>
	protected static GameObject Piece() => Engine.Objects.Last(o => o.name.EndsWith("(Clone)"));

	/// <summary>Waits until the moving piece is this far past the centre, then taps.</summary>
	protected string Drop(float past = 0f)
	{
		Vector3 p = Piece().transform.position;
		float toCentre = GameManager.mIsLeftCube ? -p.x : p.z;
		return Run("wait " + (int)Math.Round((toCentre + past) / 0.06f), "tap FULLSCREENTOUCH");
	}
}
