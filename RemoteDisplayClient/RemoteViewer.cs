/*
 * Keeps a list of recorders and starts the remote display on the selected one. Add and Edit open a
 * RecorderIP dialog owned by this window and subscribe to its UpdateRecorderDetails event. The
 * handler turns the event's details into a row with CreateRecorderItem, appending it for Add and
 * replacing the edited row for Edit. A row's layout is shared state: cell 1 holds the address, the
 * series cell's Tag holds the series code as a short, and the row's Tag holds the TLS flag as a
 * byte. Edit and Remote read these back by those positions and types.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace RemoteDisplayClient
{
    /// <summary>
    /// Main window: the list of recorders (name, IP address, series), the buttons that add, edit,
    /// delete and view them, and the area that shows the selected recorder's display.
    /// </summary>
    public class RemoteViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Looks up the localized texts in the RemoteDisplayClient.Strings resources of this
        /// assembly: the window title, two column headers and the warning box.
        /// </summary>
        private System.Resources.ResourceManager ResMgr = new System.Resources.ResourceManager("RemoteDisplayClient.Strings", typeof(RemoteViewer).Assembly);

        public RemoteViewer()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Add passes true with an empty name, address and series, where Edit passes false with
            // the row's values.
            RecorderIP recorderIP = new RecorderIP(true, string.Empty, string.Empty, string.Empty);
            recorderIP.UpdateRecorderDetails += new RecorderIP.IdentityUpdateHandler(AddRecorder_Details);
            // Show is used rather than ShowDialog, so the click returns at once and the row is
            // added only when the dialog raises UpdateRecorderDetails.
            recorderIP.Show(this);
        }

        private void AddRecorder_Details(object sender, IdentityUpdateEventArgs e)
        {
            this.listRecorders.Items.Add(CreateRecorderItem(e));
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (listRecorders.SelectedItems.Count > 0)
            {
                ListViewItem recorder = listRecorders.SelectedItems[0];
                // The series cell's Tag is unboxed as a short, the type CreateRecorderItem stores,
                // and is turned back into the series text for the dialog.
                RecorderIP recorderIP = new RecorderIP(false, recorder.Text, recorder.SubItems[1].Text, RecorderIP.GetRecorderSeries((short)recorder.SubItems[2].Tag));
                recorderIP.UpdateRecorderDetails += delegate(object s, IdentityUpdateEventArgs args)
                {
                    // recorder.Index is read when the event fires, and the row at that index is
                    // replaced rather than a new one appended, so the recorder keeps its place in
                    // the list.
                    this.listRecorders.Items[recorder.Index] = CreateRecorderItem(args);
                };
                recorderIP.Show(this);
            }
            else
            {
                ShowSelectRecorder();
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (listRecorders.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so SelectedItems holds at most one row.
                this.listRecorders.Items.Remove(listRecorders.SelectedItems[0]);
            }
            else
            {
                ShowSelectRecorder();
            }
        }

        /// <summary>
        /// GR-Series recorders start with the TLS flag kept with the row as the secure bit. Nothing
        /// supplies a web user ID, so 0 is passed.
        /// </summary>
        private void btnRemote_Click(object sender, System.EventArgs e)
        {
            if (listRecorders.SelectedItems.Count > 0)
            {
                ListViewItem recorder = listRecorders.SelectedItems[0];
                string recorderIP = recorder.SubItems[1].Text;
                // Any series code other than GR_SERIES takes the Start path.
                if ((short)recorder.SubItems[2].Tag == constants.GR_SERIES)
                {
                    // The row's Tag is unboxed as a byte, the type CreateRecorderItem stores. A
                    // GR-Series row with TLS flag 1 calls Start_GR with that 1 as the secure bit.
                    this.axRemoteDisplayActiveX1.Start_GR(recorderIP, constants.GR_SERIES, 0, (byte)recorder.Tag);
                }
                else
                {
                    this.axRemoteDisplayActiveX1.Start(recorderIP, constants.XS_SERIES, 0);
                }
            }
            else
            {
                ShowSelectRecorder();
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A row shows the name, the address and the series text; the series code sits in the
        /// series cell's Tag and the TLS flag in the row's Tag.
        /// </summary>
        private ListViewItem CreateRecorderItem(IdentityUpdateEventArgs e)
        {
            // Any series text other than GR_SERIES_TITLE, empty text included, becomes XS_SERIES.
            short series = (e.RecorderSeries == constants.GR_SERIES_TITLE) ? constants.GR_SERIES : constants.XS_SERIES;
            ListViewItem recorder = new ListViewItem(e.RecorderName);
            recorder.SubItems.Add(e.IPAddress);
            // Add returns the new cell, so the Tag goes on the series cell. Its text is rebuilt
            // from the code, not copied from the event.
            recorder.SubItems.Add(RecorderIP.GetRecorderSeries(series)).Tag = series;
            recorder.Tag = e.TLSFlag;
            return recorder;
        }

        private void ShowSelectRecorder()
        {
            System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_SEL_REC_VIEW"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region "Designer generated code"
        private System.Windows.Forms.ListView listRecorders;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnRemote;
        private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// Hosts the remote display; Remote calls Start or Start_GR on it.
        /// </summary>
        private AxRemoteDisplayToolLib.AxRemoteDisplayActiveX axRemoteDisplayActiveX1;
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three columns are added last, in the order name, address, series, which matches the
        /// sub-item indices 0, 1 and 2 the handlers read. The Series header is a literal, not a
        /// resource text.
        /// </summary>
        private void InitializeComponent()
        {
            this.listRecorders = new System.Windows.Forms.ListView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRemote = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.axRemoteDisplayActiveX1 = new AxRemoteDisplayToolLib.AxRemoteDisplayActiveX();
            this.SuspendLayout();
            //
            //listRecorders
            //
            this.listRecorders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listRecorders.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.listRecorders.FullRowSelect = true;
            this.listRecorders.GridLines = true;
            this.listRecorders.HideSelection = false;
            this.listRecorders.Location = new System.Drawing.Point(12, 12);
            this.listRecorders.MultiSelect = false;
            this.listRecorders.Name = "listRecorders";
            this.listRecorders.Size = new System.Drawing.Size(350, 430);
            this.listRecorders.TabIndex = 0;
            this.listRecorders.UseCompatibleStateImageBehavior = false;
            this.listRecorders.View = System.Windows.Forms.View.Details;
            //
            //btnAdd
            //
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Image = global::RemoteDisplayClient.Properties.Resources.Add_Icon;
            this.btnAdd.Location = new System.Drawing.Point(12, 450);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(66, 58);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            //btnEdit
            //
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Image = global::RemoteDisplayClient.Properties.Resources.Edit_Icon;
            this.btnEdit.Location = new System.Drawing.Point(83, 450);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(66, 58);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            //btnDelete
            //
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Image = global::RemoteDisplayClient.Properties.Resources.Delete_Icon;
            this.btnDelete.Location = new System.Drawing.Point(154, 450);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(66, 58);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            //btnRemote
            //
            this.btnRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemote.Image = global::RemoteDisplayClient.Properties.Resources.Remote_Icon;
            this.btnRemote.Location = new System.Drawing.Point(225, 450);
            this.btnRemote.Name = "btnRemote";
            this.btnRemote.Size = new System.Drawing.Size(66, 58);
            this.btnRemote.TabIndex = 4;
            this.btnRemote.Text = "Remote";
            this.btnRemote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRemote.UseVisualStyleBackColor = true;
            this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            //
            //btnExit
            //
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit.Image = global::RemoteDisplayClient.Properties.Resources.Exit_Icon;
            this.btnExit.Location = new System.Drawing.Point(296, 450);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 58);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Exit";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            //axRemoteDisplayActiveX1
            //
            this.axRemoteDisplayActiveX1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.axRemoteDisplayActiveX1.Location = new System.Drawing.Point(374, 12);
            this.axRemoteDisplayActiveX1.Name = "axRemoteDisplayActiveX1";
            this.axRemoteDisplayActiveX1.Size = new System.Drawing.Size(514, 496);
            this.axRemoteDisplayActiveX1.TabIndex = 6;
            //
            //RemoteViewer
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Controls.Add(this.axRemoteDisplayActiveX1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRemote);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.listRecorders);
            this.Name = "RemoteViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ResMgr.GetString("ID_REMOTEDISPLAYTOOL");
            this.listRecorders.Columns.Add(ResMgr.GetString("ID_RECNAMES"), 140, System.Windows.Forms.HorizontalAlignment.Left);
            this.listRecorders.Columns.Add(ResMgr.GetString("ID_IPADDRESS"), 110, System.Windows.Forms.HorizontalAlignment.Left);
            this.listRecorders.Columns.Add("Series", 96, System.Windows.Forms.HorizontalAlignment.Left);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
