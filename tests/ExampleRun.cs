/*
 * Gives each test its own game: a fresh temporary root holding a save folder and a copy of the
 * data files, a way to run the built Example.dll against them through standard input and output,
 * and direct access to the save files. Tests write save files before Play and read them back
 * afterwards. Dispose removes the whole root.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	// Runs the built example as a new user would: a child process with its own save folder and its own copy of data/.
	public sealed class ExampleRun : IDisposable
	{
		public string SaveFolder { get; private set; }
		public string GameFolder { get; private set; }

		public ExampleRun()
		{
			string root = Path.Combine(Path.GetTempPath(), "cardgame-" + Guid.NewGuid().ToString("N"));
			SaveFolder = Path.Combine(root, "save");
			GameFolder = Path.Combine(root, "game");
			Directory.CreateDirectory(SaveFolder);
			Directory.CreateDirectory(GameFolder);
			// GetFiles returns only the top-level files of data/, so subfolders are not copied.
			foreach (string file in Directory.GetFiles(DataFolder))
			{
				File.Copy(file, Path.Combine(GameFolder, Path.GetFileName(file)));
			}
		}

		public static string DataFolder
		{
			get
			{
				DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
				// Walks up from the test binaries until an ancestor holds data/CardData.json; such
				// an ancestor must exist for the loop to end.
				while (!File.Exists(Path.Combine(dir.FullName, "data", "CardData.json")))
				{
					dir = dir.Parent;
				}
				return Path.Combine(dir.FullName, "data");
			}
		}

		// Opens SCENE (with a location's opening CONVERSATION when given), types the commands, returns what it printed.
		public string Play(string scene, params string[] commands)
		{
			return Converse(scene, null, commands);
		}

		public string Converse(string scene, string conversation, params string[] commands)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet");
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
			start.ArgumentList.Add(scene);
			if (conversation != null)
			{
				start.ArgumentList.Add(conversation);
			}
			start.Environment["PERSISTENT_DATA_PATH"] = SaveFolder;
			start.Environment["GAME_DIR"] = GameFolder;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			using (Process process = Process.Start(start))
			{
				foreach (string command in commands)
				{
					process.StandardInput.WriteLine(command);
				}
				process.StandardInput.WriteLine("quit");
				// Closing input after the final quit gives the child an end of input.
				process.StandardInput.Close();
				// Reading all output before WaitForExit keeps the child from blocking on a full
				// output pipe.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		public string SaveFile(string name)
		{
			return File.ReadAllText(Path.Combine(SaveFolder, name));
		}

		public void WriteSaveFile(string name, string contents)
		{
			File.WriteAllText(Path.Combine(SaveFolder, name), contents);
		}

		public void Dispose()
		{
			// The parent of SaveFolder is the temporary root, so this also deletes the game copy.
			Directory.Delete(Path.GetDirectoryName(SaveFolder), true);
		}
	}
}
