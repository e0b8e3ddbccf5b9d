/*
 * Tests RemoteViewer and its RecorderIP dialog through the Ui helpers. Each test opens a viewer
 * and adds rows by filling the dialog. It then checks the list rows, the message shown or the text
 * of the display area. Typed checks the dialog's key filters by raising KeyPress directly.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RemoteDisplayClient.Tests
{
    public class RemoteViewerTests
    {
        [Fact]
        public void AddByHand_PutsTheRecorderInTheList()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                // Goes through the Add dialog, so the row is built by CreateRecorderItem just as
                // it is for a user.
                Ui.AddByHand(viewer, "Line 1", "10.1.2.3", "X-Series");

                ListViewItem row = Ui.Recorders(viewer).Items[0];
                Assert.Equal(new[] { "Line 1", "10.1.2.3", "X-Series" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[2].Text });
            }
        }

        [Fact]
        public void Edit_FillsTheDialogFromTheRowAndReplacesIt()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Ui.AddByHand(viewer, "Line 1", "10.1.2.3", "X-Series");
                Ui.Select(viewer, 0);

                Form dialog = Ui.OpenRecorderDialog(viewer, "btnEdit");
                Assert.Equal("10", Ui.Find<TextBox>(dialog, "textIP1").Text);
                Assert.Equal("X-Series", Ui.Find<ComboBox>(dialog, "comboRecorderType").SelectedItem);
                Ui.Find<TextBox>(dialog, "textRecName").Text = "Line 2";
                Ui.Find<ComboBox>(dialog, "comboRecorderType").SelectedItem = "GR-Series";
                Ui.Click(dialog, "butIPAddRec");

                // One row, not two: Edit replaces the row, keeping its address while the name and
                // series change.
                Assert.Single(Ui.Recorders(viewer).Items);
                ListViewItem row = Ui.Recorders(viewer).Items[0];
                Assert.Equal(new[] { "Line 2", "10.1.2.3", "GR-Series" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[2].Text });
            }
        }

        [Fact]
        public void Delete_RemovesTheSelectedRecorder()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Ui.AddByHand(viewer, "Line 1", "10.1.2.3", "X-Series");
                Ui.AddByHand(viewer, "Line 2", "10.1.2.4", "X-Series");
                Ui.Select(viewer, 0);

                Ui.Click(viewer, "btnDelete");

                Assert.Single(Ui.Recorders(viewer).Items);
                Assert.Equal("Line 2", Ui.Recorders(viewer).Items[0].Text);
            }
        }

        [Fact]
        public void Remote_OnAnXSeriesRecorder_StartsTheDisplayOnIt()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Ui.AddByHand(viewer, "Line 1", "10.1.2.3", "X-Series");
                Ui.Select(viewer, 0);

                Ui.Click(viewer, "btnRemote");

                // An X-Series row takes Start, with series code 0 and web user ID 0.
                Assert.Contains("Start(IPAdd=10.1.2.3, sRecType=0, sWebUserID=0)", Ui.Display(viewer));
            }
        }

        [Fact]
        public void Remote_WithNoRecorderSelected_AsksForOne()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Ui.AddByHand(viewer, "Line 1", "10.1.2.3", "X-Series");

                Assert.Equal(Ui.Strings("ID_SEL_REC_VIEW"), Ui.MessageShownBy(() => Ui.Click(viewer, "btnRemote")));
                // The display area's text stays empty because no start call was made.
                Assert.Equal(string.Empty, Ui.Display(viewer));
            }
        }

        [Fact]
        public void Exit_ClosesTheMainWindow()
        {
            // No using block is needed because Exit closes the window. A closed window may already
            // be disposed or only hidden, so either outcome passes.
            RemoteViewer viewer = Ui.OpenViewer();

            Ui.Click(viewer, "btnExit");

            Assert.True(viewer.IsDisposed || !viewer.Visible);
        }

        [Fact]
        public void Add_WithAnEmptyField_ShowsTheMandatoryMessageAndAddsNoRow()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Form dialog = Ui.OpenRecorderDialog(viewer, "btnAdd");
                Ui.Fill(dialog, "Line 1", "10.1.2.3", "X-Series");
                // Clearing one octet after all fields are filled leaves the address incomplete.
                Ui.Find<TextBox>(dialog, "textIP3").Text = string.Empty;

                Assert.Equal(Ui.Strings("ID_IP_NAME_MANDATORY"), Ui.MessageShownBy(() => Ui.Click(dialog, "butIPAddRec")));
                // No row is added once the message is closed.
                Assert.Empty(Ui.Recorders(viewer).Items);
                dialog.Dispose();
            }
        }

        [Fact]
        public void OctetOver255_IsClampedOnLeavingTheBox()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Form dialog = Ui.OpenRecorderDialog(viewer, "btnAdd");
                TextBox octet = Ui.Find<TextBox>(dialog, "textIP2");
                // Focus is moved to the name box so the octet box loses focus, and DoEvents lets
                // those focus events run before the check. 300 comes back as 255.
                octet.Focus();
                octet.Text = "300";
                Ui.Find<TextBox>(dialog, "textRecName").Focus();
                Application.DoEvents();

                Assert.Equal("255", octet.Text);
                dialog.Dispose();
            }
        }

        [Fact]
        public void OctetBox_TakesDigitsOnly_AndTheNameLettersDigitsAndSpaces()
        {
            using (RemoteViewer viewer = Ui.OpenViewer())
            {
                Form dialog = Ui.OpenRecorderDialog(viewer, "btnAdd");

                // True means refused: in an octet box a letter is refused and a digit taken; in
                // the name box a hyphen is refused and a space taken.
                Assert.True(Typed(Ui.Find<TextBox>(dialog, "textIP1"), 'a'));
                Assert.False(Typed(Ui.Find<TextBox>(dialog, "textIP1"), '7'));
                Assert.True(Typed(Ui.Find<TextBox>(dialog, "textRecName"), '-'));
                Assert.False(Typed(Ui.Find<TextBox>(dialog, "textRecName"), ' '));
                dialog.Dispose();
            }
        }

        /// <summary>Raises KeyPress on the box as a keystroke does; true when the key is refused.</summary>
        private static bool Typed(TextBox box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // OnKeyPress is protected, so it is invoked by reflection on Control; the box's
            // KeyPress handlers set Handled.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return e.Handled;
        }
    }
}
