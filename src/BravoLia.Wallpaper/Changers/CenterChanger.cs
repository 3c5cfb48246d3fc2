/*
 * Renders a wallpaper with the first listed picture scaled to fit a centered area, inset by the
 * border percentage, over one of three backgrounds. The background is either a processed
 * full-screen copy of the same picture with a black framed caption, a chosen background image with
 * a white framed caption, or a blank bitmap. GetBitmap passes the primary screen size to the same
 * routine used for previews. Settings live in the inherited data object, which ResetState refills
 * with defaults and the settings dialog works on between SaveState and LoadState calls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	public class CenterChanger: ChangersCommon<CenterChangerData>, IChanger
	{
		private const string WATERMARK = "www.prinovo.example - the automatic wallpaper changer";

		//PUBLIC INTERFACE
		public CenterChanger()
		{
			LoadState();
		}

		public override void ResetState()
		{
			data   = new CenterChangerData();
			// The default background path is built from the application's base directory rather
			// than the current working directory.
			data.BackgroundPicture=AppDomain.CurrentDomain.BaseDirectory + @"Images\bg_blue.jpg";
		}

		public Bitmap GetPreviewBitmap(int screenwidth, int screenheigth, Last100 filelist)
		{
			try
			{
				Bitmap orb  = ImageLoader.Load(filelist.Wallpaper[0].Value);
				Bitmap retb;
				// border is the percentage of each dimension removed in total, not per side, with
				// integer truncation: at 1920x1080 and border 20 the area is 1536x864, leaving 192
				// and 108 pixels on each side once centered.
				int AreaWidth= screenwidth - (screenwidth * data.border /100);
				int AreaHeigth=screenheigth - (screenheigth * data.border /100);

				// PictureArea is prepared before any background because its size decides where the
				// frame goes, and it is drawn last so it covers the middle of that frame.
				Bitmap PictureArea = FixedSize(orb, AreaWidth, AreaHeigth, ChangersCommon<CenterChangerData>.RESIZEMETHOD.RT_FIT, true);

				if (data.SameOfForeground)
				{
					ConvMatrix cm = new ConvMatrix();
					cm.Set(1, 1, 1, 1, 8, 1, 1, 1, 1, 16, 0);

					// The full-screen copy uses the fill mode while the foreground uses fit; the
					// same matrix is then applied thirteen times in place, each pass working on
					// the previous pass's result.
					retb = FixedSize(orb, screenwidth, screenheigth, ChangersCommon<CenterChangerData>.RESIZEMETHOD.RT_FIT_FILL, true);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);
					ChangersCommon<CenterChangerData>.Conv3x3(retb, cm);

					Graphics g = Graphics.FromImage(retb);

					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					// The frame is the centered picture rectangle grown by 12 pixels on every
					// side, e.g. 1536x864 at (192,108) becomes 1560x888 at (180,96), so a 12-pixel
					// band stays visible around the picture.
					Rectangle rImageArea = new Rectangle((screenwidth - PictureArea.Width) / 2, (screenheigth - PictureArea.Height) / 2, PictureArea.Width, PictureArea.Height);
					rImageArea.X-=12;
					rImageArea.Y-=12;
					rImageArea.Width+=24;
					rImageArea.Height+=24;
					g.FillRectangle(Brushes.Black, rImageArea);
					g.DrawRectangle(System.Drawing.Pens.White, rImageArea);
					System.Drawing.Font font = new System.Drawing.Font("Arial Narrow", 8f);
					SizeF dimensioni = g.MeasureString(WATERMARK, font);
					// MeasureString gives the caption width so it can be centered on the frame; it
					// starts one pixel above the frame's top edge and runs down into the 12-pixel
					// band.
					g.DrawString(WATERMARK, font, Brushes.White, new Point(rImageArea.X + 1 + (rImageArea.Width - (int) dimensioni.Width)/2, rImageArea.Y - 1));
					font.Dispose();

					g.Dispose();
				}
				else
					if (data.BackgroundPicture!=null && data.BackgroundPicture!="")
					{
						Bitmap loaded  = ImageLoader.Load(data.BackgroundPicture);
						Bitmap bgb = FixedSize(loaded, screenwidth, screenheigth, ChangersCommon<CenterChangerData>.RESIZEMETHOD.RT_FIT_FILL, true);
						loaded.Dispose();
						Graphics g = Graphics.FromImage(bgb);
						g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						Rectangle rImageArea = new Rectangle((screenwidth - PictureArea.Width) / 2, (screenheigth - PictureArea.Height) / 2, PictureArea.Width, PictureArea.Height);
						rImageArea.X-=12;
						rImageArea.Y-=12;
						rImageArea.Width+=24;
						rImageArea.Height+=24;

						g.FillRectangle(Brushes.White, rImageArea);
						g.DrawRectangle(System.Drawing.Pens.Black, rImageArea);
						System.Drawing.Font font = new System.Drawing.Font("Arial Narrow", 8f);
						SizeF dimensioni = g.MeasureString(WATERMARK, font);
						g.DrawString(WATERMARK, font, Brushes.Black, new Point(rImageArea.X + 1 + (rImageArea.Width - (int) dimensioni.Width)/2, rImageArea.Y - 1));
						font.Dispose();
						g.Dispose();
						retb=bgb;
					}
					else
					{
						// A new Bitmap starts with every pixel transparent black, so only the
						// centered picture is drawn on it.
						retb= new Bitmap(screenwidth, screenheigth);
					}

				Graphics gOrig = Graphics.FromImage(retb);
				// This uses the same centering formula as the frame, so the picture lands exactly
				// inside it.
				gOrig.DrawImage(PictureArea, new Point((screenwidth - PictureArea.Width) / 2, (screenheigth - PictureArea.Height) / 2));
				gOrig.Dispose();
				PictureArea.Dispose();
				orb.Dispose();

				return retb;
			}
			catch (Exception ex)
			{
				// Any failure while loading or drawing is logged and turned into a null result, so
				// callers have to check for null.
				WallpaperException.DebugWrite(ex);
				return null;
			}
		}

		public Bitmap GetBitmap(Last100 filelist)
		{
			// Only the primary screen's bounds are used, so the result is sized for that screen
			// alone.
			return GetPreviewBitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, filelist);
		}

		public String Description
		{
			get
			{
				return(@"Center");
			}
		}

		public String LongDescription
		{
			get
			{
				return(@"Center and scale your pictures on the desktop, with a neutral/customizable background.");
			}
		}

		public Bitmap Icon
		{
			get
			{
				return (Resources.CenterChanger);
			}
		}

		public override string ToString()
		{
			return(this.Description);
		}

		public DialogResult ShowSettingsDialog(Last100 filelist)
		{
			// SaveState before the dialog pairs with the LoadState call after it, which runs only
			// when the dialog result is not OK.
			SaveState();
			CenterChangerSettings ccs = new CenterChangerSettings(this, filelist);
			ccs.ShowDialog();
			if (ccs.DialogResult!=DialogResult.OK)
				LoadState();
			return ccs.DialogResult;
		}

	}
}
