/*
 * Declares managed COM interop types for a remote display ActiveX control, so .NET code can create
 * it and call its two start methods. The coclass is created through its COM class ID. The runtime
 * forwards each call on it or its interfaces to the COM object, marshaling the address string as a
 * BSTR and the other arguments as 16- or 32-bit integers. The event interfaces declare no members,
 * so no events reach .NET code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RemoteDisplayToolLib {
	#region Classes

	/// <summary>
	/// Sink for the event interface; with no class interface it exposes only that interface to COM.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRemoteDisplayActiveXEvents_SinkHelper : _IRemoteDisplayActiveXEvents {
		/// <summary>
		/// Cookie for this sink's event connection, readable and writable from outside the class.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _IRemoteDisplayActiveXEvents_SinkHelper() {
			this.m_dwCookie = 0;
		}
	}

	#endregion

	#region Interfaces

	/// <summary>
	/// Summary description for IRemoteDisplayActiveX.
	/// </summary>
	[Guid("52D51251-CA7D-4603-8561-9CCDF9DCAB2F")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IRemoteDisplayActiveX {

		/// <summary>
		/// Callers that bind late reach this method by DispId 1, so the ID must match the class's
		/// declaration; the runtime supplies the body.
		/// </summary>
		[DispId(1)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Start([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] short sRecType, [In] short sWebUserID);
		
		/// <summary>
		/// Takes the same arguments as Start plus a 32-bit Securebit, dispatched under ID 2.
		/// </summary>
		[DispId(2)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Start_GR([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] short sRecType, [In] short sWebUserID, [In] int Securebit);
	}

	/// <summary>
	/// The control's source (event) interface; no file handles an event, so it has no members.
	/// </summary>
	[Guid("DE5FF210-263E-42EB-95D3-8DBCEC99C17F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _IRemoteDisplayActiveXEvents {
	}

	/// <summary>
	/// The event interface that the event provider implements and the coclass exposes.
	/// </summary>
	[ComEventInterface(typeof(_IRemoteDisplayActiveXEvents), typeof(_IRemoteDisplayActiveXEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IRemoteDisplayActiveXEvents_Event {
	}

	/// <summary>
	/// The coclass interface: IRemoteDisplayActiveX plus the event interface.
	/// </summary>
	[Guid("52D51251-CA7D-4603-8561-9CCDF9DCAB2F")]
	[CoClass(typeof(RemoteDisplayActiveXClass))]
	[ComImport]
	public interface RemoteDisplayActiveX : IRemoteDisplayActiveX, _IRemoteDisplayActiveXEvents_Event {
	}

	#endregion
	
	#region CoClasses

	/// <summary>
	/// RemoteDisplayActiveX Class
	/// </summary>
	[Guid("2799D703-3265-41BC-A9D8-745C7DFB377E")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("RemoteDisplayToolLib._IRemoteDisplayActiveXEvents\0\0")]
	[ComImport]
	public class RemoteDisplayActiveXClass : IRemoteDisplayActiveX, RemoteDisplayActiveX, _IRemoteDisplayActiveXEvents_Event {

		/// <summary>
		/// The bodies are extern and supplied by the runtime, which forwards each call to the COM
		/// object, so signatures and DispIds must stay identical to the interface's.
		/// </summary>
		[DispId(1)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Start([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] short sRecType, [In] short sWebUserID);

		[DispId(2)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Start_GR([In, MarshalAs(UnmanagedType.BStr)] string IPAdd, [In] short sRecType, [In] short sWebUserID, [In] int Securebit);
	}

	#endregion
}
