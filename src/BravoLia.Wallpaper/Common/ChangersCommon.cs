using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BravoLia.Wallpaper.Common
{
	/// <summary>
	/// Base of the layouts: the layout's data (T, an xsd-style class) is kept per user as T.xml, and
	/// the drawing helpers every layout shares.
	/// </summary>
	public abstract class ChangersCommon<T>
	{
		public enum RESIZEMETHOD
		{
			/// <summary>Scaled to fit inside the area, ratio kept; the result has the scaled size.</summary>
			RT_FIT,
			/// <summary>Scaled to cover the whole area, ratio kept, the overflow cut evenly.</summary>
			RT_FIT_FILL
		}

		public T data;

		public abstract void ResetState();

		private string StateFile
		{
			get
			{
				return Path.Combine(Application.LocalUserAppDataPath, typeof(T).Name + ".xml");
			}
		}

		/// <summary>
		/// A missing or unreadable state file gives the layout's defaults.
		/// </summary>
		public void LoadState()
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				using (FileStream fs = new FileStream(StateFile, FileMode.Open, FileAccess.Read))
				{
					data = (T)serializer.Deserialize(fs);
				}
			}
			catch (Exception ex)
			{
				WallpaperException.DebugWrite(ex, "LoadState " + typeof(T).Name);
				ResetState();
			}
		}

		public void SaveState()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream fs = new FileStream(StateFile, FileMode.Create))
			{
				serializer.Serialize(fs, data);
			}
		}

		public static Bitmap FixedSize(Bitmap image, int width, int heigth, RESIZEMETHOD method, bool highquality)
		{
			float ratioW = (float)width / image.Width;
			float ratioH = (float)heigth / image.Height;
			float ratio = (method == RESIZEMETHOD.RT_FIT) ? Math.Min(ratioW, ratioH) : Math.Max(ratioW, ratioH);
			int destWidth = Math.Max(1, (int)Math.Round(image.Width * ratio));
			int destHeigth = Math.Max(1, (int)Math.Round(image.Height * ratio));

			Bitmap result;
			Rectangle dest;
			if (method == RESIZEMETHOD.RT_FIT)
			{
				result = new Bitmap(destWidth, destHeigth);
				dest = new Rectangle(0, 0, destWidth, destHeigth);
			}
			else
			{
				result = new Bitmap(width, heigth);
				dest = new Rectangle((width - destWidth) / 2, (heigth - destHeigth) / 2, destWidth, destHeigth);
			}

			using (Graphics g = Graphics.FromImage(result))
			{
				if (highquality)
				{
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				}
				g.DrawImage(image, dest);
			}
			return result;
		}

		/// <summary>
		/// Convolves the colour channels in place with the 3x3 matrix; the one-pixel edge and the
		/// alpha channel stay as they are.
		/// </summary>
		public static void Conv3x3(Bitmap b, ConvMatrix m)
		{
			BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			int stride = bmData.Stride;
			byte[] src = new byte[stride * b.Height];
			Marshal.Copy(bmData.Scan0, src, 0, src.Length);
			byte[] dst = (byte[])src.Clone();

			for (int y = 1; y < b.Height - 1; y++)
			{
				for (int x = 1; x < b.Width - 1; x++)
				{
					for (int c = 0; c < 3; c++)
					{
						int p = y * stride + x * 4 + c;
						int sum = src[p - stride - 4] * m.TopLeft + src[p - stride] * m.TopMid + src[p - stride + 4] * m.TopRight
							+ src[p - 4] * m.MidLeft + src[p] * m.Pixel + src[p + 4] * m.MidRight
							+ src[p + stride - 4] * m.BottomLeft + src[p + stride] * m.BottomMid + src[p + stride + 4] * m.BottomRight;
						sum = sum / m.Factor + m.Offset;
						dst[p] = (byte)Math.Min(255, Math.Max(0, sum));
					}
				}
			}

			Marshal.Copy(dst, 0, bmData.Scan0, dst.Length);
			b.UnlockBits(bmData);
		}
	}
}
