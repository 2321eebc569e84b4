// The start: builds the scene and reads the example's commands from standard input until it ends or the
// game quits. --prefs FILE keeps PlayerPrefs in FILE between runs; --editor starts as the Unity editor would.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		int prefs = Array.IndexOf (args, "--prefs");
		UnityHost.echo = true;
		var session = new Session (prefs >= 0 ? args [prefs + 1] : null, Array.IndexOf (args, "--editor") >= 0);
		string command;
		while (!UnityHost.quit && (command = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + command);
			Console.Write (session.Run (command));
		}
	}
}
