using System;
using System.Diagnostics;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// The program's own exception, and its debug log: every DebugWrite goes to the trace
	/// listeners with the time and the thread.
	/// </summary>
	public class WallpaperException : Exception
	{
		public WallpaperException(string message) : base(message)
		{
		}

		public static void DebugWrite(Exception ex)
		{
			DebugWrite(ex.ToString());
		}

		public static void DebugWrite(Exception ex, string message)
		{
			DebugWrite(message + " - " + ex.GetType().Name + ": " + ex.Message);
		}

		public static void DebugWrite(string message)
		{
			Trace.WriteLine(DateTime.Now.ToString("s") + " [" + System.Threading.Thread.CurrentThread.Name + "] " + message);
		}
	}
}
