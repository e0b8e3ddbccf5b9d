/*
 * Helpers that find the program's controls by name and click their buttons. They then pump pending
 * messages with Application.DoEvents, so the click's effects land before a test checks them.
 * Parallel test runs are turned off because Application.OpenForms and the recorder processes are
 * shared by every test in the process.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RemoteDisplayClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteDisplayClient.Tests
{
    /// <summary>
    /// Drives the program's own forms as a user does: by control name, through their buttons.
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches every nested control. Single throws unless exactly one control has the
            // name, and the cast throws if it is of another type.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Control form, string button)
        {
            Find<Button>(form, button).PerformClick();
            // Lets the work queued by the click run before the caller looks.
            Application.DoEvents();
        }

        public static RemoteViewer OpenViewer()
        {
            RemoteViewer viewer = new RemoteViewer();
            viewer.Show();
            Application.DoEvents();
            return viewer;
        }

        /// <summary>The RecorderIP dialog that the viewer's Add or Edit button opened.</summary>
        public static Form OpenRecorderDialog(RemoteViewer viewer, string button)
        {
            Click(viewer, button);
            // Returns the last RecorderIP in OwnedForms that is not disposed, skipping disposed
            // dialogs left over from earlier steps.
            return viewer.OwnedForms.Last(f => f is RecorderIP && !f.IsDisposed);
        }

        public static void Fill(Form dialog, string name, string ip, string series)
        {
            Find<TextBox>(dialog, "textRecName").Text = name;
            // ip must split into at least four parts, one for each of the octet boxes textIP1 to
            // textIP4.
            string[] octets = ip.Split('.');
            for (int i = 0; i < 4; i++)
            {
                Find<TextBox>(dialog, "textIP" + (i + 1)).Text = octets[i];
            }
            // series must match an item in the combo box to be selected.
            Find<ComboBox>(dialog, "comboRecorderType").SelectedItem = series;
        }

        public static void AddByHand(RemoteViewer viewer, string name, string ip, string series)
        {
            Form dialog = OpenRecorderDialog(viewer, "btnAdd");
            Fill(dialog, name, ip, series);
            Click(dialog, "butIPAddRec");
        }

        public static ListView Recorders(RemoteViewer viewer)
        {
            return Find<ListView>(viewer, "listRecorders");
        }

        public static void Select(RemoteViewer viewer, int row)
        {
            Recorders(viewer).Items[row].Selected = true;
        }

        /// <summary>What the display area shows.</summary>
        public static string Display(RemoteViewer viewer)
        {
            // The first child control of the display host holds the text.
            return Find<Control>(viewer, "axRemoteDisplayActiveX1").Controls[0].Text;
        }

        /// <summary>
        /// Runs action and returns the text of the message box it shows, closing the box; null
        /// when none is shown.
        /// </summary>
        public static string MessageShownBy(Action action)
        {
            string text = null;
            // Ticks arrive only while a message loop runs, so they fire inside the message box's
            // own loop while action waits on it. The tick reads the box's private msgbox_text
            // field by reflection, then closes the box so action can return.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped in finally so no tick outlives the call, even when action
                // throws or no box appears.
                timer.Stop();
            }
            return text;
        }

        public static string Strings(string key)
        {
            // Uses the same base name and assembly as RemoteViewer's ResMgr, so the expected text
            // matches what the program shows.
            return new System.Resources.ResourceManager("RemoteDisplayClient.Strings", typeof(RemoteViewer).Assembly).GetString(key);
        }
    }
}
