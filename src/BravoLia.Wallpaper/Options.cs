/*
 * Shows the options dialog over the shared wallpaper settings and the running WallpaperInstance.
 * The constructor copies values from WallpaperInstance.Settings into the controls, fills the
 * interval combo from intervals.xml, lists the layout changers and draws the selection list.
 * Selection-list edits call the WallpaperInstance at once and then redraw the list through
 * RefreshSelection. Picking a layout writes ActiveChanger right away. The General tab values are
 * written back only in buttonOK_Click, so Cancel discards those but not the list or layout
 * changes. UpdateUI recomputes which controls are enabled or visible and runs after each relevant
 * control event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper
{
    partial class Options : Form
    {
        /// <summary>
        /// These hold the objects handed to the constructor; the dialog changes their contents but
        /// never reassigns these fields after construction.
        /// </summary>
        private Last100 Last100;
        private PrinovoDictionary intervals;
        private OptionsParameters OptionsParameters;

        public Options(ref OptionsParameters OptionsParameters_in, ref Last100 Last100_in, WallpaperInstance wp_in)
        {
            OptionsParameters = OptionsParameters_in;
            Last100 = Last100_in;
            // The file is read from the executable's folder, not from the current working
            // directory.
            intervals = PrinovoDictionary.Load(AppDomain.CurrentDomain.BaseDirectory + "intervals.xml");
            // This must run before any control is touched; it also adds designer sample items,
            // which the code then clears from the combo, the changer list and the selection list.
            InitializeComponent();
            //initialize releated time lists
            this.comboIntervall.Items.Clear();
            // Replaces the placeholder entries set in the designer with the loaded interval
            // elements, which later code casts to PrinovoDictionaryDictionaryElement.
            this.comboIntervall.Items.AddRange(intervals.DictionaryElement);

            //initializing selection list
            RefreshSelection();

            //initializing layout selection
            int c = 0;
            listViewChanger.Items.Clear();
            // The position of each changer in Changers becomes both its item index and its image
            // index (c), so tile i shows changer i's icon. listViewChanger_SelectedIndexChanged
            // relies on this to map a selected index back into Changers.
            foreach (IChanger ic in OptionsParameters.Changers)
            {
                ListViewItem lvi = new ListViewItem();
                imageListChangers.Images.Add(ic.Icon);
                lvi.Text = ic.Description;
                lvi.ToolTipText = ic.LongDescription;
                lvi.ImageIndex = c;
                listViewChanger.Items.Add(lvi);
                c++;
            }
            // ActiveChanger indexes both the list view and Changers, so it must lie within the
            // number of changers.
            listViewChanger.Items[WallpaperInstance.Settings.ActiveChanger].Selected = true;
            labelSelectedChanger.Text = OptionsParameters.Changers[WallpaperInstance.Settings.ActiveChanger].Description;

            //initializing file counter
            labelInfo.Text = String.Format("According your selection list, Prinovo found about {0} images", OptionsParameters.WallpaperInstance.SelectorWorker.FileList.File.Length);
            // Selects the entry whose value equals the saved interval; if none matches, nothing is
            // selected and the saved interval stays as it is.
            foreach (PrinovoDictionaryDictionaryElement iv in comboIntervall.Items)
            {
                // If several entries carry the same value, the loop keeps going and the last match
                // stays selected.
                if (Convert.ToInt64(iv.RealValue) == WallpaperInstance.Settings.ChangeInterval)
                {
                    comboIntervall.SelectedItem = iv;
                }
            }
            checkActivate.Checked = WallpaperInstance.Settings.ActivePrinovoWallpaper;
            textBoxCourtesyBackground.Text = WallpaperInstance.Settings.CourtesyBackground;
            checkActivateScheduler.Checked = WallpaperInstance.Settings.ActiveScheduler;
            checkRandomize.Checked = WallpaperInstance.Settings.Randomize;
            checkBoxShowWizardOnStart.Checked = WallpaperInstance.Settings.ShowWizard;
            checkBoxShowUpdatingFileListBaloon.Checked = WallpaperInstance.Settings.ShowUpdatingFileListBaloon;
            radioDCBActivate.Checked = WallpaperInstance.Settings.DoubleClickBehavior == DoubleClickBehavior.DCB_ENABLE;
            radioDCBChangeNow.Checked = WallpaperInstance.Settings.DoubleClickBehavior == DoubleClickBehavior.DCB_CHANGENOW;

            // Any other start value keeps the designer's SelectedIndex 0, which is the General tab
            // because it was added first.
            switch (OptionsParameters_in.StartParameter)
            {
                case Option_StartParameter.OPEN_GENERAL:
                    tabControl1.SelectedTab = tabGeneral;
                    break;
                case Option_StartParameter.OPEN_LAYOUTS:
                    tabControl1.SelectedTab = tabLayout;
                    break;
                case Option_StartParameter.OPEN_SELECTION:
                    tabControl1.SelectedTab = tabSelectionManager;
                    break;
            }
            // This sets the enabled and visible states from the loaded values, whether or not the
            // change events fired while the controls were being filled.
            UpdateUI();
        }

        private void Options_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The scheduler checkbox and the randomize option depend on Activate, and the interval
        /// controls need both Activate and the scheduler. For example, with Activate off and the
        /// scheduler checked, both scheduler controls are disabled, but their values are kept and
        /// still saved on OK.
        /// </summary>
        private void UpdateUI()
        {
            buttonDeleteRow.Enabled = (listViewSelection.SelectedItems.Count > 0);
            checkActivateScheduler.Enabled = (checkActivate.Checked);
            labelChangeIntervall.Enabled = (checkActivateScheduler.Checked && checkActivate.Checked);
            comboIntervall.Enabled = (checkActivateScheduler.Checked && checkActivate.Checked);
            checkRandomize.Enabled = (checkActivate.Checked);
            labelShowWizardWarning.Visible = checkBoxShowWizardOnStart.Checked;
            // The warning shows only for an interval of 1 to 4; 0 and 5 or more hide it, and so
            // does a combo with no selection.
            labelSlowDownWarning.Visible = comboIntervall.SelectedItem != null && Convert.ToInt64((comboIntervall.SelectedItem as PrinovoDictionaryDictionaryElement).RealValue) < 5 && Convert.ToInt64((comboIntervall.SelectedItem as PrinovoDictionaryDictionaryElement).RealValue) > 0;
        }

        /// <summary>
        /// The image index picks from imageListSelection by kind and mode: 0 is an included file, 1
        /// an excluded file, 2 an included folder and 3 an excluded folder. Group 0 is the
        /// designer's "Selection list" group.
        /// </summary>
        private void ListView_AddSelection(PrinovoWallpaperSelectionFileSelection selection)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Text = selection.Value;
            if (selection.IsFile)
            {
                lvi.ImageIndex = (selection.Include ? 0 : 1);
            }
            else
            {
                lvi.ImageIndex = (selection.Include ? 2 : 3);
            }
            lvi.Group = listViewSelection.Groups[0];
            listViewSelection.Items.Add(lvi);
        }

        private void buttonIncludeFile_Click(object sender, EventArgs e)
        {
            // A null result from the picker skips the change entirely.
            String file = ImageLoader.Selector(this);
            if (file != null)
            {
                OptionsParameters.WallpaperInstance.AddFileToList(file);
                RefreshSelection();
            }
        }

        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            // Rows are removed from the instance by their path text, not from the list view, so
            // enumerating SelectedItems here is not disturbed. With MultiSelect off, there is at
            // most one row.
            foreach (ListViewItem lvi in listViewSelection.SelectedItems)
            {
                OptionsParameters.WallpaperInstance.RemoveRowFromList(lvi.Text);
            }
            RefreshSelection();
            // After the rebuild nothing is selected, so this disables Delete again.
            UpdateUI();
        }

        /// <summary>
        /// This rebuilds the whole list from the instance's current selection file, so any row
        /// selection is lost.
        /// </summary>
        private void RefreshSelection()
        {
            listViewSelection.Items.Clear();
            foreach (PrinovoWallpaperSelectionFileSelection cwsfs in OptionsParameters.WallpaperInstance.SelectorWorker.SelectionFile.Selection)
            {
                ListView_AddSelection(cwsfs);
            }
        }

        private void buttonExcludeFile_Click(object sender, EventArgs e)
        {
            String file = ImageLoader.Selector(this);
            if (file != null)
            {
                // Excluding goes through RemoveFileFromList, and the list then shows the resulting
                // state of the selection file.
                OptionsParameters.WallpaperInstance.RemoveFileFromList(file);
                RefreshSelection();
            }
        }

        private void buttonIncludeFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.Description = "Please select a folder to include";
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                OptionsParameters.WallpaperInstance.AddDirectoryToList(fbd.SelectedPath);
                RefreshSelection();
            }
        }

        private void buttonExcludeFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.Description = "Please select a folder to exclude";
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                // The folder is passed to RemoveDirectoryFromList, and the redraw then shows its
                // effect.
                OptionsParameters.WallpaperInstance.RemoveDirectoryFromList(fbd.SelectedPath);
                RefreshSelection();
            }

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is left unset here. Only the General tab values are lost; list and
            // layout changes made earlier remain.
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            WallpaperInstance.Settings.ActivePrinovoWallpaper = checkActivate.Checked;
            // With no interval selected the saved one is kept.
            if (comboIntervall.SelectedItem != null)
            {
                WallpaperInstance.Settings.ChangeInterval = Convert.ToInt64((comboIntervall.SelectedItem as PrinovoDictionaryDictionaryElement).RealValue);
            }
            WallpaperInstance.Settings.ActiveScheduler = checkActivateScheduler.Checked;
            WallpaperInstance.Settings.Randomize = checkRandomize.Checked;
            WallpaperInstance.Settings.ShowWizard = checkBoxShowWizardOnStart.Checked;
            WallpaperInstance.Settings.ShowUpdatingFileListBaloon = checkBoxShowUpdatingFileListBaloon.Checked;
            WallpaperInstance.Settings.CourtesyBackground = textBoxCourtesyBackground.Text;
            // If neither radio button is checked, DoubleClickBehavior keeps its saved value.
            if (radioDCBChangeNow.Checked)
            {
                WallpaperInstance.Settings.DoubleClickBehavior = DoubleClickBehavior.DCB_CHANGENOW;
            }
            if (radioDCBActivate.Checked)
            {
                WallpaperInstance.Settings.DoubleClickBehavior = DoubleClickBehavior.DCB_ENABLE;
            }

            DialogResult = DialogResult.OK;
            this.Close();

        }



        private void buttonChangerSettings_Click(object sender, EventArgs e)
        {
            // This opens the settings of the changer chosen most recently in the list, because
            // selecting a tile already updated ActiveChanger.
            OptionsParameters.Changers[WallpaperInstance.Settings.ActiveChanger].ShowSettingsDialog(Last100);
        }

        private void listViewChanger_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of tile can raise this event with no selected index in between. Skipping
            // that case keeps ActiveChanger as it is; for example, moving from tile 0 to tile 2
            // can yield an empty event and then [2].
            if (listViewChanger.SelectedIndices.Count > 0)
            {
                WallpaperInstance.Settings.ActiveChanger = listViewChanger.SelectedIndices[0];
                labelSelectedChanger.Text = "Layout manager:\r\n" + OptionsParameters.Changers[WallpaperInstance.Settings.ActiveChanger].Description + "\r\n\r\n" + OptionsParameters.Changers[WallpaperInstance.Settings.ActiveChanger].LongDescription;
            }
        }


        private void Buttons_UpdateUI(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The browser gets the current file list together with the instance.
            ImageBrowserDlg ibd = new ImageBrowserDlg("Wallpaper image list", OptionsParameters.WallpaperInstance.SelectorWorker.FileList.File, OptionsParameters.WallpaperInstance);
            if (ibd.ShowDialog(this) == DialogResult.OK)
            {
                // On OK, SelectionFile is replaced by its Copy() result, and then the list is
                // redrawn from it.
                OptionsParameters.WallpaperInstance.SelectorWorker.SelectionFile = OptionsParameters.WallpaperInstance.SelectorWorker.SelectionFile.Copy();
                RefreshSelection();
            }
            // The dialog is disposed whichever button closed it.
            ibd.Dispose();
        }

        private void Options_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // "optionsdialog" is the help topic key passed for F1 on this form.
            new WallpaperHelp().ShowHelp(null, "optionsdialog");
        }

        private void buttonChangerSettings_Click(object sender, MouseEventArgs e)
        {

        }

        private void buttonBrowseCourtesyBackground_Click(object sender, EventArgs e)
        {
            // Backing out of the picker (a null result) leaves the path as it was.
            String file = ImageLoader.Selector(this);
            if (file != null)
            {
                textBoxCourtesyBackground.Text = file;
            }
        }

        private void tabGeneral_Click(object sender, EventArgs e)
        {

        }

        private void comboIntervall_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new interval can show or hide the slow-down warning, so the UI state is
            // recomputed.
            UpdateUI();
        }




    }
}
