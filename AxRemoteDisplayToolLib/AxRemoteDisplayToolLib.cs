/*
 * Hosts a COM ActiveX control on a Windows Forms surface and forwards calls to it. AxHost creates
 * the control from its class id, then AttachInterfaces casts it to its interface and stores the
 * result in ocx. Start and Start_GR refuse to run until ocx is set. CreateSink links an event sink
 * through a connection point and keeps the cookie so that DetachSink can disconnect it.
 */
namespace AxRemoteDisplayToolLib
{
    [System.Windows.Forms.AxHost.ClsidAttribute("{2799d703-3265-41bc-a9d8-745c7dfb377e}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxRemoteDisplayActiveX : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds; until then both Start methods throw
        /// InvalidActiveXStateException.
        /// </summary>
        private RemoteDisplayToolLib.IRemoteDisplayActiveX ocx;

        private AxRemoteDisplayActiveXEventMulticaster eventMulticaster;

        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Passes the same class id as the attribute, without braces, so AxHost can create the
        /// control.
        /// </summary>
        public AxRemoteDisplayActiveX() :
                base("2799d703-3265-41bc-a9d8-745c7dfb377e")
        {
        }

        public virtual void Start(string iPAdd, short sRecType, short sWebUserID)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Start(iPAdd, sRecType, sWebUserID);
        }

        public virtual void Start_GR(string iPAdd, short sRecType, short sWebUserID, int securebit)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start_GR", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Start_GR(iPAdd, sRecType, sWebUserID, securebit);
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxRemoteDisplayActiveXEventMulticaster(this);
                // The event interface type picks which connection point the sink joins; any
                // failure is swallowed, so cookie may stay null.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RemoteDisplayToolLib._IRemoteDisplayActiveXEvents));
            }
            catch (System.Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null here and the resulting exception is
                // swallowed by the catch.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast fails, the exception is swallowed and ocx stays null, so failure
                // shows later as a state exception.
                this.ocx = ((RemoteDisplayToolLib.IRemoteDisplayActiveX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRemoteDisplayActiveXEventMulticaster : RemoteDisplayToolLib._IRemoteDisplayActiveXEvents
    {
        private AxRemoteDisplayActiveX parent;

        public AxRemoteDisplayActiveXEventMulticaster(AxRemoteDisplayActiveX parent)
        {
            this.parent = parent;
        }
    }
}
