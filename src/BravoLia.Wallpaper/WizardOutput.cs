/*
 * Holds the wizard's chosen changer index, interval and selection list, and the constructor starts
 * that list as an empty array rather than null.
 */
namespace BravoLia.Wallpaper
{
    using System.Security.Permissions;
    using System.Windows.Forms;
    using BravoLia.Wallpaper.Changers;

    public class WizardOutput
    {
        public int SelectedChanger;
        public long SelectedInterval;
        public PrinovoWallpaperSelectionFile Selection;

        public WizardOutput()
        {
            this.Selection = new PrinovoWallpaperSelectionFile();
            this.Selection.Selection = new PrinovoWallpaperSelectionFileSelection[0];
        }
    }
}
