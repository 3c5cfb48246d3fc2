/*
 * Declares the COM interop used to set the desktop wallpaper through the shell: the apply flags,
 * the wallpaper styles, the options struct, the IActiveDesktop interface and the ActiveDesktop
 * class that is created and then cast to that interface.
 */
using System;
using System.Runtime.InteropServices;

namespace BravoLia.Wallpaper
{
	/// <summary>
	/// Shell declarations (shlobj.h) for setting the wallpaper through IActiveDesktop.
	/// </summary>
	public class _win32
	{
		[Flags]
		public enum AD_APPLY_FLAGS : uint
		{
			AD_APPLY_SAVE = 0x00000001,
			AD_APPLY_HTMLGEN = 0x00000002,
			AD_APPLY_REFRESH = 0x00000004,
			/// <summary>
			/// AD_APPLY_ALL is 1|2|4, the save, HTML and refresh bits together; AD_APPLY_FORCE is
			/// not part of it and must be ORed in on its own.
			/// </summary>
			AD_APPLY_ALL = 0x00000007,
			AD_APPLY_FORCE = 0x00000008
		}

		public enum WALLPAPER_STYLE : int
		{
			WPSTYLE_CENTER = 0,
			WPSTYLE_TILE = 1,
			WPSTYLE_STRETCH = 2
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct _tagWALLPAPEROPT
		{
			public int dwSize;
			public int dwStyle;
		}
	}

	/// <summary>
	/// The methods in their vtable order, up to the last one used.
	/// </summary>
	[ComImport, Guid("F490EB00-1240-11D1-9888-006097DEACF9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IActiveDesktop
	{
		/// <summary>
		/// PreserveSig hands the HRESULT back as an int instead of throwing, so callers check it
		/// themselves.
		/// </summary>
		[PreserveSig]
		int ApplyChanges(uint dwFlags);
		[PreserveSig]
		int GetWallpaper([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder pwszWallpaper, int cchWallpaper, int dwReserved);
		[PreserveSig]
		int SetWallpaper([MarshalAs(UnmanagedType.LPWStr)] string pwszWallpaper, int dwReserved);
		[PreserveSig]
		int GetWallpaperOptions(ref _win32._tagWALLPAPEROPT pwpo, int dwReserved);
		[PreserveSig]
		int SetWallpaperOptions(ref _win32._tagWALLPAPEROPT pwpo, int dwReserved);
	}

	[ComImport, Guid("75048700-EF1F-11D0-9888-006097DEACF9")]
	public class ActiveDesktop
	{
	}
}
