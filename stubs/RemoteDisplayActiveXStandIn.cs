// Stand-in for the RemoteDisplayActiveX control, the recorder's remote-display renderer, which can't be
// had here. It is the class registered under the control's CLSID, compiled into AxRemoteDisplayToolLib
// only outside Windows, and shows in the host's area which recorder it was started on and the
// arguments of the call.
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RemoteDisplayToolLib
{
    [Guid("2799D703-3265-41BC-A9D8-745C7DFB377E")]
    public class RemoteDisplayActiveXStandIn : Label, IRemoteDisplayActiveX
    {
        public RemoteDisplayActiveXStandIn()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        public void Start(string IPAdd, short sRecType, short sWebUserID)
        {
            this.Text = string.Format("Remote display of {0}\nStart(IPAdd={0}, sRecType={1}, sWebUserID={2})", IPAdd, sRecType, sWebUserID);
        }

        public void Start_GR(string IPAdd, short sRecType, short sWebUserID, int Securebit)
        {
            this.Text = string.Format("Remote display of {0}\nStart_GR(IPAdd={0}, sRecType={1}, sWebUserID={2}, Securebit={3})", IPAdd, sRecType, sWebUserID, Securebit);
        }
    }
}
