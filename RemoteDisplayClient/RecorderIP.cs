/*
 * Collects a recorder's name, a four-part IPv4 address typed one octet per box, and a series from
 * a two-item list, and hands them to the subscribers of UpdateRecorderDetails when the Add or
 * Modify button is pressed. Key handlers keep the octet boxes numeric and move focus with
 * simulated Tab presses, and Leave handlers clamp values above 255. The Find Device button opens a
 * modal search dialog with the chosen adapter address and set number. That dialog's event calls
 * back into this form, which records the reported TLS flag per address and fills in the fields.
 * The Add button reads that per-instance TLS map, so a found recorder keeps its flag unless the
 * user edits the address into a different one.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace RemoteDisplayClient
{
    /// <summary>
    /// Dialog to add or edit a recorder's name, IPv4 address and series, or to find one on the
    /// network through a chosen adapter and set number.
    /// </summary>
    public class RecorderIP : System.Windows.Forms.Form
    {
        public delegate void IdentityUpdateHandler(object sender, IdentityUpdateEventArgs e);

        static LocatePeersDlg gotPeer;
        ResourceManager ResMgr = new ResourceManager("RemoteDisplayClient.Strings", typeof(RemoteViewer).Assembly);
        /// <summary>
        /// Upper bound for one octet, compared against the parsed box text in the four Leave
        /// handlers.
        /// </summary>
        short MAXVALUE = 255;
        /// <summary>
        /// Static, so the address last built by the Add button is shared by every instance of this
        /// form. The local arrays named ipAddress in the constructor and in Update_Recorder_details
        /// hide this field rather than write to it.
        /// </summary>
        static string ipAddress;
        static string adapterIpAddress;
        private static int nSetNum;
        /// <summary>
        /// TLS flag per recorder address, filled by Find Device results and by the Add button.
        /// </summary>
        private Dictionary<string, byte> RecorderTLS = new Dictionary<string, byte>();
        static bool bFoundPeer = false;
        public static bool IsFindDevicePerformed = false;
        #region Handlers
        /// <summary>
        /// Raised only from the Add/Modify button, with the name, the rebuilt dotted address, the
        /// series text and the TLS flag for that address.
        /// </summary>
        public event IdentityUpdateHandler UpdateRecorderDetails;
        #endregion Handlers

        #region InitializeVariables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labRecorderName;
        private System.Windows.Forms.Label labIPAdd;
        private System.Windows.Forms.TextBox textIP1;
        private System.Windows.Forms.TextBox textIP2;
        private System.Windows.Forms.TextBox textIP3;
        private System.Windows.Forms.TextBox textIP4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textRecName;
        private System.Windows.Forms.Button butIPAddRec;
        private System.Windows.Forms.Button Cancel;
        private Label label_Mandatory;
        private Label label3;
        private ComboBox comboRecorderType;
        private Button btnFindDevice;
        private Label labelFind;
        private Label labelNote;
        private Label label5;
        private GroupBox groupBox1;
        private Label label6;
        private ComboBox comboSetNumber;
        private ComboBox comboNetworkAdapter;
        private Label NetworkAdapter;
        #endregion InitializeVariables

        /// <summary>
        /// Builds the controls only: no series items, adapter entries or localized captions are
        /// set, unlike the four-argument constructor.
        /// </summary>
        public RecorderIP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddEdit true opens in add mode with GR-Series preselected. False opens in edit mode with
        /// the name, address and series filled from the arguments.
        /// </summary>
        public RecorderIP(bool AddEdit, string recName, string ipAdd, string RecSeries)
        {
            try
            {
                InitializeComponent();

                this.CenterToScreen();
                this.Text = ResMgr.GetString("ID_RECDETAILS");
                label_Mandatory.Text = "*" + ResMgr.GetString("ID_MANDATORY");
                labRecorderName.Text = ResMgr.GetString("ID_RECNAMES") + "*";
                labIPAdd.Text = ResMgr.GetString("ID_IPADDRESS") + "*";
                // The name box starts with the localized caption, so in add mode the
                // mandatory-name check passes unless the user clears it.
                textRecName.Text = ResMgr.GetString("ID_RECNAMES");    
                // Item order matters: index 0 is GR-Series and index 1 is X-Series, which both the
                // add-mode SelectedIndex = 0 and SetRecorderModel rely on.
                comboRecorderType.Items.Add("GR-Series");
                comboRecorderType.Items.Add("X-Series");

                if (AddEdit)
                {
                    butIPAddRec.Text = ResMgr.GetString("ID_ADD");
                    comboRecorderType.SelectedIndex = 0;
                }
                else
                {
                    // ipAdd needs at least four dot-separated parts. With fewer, indexing throws,
                    // the catch below shows the error, and the adapter list and set number are
                    // left unfilled.
                    string[] ipAddress = ipAdd.Split('.');

                    butIPAddRec.Text = ResMgr.GetString("ID_MODIFY");
                    textRecName.Text = recName;

                    textIP1.Text = ipAddress[0];
                    textIP2.Text = ipAddress[1];
                    textIP3.Text = ipAddress[2];
                    textIP4.Text = ipAddress[3];
                    SetRecorderModel(RecSeries);
                }

               // The dictionary is keyed by adapter Id, but only its values, the IPv4 address
               // strings, go into the list, in the dictionary's enumeration order.
               var networkAdapters= GetNetworkAdapterDetails();

                foreach (KeyValuePair<string, string> adapter in networkAdapters)
                {
                    comboNetworkAdapter.Items.Add(adapter.Value);
                }
                // Setting SelectedIndex 0 on an empty list would throw, so the adapter box is left
                // unselected when no adapter qualifies.
                if (networkAdapters.Count > 0)
                {
                    comboNetworkAdapter.SelectedIndex = 0;
                }
                // The designer fills this box with eight resource strings, so index 0 always
                // exists.
                comboSetNumber.SelectedIndex = 0;
            }

            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Checks that all four octet boxes and the name box are non-empty, rebuilds the dotted
        /// address from the parsed octets, and raises UpdateRecorderDetails. Any exception along
        /// the way, from parsing or from a cleared series selection, ends in the catch message, and
        /// the form stays open.
        /// </summary>
        private void butIPAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                if ((textIP1.Text != string.Empty) &&
                    (textIP2.Text != string.Empty) &&
                    (textIP3.Text != string.Empty) &&
                    (textIP4.Text != string.Empty) &&
                    (textRecName.Text != string.Empty))
                {
                    const string DOT = ".";
                    // Pasted text bypasses the KeyPress filter, so a non-numeric octet makes Parse
                    // throw and the catch below shows the message instead of raising the event.
                    int ip1 = Int32.Parse(textIP1.Text);
                    int ip2 = Int32.Parse(textIP2.Text);
                    int ip3 = Int32.Parse(textIP3.Text);
                    int ip4 = Int32.Parse(textIP4.Text);

                    

                    ipAddress = ip1.ToString() + DOT + ip2.ToString() + DOT + ip3.ToString() + DOT + ip4.ToString();
                    
                    string recorderName = textRecName.Text;
                    string recorderModel = comboRecorderType.SelectedItem.ToString();
                    // Keeps the flag that Find Device stored for this address; any other address
                    // is handed back with 0.
                    if (!RecorderTLS.ContainsKey(ipAddress))
                    {
                        RecorderTLS[ipAddress] = 0;
                    }
                    IdentityUpdateEventArgs args = new IdentityUpdateEventArgs(recorderName, ipAddress, recorderModel,RecorderTLS[ipAddress]);
                    // Details go back to the caller through this event, and the form is disposed
                    // right after, which also closes it.
                    UpdateRecorderDetails(this, args);
                    base.Dispose();
                }
                else
                {
                    MessageBox.Show(ResMgr.GetString("ID_IP_NAME_MANDATORY"),
                    ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private static void FindPeer()
        {
            gotPeer.ManualPeer();
            System.Threading.Thread.Sleep(10000); //Ten seconds interval is set to listen 
        }

        /// <summary>
        /// Closes without raising UpdateRecorderDetails, so the caller receives no details.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
             base.Dispose();
        }
        private void textIP1_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            // Passes the key to the form's own KeyPress handling before the box-level filtering
            // below.
            base.OnKeyPress(e);
            // A dot moves focus to the next octet box. The dot itself is then rejected by the
            // check below, as is anything but digits and backspace.
            if (e.KeyChar == '.')
            {      
                SendKeys.Send("{TAB}");
            } 
             if (e.KeyChar != '\b' && !Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void textIP2_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Same dot-to-Tab and digits-only filter as the first octet box. The same holds for
            // the third and fourth boxes.
            base.OnKeyPress(e);
            if (e.KeyChar == '.')
            {
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar != '\b' && !Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textIP3_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == '.')
            {
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar != '\b' && !Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textIP4_KeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == '.')
            {
                SendKeys.Send("{TAB}");
            }
            if (e.KeyChar != '\b' && !Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textRecName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets the form see the key first, as in the octet handlers.
            base.OnKeyPress(e);
            // Names accept only letters, digits, spaces and backspace.
            if (!Char.IsLetter(e.KeyChar) && e.KeyChar != '\b' && e.KeyChar != ' ' && !Char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textIP1_Leave(object sender, EventArgs e)
        {
            if (textIP1.Text != string.Empty)
            {
                // Octets above 255 are clamped on leaving the box, e.g. 300 becomes 255. Empty
                // text is skipped because Int32.Parse would throw on it.
                if (Int32.Parse(textIP1.Text) > MAXVALUE)
                {
                    textIP1.Text = MAXVALUE.ToString();
                }
            }

        }

        /// <summary>
        /// Same clamp as the first octet box. The third and fourth boxes below behave the same way.
        /// </summary>
        private void textIP2_Leave(object sender, EventArgs e)
        {
            if (textIP2.Text != string.Empty)
            {
                if (Int32.Parse(textIP2.Text) > MAXVALUE)
                {
                    textIP2.Text = MAXVALUE.ToString();
                }
            }
        }

        private void textIP3_Leave(object sender, EventArgs e)
        {
            if (textIP3.Text != string.Empty)
            {
                if (Int32.Parse(textIP3.Text) > MAXVALUE)
                {
                    textIP3.Text = MAXVALUE.ToString();
                }
            }
        }

        private void textIP4_Leave(object sender, EventArgs e)
        {
            if (textIP4.Text != string.Empty)
            {
                if (Int32.Parse(textIP4.Text) > MAXVALUE)
                {
                    textIP4.Text = MAXVALUE.ToString();
                }
            }
        }

        /// <summary>
        /// TextChanged also fires when code sets Text, as in edit mode, after Find Device, or on a
        /// clamp to 255, so a value filled to full length by code also sends a Tab.
        /// </summary>
        private void textIP1_TextChanged(object sender, EventArgs e)
        {
            // Once the box holds MaxLength characters, focus moves on to the next box.
            if ((sender as TextBox).MaxLength == (sender as TextBox).TextLength)
            {
                SendKeys.Send("{TAB}");
            }
        }
     
        private void textIP2_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).MaxLength == (sender as TextBox).TextLength)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void textIP3_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).MaxLength == (sender as TextBox).TextLength)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void textIP4_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).MaxLength == (sender as TextBox).TextLength)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Disposes the form on every close, so an instance can't be shown again once it has been
        /// closed.
        /// </summary>
        private void RecorderIP_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.Dispose();
        }

        private void btnFindDevice_Click(object sender, EventArgs e)
        {
            // The adapter box holds IPv4 address strings, not adapter Ids, so the address is what
            // the search receives. The set number text must parse as an integer.
            // With no Ethernet or Wi-Fi IPv4 adapter the box has no selection, and nothing can be
            // searched.
            if (comboNetworkAdapter.SelectedItem == null)
            {
                MessageBox.Show(ResMgr.GetString("ID_P2P_NO_DEVICE_FOUND"), ResMgr.GetString("ID_REMOTEDISPLAYTOOL"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The set number is the selected resource string converted to an integer. If that text
            // doesn't parse, Convert.ToInt32 throws here, and this handler has no catch of its
            // own.
            LocatePeersDlg lPeersDlg = new LocatePeersDlg(comboNetworkAdapter.SelectedItem.ToString(), Convert.ToInt32(comboSetNumber.SelectedItem.ToString()));
            lPeersDlg.UpdateRecorderDetails += new LocatePeersDlg.IdentityUpdateHandler(Update_Recorder_details);
            // The form is hidden while the modal search runs. Update_Recorder_details fills the
            // fields from its result before this form is shown again.
            this.Visible = false;
            lPeersDlg.ShowDialog();
            // Restores the normal cursor after the modal search returns, before the form becomes
            // visible again.
            this.Cursor = Cursors.Default;
            this.Visible = true;
        }

        /// <summary>
        /// Stores the TLS flag reported for the found address, then fills the fields. The address
        /// must split into at least four parts.
        /// </summary>
        private void Update_Recorder_details(object sender, IdentityUpdateEventArgs e)
        {
            // Adds or overwrites, so a second find of the same address replaces the earlier flag
            // with the latest one.
            if (!RecorderTLS.ContainsKey(e.IPAddress))
            {
                RecorderTLS.Add(e.IPAddress, e.TLSFlag);
            }
            else
            {
                RecorderTLS[e.IPAddress] = e.TLSFlag;

            }
            // The address is split as given, without reparsing, so each part goes into its box
            // unchanged.
            string[] ipAddress = e.IPAddress.Split('.');
            textRecName.Text = e.RecorderName;
            textIP1.Text = ipAddress[0];
            textIP2.Text = ipAddress[1];
            textIP3.Text = ipAddress[2];
            textIP4.Text = ipAddress[3];
            // A series string that matches neither item clears the series selection rather than
            // keeping the earlier one.
            this.SetRecorderModel(e.RecorderSeries);
        }

        private void comboRecorderType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 1 gives GR-Series; every other value, 0 included, gives X-Series.
        /// </summary>
        public static string GetRecorderSeries(int RecorderType)
        {
            // Only the exact GR_SERIES value maps to GR-Series. Every other integer falls through
            // to X-Series.
            if (RecorderType == constants.GR_SERIES)
            {
                return "GR-Series";
            }
            return "X-Series";
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the two items added in the constructor. Any
        /// other text clears the selection, and the Add button then shows an error until a series
        /// is picked.
        /// </summary>
        private void SetRecorderModel(string strRecSeries)
        {
            // The returned strings of GetRecorderSeries match these comparisons, so its output can
            // be passed straight in.
            if (strRecSeries == "GR-Series")
            {
                comboRecorderType.SelectedIndex = 0;
            }
            else if (strRecSeries == "X-Series")
            {
                comboRecorderType.SelectedIndex = 1;
            }
            else
            {
                comboRecorderType.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Maps each Ethernet or Wi-Fi adapter's Id to its first IPv4 address.
        /// </summary>
        private Dictionary<string, string> GetNetworkAdapterDetails()
        {
            Dictionary<string, string> adapters = new Dictionary<string, string>();

            // Any exception while enumerating adapters is swallowed, and whatever was collected so
            // far, possibly nothing, is returned. The constructor copes with an empty result by
            // leaving the adapter box unselected.
            try
            {
                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only wired Ethernet and Wi-Fi adapters qualify. Loopback, tunnel and other
                    // interface types are skipped.
                    if (netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        string netInterfaceId = netInterface.Id;
                        foreach (UnicastIPAddressInformation ip in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            // IPv6 addresses are ignored, because the search dialog receives a
                            // dotted IPv4 string.
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                string adapterIPAddress = ip.Address.ToString();
                                // Only the first IPv4 address of each adapter is kept. Later
                                // addresses on the same adapter are skipped, so a multi-homed
                                // adapter offers just one entry.
                                if (!adapters.ContainsKey(netInterfaceId))
                                {
                                    adapters.Add(netInterfaceId, adapterIPAddress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return adapters;
        }

        #region WindowsFormDesigner generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates a container, so components stays null and only the
            // base disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecorderIP));
            this.labRecorderName = new System.Windows.Forms.Label();
            this.labIPAdd = new System.Windows.Forms.Label();
            this.textIP1 = new System.Windows.Forms.TextBox();
            this.textIP2 = new System.Windows.Forms.TextBox();
            this.textIP3 = new System.Windows.Forms.TextBox();
            this.textIP4 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textRecName = new System.Windows.Forms.TextBox();
            this.butIPAddRec = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.label_Mandatory = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboRecorderType = new System.Windows.Forms.ComboBox();
            this.btnFindDevice = new System.Windows.Forms.Button();
            this.labelFind = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboSetNumber = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboNetworkAdapter = new System.Windows.Forms.ComboBox();
            this.NetworkAdapter = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labRecorderName
            // 
            resources.ApplyResources(this.labRecorderName, "labRecorderName");
            this.labRecorderName.Name = "labRecorderName";
            // 
            // labIPAdd
            // 
            resources.ApplyResources(this.labIPAdd, "labIPAdd");
            this.labIPAdd.Name = "labIPAdd";
            // 
            // textIP1
            // 
            this.textIP1.AcceptsTab = true;
            resources.ApplyResources(this.textIP1, "textIP1");
            this.textIP1.Name = "textIP1";
            this.textIP1.TextChanged += new System.EventHandler(this.textIP1_TextChanged);
            this.textIP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textIP1_KeyPress);
            this.textIP1.Leave += new System.EventHandler(this.textIP1_Leave);
            // 
            // textIP2
            // 
            resources.ApplyResources(this.textIP2, "textIP2");
            this.textIP2.Name = "textIP2";
            this.textIP2.TextChanged += new System.EventHandler(this.textIP2_TextChanged);
            this.textIP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textIP2_KeyPress);
            this.textIP2.Leave += new System.EventHandler(this.textIP2_Leave);
            // 
            // textIP3
            // 
            resources.ApplyResources(this.textIP3, "textIP3");
            this.textIP3.Name = "textIP3";
            this.textIP3.TextChanged += new System.EventHandler(this.textIP3_TextChanged);
            this.textIP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textIP3_KeyPress);
            this.textIP3.Leave += new System.EventHandler(this.textIP3_Leave);
            // 
            // textIP4
            // 
            resources.ApplyResources(this.textIP4, "textIP4");
            this.textIP4.Name = "textIP4";
            this.textIP4.TextChanged += new System.EventHandler(this.textIP4_TextChanged);
            this.textIP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textIP4_KeyPress);
            this.textIP4.Leave += new System.EventHandler(this.textIP4_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textRecName
            // 
            resources.ApplyResources(this.textRecName, "textRecName");
            this.textRecName.Name = "textRecName";
            this.textRecName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textRecName_KeyPress);
            // 
            // butIPAddRec
            // 
            this.butIPAddRec.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.butIPAddRec, "butIPAddRec");
            this.butIPAddRec.Name = "butIPAddRec";
            this.butIPAddRec.UseVisualStyleBackColor = false;
            this.butIPAddRec.Click += new System.EventHandler(this.butIPAddRec_Click);
            // 
            // Cancel
            // 
            this.Cancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // label_Mandatory
            // 
            resources.ApplyResources(this.label_Mandatory, "label_Mandatory");
            this.label_Mandatory.Name = "label_Mandatory";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboRecorderType
            // 
            this.comboRecorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecorderType.FormattingEnabled = true;
            resources.ApplyResources(this.comboRecorderType, "comboRecorderType");
            this.comboRecorderType.Name = "comboRecorderType";
            this.comboRecorderType.SelectedIndexChanged += new System.EventHandler(this.comboRecorderType_SelectedIndexChanged);
            // 
            // btnFindDevice
            // 
            this.btnFindDevice.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.btnFindDevice, "btnFindDevice");
            this.btnFindDevice.Name = "btnFindDevice";
            this.btnFindDevice.UseVisualStyleBackColor = false;
            this.btnFindDevice.Click += new System.EventHandler(this.btnFindDevice_Click);
            // 
            // labelFind
            // 
            resources.ApplyResources(this.labelFind, "labelFind");
            this.labelFind.Name = "labelFind";
            // 
            // labelNote
            // 
            resources.ApplyResources(this.labelNote, "labelNote");
            this.labelNote.ForeColor = System.Drawing.Color.Red;
            this.labelNote.Name = "labelNote";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboSetNumber);
            this.groupBox1.Controls.Add(this.comboNetworkAdapter);
            this.groupBox1.Controls.Add(this.NetworkAdapter);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboSetNumber
            // 
            this.comboSetNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSetNumber.FormattingEnabled = true;
            this.comboSetNumber.Items.AddRange(new object[] {
            resources.GetString("comboSetNumber.Items"),
            resources.GetString("comboSetNumber.Items1"),
            resources.GetString("comboSetNumber.Items2"),
            resources.GetString("comboSetNumber.Items3"),
            resources.GetString("comboSetNumber.Items4"),
            resources.GetString("comboSetNumber.Items5"),
            resources.GetString("comboSetNumber.Items6"),
            resources.GetString("comboSetNumber.Items7")});
            resources.ApplyResources(this.comboSetNumber, "comboSetNumber");
            this.comboSetNumber.Name = "comboSetNumber";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboNetworkAdapter
            // 
            this.comboNetworkAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNetworkAdapter.FormattingEnabled = true;
            resources.ApplyResources(this.comboNetworkAdapter, "comboNetworkAdapter");
            this.comboNetworkAdapter.Name = "comboNetworkAdapter";
            // 
            // NetworkAdapter
            // 
            resources.ApplyResources(this.NetworkAdapter, "NetworkAdapter");
            this.NetworkAdapter.Name = "NetworkAdapter";
            // 
            // RecorderIP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.btnFindDevice);
            this.Controls.Add(this.comboRecorderType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_Mandatory);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.butIPAddRec);
            this.Controls.Add(this.textRecName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textIP4);
            this.Controls.Add(this.textIP3);
            this.Controls.Add(this.textIP2);
            this.Controls.Add(this.textIP1);
            this.Controls.Add(this.labIPAdd);
            this.Controls.Add(this.labRecorderName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecorderIP";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecorderIP_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
