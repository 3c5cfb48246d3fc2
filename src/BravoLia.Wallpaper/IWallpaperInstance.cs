namespace BravoLia.Wallpaper
{
	/// <summary>
	/// The tray instance of the program (WallpaperInstance).
	/// </summary>
	public interface IWallpaperInstance
	{
	}
}
