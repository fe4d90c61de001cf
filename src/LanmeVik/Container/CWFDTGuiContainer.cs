/*
 * Hosts a DTM user interface as a COM-visible ActiveX user control, with a status bar along its
 * bottom edge. The COM registration functions add the registry entries that containers look for in
 * an ActiveX control. Init gets a GUI connector from the DTM, calls its OnInit, registers this
 * control as its informer, and then runs the overridable OnActiveXControlInit hook. Informer
 * callbacks may arrive on any thread, so they are posted to the UI thread and then shown in the
 * status bar panels, with icons loaded from embedded resources.
 */
namespace LanmeVik.Container
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;
	using Jigfdt.Fdt100;
	using CWBASEINTERFACESLib;
	using Microsoft.Win32;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using CWBaseDefinitions;

	/// <summary>
	/// Zusammenfassung für CWFDTGuiContainer.
	/// </summary>
	///
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.GuidAttribute(LanmeVik.General.GeneralConsts.CCONTAINER_CLASSID)]
	[System.Runtime.InteropServices.ProgIdAttribute(LanmeVik.General.GeneralConsts.CCONTAINER_PROGID)]

	public class CWFDTGuiContainer : System.Windows.Forms.UserControl, IDtmActiveXControl, ICWGUIInformer, ICWGUILicense
	{
		#region Comregister

		[ComRegisterFunction]
		static protected void ComRegisterGui(Type t)
		{
			// Format "B" gives the braced form of the GUID, so the path is CLSID\{...} under
			// HKEY_CLASSES_ROOT.
			string subkey = "CLSID\\" + t.GUID.ToString("B");
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(subkey, true))
			{
				// An empty Control subkey is what marks the class as an ActiveX control for
				// containers that list insertable controls.
				key.CreateSubKey("Control").Close();

				using( RegistryKey miscstatus = key.CreateSubKey("MiscStatus") )
					miscstatus.SetValue("", "131457");

				using( RegistryKey typelib = key.CreateSubKey("TypeLib") )
				{
					Guid guid;
					try
					{
						// Needs the type library id to write under TypeLib; the catch falls back
						// to the assembly's own Guid attribute.
						guid = Marshal.GetTypeLibGuidForAssembly(t.Assembly);
					}
					catch (NotImplementedException)
					{
						// Runtimes without type library support: the assembly's Guid attribute is
						// the type library id.
						guid = new Guid(((GuidAttribute)Attribute.GetCustomAttribute(t.Assembly, typeof(GuidAttribute))).Value);
					}
					typelib.SetValue("", guid.ToString("B") );
				}

				using( RegistryKey version = key.CreateSubKey("Version" ))
				{
					Version assemblyVersion = t.Assembly.GetName().Version;
					string versionString = String.Format("{0}.{1}", assemblyVersion.Major, assemblyVersion.Minor);
					if( versionString == "0.0" )
						versionString = "1.0";
					version.SetValue("", versionString);
				}
			}
		}

		[ComUnregisterFunction]
		static protected void ComUnregisterGui(Type t)
		{
			string subkey = "CLSID\\" + t.GUID.ToString("B");
			// Removes the whole CLSID key tree, including the entries COM registration wrote
			// itself, not only the subkeys added above.
			Registry.ClassesRoot.DeleteSubKeyTree(subkey);
		}

		#endregion

		#region private Fields

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// SetStatusPart maps part numbers to these fields: 0 is the connect panel and 1 to 7 are
		/// m_Panel1 to m_Panel7.
		/// </summary>
		private System.Windows.Forms.StatusBar m_StatusBar = null;
		private System.Windows.Forms.StatusBarPanel m_ConnectPanel = null;
		private System.Windows.Forms.StatusBarPanel m_Panel1 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel2 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel3 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel4 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel5 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel6 = null;
		private System.Windows.Forms.StatusBarPanel m_Panel7 = null;

		/// <summary>
		/// Set by Init and passed back to the connector, so that it knows which GUI instance a call
		/// refers to.
		/// </summary>
		private string m_InvokeId = "";
		private string m_FunctionCall = "";
		private IDtm    m_Dtm = null;
		private ICWGUIConnector		m_GuiConnector = null;
		/// <summary>
		/// Sum of the widths of the panels left of panel 6, plus 2 for each: 122+24+122+24+24+24 =
		/// 340. OnResize uses it to stretch panel 6.
		/// </summary>
		private int				   m_Panel6Left = 0;

		private Assembly		m_ResourceAssembly = null;
		protected System.Windows.Forms.Panel PanelContainer;
		#endregion

		#region constructor
		public CWFDTGuiContainer()
		{
			m_StatusBar = new System.Windows.Forms.StatusBar();
			this.PanelContainer = new System.Windows.Forms.Panel();
			this.SuspendLayout();

			//
			// m_StatusBar
			//
			m_StatusBar.Location = new System.Drawing.Point(0, 130);
			m_StatusBar.Name = "StatusBar";
			m_StatusBar.ShowPanels = true;
			m_StatusBar.Size = new System.Drawing.Size(456, 20);
			m_StatusBar.TabIndex = 0;

			m_ConnectPanel = new System.Windows.Forms.StatusBarPanel();
			m_ConnectPanel.Width = 120;
			m_StatusBar.Panels.Add(m_ConnectPanel);
			m_Panel6Left += m_ConnectPanel.Width + 2;

			m_Panel1 = new System.Windows.Forms.StatusBarPanel();
			m_Panel1.Width = 22;
			m_StatusBar.Panels.Add(m_Panel1);
			m_Panel6Left += m_Panel1.Width + 2;

			m_Panel2 = new System.Windows.Forms.StatusBarPanel();
			m_Panel2.Width = 120;
			m_StatusBar.Panels.Add(m_Panel2);
			m_Panel6Left += m_Panel2.Width + 2;

			m_Panel3 = new System.Windows.Forms.StatusBarPanel();
			m_Panel3.Width = 22;
			m_StatusBar.Panels.Add(m_Panel3);
			m_Panel6Left += m_Panel3.Width + 2;
			m_Panel4 = new System.Windows.Forms.StatusBarPanel();
			m_Panel4.Width = 22;
			m_StatusBar.Panels.Add(m_Panel4);
			m_Panel6Left += m_Panel4.Width + 2;
			m_Panel5 = new System.Windows.Forms.StatusBarPanel();
			m_Panel5.Width = 22;
			m_StatusBar.Panels.Add(m_Panel5);
			m_Panel6Left += m_Panel5.Width + 2;
			m_Panel6 = new System.Windows.Forms.StatusBarPanel();
			m_Panel6.Width = 22;
			m_StatusBar.Panels.Add(m_Panel6);
			m_Panel7 = new System.Windows.Forms.StatusBarPanel();
			m_Panel7.Width = 28;
			m_StatusBar.Panels.Add(m_Panel7);

			// 
			// panelContainer
			// 
			this.PanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelContainer.Location = new System.Drawing.Point(0, 0);
			this.PanelContainer.Name = "panelContainer";
			this.PanelContainer.Size = new System.Drawing.Size(456, 130);
			this.PanelContainer.TabIndex = 1;
			// 
			// CWFDTGuiContainer
			// 
			base.Controls.Add(this.PanelContainer);
			// The fill panel is added before the status bar, so the status bar claims its edge
			// first and the panel fills the rest.
			base.Controls.Add(m_StatusBar);
			this.ResumeLayout(false);

            // Sets the control to 456x150, which is the 130-high panel plus the 20-high status
            // bar.
            InitializeComponent();
			// Icons are looked up as manifest resources of the assembly that defines this class.
			m_ResourceAssembly = Assembly.GetAssembly(Type.GetType("LanmeVik.Container.CWFDTGuiContainer"));
		}
		#endregion

		#region accessors/mutators
		public string InvokeId
		{
			get
			{
				return m_InvokeId;
			}
		}

		public ICWGUIConnector GuiConnector
		{
			get
			{
				return m_GuiConnector;
			}
		}
		#endregion

		#region IDtmActiveXControl Members

		/// <summary>
		/// Returns true only if the DTM provides a connector, the connector is not null, OnInit
		/// succeeds and OnActiveXControlInit succeeds. Any failure clears the connector and DTM
		/// references, which also silences the informer callbacks.
		/// </summary>
		bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
		{
			bool bReturn = false;

			if( dtm is ICWGUIConnProvider )
			{
				try
				{
					m_GuiConnector = ((ICWGUIConnProvider)dtm).GetGuiConnector();
					if( m_GuiConnector != null )
					{
						// Stored before OnInit and the hook, so that an override of
						// OnActiveXControlInit can already read InvokeId and GuiConnector.
						m_InvokeId      = invokeId;
						m_FunctionCall  = functionCall;
						m_Dtm           = dtm;

						bReturn = m_GuiConnector.OnInit(invokeId, functionCall);
						if( bReturn )
						{
							// Only connectors that implement ICWGUIConnector2 receive this control
							// as informer; with other connectors the status bar is never updated.
							ICWGUIConnector2 iGuiC2 = m_GuiConnector as ICWGUIConnector2;		
							if( iGuiC2 != null )
								iGuiC2.SetGuiInformer(invokeId, this);
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("IDtmActiveXControl.Init failed: GuiConnector.OnInit failed");
							m_Dtm = null;
							m_GuiConnector = null;
						}
					}
					
					if( bReturn)
					{
						bReturn = OnActiveXControlInit();
						if( !bReturn )
						{
							m_Dtm = null;
							m_GuiConnector = null;
						}
					}
				}
				catch(Exception ex1)
				{
					m_Dtm = null;
					m_GuiConnector = null;
					bReturn = false;
					System.Windows.Forms.MessageBox.Show("IDtmActiveXControl.Init failed: " + ex1.Message);
				}
			}
			return bReturn;
		}

		/// <summary>
		/// Returns false when Init never succeeded. The references are dropped after the connector
		/// is told, so callbacks that are still queued find m_GuiConnector null and do nothing.
		/// </summary>
		bool IDtmActiveXControl.PrepareToRelease()
		{
			bool bReturn = false;
			try
			{
				if( m_GuiConnector != null )
				{
					bReturn = m_GuiConnector.OnPrepareToRelease(m_InvokeId);
					m_GuiConnector = null;
					m_Dtm = null;
				}
			}
			catch(Exception ex1)
			{
				m_Dtm = null;
				m_GuiConnector = null;
				bReturn = false;
				System.Windows.Forms.MessageBox.Show("IDtmActiveXControl.PrepareToRelease failed: " + ex1.Message);
			}

			return bReturn;
		}

		#endregion

		#region ICWGUIInformer

		void ICWGUIInformer.SetCustomLock(byte colBGRed, byte colBGGreen, byte colBGBlue, string bstrImagePath, bool bTransparent)
		{
		}

		private delegate void DelegateSetStatusPart(int iPart, int idIcon, string bstrText);
		/// <summary>
		/// Runs on the UI thread. A part outside 0 to 7 is ignored. For example, idIcon 5 loads
		/// resource "LanmeVik.Resources.ICON_5.ico". Exceptions are swallowed, so a bad update
		/// never reaches the caller.
		/// </summary>
		private void DoSetStatusPart(int iPart, int idIcon, string bstrText)
		{
			// Checked again because the call was queued and the control may have been disposed or
			// released since.
			if( !this.IsDisposed && m_GuiConnector != null )
			{
				try
				{
					StatusBarPanel panel = null;
					switch(iPart)
					{
						case 0:	panel = m_ConnectPanel; break;
						case 1:	panel = m_Panel1; break;
						case 2:	panel = m_Panel2; break;
						case 3:	panel = m_Panel3; break;
						case 4:	panel = m_Panel4; break;
						case 5:	panel = m_Panel5; break;
						case 6:	panel = m_Panel6; break;
						case 7:	panel = m_Panel7; break;
					}
					if( panel != null )
					{
						SetPanel(panel, bstrText, "ICON_"+ idIcon.ToString() + ".ico");
					}
				}
				catch(Exception) {}
			}
		}

		void ICWGUIInformer.SetStatusPart(int iPart, int idIcon, string bstrText)
		{
			if( !this.IsDisposed && m_GuiConnector != null )
			{
				DelegateSetStatusPart meth = new DelegateSetStatusPart(DoSetStatusPart);
				// BeginInvoke returns without waiting, so the caller's thread is never blocked by
				// UI work.
				this.BeginInvoke(meth, new object[] { iPart, idIcon, bstrText } );
			}
		}

		void ICWGUIInformer.SetCustomStatusPart(int iPart, string bstrIconPath, string bstrText, int nWidth)
		{
		}
		
		private delegate void DelegateOnStateChanged(int iState);
		private void DoOnStateChanged(int iState)
		{
			if( !this.IsDisposed && m_GuiConnector != null )
			{
				try
				{
					switch(iState)
					{
						// Connecting and checking device share the same icon; only the text tells
						// them apart.
						case (int)FDT_STATE.DS_CONNECTING:
							SetPanel(m_ConnectPanel, "Connecting...", "connect.ico");
							break;
						case (int)FDT_STATE.DS_CONNECTED:
							SetPanel(m_ConnectPanel, "Connected", "connected.ico");
							break;
						case (int)FDT_STATE.DS_DISCONNECTING:
							SetPanel(m_ConnectPanel, "Disconnecting...", "end_connection.ico");
							break;
						case (int)FDT_STATE.DS_CHECKING_DEVICE:
							SetPanel(m_ConnectPanel, "Checking device...", "connect.ico");
							break;
						default:
							// Every state other than connecting, connected, disconnecting and
							// checking device counts as disconnected and also clears panel 1.
							SetPanel(m_ConnectPanel, "No connection", "no_connection.ico");
							SetPanel(m_Panel1, "", "");
							break;
					}
				}
				catch(Exception) {}
			}
		}

		/// <summary>
		/// Posted to the UI thread in the same way as SetStatusPart, for the same reason.
		/// </summary>
		void ICWGUIInformer.OnStateChanged(int iState)
		{
			if( !this.IsDisposed && m_GuiConnector != null )
			{
				DelegateOnStateChanged meth = new DelegateOnStateChanged(DoOnStateChanged);
				this.BeginInvoke(meth, new object[] { iState } );
			}
		}

		void ICWGUIInformer.SetLock(bool bLock)
		{
		}

		#endregion

		#region ICWGUILicense Members

		void ICWGUILicense.SetLicenseStatus(bool bShowStatus, int iStatusHeight, bool bUseExternBitmap, string bstrImagePath, int iTextXPos, string bstrText, int colFGRed, int colFGGreen, int colFGBlue, int colBGRed, int colBGGreen, int colBGBlue, string strFontName, int iFontHeight, bool bBold, bool bItalic)
		{	
		}

		#endregion

		#region private operations

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CWFDTGuiContainer
			// 
			this.Name = "CWFDTGuiContainer";
			this.Size = new System.Drawing.Size(456, 150);
			this.ResumeLayout(false);

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			if( m_Panel6 != null )
			{
				try
				{
					// Panel 6 takes the remaining width minus 30 for the 28-wide last panel. For
					// example, Width 456 gives 456 - 340 - 30 = 86.
					if( (Width - m_Panel6Left) > 0 )
					{
						m_Panel6.Width = Width - m_Panel6Left - 30;
					}
				}
				catch( Exception) {}
			}
		}

		/// <summary>
		/// Text is always replaced. The icon becomes the named resource, or null if the name is
		/// empty or no such resource exists.
		/// </summary>
		private void SetPanel( StatusBarPanel panel, string text, string iconname)
		{
			Icon icon = null;
			Icon previous = panel.Icon;
			panel.Text = text;

			// An empty icon name clears the panel icon; a missing resource also leaves the icon
			// null. The icon replaced is released.
			if( m_ResourceAssembly != null && iconname != "" )
			{
				using( Stream iconstream = m_ResourceAssembly.GetManifestResourceStream("LanmeVik.Resources." + iconname) )
				{
					if( iconstream != null )
					{
						icon = new Icon(iconstream);
					}
				}
			}
			panel.Icon = icon;
			if( previous != null ) previous.Dispose();
		}

		#endregion

		#region public/protected operations
		/// <summary>
		/// Override point for derived controls. Returning false makes Init fail and drop its
		/// references.
		/// </summary>
		protected virtual bool OnActiveXControlInit()
		{
			return true;
		}
		#endregion

		/// <summary>
		/// Hides UserControl.Controls, so code using this type adds children to the fill panel
		/// above the status bar. The constructor uses base.Controls to reach the control's own
		/// collection.
		/// </summary>
		public ControlCollection Controls 
		{
			get { return PanelContainer.Controls;}
		}
	}
}
