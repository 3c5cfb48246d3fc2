using System;
using System.Threading;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// using (DdMonitor.Lock(obj)) { ... } holds the monitor of obj until the block ends.
	/// </summary>
	public class DdMonitor : IDisposable
	{
		private object locked;

		private DdMonitor(object obj)
		{
			locked = obj;
			Monitor.Enter(locked);
		}

		public static IDisposable Lock(object obj)
		{
			return new DdMonitor(obj);
		}

		public void Dispose()
		{
			Monitor.Exit(locked);
		}
	}
}
