// Stand-in for the CoolBar COM control, which needs Windows and its COM runtime. It serves the
// __CoolBar connection point to ComCtl3's event provider, calls every advised sink when an event is
// raised, and starts an OLE drag. Nothing is drawn.
namespace ComCtl3.Stubs
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using VBRUN;

	public sealed class CoolBarControl : IConnectionPointContainer, __CoolBar, _CoolBar
	{
		private const int S_OK = 0;
		private const int E_NOTIMPL = unchecked((int)0x80004001);
		private const int E_NOINTERFACE = unchecked((int)0x80004002);
		private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

		private delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr ppv);
		private delegate int RefCountMethod(IntPtr self);
		private delegate int GetConnectionInterfaceMethod(IntPtr self, out Guid iid);
		private delegate int GetPointerMethod(IntPtr self, out IntPtr pp);
		private delegate int AdviseMethod(IntPtr self, IntPtr sink, out int cookie);
		private delegate int UnadviseMethod(IntPtr self, int cookie);

		// The connection point is a real COM object, since the provider releases it with
		// Marshal.ReleaseComObject: a block of [vtable, handle of this control, reference count]
		// whose vtable holds IUnknown's and then IConnectionPoint's methods.
		private static readonly Delegate[] s_methods =
		{
			(QueryInterfaceMethod)QueryInterface,
			(RefCountMethod)AddRef,
			(RefCountMethod)Release,
			(GetConnectionInterfaceMethod)GetConnectionInterface,
			(GetPointerMethod)GetConnectionPointContainer,
			(AdviseMethod)Advise,
			(UnadviseMethod)Unadvise,
			(GetPointerMethod)EnumConnections,
		};
		private static readonly IntPtr s_vtable = MakeVtable();
		private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		private readonly Dictionary<int, __CoolBar> sinks = new Dictionary<int, __CoolBar>();
		private int lastCookie;

		/// <summary>Sinks advised and not yet unadvised.</summary>
		public int AdvisedSinks => this.sinks.Count;

		/// <summary>Connection points handed out and not yet released.</summary>
		public int OpenConnectionPoints { get; private set; }

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(__CoolBar).GUID)
			{
				throw new COMException("The control has no such event interface.", CONNECT_E_NOCONNECTION);
			}
			IntPtr self = Marshal.AllocHGlobal(3 * IntPtr.Size);
			Marshal.WriteIntPtr(self, s_vtable);
			Marshal.WriteIntPtr(self, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(this)));
			Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)1);
			this.OpenConnectionPoints++;
			ppCP = (IConnectionPoint)Marshal.GetObjectForIUnknown(self);
			Marshal.Release(self);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		private static IntPtr MakeVtable()
		{
			IntPtr vtable = Marshal.AllocHGlobal(s_methods.Length * IntPtr.Size);
			for (int i = 0; i < s_methods.Length; i++)
			{
				Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(s_methods[i]));
			}
			return vtable;
		}

		private static CoolBarControl Owner(IntPtr self)
		{
			return (CoolBarControl)GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size)).Target;
		}

		private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
		{
			ppv = IntPtr.Zero;
			if (iid != IID_IUnknown && iid != typeof(IConnectionPoint).GUID)
			{
				return E_NOINTERFACE;
			}
			AddRef(self);
			ppv = self;
			return S_OK;
		}

		private static int AddRef(IntPtr self)
		{
			int count = (int)Marshal.ReadIntPtr(self, 2 * IntPtr.Size) + 1;
			Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)count);
			return count;
		}

		private static int Release(IntPtr self)
		{
			int count = (int)Marshal.ReadIntPtr(self, 2 * IntPtr.Size) - 1;
			Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)count);
			if (count == 0)
			{
				GCHandle handle = GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size));
				((CoolBarControl)handle.Target).OpenConnectionPoints--;
				handle.Free();
				Marshal.FreeHGlobal(self);
			}
			return count;
		}

		private static int GetConnectionInterface(IntPtr self, out Guid iid)
		{
			iid = typeof(__CoolBar).GUID;
			return S_OK;
		}

		private static int GetConnectionPointContainer(IntPtr self, out IntPtr ppCPC)
		{
			ppCPC = Marshal.GetComInterfaceForObject(Owner(self), typeof(IConnectionPointContainer));
			return S_OK;
		}

		private static int Advise(IntPtr self, IntPtr sink, out int cookie)
		{
			CoolBarControl owner = Owner(self);
			cookie = ++owner.lastCookie;
			owner.sinks.Add(cookie, (__CoolBar)Marshal.GetObjectForIUnknown(sink));
			return S_OK;
		}

		private static int Unadvise(IntPtr self, int cookie)
		{
			return Owner(self).sinks.Remove(cookie) ? S_OK : CONNECT_E_NOCONNECTION;
		}

		private static int EnumConnections(IntPtr self, out IntPtr ppEnum)
		{
			ppEnum = IntPtr.Zero;
			return E_NOTIMPL;
		}

		private List<__CoolBar> Sinks()
		{
			return new List<__CoolBar>(this.sinks.Values);
		}

		public void MouseMove(short button, short shift, float x, float y)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.MouseMove(button, shift, x, y);
		}

		public void MouseDown(short button, short shift, float x, float y)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.MouseDown(button, shift, x, y);
		}

		public void Click()
		{
			foreach (__CoolBar sink in this.Sinks()) sink.Click();
		}

		public void DblClick()
		{
			foreach (__CoolBar sink in this.Sinks()) sink.DblClick();
		}

		public void MouseUp(short button, short shift, float x, float y)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.MouseUp(button, shift, x, y);
		}

		public void OLECompleteDrag(ref int effect)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLECompleteDrag(ref effect);
		}

		public void OLEDragDrop(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLEDragDrop(ref data, ref effect, ref button, ref shift, ref x, ref y);
		}

		public void OLEDragOver(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y, ref short state)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLEDragOver(ref data, ref effect, ref button, ref shift, ref x, ref y, ref state);
		}

		public void OLEGiveFeedback(ref int effect, ref bool defaultCursors)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLEGiveFeedback(ref effect, ref defaultCursors);
		}

		public void OLESetData(ref DataObject data, ref short dataFormat)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLESetData(ref data, ref dataFormat);
		}

		public void OLEStartDrag(ref DataObject data, ref int allowedEffects)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.OLEStartDrag(ref data, ref allowedEffects);
		}

		public void Resize()
		{
			foreach (__CoolBar sink in this.Sinks()) sink.Resize();
		}

		public void HeightChanged(float newHeight)
		{
			foreach (__CoolBar sink in this.Sinks()) sink.HeightChanged(newHeight);
		}

		/// <summary>
		/// Starts a drag with no data and no effect allowed; the OLEStartDrag handlers fill in both,
		/// and the drag completes with the effects they allowed, as no drop target is here.
		/// </summary>
		public void OLEDrag()
		{
			DataObject data = null;
			int effect = 0;
			this.OLEStartDrag(ref data, ref effect);
			this.OLECompleteDrag(ref effect);
		}

		/// <summary>
		/// Refresh does nothing in this stub, whereas the real control repaints itself.
		/// </summary>
		public void Refresh()
		{
		}

		/// <summary>
		/// AboutBox shows nothing in this stub, whereas the real control displays its About dialog.
		/// </summary>
		public void AboutBox()
		{
		}
	}
}
