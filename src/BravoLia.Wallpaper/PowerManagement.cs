/*
 * Win32 declarations for power setting notifications: a window handle and a setting GUID are
 * registered, and the returned handle is later passed to the unregister call.
 */
using System;
using System.Runtime.InteropServices;

namespace BravoLia.Wallpaper
{
	/// <summary>
	/// Power setting notifications (Vista and later); the callers catch a failure.
	/// </summary>
	public class PowerManagement
	{
		/// <summary>
		/// Flags value saying the recipient passed to RegisterPowerSettingNotification is a window
		/// handle.
		/// </summary>
		public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;

		public static Guid GUID_ACDC_POWER_SOURCE = new Guid("5d3e9a59-e9d5-4b00-a6bd-ff34ff516548");
		public static Guid GUID_BATTERY_PERCENTAGE_REMAINING = new Guid("a7ad8041-b45a-4cae-87a3-eecbb468a9e1");
		public static Guid GUID_MONITOR_POWER_ON = new Guid("02731015-4510-4526-99e6-e5a17ebd1aea");
		public static Guid GUID_POWERSCHEME_PERSONALITY = new Guid("245d8541-3943-4422-b025-13a784f679b7");

		/// <summary>
		/// Returns the notification handle, or IntPtr.Zero on failure; SetLastError lets the caller
		/// read the cause through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		public static extern IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid PowerSettingGuid, Int32 Flags);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool UnregisterPowerSettingNotification(IntPtr handle);
	}
}
