/*
 * Loads the first picture of the given list and scales it to the screen in one of two ways. With
 * FF_FULLPICTURE the whole picture is fitted and centred on a blank screen-sized bitmap; otherwise
 * FixedSize covers the screen and cuts the overflow. The layout's settings are loaded when the
 * object is built, and any failure while drawing is logged and gives null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	public class FullScreenChanger: ChangersCommon<FullScreenChangerData>, IChanger
	{
		//PUBLIC INTERFACE
		public FullScreenChanger()
		{
			LoadState();
		}

		public override void ResetState()
		{
			data = new FullScreenChangerData();
		}

		public Bitmap GetPreviewBitmap(int screenwidth, int screenheigth, Last100 filelist)
		{
			try
			{
				Bitmap orb = ImageLoader.Load(filelist.Wallpaper[0].Value);

				// Fill Screen covers the whole screen and cuts what is left over; Fit Picture shows
				// the whole picture centred and leaves the rest of the screen empty.
				if (data.FillStyle == FILL_FACTOR.FF_FULLPICTURE)
				{
					Bitmap PictureArea = FixedSize(orb, screenwidth, screenheigth, ChangersCommon<FullScreenChangerData>.RESIZEMETHOD.RT_FIT, true);
					Bitmap retb = new Bitmap(screenwidth, screenheigth);
					Graphics g = Graphics.FromImage(retb);
					// The fitted area is centred. For example, an 800x600 picture on a 1920x1080
					// screen fits at ratio 1.8, giving 1440x1080, drawn at (240, 0).
					g.DrawImage(PictureArea, new Point((screenwidth - PictureArea.Width) / 2, (screenheigth - PictureArea.Height) / 2));
					g.Dispose();
					return retb;
				}

				// The same 800x600 picture fills at ratio 2.4, giving 1920x1440, drawn 180 pixels
				// above the top so that equal bands are cut top and bottom.
				return FixedSize(orb, screenwidth, screenheigth, ChangersCommon<FullScreenChangerData>.RESIZEMETHOD.RT_FIT_FILL, true);
			}
			catch (Exception ex)
			{
				WallpaperException.DebugWrite(ex);
				return null;
			}
		}

		public Bitmap GetBitmap(Last100 filelist)
		{
			return GetPreviewBitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, filelist);
		}

		public String Description
		{
			get
			{
				return(@"Full Screen");
			}
		}

		public String LongDescription
		{
			get
			{
				return(@"Your pictures on the whole desktop: fill the screen, or fit the whole picture.");
			}
		}

		public Bitmap Icon
		{
			get
			{
				return (Resources.FullScreenChanger);
			}
		}

		public override string ToString()
		{
			return(this.Description);
		}

		public DialogResult ShowSettingsDialog(Last100 filelist)
		{
			SaveState();
			FullScreenChangerSettings fcs = new FullScreenChangerSettings(this, filelist);
			fcs.ShowDialog();
			// Settings were saved before the dialog, so any result but OK restores them.
			if (fcs.DialogResult!=DialogResult.OK)
				LoadState();
			return fcs.DialogResult;
		}
	}
}
