// PocketHost --url http://127.0.0.1:PORT/ : starts the client from its first scene and runs frames at
// 30 per second, reading typed commands from standard input between frames (see TextScreen.Run).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace PocketHost
{
	public static class Program
	{
		const double FrameSeconds = 1.0 / 30.0;
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		static double s_next;

		public static int Main(string[] args)
		{
			// The one setting; without it the sign-in would go to the fixed host GameConfig names.
			string url = args.Length == 2 && args[0] == "--url" ? args[1] : null;
			if (url == null)
			{
				Console.Error.WriteLine("usage: PocketHost --url http://127.0.0.1:PORT/");
				return 2;
			}
			Scenes.Boot(url);

			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			});
			reader.IsBackground = true;
			reader.Start();

			while (true)
			{
				Frame();
				string line;
				if (lines.TryTake(out line))
				{
					if (!TextScreen.Run(line, Console.Out)) break;
				}
				else if (lines.IsCompleted)
				{
					break;
				}
			}
			return 0;
		}

		/// <summary>One engine frame, then a pause that keeps to 30 frames per second.</summary>
		public static void Frame()
		{
			Engine.Frame();
			s_next = Math.Max(s_next + FrameSeconds, s_clock.Elapsed.TotalSeconds);
			double wait = s_next - s_clock.Elapsed.TotalSeconds;
			if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
		}
	}
}
