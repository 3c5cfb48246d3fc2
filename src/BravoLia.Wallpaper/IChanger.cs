/*
 * Contract for each wallpaper layout: state load, save and reset, full-screen and preview
 * rendering from a picture list, display text, icon, and a settings dialog.
 */
using System;
using System.Drawing;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper
{
	public interface IChanger
	{
		void LoadState();
		void SaveState();
		void ResetState();
				
		Bitmap GetBitmap(Last100 filelist);

		Bitmap GetPreviewBitmap(int width, int heigth, Last100 filelist);

		String Description {get;}

		String LongDescription {get;}

		Bitmap Icon {get;}

		System.Windows.Forms.DialogResult ShowSettingsDialog(Last100 filelist);
	}

}
