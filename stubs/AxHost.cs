// Stand-in for System.Windows.Forms.AxHost, the ActiveX host, compiled into AxRemoteDisplayToolLib only
// outside Windows: Mono's AxHost has no COM, so a window holding the control could not open. The
// compiler takes this source type over the referenced one (warning CS0436). It has only what
// AxRemoteDisplayToolLib.cs uses. When its handle is created it does what the COM host does: it
// creates the object registered under its CLSID (the class whose Guid is that CLSID), then calls
// AttachInterfaces and CreateSink; DetachSink runs when the handle goes.
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace System.Windows.Forms
{
    public abstract class AxHost : Control
    {
        private readonly Guid clsid;
        private object instance;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public object GetOcx()
        {
            return this.instance;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (this.instance == null)
            {
                this.instance = Activator.CreateInstance(FindRegisteredClass(this.clsid));
                Control view = this.instance as Control;
                if (view != null)
                {
                    view.Dock = DockStyle.Fill;
                    this.Controls.Add(view);
                }
                this.AttachInterfaces();
            }
            this.CreateSink();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.DetachSink();
            base.OnHandleDestroyed(e);
        }

        private static Type FindRegisteredClass(Guid clsid)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (type.IsClass && !type.IsImport && type.IsDefined(typeof(GuidAttribute), false) && type.GUID == clsid)
                    {
                        return type;
                    }
                }
            }
            throw new COMException("Class not registered: " + clsid.ToString("B"), unchecked((int)0x80040154));
        }

        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
            }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(name + " (" + kind + ") cannot be called before the control is created.")
            {
            }
        }

        public class ConnectionPointCookie
        {
            private IConnectionPoint connectionPoint;
            private int cookie;

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                Guid iid = eventInterface.GUID;
                ((IConnectionPointContainer)source).FindConnectionPoint(ref iid, out this.connectionPoint);
                this.connectionPoint.Advise(sink, out this.cookie);
            }

            public void Disconnect()
            {
                if (this.connectionPoint != null)
                {
                    this.connectionPoint.Unadvise(this.cookie);
                    this.connectionPoint = null;
                }
            }
        }
    }
}
