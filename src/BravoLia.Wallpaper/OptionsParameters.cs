namespace BravoLia.Wallpaper
{
	/// <summary>
	/// What the tray double click does: toggle Hide/Show, or change the picture now.
	/// </summary>
	public enum DoubleClickBehavior
	{
		DCB_ENABLE,
		DCB_CHANGENOW
	}

	/// <summary>
	/// The menu item whose dialog is open; WallpaperInstance.UpdateUI disables what conflicts with it.
	/// </summary>
	public enum ContextMenuSelectedItem
	{
		All_Enabled,
		Menu_About,
		Menu_CurrentWallpaper,
		Menu_Last10,
		Menu_FullFileList,
		Menu_Options,
		Menu_CurrentLayoutSettings,
		Menu_ChangeLayout,
		Menu_AddWholeDirectory,
		Menu_ManageSelectionList,
		Menu_ChangeNow,
		Menu_Feedback,
		Menu_Help
	}

	/// <summary>
	/// The tab the Options dialog opens on.
	/// </summary>
	public enum Option_StartParameter
	{
		OPEN_GENERAL,
		OPEN_LAYOUTS,
		OPEN_SELECTION
	}

	public class OptionsParameters
	{
		public Option_StartParameter StartParameter;
		public WallpaperInstance WallpaperInstance;
		public IChanger[] Changers;
	}
}
