// The host's part of Unity's player: starts in MenuHouse and turns typed commands into frames and input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Host.LoadScene("MenuHouse");
		Host.Step();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}
