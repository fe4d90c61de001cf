using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// Base class for all user controls. This class implements the base for the 
	/// communications between debug and the control.
	/// </summary>
	[ComVisible(false)]
	public class BaseControl : System.Windows.Forms.UserControl, IBaseVariableManager
	{

		#region Delegates,Events,Structures and Variables

		#region Delegates
		public delegate void OnLabelUpdateDelegate(string variablename, string label);
		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, 
			object newValue);
		#endregion
		#region Structures
		private const int CBORDERWIDTH	= 1;
		private struct WinAPI_RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		private struct WinAPI_NCCALCSIZE_PARAMS
		{
			public WinAPI_RECT rgrc0;
			public WinAPI_RECT rgrc1;
			public WinAPI_RECT rgrc2;
			public IntPtr	   lppos;
		}
		private struct WinAPI_SWP
		{
			public const int SWP_NOSIZE = 1;
			public const int SWP_NOMOVE = 2;
			public const int SWP_NOZORDER = 4;
			public const int SWP_NOREDRAW = 8;
			public const int SWP_NOACTIVATE = 16;
			/// <summary>
			/// SWP_DRAWFRAME is the same bit as SWP_FRAMECHANGED, and SWP_NOREPOSITION is the same
			/// bit as SWP_NOOWNERZORDER.
			/// </summary>
			public const int SWP_FRAMECHANGED = 32;  /* The frame changed: send WM_NCCALCSIZE */
			public const int SWP_DRAWFRAME = 32;
			public const int SWP_SHOWWINDOW = 64;
			public const int SWP_HIDEWINDOW = 128;
			public const int SWP_NOCOPYBITS = 256;
			public const int SWP_NOOWNERZORDER    = 512;  /* Don't do owner Z ordering */
			public const int SWP_NOREPOSITION     = 512;
			public const int SWP_NOSENDCHANGING   = 1024;  /* Don't send WM_WINDOWPOSCHANGING */
		}
		#endregion
		#region Variables
		private System.ComponentModel.IContainer components;

		private System.Collections.ArrayList m_SDKComponentList = new System.Collections.ArrayList();
		private System.Collections.ArrayList m_SDKComponentObserverList = new System.Collections.ArrayList();
		
		// Reference to the object which manages the SDK Components 
        private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
    
		// Reference to the object which manages communication for the display (undo/write)
		private IBaseDisplayManager m_DisplayManager = null;

		private bool m_ShowBorder = false;
		
		private LanmeVik.Classes.ObserverCallbackHelper	m_ObserverCallbackHelper = null;

		#endregion
		#endregion
		#region Constructor - Destructor
		public BaseControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Only label-module updates are routed; no value-update callback is given.
			m_ObserverCallbackHelper = new LanmeVik.Classes.ObserverCallbackHelper(null,
																  new Classes.OnLabelObserverUpdateDelegate(this.OnLabelObserverUpdate));

		}

		public BaseControl(bool showborder) :this()
		{
			m_ShowBorder = showborder;
		}

		/// <summary>
		/// The references are dropped even when called from the finalizer. The helper and container
		/// are disposed only on an explicit Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose( );
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			m_ObserverCallbackHelper = null;
			m_SDKComponentList = null;
			m_SDKComponentObserverList = null;
			m_ComponentManager = null;
			m_DisplayManager = null;
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Name = "BaseControl";
		}
		#endregion

		#region WinAPI

		[DllImport("User32.dll", EntryPoint = "GetWindowDC")]
		private static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("User32.dll", EntryPoint = "ReleaseDC")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		/// <summary>
		/// Scroll messages repaint the whole client area without its children; the default handling
		/// still runs afterwards through base.WndProc.
		/// </summary>
		protected override void WndProc( ref Message m)
		{
			switch (m.Msg)
			{
				case 0x114:	//WM_HSCROLL
				case 0x115: //WM_VSCROLL
				{
					Invalidate( false);
					break;
				}
				// Shrinking rgrc0 by CBORDERWIDTH on each side reserves a one-pixel frame for
				// WM_NCPAINT to draw into. For example, a 100x40 window gets a 98x38 client area.
				// With no border the rectangle is written back unchanged.
				case 0x83: //WM_NCCALCSIZE 
				{
					if (m.WParam == IntPtr.Zero)	//lParam points to a single RECT (BOOL = false)
					{
						WinAPI_RECT rect = (WinAPI_RECT)Marshal.PtrToStructure(m.LParam, typeof(WinAPI_RECT));
						if (m_ShowBorder)
						{
							rect.Top += CBORDERWIDTH;
							rect.Bottom -= CBORDERWIDTH;
							rect.Left += CBORDERWIDTH;
							rect.Right -= CBORDERWIDTH;
						}
				
						Marshal.StructureToPtr(rect, m.LParam, false);

					}
					else if (m.WParam == new IntPtr(1))	//rgrc0 contains WINDOW coordinates (BOOL = true)
					{
						WinAPI_NCCALCSIZE_PARAMS nccalc_params = (WinAPI_NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam, typeof(WinAPI_NCCALCSIZE_PARAMS));
						if (m_ShowBorder)
						{
							nccalc_params.rgrc0.Top += CBORDERWIDTH;
							nccalc_params.rgrc0.Bottom -= CBORDERWIDTH;
							nccalc_params.rgrc0.Left += CBORDERWIDTH;
							nccalc_params.rgrc0.Right -= CBORDERWIDTH;
						}

						Marshal.StructureToPtr(nccalc_params, m.LParam, false);
					}
				}
					break;
				// GetWindowDC covers the whole window, including the reserved frame. The Graphics
				// must be disposed before ReleaseDC frees the DC it was built on.
				case 0x85: //WM_NCPAINT - Called when Windows thinks window frame needs repainting
				{
					// Where user32 lacks GetWindowDC (mono), the frame is not drawn.
					try
					{
						System.IntPtr hDC =  GetWindowDC( m.HWnd );
						Graphics graphic = System.Drawing.Graphics.FromHdc( hDC);
						PaintNonClientArea( graphic);
						graphic.Dispose();
						ReleaseDC(m.HWnd, hDC);
					}
					catch (EntryPointNotFoundException)
					{
					}
					catch (DllNotFoundException)
					{
					}
					break;
				}
				case 0x84:		// WM_NCHITTEST
				{
					break;
				}
				default:
					break;
			}
			base.WndProc( ref m);
		}

		/// <summary>
		/// SWP_FRAMECHANGED makes Windows send WM_NCCALCSIZE and repaint the frame again. The
		/// NOMOVE/NOSIZE/NOZORDER/NOACTIVATE flags make it ignore the zero position and size
		/// arguments, so nothing moves. Only a control with a border has a frame to repaint.
		/// </summary>
		protected override void  OnResize(System.EventArgs e)
		{
			// Force the non-client paint message
			if (m_ShowBorder)
				SetWindowPos( this.Handle, IntPtr.Zero, 0, 0, 0, 0, (uint)(WinAPI_SWP.SWP_FRAMECHANGED | WinAPI_SWP.SWP_NOMOVE | WinAPI_SWP.SWP_NOSIZE | WinAPI_SWP.SWP_NOZORDER | WinAPI_SWP.SWP_NOACTIVATE));
			base.OnResize( e);
		}

		/// <summary>
		/// The origin is the window corner, not the client corner. DrawRectangle with a one-pixel
		/// pen covers width+1 by height+1 pixels, so Width-1 keeps the right and bottom edges
		/// visible. For example, Width 100 draws columns 0 through 99.
		/// </summary>
		private void PaintNonClientArea( System.Drawing.Graphics graphic)
		{
			if (m_ShowBorder && (this.Width > 1) && (this.Height > 1) )
			{
				Pen pen = new Pen( System.Drawing.Color.Black, 1);
				graphic.DrawRectangle( pen, 0, 0, this.Width - 1, this.Height - 1);
				pen.Dispose();
			}
		}
		#endregion

		#region Methods

		// Writes a value to the target
		public bool WriteVariable( SDKTYPELIBLib.enumSDKAccessType accesstype,
								   string displayname, 
								   string variablename, 
								   object newvalue)
		{
			bool written = false;
			// Returns false when no writer is found from the parent chain.
			IBaseVariableWriter writer = CToolFunctions.GetVariableWriter( this.Parent);
			if (writer != null)
			{
				written = writer.WriteVariable(accesstype, displayname, variablename, newvalue);
			}
			return written;
		}

		/// <summary>
		/// Only the flag is stored. The frame is recalculated when WM_NCCALCSIZE is next sent, for
		/// example on resize.
		/// </summary>
		public void SetBorderVisible(bool visible)
		{
			m_ShowBorder = visible;
		}

		/// <summary>
		/// The observer is always kept in the list. It is registered at once only if a component
		/// manager already exists; otherwise InitializeControl registers it later. Only the caption
		/// is observed, in the GLOBAL scope.
		/// </summary>
		public void AddSDKLabelObserver(string varname, OnLabelUpdateDelegate dlgtfunc)
		{
			SDKComponentObserverDesc sdkLabelObservDesc = new SDKComponentObserverDesc(varname, dlgtfunc);
			m_SDKComponentObserverList.Add(sdkLabelObservDesc);

			//
			// Add the component to the SDK
			//
			if (m_ComponentManager != null)
			{
				m_ComponentManager.AddComponent( sdkLabelObservDesc.VariableName,
					new CWGenericSDKModule.CWLabelModuleObserver(
					SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ,
					"GLOBAL",
					sdkLabelObservDesc.VariableName,
					m_ObserverCallbackHelper,
					sdkLabelObservDesc.Id,
					new CWGenericSDKModule.enumLabelModuleObserverType[1] {CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverName}));
			}
		}

		/// <summary>
		/// When one of the two controls is null, this fills the missing half of the first entry
		/// with the same name. The value slot is tried before the label slot, and only one slot is
		/// filled per call. If both controls are given, or no free slot matches, a new entry is
		/// appended. With both null, an entry with no controls is added.
		/// </summary>
		public void AddSDKComponent( string varname, 
									 Control valuectrl, 
									 Control labelctrl)
		{
			bool found = false;

			//
			// Check to see whether there already is a component with this name
			//
			if (valuectrl == null || labelctrl == null)
			{
				foreach (SDKComponentDesc sdkCompDesc in m_SDKComponentList)
				{
					if (sdkCompDesc.VariableName == varname)
					{
						if (valuectrl != null && sdkCompDesc.ValueControl == null)
						{
							sdkCompDesc.ValueControl = valuectrl;
							found = true;
						}
						if (!found && labelctrl != null && sdkCompDesc.LabelControl == null)
						{
							sdkCompDesc.LabelControl = labelctrl;
							found = true;
						}
						if (found)
							break;
					}
				}
			}

			if (!found)
			{
				m_SDKComponentList.Add( new SDKComponentDesc( varname, valuectrl, labelctrl));
			}
		}

		public void AddSDKValueComponent( string varname,
										  Control ctrl)
		{
			AddSDKComponent( varname, ctrl, null);
		}

		public void AddSDKLabelComponent(string varname,
			                             Control ctrl)
		{
			AddSDKComponent( varname, null, ctrl);
		}

		/// <summary>
		/// Requires m_ComponentManager to be set; it is called only after InitializeControl assigns
		/// it.
		/// </summary>
		private void AddToComponentManager( SDKComponentDesc sdkcompdesc)
		{
			m_ComponentManager.AddComponent(sdkcompdesc.VariableName,
				                            new CWGenericSDKModule.CWControlObserver(
				                            SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ,
				                            sdkcompdesc.VariableName,
				                            sdkcompdesc.LabelControl,
				                            true,
				                            true,
				                            sdkcompdesc.ValueControl,
											true,
											true));
		}

		// Recurse through child controls to find controls which implement SDK methods
		// and call them
		private void InitControls( Control ctrlcontainer,
								   IBaseVariableWriter variablewriter)
		{
			// Recursion continues below group boxes, tab pages and other controls, so nested
			// managers are reached too; not below a BaseControl that initialised its own children.
			foreach( Control childctrl in ctrlcontainer.Controls)
			{
				if (childctrl is IBaseVariableManager)
				{
					((IBaseVariableManager)childctrl).InitializeControl(m_ComponentManager, m_DisplayManager, variablewriter);
				}
				
				if (!HasInitialisedChildren(childctrl))
					InitControls(childctrl, variablewriter);
			}
		}

		#endregion

		#region Properties
		public IBaseDisplayManager DisplayManager
		{
			get
			{
				return m_DisplayManager;
			}
		}
		
		public bool  ShowBorder
		{
			get
			{
				return m_ShowBorder;
			}
		}
		public CWGenericSDKModule.IXPComponentManager ComponentManager
		{
			get
			{
				return m_ComponentManager;
			}
		}

		#endregion

		#region Eventhandler

		private void DoOnUpdateLabelModule( System.Int32 iVariable, 
											CWGenericSDKModule.enumLabelModuleObserverType enObserver, 
											object newValue)
		{
			foreach (SDKComponentObserverDesc sdkLabelObserverDesc in m_SDKComponentObserverList)
			{
				if ((iVariable == sdkLabelObserverDesc.Id) && (sdkLabelObserverDesc.LabelObserverDlgt != null))
				{
					// Delegate.BeginInvoke runs the handler asynchronously on a thread-pool
					// thread, so handlers must marshal to the UI thread themselves. Every observer
					// whose Id matches is called. The cast throws if newValue is not a string.
					sdkLabelObserverDesc.LabelObserverDlgt.BeginInvoke(sdkLabelObserverDesc.VariableName, 
															   (string )newValue, 
														        null, 
														        null);
				}
			}
		}

		private void OnLabelObserverUpdate( Int32 iVariable, 
											CWGenericSDKModule.enumLabelModuleObserverType enObserver, 
											object newValue)
		{
			// Late callbacks after disposal are dropped. Callbacks from other threads are queued
			// to the UI thread so the observer list is read there.
			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{    
					DoOnUpdateLabelModuleDelegate dlgt = new DoOnUpdateLabelModuleDelegate( this.DoOnUpdateLabelModule);
					BeginInvoke(dlgt, new object[] {iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdateLabelModule( iVariable, enObserver, newValue);
				}
			}
		}

		#endregion
		#region IBaseControlManager Member
		void IBaseVariableManager.OnConnectionStatusChange( SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{
			OnConnectionStatusChange( iStatus);
		}
		protected virtual void OnConnectionStatusChange( SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{
		}
		void IBaseVariableManager.InitializeControl( CWGenericSDKModule.IXPComponentManager componentmanager, 
													 IBaseDisplayManager displaymanager, 
													 IBaseVariableWriter variablewriter)
		{
			// The managers are stored first because AddToComponentManager and the child controls
			// use them. OnInitialised runs last, so derived classes see every component already
			// registered.
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			//Add SDK components to the component manager
			foreach(SDKComponentDesc sdkCompDesc in m_SDKComponentList)
			{
				AddToComponentManager( sdkCompDesc);
			}

			// Add SDK Label Observer components to the component manager
			foreach (SDKComponentObserverDesc sdkLabelObserverDesc in m_SDKComponentObserverList)
			{
				// Add the component to the SDK
				//
				m_ComponentManager.AddComponent( sdkLabelObserverDesc.VariableName,
					new CWGenericSDKModule.CWLabelModuleObserver(
					SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ,
					"GLOBAL",
					sdkLabelObserverDesc.VariableName,
					m_ObserverCallbackHelper,
					sdkLabelObserverDesc.Id,
					new CWGenericSDKModule.enumLabelModuleObserverType[1] {CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverName}));
			}

			// Recurse to the child components (Groupboxes, tabs ...)
			InitControls( this, variablewriter);

			OnInitialised();	// Let inherited controls know they have been initialised
		}


		protected virtual void OnInitialised()
		{
		}

		/// <summary>
		/// True when ctrl is a BaseControl whose own InitializeControl has run, which initialises
		/// its children too; a subclass that implements InitializeControl itself leaves them to its
		/// container.
		/// </summary>
		internal static bool HasInitialisedChildren(Control ctrl)
		{
			return ctrl is BaseControl && ((BaseControl)ctrl).m_DisplayManager != null;
		}

		void LanmeVik.IBaseVariableManager.Lock()
		{
			// Unlike InitControls, only direct children are locked or unlocked.
			foreach (Control childCtrl in this.Controls)
			{
				if (childCtrl is IBaseVariableManager)
				{
					((IBaseVariableManager)childCtrl).Lock();
				}
			}
		}

		void LanmeVik.IBaseVariableManager.Unlock()
		{
			foreach (Control childCtrl in this.Controls)
			{
				if (childCtrl is IBaseVariableManager)
				{
					((IBaseVariableManager)childCtrl).Unlock();
				}
			}
		}

		#endregion

		public virtual bool IsSizeable()
		{
			return true;
		}
	}
}
