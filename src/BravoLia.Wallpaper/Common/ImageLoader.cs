using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// Loads pictures into memory, so the file is not held open while the bitmap lives.
	/// </summary>
	public class ImageLoader
	{
		public static string[] SupportedExtensions = new string[] { ".jpg", ".jpeg", ".bmp", ".png", ".gif", ".tif", ".tiff" };

		/// <summary>
		/// Null when the file cannot be read as a picture.
		/// </summary>
		public static Bitmap Load(string filename)
		{
			try
			{
				return Load_Unsafe(filename);
			}
			catch (Exception ex)
			{
				WallpaperException.DebugWrite(ex, "FILENAME: " + filename);
				return null;
			}
		}

		public static Bitmap Load_Unsafe(string filename)
		{
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
			using (Image image = Image.FromStream(fs))
			{
				return new Bitmap(image);
			}
		}

		/// <summary>
		/// Lets the user pick one picture; null when the dialog is cancelled.
		/// </summary>
		public static string Selector(IWin32Window owner)
		{
			string patterns = "";
			foreach (string ext in SupportedExtensions)
			{
				patterns += (patterns == "" ? "*" : ";*") + ext;
			}

			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Pictures (" + patterns + ")|" + patterns;
			ofd.CheckFileExists = true;
			if (ofd.ShowDialog(owner) == DialogResult.OK)
			{
				return ofd.FileName;
			}
			return null;
		}
	}
}
