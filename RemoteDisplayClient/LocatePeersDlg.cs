/*
 * Shows a dialog that finds recorders on the network through a native peer library and hands the
 * chosen one to the caller. Both constructors initialize the library, and it is released when the
 * dialog closes or a recorder is used; peer calls are only valid between those points. One
 * constructor lists every peer reported by GetPeerList. The other probes a single manually entered
 * IP through getRecorderDetails. Both retry from a ten-second timer and share numTry and
 * bPeerPresent, until a peer turns up or the attempt count reaches MAX_TRY_COUNT. Choosing a row
 * raises UpdateRecorderDetails with that row's name, IP, series type and TLS flag.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace RemoteDisplayClient
{
    public class LocatePeersDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sequential ANSI layout with fixed inline character buffers, so Marshal.SizeOf gives the
        /// per-peer block the native calls fill: 32 + 22 + 22 + 22 + 1 = 99 bytes. Each string
        /// field keeps at most SizeConst - 1 characters plus a terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct PeerDetails
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string RecorderModel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
            public string RecorderIP;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
            public string RecorderSeries;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
            public string RecorderFW;
            /// <summary>
            /// Copied into RecorderTLS under the recorder's IP so the chosen row can report it.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public byte TLSFlag;
        };

        public delegate void IdentityUpdateHandler(object sender, IdentityUpdateEventArgs e);
        /// <summary>
        /// Raised by btnOK_Click with the selected row's name, IP, series type and TLS flag.
        /// </summary>
        public event IdentityUpdateHandler UpdateRecorderDetails;

        private string recorderName = string.Empty;
        /// <summary>
        /// Supplies the localized column headers and message box texts.
        /// </summary>
        private System.Resources.ResourceManager ResMgr = new System.Resources.ResourceManager("RemoteDisplayClient.Strings", typeof(RemoteViewer).Assembly);
        private System.Windows.Forms.Timer refreshPeers = new System.Windows.Forms.Timer();

        private string searchRecorderIP = string.Empty;
        private int MAX_TRY_COUNT = 5;
        /// <summary>
        /// Attempt counter shared by PopulatePeer, findPeer and ManualPeer. Each attempt increments
        /// it, and it is reset to 0 once a peer is found or it equals MAX_TRY_COUNT.
        /// </summary>
        public int numTry = 0;
        /// <summary>
        /// Written by the native calls through ref. Once it is true, timer ticks stop the timer
        /// instead of searching again.
        /// </summary>
        public bool bPeerPresent = false;
        private string AdapterIPAddress;
        private int recSetNumber;
        private string manualIpaddr;
        private bool bFindPeer;
        /// <summary>
        /// Byte returned by getRecorderDetails for the manually entered IP, left public for the
        /// caller to read after the search.
        /// </summary>
        public byte secureFlag;
        /// <summary>
        /// Set when findPeer gives up or fails; ManualPeer stops looping on it.
        /// </summary>
        public bool peerNotFound = false;

        /// <summary>
        /// Maps a listed recorder's IP to its TLS flag, so btnOK_Click can look up the flag for the
        /// chosen row.
        /// </summary>
        Dictionary<string, byte> RecorderTLS = new Dictionary<string, byte>();

        /// <summary>
        /// Fills caller-allocated PeerDetails blocks and sets bPeerPresent. PopulatePeer passes the
        /// capacity in Count and reads Count back as the number of filled blocks.
        /// </summary>
        [DllImport("P2PDLL.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        private static extern void GetPeerList([MarshalAs(UnmanagedType.LPArray, SizeConst = 100, ArraySubType = UnmanagedType.SysInt)][In, Out] IntPtr[] strPeers, string adapterAddress, int setNumber, ref int Count, ref bool bPeerPresent);

        [DllImport("P2PDLL.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        private static extern void InitializePeerDLL();

        [DllImport("P2PDLL.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        private static extern void UnInitializePeerDLL();

        /// <summary>
        /// Same buffer contract as GetPeerList, plus the manual IP. The returned byte becomes
        /// secureFlag.
        /// </summary>
        [DllImport("P2PDLL.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        private static extern byte getRecorderDetails([MarshalAs(UnmanagedType.LPArray, SizeConst = 100, ArraySubType = UnmanagedType.SysInt)][In, Out] IntPtr[] strPeers, string adapterAddress, int setNumber, ref int Count, ref bool bPeerPresent, string manualIpaddr);

        /// <summary>
        /// Listing mode. The timer is already running from InitializeComponent, so the first
        /// PopulatePeer runs here and later ones run on ticks.
        /// </summary>
        public LocatePeersDlg(string adapterAddress, int setNumber)
        {
            InitializeComponent();
            this.Cursor = Cursors.WaitCursor;
            bFindPeer = false;
            InitializePeerDLL();   //Initialize the peer dll - required before any peer operation.
            AdapterIPAddress = adapterAddress;
            recSetNumber = setNumber;
            this.refreshPeers.Start();
            // This first attempt counts toward MAX_TRY_COUNT. numTry becomes 1 here and reaches 5
            // on the fourth tick, so a fruitless search gives up about 40 seconds in.
            SearchForNewRecorders();
        }

        /// <summary>
        /// Manual mode. Setting bFindPeer routes timer ticks to findPeer, which probes manualIp.
        /// </summary>
        public LocatePeersDlg(string adapterAddress, int setNumber, string manualIp)
        {
            InitializeComponent();
            this.Cursor = Cursors.WaitCursor;
            InitializePeerDLL();
            AdapterIPAddress = adapterAddress;
            recSetNumber = setNumber;
            manualIpaddr = manualIp;
            bFindPeer = true;
            findPeer();
        }

        private void SearchForNewRecorders()
        {
            // Clearing the flag keeps the ticks searching until PopulatePeer reports a peer.
            bPeerPresent = false;
            PopulatePeer();
        }
        private void listPeerDevices_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hiding first lets OnVisibleChanged close a modal dialog. btnOK_Click still warns if
            // no row is selected.
            this.Visible = false;
            this.btnOK_Click(null, null);
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            // Called directly with null arguments to stop the timer and release the library;
            // neither argument is read.
            LocatePeers_FormClosing(null,null);
            
        }
        private void LocatePeers_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.refreshPeers.Stop();
            this.Visible = false;
            this.Cursor = Cursors.WaitCursor;
            UnInitializePeerDLL();   //de-Initialize the peer dll. - no peer operations can be done after this call.
        }

        /// <summary>
        /// Runs every ten seconds while the timer is enabled. A tick after a peer is found only
        /// stops the timer.
        /// </summary>
        private void refreshPeers_Tick(object sender, System.EventArgs e)
        {
            if (!bPeerPresent)
            {
                if (bFindPeer)
                {
                    findPeer();
                }
                else
                {
                    PopulatePeer();
                }
            }
            else
            {
                this.refreshPeers.Stop();
            }
        }

        public void PopulatePeer()
        {
            // Call DLL function to get the peer lists
            IntPtr[] arrPeers;
            int arrSize;
            PeerDetails peerDetails = new PeerDetails();
            try
            {
                // Counted before any native work, so an attempt that throws still uses up one try.
                // The catch leaves the timer running, so the next tick retries.
                this.numTry++;
                arrPeers = new IntPtr[100];  //Max peer allowed in the network.
                arrSize = 100;
                for (int i = 0; i < arrSize; i++)
                {
                    // Each of the 100 blocks is sized from PeerDetails and written from a default
                    // instance before the native call fills it.
                    arrPeers[i] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PeerDetails)));
                    Marshal.StructureToPtr(new PeerDetails(), arrPeers[i], false);
                }

                // arrSize goes in as the capacity of 100 and comes back as the count read in the
                // loop below.
                GetPeerList(arrPeers, AdapterIPAddress, recSetNumber, ref arrSize, ref bPeerPresent);
                peerDetails.RecorderIP = "";
                if (bPeerPresent)
                {
                    //we found the peers. dont need timer to execute to find more peers
                    this.refreshPeers.Stop();

                    //add the peers in the lists into the listView
                    for (int i = 0; i < arrSize; i++)
                    {
                        peerDetails = (PeerDetails)Marshal.PtrToStructure(arrPeers[i], typeof(PeerDetails));
                        // Sub-items are added in the column order set in InitializeComponent:
                        // status, name, IP, network ID, series type and firmware. isDuplicateIP
                        // and btnOK_Click read cells by these indexes.
                        System.Windows.Forms.ListViewItem peerRecorder = new System.Windows.Forms.ListViewItem("Online",0);
                        peerRecorder.SubItems.Add(peerDetails.RecorderModel);
                        peerRecorder.SubItems.Add(peerDetails.RecorderIP);
                        peerRecorder.SubItems.Add(peerDetails.RecorderSeries);
                        // The text after the first three characters decides the type. For example,
                        // 950000 gives GR-Series and 123456 gives X-Series. A series shorter than
                        // three characters, or a remainder that is not a number, throws and ends
                        // in the catch.
                        UInt32 number = Convert.ToUInt32(peerDetails.RecorderSeries.Substring(3));	// Ignoring first three character as those are PRE-

                        string recType = string.Empty;
                        if (number < 900000)
                        {
                            recType = "X-Series";
                        }
                        else if (number >= 900000)
                        {
                            recType = "GR-Series";
                        }
                        peerRecorder.SubItems.Add(recType);
                        peerRecorder.SubItems.Add(peerDetails.RecorderFW);
                        peerRecorder.ForeColor = Color.Green;
                        // Drops a row whose IP is already listed or whose firmware is empty, so an
                        // IP reported twice appears once.
                        if (!isDuplicateIP(peerDetails.RecorderIP) && peerDetails.RecorderFW != string.Empty)
                        {
                            this.listPeerDevices.Items.Add(peerRecorder);
                            if (RecorderTLS.ContainsKey(peerDetails.RecorderIP))
                            {
                                RecorderTLS.Add(peerDetails.RecorderIP, peerDetails.TLSFlag);
                            }
                            else
                            {
                                RecorderTLS[peerDetails.RecorderIP] = peerDetails.TLSFlag;
                            }
                        }
                    }
                }
                // The rows hold copies, so the buffers are freed once read.
                foreach (IntPtr peer in arrPeers)
                {
                    Marshal.FreeHGlobal(peer);
                }

                // Equality test on the shared counter. Reaching the limit without a peer ends the
                // search with a warning, and the reset lets a later search start from zero.
                if (numTry == MAX_TRY_COUNT || bPeerPresent)
                {
                    this.Cursor = Cursors.Default;
                    this.refreshPeers.Stop();
                    this.numTry = 0;
                    if (!bPeerPresent)
                    {
                        System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_P2P_NO_DEVICE_FOUND"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_P2P_ERROR"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Compares against the IP cell (index 2) of every row.
        /// </summary>
        private bool isDuplicateIP(string ipaddress)
        {
            foreach (System.Windows.Forms.ListViewItem item in this.listPeerDevices.Items)
            {
                if (item.SubItems[2].Text == ipaddress)
                {
                    return true;
                }
            }
            return false;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (listPeerDevices.SelectedItems.Count > 0)
            {
                // IndexOf maps the selected item back to its row, which stays correct under the
                // list's ascending sort.
                int idx = listPeerDevices.Items.IndexOf(listPeerDevices.SelectedItems[0]);
                string recorderName = listPeerDevices.Items[idx].SubItems[1].Text;
                string recorderIP = listPeerDevices.Items[idx].SubItems[2].Text;
                // Index 4 holds the series type (X-Series or GR-Series), not the model.
                string recorderModel = listPeerDevices.Items[idx].SubItems[4].Text;
                // The TLS flag comes from RecorderTLS, keyed by the row's IP.
                IdentityUpdateEventArgs args = new IdentityUpdateEventArgs(recorderName, recorderIP, recorderModel,RecorderTLS[recorderIP]);
                this.Visible = false;
                // Handlers run before the library is released on the next line.
                UpdateRecorderDetails(this, args);
                UnInitializePeerDLL();	//de-Initialize the peer dll. - no peer operations can be done after this call.
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_SEL_REC_VIEW"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// To find the peer based on IP address entered manually
        /// </summary>
        public void ManualPeer()
        {
            // The loop ends when findPeer resets numTry to 0 (peer found or limit reached) or sets
            // peerNotFound. Each probe is followed by a one-second sleep on the calling thread.
            this.numTry++;
            while ((this.numTry > 0) && (!this.bPeerPresent))
            {
                if (peerNotFound)
                    break;
                findPeer();
                    System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Works like PopulatePeer but asks about the single recorder at manualIpaddr. Only
        /// secureFlag and bPeerPresent are used from the result.
        /// </summary>
        private void findPeer()
        {
            // Call DLL function to get the peer lists
            IntPtr[] arrPeers;
            int arrSize;
            try
            {
                this.numTry++;
                arrPeers = new IntPtr[100];  //Max peer allowed in the network.
                arrSize = 100;
                for (int i = 0; i < arrSize; i++)
                {
                    arrPeers[i] = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PeerDetails)));
                    Marshal.StructureToPtr(new PeerDetails(), arrPeers[i], false);
                }

                secureFlag = getRecorderDetails(arrPeers, AdapterIPAddress, recSetNumber, ref arrSize, ref bPeerPresent, manualIpaddr);
                // Freed right after the call, because nothing is read from these blocks.
                foreach (IntPtr peer in arrPeers)
                {
                    Marshal.FreeHGlobal(peer);
                }
                if (bPeerPresent)
                {
                    //we found the peers. dont need timer to execute to find more peers
                    this.refreshPeers.Stop();
                }
                if (numTry == MAX_TRY_COUNT || bPeerPresent)
                {
                    this.Cursor = Cursors.Default;
                    this.refreshPeers.Stop();
                    this.numTry = 0;
                    if (!bPeerPresent)
                    {
                        // Lets ManualPeer leave its loop.
                        this.peerNotFound = true;
                        System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_DEVICE_NOT_FOUND"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
                // An error also ends ManualPeer's loop, while the timer keeps running.
                peerNotFound = true;
                System.Windows.Forms.MessageBox.Show(ResMgr.GetString("ID_P2P_ERROR"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Public way for the owner to release the native library outside the dialog's own close
        /// paths.
        /// </summary>
        public void uninitialiseP2P()
        {
            UnInitializePeerDLL();
        }

        /// <summary>
        /// The dialog ends by hiding. Under Mono that ends ShowDialog but leaves the forms it
        /// disabled disabled until the dialog closes, so hiding a modal dialog closes it too.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!this.Visible && this.Modal)
            {
                this.Close();
            }
        }
        #region "Designer generated code"
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.ListView listPeerDevices;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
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
        /// Also sets up the timer here with a ten-second interval, enabled and started, so it runs
        /// for both constructors. The six columns are added in the order PopulatePeer fills
        /// sub-items.
        /// </summary>
        private void InitializeComponent()
        {
            this.listPeerDevices = new System.Windows.Forms.ListView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //listPeerDevices
            //
            this.listPeerDevices.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.listPeerDevices.FullRowSelect = true;
            this.listPeerDevices.GridLines = true;
            this.listPeerDevices.HideSelection = false;
            this.listPeerDevices.Location = new System.Drawing.Point(12, 27);
            this.listPeerDevices.MultiSelect = false;
            this.listPeerDevices.Name = "listPeerDevices";
            this.listPeerDevices.Size = new System.Drawing.Size(350, 338);
            this.listPeerDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listPeerDevices.TabIndex = 3;
            this.listPeerDevices.UseCompatibleStateImageBehavior = false;
            this.listPeerDevices.View = System.Windows.Forms.View.Details;
            this.listPeerDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listPeerDevices_MouseDoubleClick);
            //
            //refreshPeers
            //
            this.refreshPeers.Tick += new System.EventHandler(this.refreshPeers_Tick);
            this.refreshPeers.Interval = 10000;
            this.refreshPeers.Enabled = true;
            this.refreshPeers.Start();

            //
            //btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(46, 373);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Use";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(238, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //LocatePeersDlg
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(374, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listPeerDevices);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocatePeersDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Available Recorders";
            this.listPeerDevices.Columns.Add(ResMgr.GetString("ID_STATUS"), 105, System.Windows.Forms.HorizontalAlignment.Left);
            this.listPeerDevices.Columns.Add(ResMgr.GetString("ID_RECNAMES"), 140, System.Windows.Forms.HorizontalAlignment.Left);
            this.listPeerDevices.Columns.Add(ResMgr.GetString("ID_IPADDRESS"), 140, System.Windows.Forms.HorizontalAlignment.Left);
            this.listPeerDevices.Columns.Add("Network ID", 130, System.Windows.Forms.HorizontalAlignment.Left);
            this.listPeerDevices.Columns.Add("Recorder", 130, System.Windows.Forms.HorizontalAlignment.Left);
            this.listPeerDevices.Columns.Add("RecorderFW", 130, System.Windows.Forms.HorizontalAlignment.Left);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LocatePeers_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
