// The host: does what the Unity player does for this code. It builds the base scene, runs frames at
// 30 per second in real time and takes one typed command a line (see README.md).
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = "data";
			for (int i = 0; i < args.Length - 1; i++) if (args[i] == "--data") data = args[i + 1];
			var app = new App(Console.Out);
			app.Start(data);
			var lines = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			}) { IsBackground = true }.Start();
			while (!app.Quitting)
			{
				if (lines.TryTake(out string line))
				{
					try { app.Run(line); }
					catch (Exception e) { Console.Out.WriteLine("error: " + e.Message); }
				}
				else if (lines.IsCompleted) break;
				else app.Frames(1);
			}
			app.Quit();
			return 0;
		}
	}
}
