/*
 * Draws a band of pictures across a background image stretched to the screen. The band's side and
 * thickness come from the position code and the size percentage. A band wider than tall is filled
 * right to left with pictures scaled to its height; otherwise it is filled bottom to top with
 * pictures scaled to its width. Pictures are taken from the list in order until the band is
 * covered, then the band bitmap is drawn onto the background.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	public class InStraightLineChanger: ChangersCommon<InStraightLineChangerData>, IChanger
	{
		//PUBLIC INTERFACE

		public InStraightLineChanger()
		{
			LoadState();
		}

		public override void ResetState()
		{
			data   = new InStraightLineChangerData();
			data.BackgroundPicture=AppDomain.CurrentDomain.BaseDirectory + @"Images\bg_blue.jpg";
			// With these defaults, position 2 is the vertically centered horizontal band and size
			// 20 sets its thickness in percent of the screen.
			data.position=2;
			data.size=20;
		}

		public Bitmap GetPreviewBitmap(int screenwidth, int screenheigth, Last100 filelist)
		{
			try
			{


				int PictureMargin=2;

				Bitmap orb  = ImageLoader.Load(data.BackgroundPicture);
				Rectangle rArea;

				orb = FixedSize(orb, screenwidth, screenheigth, ChangersCommon<InStraightLineChangerData>.RESIZEMETHOD.RT_SCRATCH, true);

				// Positions 1 to 3 are top, middle and bottom horizontal bands; 4 to 6 are left,
				// center and right vertical bands. With 1920x1080, position 2 and size 20, the
				// band is 1920x216 at y=(1080-216)/2=432. Any other value throws, and the catch
				// turns that into a null result.
				switch (data.position)
				{
					case 1:
						rArea = new Rectangle(new Point(0,0), new Size(screenwidth, screenheigth * data.size /100));
						break;

					case 2:
						rArea = new Rectangle(new Point(0,(screenheigth - screenheigth * data.size /100)/2), new Size(screenwidth, screenheigth * data.size /100));
						break;

					case 3:
						rArea = new Rectangle(new Point(0,screenheigth-(screenheigth * data.size /100)), new Size(screenwidth, screenheigth * data.size /100));
						break;

					case 4:
						rArea = new Rectangle(new Point(0,0), new Size(screenwidth * data.size /100, screenheigth));
						break;

					case 5:
						rArea = new Rectangle(new Point((screenwidth - screenwidth * data.size /100)/2,0), new Size(screenwidth * data.size /100, screenheigth));
						break;

					case 6:
						rArea = new Rectangle(new Point(screenwidth - (screenwidth * data.size /100),0), new Size(screenwidth * data.size /100, screenheigth));
						break;

					default:
						throw(new WallpaperException("data.position value not implemented yet"));
				}
				
				Bitmap FgLayer = new Bitmap(rArea.Size.Width, rArea.Size.Height);
				Graphics gFgLayer = Graphics.FromImage(FgLayer);

				gFgLayer.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				int i = 0;

				// Orientation follows the band's shape, not the position number, so a very thick
				// band can flip the layout.
				if (rArea.Size.Width > rArea.Size.Height)
				{
					//horizontal layout
					int ypos =rArea.Size.Height;
					int xpos =rArea.Size.Width;

					// Each picture's right and bottom edges sit at xpos and the band's bottom,
					// then xpos moves left by its width plus both margins. The loop stops only
					// once xpos drops below zero, so the leftmost picture can be cut off. How many
					// list entries are read depends on the picture widths; a 216-high band gets
					// pictures 212 high.
					while (xpos>=0)
					{
						Bitmap loaded = ImageLoader.Load(filelist.Wallpaper[i].Value);
						Bitmap pic = FixedSizeHeight(loaded, rArea.Size.Height - 2 * PictureMargin, true);
						loaded.Dispose();

						gFgLayer.DrawImage(pic, new Point(xpos-pic.Width,ypos-pic.Height));

						xpos-=pic.Width+2*PictureMargin;
						pic.Dispose();

						i++;
					}

				}
				else
				{
					//vertical 
					int ypos =rArea.Size.Height;
					int xpos =rArea.Size.Width;

					// This follows the same scheme rotated: pictures scaled to the band width less
					// the margins are stacked upward from the band's bottom until ypos drops below
					// zero.
					while (ypos>=0)
					{
						Bitmap loaded = ImageLoader.Load(filelist.Wallpaper[i].Value);
						Bitmap pic = FixedSizeWidth(loaded,rArea.Size.Width - 2 * PictureMargin, true);
						loaded.Dispose();

						gFgLayer.DrawImage(pic, new Point(xpos-pic.Width,ypos-pic.Height));

						ypos-=pic.Height+2*PictureMargin;
						pic.Dispose();

						i++;
					}

				}
				gFgLayer.Dispose();

				Graphics g = Graphics.FromImage(orb);
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				// FgLayer has exactly the band's size, so drawing it at rArea.Location puts it in
				// place; the gaps between pictures stay transparent and show the background.
				g.DrawImage(FgLayer, rArea.Location);
				g.Dispose();
				FgLayer.Dispose();

				return orb;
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
				return(@"In straight line");
			}
		}

		public String LongDescription
		{
			get
			{
				return(@"Shows your pictures aligned horizontally or vertically on a neutral background");
			}
		}

		public Bitmap Icon
		{
			get
			{
				return (Resources.InlineChanger);
			}
		}

		public override string ToString()
		{
			return(this.Description);
		}

		public DialogResult ShowSettingsDialog(Last100 filelist)
		{
			SaveState();
			InStraightLineSettings scs = new InStraightLineSettings(this, filelist);
			scs.ShowDialog();
			if (scs.DialogResult!=DialogResult.OK)
				LoadState();
			return scs.DialogResult;
		}

	}
}
