/*
 * Wraps a COM object's connection-point container so handlers for the _IRemoteDisplayActiveXEvents
 * interface can be attached and later detached. Init looks up the connection point by that
 * interface's GUID and creates the sink-helper list. Finalize holds a lock on the instance while
 * it unadvises each stored helper cookie and releases the connection point, ignoring any
 * exception. Dispose runs that teardown and then suppresses finalization.
 */
namespace RemoteDisplayToolLib {
    internal sealed partial class _IRemoteDisplayActiveXEvents_EventProvider : RemoteDisplayToolLib._IRemoteDisplayActiveXEvents_Event, System.IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init() {
            System.Guid iid = typeof(RemoteDisplayToolLib._IRemoteDisplayActiveXEvents).GUID;
            // A failing HRESULT here surfaces as an exception, so the fields stay unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public _IRemoteDisplayActiveXEvents_EventProvider(object RCWin) {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer, and the connection point itself is not fetched here.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) RCWin;
	}
        /// <summary>
        /// Unadvises every sink helper's cookie from the connection point, then releases it.
        /// </summary>
#pragma warning disable 465
        public void Finalize() {
#pragma warning restore 465
            System.Threading.Monitor.Enter(this);
            try {
                // Until Init has run, the connection point is null and teardown does nothing.
                if (this.m_ConnectionPoint != null) {
                    foreach (_IRemoteDisplayActiveXEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
	}
    }
}
