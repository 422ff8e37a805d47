using System;
using System.IO;
using UnityEngine.Hosting;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another, never in parallel.
	/// </summary>
	[CollectionDefinition("Engine")]
	public class EngineCollection
	{
	}

	// The example's scenes run inside the test process, for what a child process can't show. The game's singletons
	// are static and live for the whole process, so every test that touches them is in the "Engine" collection.
	public static class InGame
	{
		private static ExampleRun folders;

		public static string SaveFolder
		{
			get
			{
				Start();
				return folders.SaveFolder;
			}
		}

		/// <summary>
		/// This runs once per process, and later calls reuse the same folders.
		/// </summary>
		private static void Start()
		{
			if (folders != null)
			{
				return;
			}
			folders = new ExampleRun();
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folders.SaveFolder);
			// The working directory is process-wide, so every Engine test runs in this game
			// folder.
			Directory.SetCurrentDirectory(folders.GameFolder);
			Program.RegisterScreens();
		}

		public static void Open(string scene)
		{
			Start();
			Engine.LoadScene(scene);
			// Sixty frames let the scene finish starting before anything is checked.
			Engine.RunFrames(60);
		}

		public static void Do(params string[] commands)
		{
			foreach (string command in commands)
			{
				// Frames run only for commands that Run accepts.
				if (Program.Run(command))
				{
					Engine.RunFrames(60);
				}
			}
		}
	}
}
