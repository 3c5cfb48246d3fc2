/*
 * Lays out ten pictures as rotated white-framed prints with captions, overlapping in a row across
 * a background stretched to the screen. All drawing happens at three times the requested size, and
 * the result is scaled back down at the end. Prints are drawn from the tenth list entry to the
 * first, each further right, so the first entry ends up on top at the right. Each caption comes
 * from the picture's path according to ShowDescription.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	public class PolaroidChanger : ChangersCommon<PolaroidChangerData>, IChanger
	{
		public PolaroidChanger()
		{
			LoadState();
		}

		public override void ResetState()
		{
			data = new PolaroidChangerData();
			data.Background= AppDomain.CurrentDomain.BaseDirectory + @"Images\bg_blue.jpg";
			data.ShowDescription=2;
			data.Size =60;
		}

		public Bitmap GetPreviewBitmap(int screenwidth, int screenheigth, Last100 filelist)
		{
			try
			{

				// Drawing is done at triple size and shrunk at the end; with 1920x1080 the canvas
				// is 5760x3240.
				screenheigth*=3;
				screenwidth*=3;

				// Size is a percentage of the shorter side, 3240*60/100=1944, and the print is
				// 112% as tall, 2177, leaving a strip below the square for the caption.
				int SquareSize = Math.Min(screenwidth, screenheigth) * data.Size /100;
				Rectangle r = new Rectangle(0,0, SquareSize, SquareSize * 112/100);

				Bitmap loaded  = ImageLoader.Load(data.Background);
				Bitmap background = FixedSize(loaded, screenwidth, screenheigth, ChangersCommon<PolaroidChangerData>.RESIZEMETHOD.RT_SCRATCH, true);
				loaded.Dispose();

				int NumberOfPictures = 10;
				int BorderSize = 4;
				// BorderPixels is the white border, 4% of SquareSize, e.g. 77 pixels for 1944.
				int BorderPixels =  SquareSize * BorderSize/100;

				//loops
				for (int i=0; i<NumberOfPictures; i++)
				{
					Bitmap BkgPicture = new Bitmap(r.Width, r.Height);
					Graphics gBkgPicture = Graphics.FromImage(BkgPicture);
						
					gBkgPicture.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					gBkgPicture.FillRectangle(Brushes.White,r);
					Pen border = new Pen(Brushes.LightGray,3);
					gBkgPicture.DrawRectangle(border,r );
					border.Dispose();

					// The index runs from 9 down to 0 as i rises, so list entries 0 through 9 are
					// read.
					Bitmap LoadedPicture = ImageLoader.Load(filelist.Wallpaper[NumberOfPictures-i-1].Value);
					// The photo is a square 2*BorderPixels narrower than the print, 1944-154=1790,
					// drawn at (77,77) so the border is even on the left, top and right.
					Bitmap PicturePicture = GetSquareBitmap(LoadedPicture, SquareSize-2*BorderPixels, true);
					LoadedPicture.Dispose();

					gBkgPicture.DrawImage(PicturePicture, BorderPixels,BorderPixels);
					PicturePicture.Dispose();


					string DescriptionText;

					try
					{
						DescriptionText=filelist.Wallpaper[NumberOfPictures-i-1].Value;

						// Mode 0 gives no caption, 1 gives the file name after the last backslash
						// without its extension, and 2 gives the containing folder's name; other
						// values keep the full path. Any exception, such as mode 1 on a name
						// without a dot, yields "???".
						switch(data.ShowDescription)
						{
							case 0:
								DescriptionText="";
								break;
						
							case 1:
								DescriptionText=DescriptionText.Substring(DescriptionText.LastIndexOf('\\')+1);
								DescriptionText=DescriptionText.Substring(0,DescriptionText.LastIndexOf('.'));
								break;

							case 2:
								string [] sDescription =DescriptionText.Split(new char [1] {'\\'});
								if (sDescription.Length>1)
									DescriptionText = sDescription[sDescription.Length-2];
								else
									DescriptionText="";
								break;
						}

					}
					catch
					{
						DescriptionText="???";
					}

					// The font size is a twenty-fifth of the print width, 77 for 1944, clamped to
					// at least 1 for prints narrower than 25 pixels.
					int FontSize = (BkgPicture.Width / 25);

					if (FontSize<1)
						FontSize=1;
			
					StringFormat strFormat = new StringFormat();
					strFormat.Alignment = StringAlignment.Center;
					System.Drawing.Font font = new System.Drawing.Font("Times New Roman", FontSize, FontStyle.Italic);
					// The caption box starts at y equal to the print width, just below the square,
					// and fills the remaining height, 2177-1944=233 in the example.
					gBkgPicture.DrawString(DescriptionText, font , Brushes.Blue, new RectangleF(new PointF(0,BkgPicture.Width), new SizeF(BkgPicture.Width, BkgPicture.Height-BkgPicture.Width)),strFormat);
					font.Dispose();
					strFormat.Dispose();

					gBkgPicture.Dispose();
				
					Graphics g = Graphics.FromImage(background);
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

					// The base position puts the last print at three quarters of the width:
					// x=4320-972=3348 and y=1620-972=648. Each earlier print sits another
					// (int)(1944*0.9)=1749 further left: i=8 at 1599, i=7 at -150, and lower i
					// further off the left edge.
					int xpos = (int)(screenwidth * 0.75f) - SquareSize/2;
					int ypos = screenheigth/2 - SquareSize/2;

					xpos -= (int)(SquareSize * 0.9) * (NumberOfPictures -i-1);

					// The rotation alternates between +10 degrees for even i and -10 degrees for
					// odd i.
					Bitmap RotatedPicture = RotateImage(BkgPicture, 10f * (float) Math.Pow(-1,i));
					g.DrawImage(RotatedPicture, xpos,ypos);
					g.Dispose();
					RotatedPicture.Dispose();
					BkgPicture.Dispose();
				}

				// Scaling down to a third returns the requested size, e.g. 1920x1080.
				Bitmap preview = FixedSize(background, screenwidth/3, screenheigth/3, ChangersCommon<PolaroidChangerData>.RESIZEMETHOD.RT_SCRATCH, false);
				background.Dispose();
				return (preview);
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
				return(@"Polaroid™ style");
			}
		}

		public String LongDescription
		{
			get
			{
				return(@"Shows your pictures on Windows background like Polaroids™ on a desk");
			}
		}

		public Bitmap Icon
		{
			get
			{
				return (Resources.PolaroidChanger);
			}
		}

		public override string ToString()
		{
			return(this.Description);
		}



		public DialogResult ShowSettingsDialog(Last100 filelist)
		{
			SaveState();
			using (PolaroidChangerSettings icss = new PolaroidChangerSettings(this, filelist))
			{
				icss.ShowDialog();
				if (icss.DialogResult != DialogResult.OK)
					LoadState();
				return icss.DialogResult;
			}
		}
	}
}
