using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper
{
	[System.ComponentModel.RunInstaller(true)]
	public class WallpaperInstallerClass : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Starts with a backslash because it is appended directly to CommandFolder.
		/// </summary>
		public const string KillCommand = @"\kill.command";
		public const string CommandExtension = "*.command";
	
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public static string CommandFolder{
			get{
				string path = System.Windows.Forms.Application.LocalUserAppDataPath;	
				// LocalUserAppDataPath ends in three segments below the per-user data root, so
				// stepping back three directory separators leaves that root. If the path has fewer
				// separators, index goes negative and Substring throws.
				int index = path.LastIndexOf(Path.DirectorySeparatorChar);
				index = path.LastIndexOf(Path.DirectorySeparatorChar,index - 1);
				index = path.LastIndexOf(Path.DirectorySeparatorChar,index - 1);
				path = Path.Combine(path.Substring(0,index), "bravoLia", "PrinovoWallpaper");
				return path;
			}
		}
	
		public WallpaperInstallerClass()
		{
			// この呼び出しは、コンポーネント デザイナで必要とされます。
			InitializeComponent();
		}

		public override void Uninstall(IDictionary savedState)
		{
			//アンインストール時の終了プログラムを作成する。
			try{
				string filename = CommandFolder + KillCommand;
				try{
					File.Delete(filename);
				}catch(Exception exp){
					WallpaperException.DebugWrite(exp);
				}
				// The file name is the fixed kill command, so any earlier copy is deleted and
				// rewritten for the running app to find.
				StreamWriter writer = new StreamWriter(filename);
				writer.Write(KillCommand);
				writer.Close();
			}catch(Exception exp){
				WallpaperException.DebugWrite(exp);
			}
		}
	
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで 
		/// このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

		}
		#endregion
	}
}
