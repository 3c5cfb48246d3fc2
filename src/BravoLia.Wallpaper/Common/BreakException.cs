using System;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// Thrown by the workers to leave their loops when a stop was asked for.
	/// </summary>
	public class BreakException : Exception
	{
	}
}
