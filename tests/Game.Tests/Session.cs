using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Runs host commands in-process from empty PlayerPrefs in a fresh folder, and keeps what was printed.
	public class Session : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;
		public readonly CommandHost Host;

		public Session()
		{
			string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", folder);
			Console.SetOut(output);
			Host = new CommandHost();
			ResetStatics();
		}

		// The game's static state lives as long as the process; a test starts from a fresh run.
		static void ResetStatics()
		{
			Cats.kostil = false;
			menucontrol.Launched = false;
			// The last run's objects never got OnDestroy: drop their handlers from the game's static events as it would have.
			foreach (Type t in typeof(menucontrol).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsInitOnly || f.IsLiteral) continue;
					Delegate d = (Delegate)f.GetValue(null);
					if (d == null) continue;
					foreach (Delegate h in d.GetInvocationList())
						if (h.Target is UnityEngine.Object o && !o) d = Delegate.Remove(d, h);
					f.SetValue(null, d);
				}
		}

		public string Run(string script)
		{
			int start = output.GetStringBuilder().Length;
			Host.RunAll(script);
			return output.ToString().Substring(start);
		}

		public string Output
		{
			get { return output.ToString(); }
		}

		public static string Readme(string heading)
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "README.md"))) dir = Path.GetDirectoryName(dir);
			string text = File.ReadAllText(Path.Combine(dir, "README.md"));
			int at = text.IndexOf("```\n", text.IndexOf(heading)) + 4;
			return text.Substring(at, text.IndexOf("```", at) - at);
		}

		public void Dispose()
		{
			// Ends the scene as a load does, so its objects' OnDestroy and OnDisable undo what they subscribed to.
			Engine.LoadScene("");
			Console.SetOut(console);
		}
	}
}
