/*
 * Starts the Windows Forms application by running the RemoteViewer form, and defines constants
 * naming recorder models, series and recorder types.
 */
using System;
using System.Windows.Forms;

namespace RemoteDisplayClient
{
    public class constants
    {
        public const string GR_MULTI = "Multitrend GR";
        public const string GR_MINI = "Minitrend GR";
        public const string GR_EZ = "eZtrend GR";
        public const string GR_DRG = "DRG2";
        public const string XS_MULTI = "Multitrend SX";
        public const string XS_MINI = "Minitrend QX";
        public const string XS_EZ = "eZtrend QXe";

        public const string XS_SERIES_TITLE = "X-Series";
        public const string GR_SERIES_TITLE = "GR-Series";
        public const string MULTI_TITLE = "Multitrend";
        public const string MINI_TITLE = "Minitrend";
        public const string EZ_TITLE = "eZtrend";

        /// <summary>
        /// Series codes and recorder-type codes are separate numbering schemes, so XS_SERIES and
        /// RECORDER_TYPE_QX are both 0.
        /// </summary>
        public const short XS_SERIES = 0;
        public const short GR_SERIES = 1;
        public const short NOT_A_RECORDER = 3;

        public const short RECORDER_TYPE_QXE = 2;
        public const short RECORDER_TYPE_QX = 0;
        public const short RECORDER_TYPE_SX = 1;
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any form or control is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the RemoteViewer form closes, after which Main returns.
            Application.Run(new RemoteViewer());
        }
    }
}
