using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RemoteDisplayClient.Tests
{
    /// <summary>
    /// Three recorder stand-ins (stubs/recorder_standin.c) on the loopback network: two on set 1,
    /// one on set 2.
    /// </summary>
    public sealed class RecorderStandIns : IDisposable
    {
        private readonly Process[] recorders;

        public RecorderStandIns()
        {
            recorders = new[]
            {
                Start("127.0.0.21 1 \"Multitrend SX\" ABC123456 V1.0.4 0"),
                Start("127.0.0.22 1 \"Multitrend GR\" ABC912345 V2.1.0 1"),
                Start("127.0.0.23 2 \"Minitrend QX\" ABC234567 V1.0.2 0"),
            };
            // Gives the processes time to start before the first test searches for them.
            System.Threading.Thread.Sleep(300);
        }

        private static Process Start(string arguments)
        {
            string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "recorder-standin");
            // UseShellExecute is off, so the executable in the test output directory is started
            // directly with its arguments.
            return Process.Start(new ProcessStartInfo(standIn, arguments) { UseShellExecute = false });
        }

        public void Dispose()
        {
            foreach (Process recorder in recorders)
            {
                // Kill is followed by WaitForExit, so each process has ended before Dispose
                // returns.
                recorder.Kill();
                recorder.WaitForExit();
            }
        }
    }

    /// <summary>
    /// xUnit makes one RecorderStandIns for this class and shares it across its tests.
    /// </summary>
    public class FindDeviceTests : IClassFixture<RecorderStandIns>
    {
        [Fact]
        public void FindDevice_ListsTheSetsRecorders_AndUseThenAddHandsOnTheTlsFlag()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Form dialog = Ui.OpenRecorderDialog(viewer, "btnAdd");
                string[][] listed = null;
                Timer use = new Timer();
                use.Interval = 200;
                use.Tick += delegate
                {
                    Form peers = Application.OpenForms.OfType<LocatePeersDlg>().FirstOrDefault(f => f.Visible);
                    if (peers == null)
                    {
                        return;
                    }
                    use.Stop();
                    ListView found = Ui.Find<ListView>(peers, "listPeerDevices");
                    listed = found.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                    // Single throws unless exactly one row has that address in its third cell.
                    found.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "127.0.0.22").Selected = true;
                    Ui.Click(peers, "btnOK");
                };
                use.Start();

                Ui.Click(dialog, "btnFindDevice");

                // Rows are sorted by address because their order is not what is checked; only the
                // two set 1 recorders may appear.
                Assert.Equal(new[]
                {
                    new[] { "Online", "Multitrend SX", "127.0.0.21", "ABC123456", "X-Series", "V1.0.4" },
                    new[] { "Online", "Multitrend GR", "127.0.0.22", "ABC912345", "GR-Series", "V2.1.0" },
                }, listed.OrderBy(row => row[2]));
                // Choosing the row fills RecorderIP with the name, and with 22 as the last octet
                // of 127.0.0.22.
                Assert.Equal("Multitrend GR", Ui.Find<TextBox>(dialog, "textRecName").Text);
                Assert.Equal("22", Ui.Find<TextBox>(dialog, "textIP4").Text);

                Ui.Click(dialog, "butIPAddRec");
                Ui.Select(viewer, 0);
                Ui.Click(viewer, "btnRemote");

                // The chosen recorder's TLS flag 1 reaches the row's Tag and comes out as
                // Securebit=1.
                Assert.Equal("127.0.0.22", Ui.Recorders(viewer).Items[0].SubItems[1].Text);
                Assert.Contains("Start_GR(IPAdd=127.0.0.22, sRecType=1, sWebUserID=0, Securebit=1)", Ui.Display(viewer));
            }
        }

        [Fact]
        public void FindDevice_WithNoAdapter_SaysNoRecorderWasFound()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Form dialog = Ui.OpenRecorderDialog(viewer, "btnAdd");
                // With the adapter list emptied, the search has no adapter to use.
                Ui.Find<ComboBox>(dialog, "comboNetworkAdapter").Items.Clear();

                Assert.Equal(Ui.Strings("ID_P2P_NO_DEVICE_FOUND"), Ui.MessageShownBy(() => Ui.Click(dialog, "btnFindDevice")));
                // The dialog stays open after the message, so the test disposes it.
                dialog.Dispose();
            }
        }

        [Fact]
        public void Use_WithNoRecorderSelected_AsksForOne()
        {
            using (LocatePeersDlg peers = new LocatePeersDlg("127.0.0.1", 1))
            {
                peers.Show();

                Assert.Equal(Ui.Strings("ID_SEL_REC_VIEW"), Ui.MessageShownBy(() => Ui.Click(peers, "btnOK")));
                peers.uninitialiseP2P();
            }
        }

        [Fact]
        public void ManualPeer_FindsTheRecorderAtTheAddress_WithItsTlsFlag()
        {
            // The third argument is the address to look up directly, here the recorder started
            // with TLS flag 1.
            using (LocatePeersDlg peers = new LocatePeersDlg("127.0.0.1", 1, "127.0.0.22"))
            {
                peers.ManualPeer();

                Assert.True(peers.bPeerPresent);
                Assert.Equal(1, peers.secureFlag);
                peers.uninitialiseP2P();
            }
        }

        [Fact]
        public void ManualPeer_WhereNoRecorderAnswers_ReportsDeviceNotFound()
        {
            using (LocatePeersDlg peers = new LocatePeersDlg("127.0.0.1", 1, "127.0.0.23"))
            {
                Assert.Equal(Ui.Strings("ID_DEVICE_NOT_FOUND"), Ui.MessageShownBy(() => peers.ManualPeer()));
                Assert.False(peers.bPeerPresent);
                peers.uninitialiseP2P();
            }
        }
    }
}
