using System.Windows.Forms;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// Opens a help file, whose name the derived class gives, at a topic or at its contents.
	/// </summary>
	public class PrinovoHelp
	{
		protected string HelpFile;

		public void ShowHelp(Control parent, string topic)
		{
			Help.ShowHelp(parent, HelpFile, topic);
		}

		public void ShowHelp(Control parent, HelpNavigator navigator)
		{
			if (navigator == HelpNavigator.TableOfContents)
			{
				Help.ShowHelp(parent, HelpFile);
			}
			else
			{
				Help.ShowHelp(parent, HelpFile, navigator);
			}
		}
	}

	public class WallpaperHelp : PrinovoHelp
	{
		public WallpaperHelp()
		{
			HelpFile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PrinovoWallpaper.html");
		}
	}
}
