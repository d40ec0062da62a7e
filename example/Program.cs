// The example host: does Unity's part for the game's scripts. Reads commands from the file named as the argument, or from standard input.
using System;
using System.IO;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			CommandHost host = new CommandHost();
			string line;
			while (!host.Finished && (line = input.ReadLine()) != null)
				host.Run(line);
			return 0;
		}
	}
}
