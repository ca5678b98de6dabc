using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one static world, like Unity's: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh world with the player's scenes and its own PlayerPrefs folder, and drives it with
// the player's own commands.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Lines = new List<string>();
	readonly string m_Dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest() { Restart(null); }

	// A new run of the game: the world is reset, what PlayerPrefs kept stays.
	protected void Restart(string scene)
	{
		Host.Reset();
		Application.persistentDataPath = m_Dir;
		Host.Output = Lines.Add;
		Scenes.Register();
		if (scene != null) Host.LoadScene(scene);
	}

	public void Dispose()
	{
		Host.Output = Console.WriteLine;
		if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	protected static GameObject Find(string name) { return Host.Find(name); }
	protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
	protected bool Said(string line) { return Lines.Contains(line); }
	protected int Count(string line) { return Lines.Count(l => l == line); }

	// The Day scene, walked through its doors up to the given room.
	protected void EnterRoom(int room)
	{
		Host.LoadScene("Day");
		Run("wait 4");
		string[] rooms = { "Bedroom", "Bathroom", "Kitchen" };
		for (int i = 0; i < room; i++) Run("tap " + rooms[i] + "Door", "wait 5");
	}

	protected void WriteImage(string file, int size)
	{
		Directory.CreateDirectory(m_Dir);
		byte[] jpeg = new byte[24];
		new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0, 17, 8, (byte)(size >> 8), (byte)size, (byte)(size >> 8), (byte)size }.CopyTo(jpeg, 0);
		File.WriteAllBytes(Path.Combine(m_Dir, file), jpeg);
	}
}
