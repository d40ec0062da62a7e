using System;
using System.Collections.Generic;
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

		// Every static field of the game and the stand-ins as a fresh process has it, taken before the first test.
		static readonly Dictionary<FieldInfo, object> firstRun = typeof(menucontrol).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
			.Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsInitOnly && !f.IsLiteral)
			.ToDictionary(f => f, f => f.GetValue(null));

		public Session()
		{
			// The last test's objects go first, saving into its own folder; then the statics are as in a fresh process.
			Engine.Reset();
			foreach (KeyValuePair<FieldInfo, object> f in firstRun) f.Key.SetValue(null, f.Value);
			string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_PATH", folder);
			Console.SetOut(output);
			Host = new CommandHost();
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
			Console.SetOut(console);
		}
	}
}
