/*
 * Shows the online updates from AutoUpdate.OnlineUpdates in a grid sorted by key and lets the user
 * download the selected one. The download goes through the IDownloadHelper whose TransferProtocol
 * matches the update. After a confirmed install the dialog closes with DialogResult.OK and
 * UpdateFile set to the downloaded path. Load fills the grid, sizes the form to the rows and folds
 * away the progress area, then sets LoadComplete so selection changes start driving the button
 * text, progress display and licence checkbox. A running download shares cancelSource with the
 * Cancel button.
 */
namespace velrolor.AutoUpdate
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Globalization;
    using velrolor.Helper.Folder;

    /// <summary>
    /// Displays available updates.
    /// </summary>
    public partial class AutoUpdateDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Full form height including the progress area and all grid rows; Load records it before
        /// folding the form, and Download restores it to reveal the progress controls.
        /// </summary>
        private int iInitialHeight;
        /// <summary>
        /// Holds a value only while a download is awaited; btnCancel_Click cancels through it, and
        /// it is set back to null once the download returns or the token is cancelled.
        /// </summary>
        private CancellationTokenSource cancelSource;

        #region Properties
        private System.Windows.Forms.Button btnReadMe;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.CheckBox cbWirklichAbrufen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblTransferred;
        private System.Windows.Forms.Label lblPerCent;
        private System.Windows.Forms.Label lblFortschritt;
        private ColorProgressBar progBar;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.CheckBox cbAnzeigen;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn Datum;
        private System.Windows.Forms.DataGridViewTextBoxColumn MB;
        private System.Windows.Forms.DataGridViewTextBoxColumn Methode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Beschreibung;
        /// <summary>
        /// Stays false until Load has filled and sized the grid; both grid handlers return early
        /// until then, so rows added by FillOnlineUpdates do not touch the controls.
        /// </summary>
        private bool LoadComplete { get; set; }

        /// <summary>
        /// Current settings object.
        /// </summary>
        private AutoUpdateSettings Settings = new AutoUpdateSettings();

        /// <summary>
        /// Format info for number formats.
        /// </summary>
        private NumberFormatInfo nfi = NumberFormatInfo.CurrentInfo;

        /// <summary>
        /// <see cref="AutoUpdate"/> object.
        /// </summary>
        public AutoUpdate AutoUpdate { get; set; } 

        /// <summary>
        /// Set this to the main window.
        /// </summary>
        public IWin32Window MainWindow { get; set; } 

        /// <summary>
        /// Searched by TransferProtocol in btnDownload_Click, so it has to be set before the user
        /// can start a download.
        /// </summary>
        internal List<IDownloadHelper> DownloadHelpers { get; set; }
        #endregion Properties

        #region Constructor
        public AutoUpdateDlg()
        {
            InitializeComponent();
        }

        private DataGridViewCell NewCell(string content) {
            return new DataGridViewTextBoxCell() {
                Value = content
            };
        }

        /// <summary>
        /// Copies each cell value from update.GetLVItem() into new text box cells, giving this grid
        /// its own row; the Tag keeps the update so the selection code can get it back.
        /// </summary>
        private DataGridViewRow GetDataGridViewRow(OnlineUpdate update)
        {
            DataGridViewRow row = new DataGridViewRow();
            foreach (DataGridViewCell item in update.GetLVItem().Cells) {
                row.Cells.Add(new DataGridViewTextBoxCell(){
                    Value = item.Value
                });
            }
            row.Tag = update;
            return row;
        }

        /// <summary>
        /// Adjusts colors and form icon according to settings.
        /// </summary>
        private void ApplyColorScheme()
        {
            // Colors not listed here leave the progress bar's ForeColor unchanged.
            switch (IconSet.IconColor)
            {
                case IconColor.Blue: progBar.ForeColor = IconSet.Blue; break;
                case IconColor.Green: progBar.ForeColor = IconSet.Green; break;
                case IconColor.Orange: progBar.ForeColor = IconSet.Orange; break;
                case IconColor.Yellow: progBar.ForeColor = IconSet.Yellow; break;
                case IconColor.White: progBar.ForeColor = IconSet.White; break;
            }


            // The plain image is set first, so an IconColor that matches no case keeps it.
            pbIcon.BackgroundImage = Properties.Resources.box_software;
            switch (IconSet.IconColor)
            {
                case IconColor.Blue: pbIcon.BackgroundImage = Properties.Resources.box_software_blue; break;
                case IconColor.Green: pbIcon.BackgroundImage = Properties.Resources.box_software_green; break;
                case IconColor.Orange: pbIcon.BackgroundImage = Properties.Resources.box_softwar_orange; break;
                case IconColor.Yellow: pbIcon.BackgroundImage = Properties.Resources.box_software_yellow; break;
                case IconColor.White: pbIcon.BackgroundImage = Properties.Resources.box_software_white; break;
            }

            // The window icon is built from a bitmap copy of whichever background image was
            // chosen.
            Bitmap bmpDbNode = new Bitmap(pbIcon.BackgroundImage);
            bmpDbNode.SetResolution(16.0f, 16.0f);
            System.Drawing.Icon myIcon = System.Drawing.Icon.FromHandle(bmpDbNode.GetHicon());
            this.Icon = myIcon;
        }

        /// <summary>
        /// Adds version information to the current window title.
        /// </summary>
        private void AddVersionToTitle()
        {
        }


        /// <summary>
        /// Fills the list of updates.
        /// </summary>
        /// <returns>The height of the list.</returns>
        private int FillOnlineUpdates()
        {
            // Keys are sorted ascending, so rows appear in key order: keys 1210 and 1105 give 1105
            // first. The sum of the row heights is returned so Load can grow the form by exactly
            // that much.
            int totalHeight = 0;
            List<int> keys = this.AutoUpdate.OnlineUpdates.Keys.ToList();
            keys.Sort();

            foreach (int key in keys)
            {
                if (this.AutoUpdate.OnlineUpdates.TryGetValue(key, out OnlineUpdate oUpdate))
                {
                    DataGridViewRow rowItem = GetDataGridViewRow(oUpdate);
                    dataGridView.Rows.Add(rowItem);
                    totalHeight += rowItem.Height;
                }
            }
            return totalHeight;
        }
        #endregion Constructor

        #region Form Events
        private void AutoUpdateDlg_Load(object sender, EventArgs e)
        {
            // Applied here and again at the end of Load, after the grid, icon and colors have been
            // set.
            pelsaria.DarkMode.DarkMode.SetDarkMode(this as Control);

            // The full height is saved first. The form is then shrunk by the gap between the tops
            // of lblTransferred and cbWirklichAbrufen, which hides the progress area. With the
            // designer positions 150 and 201, 51 pixels are removed.
            this.iInitialHeight = this.Height;
            this.Height -= (this.cbWirklichAbrufen.Location.Y - this.lblTransferred.Location.Y);

            this.lblTransferred.Text = string.Empty;

            int totalHeight = FillOnlineUpdates();

            // The row height is added both to the saved full height and to the current height, so
            // restoring iInitialHeight later still shows every row.
            this.iInitialHeight += totalHeight;
            this.Height += totalHeight;
            this.groupBox1.Height += totalHeight;
            // The grid gets the rows plus the header plus 2, so all rows fit; the designer turns
            // scrollbars off. For example, three 22-pixel rows give 66 plus the header height plus
            // 2.
            dataGridView.Height = (totalHeight + dataGridView.ColumnHeadersHeight + 2);

            this.ApplyColorScheme();
            this.AddVersionToTitle();

            // LoadComplete is set before this explicit refresh, so the controls match the row that
            // is selected right after filling.
            LoadComplete = true;

            OnlineUpdate onlineUpdate = GetSelectedUpdate();
            UpdateControlsToUpdateProps(onlineUpdate);
            pelsaria.DarkMode.DarkMode.SetDarkMode(this as Control);
        }        

        /// <summary>
        /// Gets the selected list item.
        /// </summary>
        /// <returns>A <see cref="OnlineUpdate"/> object.</returns>
        private OnlineUpdate GetSelectedItem()
        {
            // Unlike GetSelectedUpdate, this shows a message to the user and returns null when not
            // exactly one row is selected.
            if (this.dataGridView.SelectedRows.Count > 1)
            {
                Msg.Info(this, Settings.UPDATE_SELECT_SINGLE);
                return null;
            }

            if (this.dataGridView.SelectedRows.Count < 1)
            {
                Msg.Info(this, Settings.UPDATE_SELECT_ONE);
                return null;
            }

            return (OnlineUpdate)this.dataGridView.SelectedRows[0].Tag;
        }

        /// <summary>
        /// Query the destination file name from the user.
        /// </summary>
        private string GetDestinationFile(OnlineUpdate update)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            // The suggested file name is the last segment of the link, split on slash or
            // backslash: a link ending in files/setup.exe gives setup.exe.
            string[] arr = update.Link.Split(new char[] { '/', '\\' });
            if (arr.Length > 0)
            {
                dlg.FileName = arr[arr.Length - 1];
            }
            dlg.Filter = Settings.UPDATE_DESTINATION_FILTER;

            string folder = string.Empty;
            try
            {
                folder = KnownFolders.GetPath(KnownFolder.Downloads);
            }
            catch (Exception ex)
            {
                // The exception is traced only at trace level 2 or higher.
                if ((int)EnvSettings.TraceAutoUpdate.Level >= 2)
                {
                    Trace.WriteLine(ex.ToString());
                }
                // Fallback path: the Personal folder path is split, rebuilt without its last
                // segment, and Downloads is appended. For example, C:\Users\x\Documents becomes
                // C:\Users\x\Downloads.
                var arrFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
                folder = arrFolder[0] + Path.DirectorySeparatorChar;
                for (int i = 1; i != arrFolder.Length - 1; i++)
                    folder = Path.Combine(folder, arrFolder[i]);

                folder = Path.Combine(folder, "Downloads");
            }
            dlg.InitialDirectory = folder;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                return dlg.FileName;
            }
            // An empty string means the dialog was cancelled, and Download then skips the
            // transfer.
            return string.Empty;
        }

        public string UpdateFile { get; private set; }

        /// <summary>
        /// Download an <see cref="OnlineUpdate"/>.
        /// </summary>
        /// <param name="update">The selected update.</param>
        /// <returns>The destination file if it is to be installed now, otherwise an empty string.</returns>
        private async Task<string> Download(OnlineUpdate update, IDownloadHelper downloadHelper)
        {
            Control[] lbls = new Control[] { this.lblFortschritt, this.lblTransferred, this.lblPerCent };

            foreach (Control ctl in lbls)
            {
                ctl.Visible = true;
            }
            btnDownload.Enabled = false;
            progBar.Visible = true;

            // Restores the full height so the progress labels and bar become visible.
            this.Height = iInitialHeight;
            this.Refresh();

            if (update != null)
            {
                string dest = this.GetDestinationFile(update);
                if (!string.IsNullOrEmpty(dest))
                {
                    // Passes RefreshDownloadState as the callback and the update with it.
                    DownloadState downloadState = new DownloadState(RefreshDownloadState, update);
                    using (cancelSource = new CancellationTokenSource())
                    {
                        // When a cancel is requested the field is cleared, so further Cancel
                        // clicks do nothing.
                        cancelSource.Token.Register(RemoveCancelToken);

                        bool downloaded = await downloadHelper.DownloadFile(update.Link, dest, downloadState, cancelSource.Token);
                        // Cleared after the await, so btnCancel_Click no longer reaches this
                        // source once the download has returned.
                        cancelSource = null;
                        if( downloaded) {
                            update.Destination = dest;
                            // Called directly to switch the button and progress display to the
                            // install state, because Destination is now set.
                            dataGridView_SelectionChanged(null, null);
                            if (Msg.Frage(this, Settings.UPDATE_INSTALL_NOW))
                            {
                                // Returning here skips the reset below, so the progress area stays
                                // visible and the button stays disabled while the caller installs.
                                return dest;
                            }
                        }
                    }
                }
            }
            else
            {
                Msg.Warnung(this, Settings.UPDATE_SELECT_LISTBOX);
            }

            // Reached after a failed or cancelled download, a cancelled file dialog, a declined
            // install, or a null update; it puts the controls back into their idle state.
            btnDownload.Enabled = true;
            foreach (Control ctl in lbls)
            {
                ctl.Visible = false;
            }
            progBar.Value = 0;
            this.Refresh();
            return string.Empty;
        }

        private async void btnDownload_Click(object sender, EventArgs e)
        {
            // The checkbox is visible only when the selected update's major version differs from
            // the installed one, and then the download is blocked until the box is checked.
            if (this.cbWirklichAbrufen.Visible && !this.cbWirklichAbrufen.Checked)
            {
                Msg.Warnung(this, Settings.UPDATE_HAUPTVERSION_LIZENZNUMMER);
                return;
            }

            OnlineUpdate onlineUpdate = GetSelectedItem();
            if (onlineUpdate != null)
            {
                // A Destination already set means the file was downloaded earlier in this dialog,
                // so the update goes straight to Install.
                if (string.IsNullOrEmpty(onlineUpdate.Destination)) {
                    // Find returns null when no helper has a matching TransferProtocol.
                    IDownloadHelper downloadHelper = DownloadHelpers.Find(s => s.TransferProtocol == onlineUpdate.TransferProtocol);
                    string dest = await Download(onlineUpdate, downloadHelper);
                    if (! string.IsNullOrEmpty(dest)) {
                        onlineUpdate.Destination = dest;
                        Install(onlineUpdate);
                    }
                }
                else {
                    Install(onlineUpdate);
                }
            }
            else {
                Msg.Warnung(this, Settings.UPDATE_SELECT_LISTBOX);
            }
        }

        /// <summary>
        /// Sets UpdateFile and closes with DialogResult.OK only after the user confirms; the caller
        /// reads UpdateFile once the dialog returns OK.
        /// </summary>
        private void Install(OnlineUpdate update) {
            if (!string.IsNullOrEmpty(update.Destination) && Msg.Frage(this, Settings.UPDATE_INSTALL_DEST))
            {
                UpdateFile = update.Destination;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Refreshes the download status controls.
        /// </summary>
        /// <param name="update">Current update item.</param>
        /// <param name="lDownloaded">Byte downloaded.</param>
        public void RefreshDownloadState(OnlineUpdate update, long lDownloaded)
        {
            // The percent is passed as a ratio from 0 to 1 to the format string, so 5,000,000 of
            // 20,000,000 bytes gives 0.25. The progress bar uses the raw byte counts cast to int.
            long lTotalSize = update.FileSize;
            string strTransfer = string.Format(nfi, Settings.UPDATE_FORMAT_BYTE, lDownloaded, lTotalSize);
            this.lblTransferred.Text = strTransfer;
            decimal rPercent = ((decimal)lDownloaded / (decimal)lTotalSize);
            string strPerCent = string.Format(nfi, Settings.UPDATE_FORMAT_PERCENT, rPercent);
            this.lblPerCent.Text = strPerCent;
            this.progBar.Minimum = 0;
            this.progBar.Maximum = (int)lTotalSize;
            this.progBar.Value = (int)lDownloaded;

            // Forces these controls to repaint at once rather than waiting for the next message
            // loop pass.
            this.lblTransferred.Refresh();
            this.lblPerCent.Refresh();
            this.progBar.Refresh();
        }

        /// <summary>
        /// Gets the <see cref="OnlineUpdate"/> or null if non is selected.
        /// </summary>
        private OnlineUpdate GetSelectedUpdate()
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                object tag = dataGridView.SelectedRows[0].Tag;
                if(tag is OnlineUpdate)
                {
                    return tag as OnlineUpdate;
                }
            }
            return null;
        }

        private static bool UpdateHasDestination(OnlineUpdate onlineUpdate)
        {
            // A non-null Destination puts the controls into the install state.
            return onlineUpdate.Destination != null;
        }

        private void UpdateDownloadStateInstall(OnlineUpdate onlineUpdate)
        {
            btnDownload.Text = Settings.UPDATE_BTN_INSTALL;
            RefreshDownloadState(onlineUpdate, onlineUpdate.FileSize);
        }

        private void UpdateDownloadStateDownload(OnlineUpdate onlineUpdate)
        {
            btnDownload.Text = Settings.UPDATE_BTN_DOWNLOAD;
            RefreshDownloadState(onlineUpdate, 0);
        }

        private bool OnlineUpdateHasDifferentVersionThanInstalledVersion(OnlineUpdate onlineUpdate)
        {
            // The major version is the version divided by 100 using integer division. For
            // installed version 1205, updates 1299 and 1201 give 12 (the same), while 1301 gives
            // 13 and shows the checkbox.
            return (onlineUpdate.Version / 100 != this.AutoUpdate.Version / 100);
        }

        private void UpdateDownloadMajorUpdate(OnlineUpdate onlineUpdate)
        {
            cbWirklichAbrufen.Visible = OnlineUpdateHasDifferentVersionThanInstalledVersion(onlineUpdate);
        }

        /// <summary>
        /// A null update leaves the controls as they are.
        /// </summary>
        private void UpdateControlsToUpdateProps(OnlineUpdate onlineUpdate)
        {
            if (onlineUpdate != null)
            {
                if(UpdateHasDestination(onlineUpdate))
                {
                    UpdateDownloadStateInstall(onlineUpdate);
                }
                else
                {
                    UpdateDownloadStateDownload(onlineUpdate);
                }                
                UpdateDownloadMajorUpdate(onlineUpdate);
            }
        }

        /// <summary>
        /// Refreshes the download status controls.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!LoadComplete) return;

            OnlineUpdate onlineUpdate = GetSelectedUpdate();
            UpdateControlsToUpdateProps(onlineUpdate);
        }
        #endregion Form Events

        /// <summary>
        /// The button also carries DialogResult.Cancel, so on a modal dialog it closes the form as
        /// well; before that, it cancels any running download.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (cancelSource != null)
            {
                cancelSource.Cancel();
            }
        }

        private void RemoveCancelToken()
        {
            if (cancelSource != null)
            {
                cancelSource = null;
            }
        }

        /// <summary>
        /// When checked, stores the highest update key that shares the installed major version, or
        /// 0 if there is none. For installed 1203 and keys 1204, 1210 and 1301, the value stored is
        /// 1210.
        /// </summary>
        private void AutoUpdateDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cbAnzeigen.Checked)
            {
                int last = 0;
                foreach (KeyValuePair<int, OnlineUpdate> pair in this.AutoUpdate.OnlineUpdates)
                {
                    if (pair.Key > last && (pair.Key / 100) == (this.AutoUpdate.Version / 100))
                    {
                        last = pair.Key;
                    }
                }
                Reg.WriteEFibuInt(Reg.Key.AutoUpdateState, last);
            }
        }

        private void btnReadMe_Click(object sender, EventArgs e)
        {
            // Starts the process with the configured readme value, letting the shell open it with
            // its associated handler.
            Process.Start(Settings.UPDATE_README);
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Ignored during Load's own filling; once loaded, the controls follow the current
            // selection.
            if (!LoadComplete) return;

            OnlineUpdate onlineUpdate = GetSelectedUpdate();
            UpdateControlsToUpdateProps(onlineUpdate);
        }
    }
}
