using System;
using System.Windows.Forms;
using SDK = SDKTYPELIBLib;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// The BaseContainerControl to be used as base for
	/// other user controls.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BaseContainerControl : CWGenericSDKModule.CWBaseSDKControl, IBaseDisplayManager, IBaseVariableWriter
	{

		#region Component Designer generated code
		private System.Windows.Forms.ToolTip BaseToolTip;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BaseToolTip = new System.Windows.Forms.ToolTip(this.components);
		    this.Name = "BaseContainerControl";
		    this.Size = new System.Drawing.Size(524, 396);
		}
		#endregion

		public static void ComRegisterGui(Type t)
		{
					// The class id key is written in braces form, for example "{xxxxxxxx-...}".
					// The key must already exist under HKCR, which standard COM registration
					// creates before this runs.
					string regkey = @"CLSID\" + t.GUID.ToString("B");
					using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(regkey, true))
					{
						using (Microsoft.Win32.RegistryKey subkey = key.CreateSubKey("Control"))
						{
						}
						using (Microsoft.Win32.RegistryKey subkey = key.CreateSubKey("MiscStatus"))
						{
							subkey.SetValue("", "131457" );
						}
						using (Microsoft.Win32.RegistryKey subkey = key.CreateSubKey("TypeLib"))
						{
							Guid libid = System.Runtime.InteropServices.Marshal.GetTypeLibGuidForAssembly(t.Assembly);
							subkey.SetValue("", libid.ToString("B"));
						}
						using (Microsoft.Win32.RegistryKey subkey = key.CreateSubKey("Version"))
						{
							Version ver = t.Assembly.GetName().Version;
							string verstr = String.Format("{0}.{1}", ver.Major, ver.Minor);
							// An assembly version of 0.0 is registered as "1.0", so the Version
							// subkey never holds 0.0.
							if (verstr == "0.0") verstr = "1.0";
							subkey.SetValue("", verstr);
						}						
		}
		}

		public static void ComUnregisterGui(Type t)
		{
			string regkey = @"CLSID\" + t.GUID.ToString("B");
			// Deletes the whole CLSID key tree, including the Control, MiscStatus, TypeLib and
			// Version subkeys written at registration.
			Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(regkey);
		}

		private System.ComponentModel.Container components = null;
        
        #region Private Fields
        /// <summary>
		/// The active display
		/// </summary>
		private string m_ActiveDisplay = "";
		/// <summary>
		/// The name of the write menu
		/// </summary>
		private string m_WriteMenuName = "";
		private bool m_WriteMenuNameSet = false;
		/// <summary>
		/// Indicates if the immanent display-handling should be used
		/// </summary>
		private bool m_HandleDisplays = true;
		/// <summary>
		/// The access type to use for display and write access
		/// </summary>
		private SDK.enumSDKAccessType m_AccessType = SDK.enumSDKAccessType.SDKAT_READ;
		/// <summary>
		/// The misterious instance of the job manager
		/// </summary>
		private CodeWrights.JobManager.clsJobManager m_JobManager = null;
		/// <summary>
		/// The misterious tooltip manager
		/// </summary>
		private CodeWrights.WinForms.Controls.ToolTipManager m_TooltipManager = null;
		/// <summary>
		/// The display text of the KEYENTERTOOLTIP label module. Just used for caching.
		/// </summary>
		private string m_KeyEnterTooltipText = "Press [Enter] to accept the new value.";
		/// <summary>
		/// The variable for current value of KEYENTERTOOLTIP
		/// </summary>
		private string m_KeyEnterTooltipVariable = "";
		/// <summary>
		/// Id assigned to KEYENTERTOOLTIP observer
		/// </summary>
		private int m_KeyEnterTooltipVariableId = 0;
		/// <summary>
		/// the value of error var on notification
		/// </summary>
		private string m_LastErrorValue = "";
		/// <summary>
		/// the variable of error var
		/// </summary>
		private string m_LastErrorVariable = "";
		/// <summary>
		/// Indicates if error variable should be set
		/// </summary>
		private bool m_LastErrorFail = false;
		/// <summary>
		/// Id assigned to the error variable observer
		/// </summary>
		private int m_LastErrorSDKVariableId = 0;
		/// <summary>
		/// Write-Mode
		/// </summary>
		private enumWriteValueMode m_DefaultWriteValueMode = enumWriteValueMode.AutoWrite;
		private int m_ActiveModalFunctionId = 0;
		/// <summary>
		/// Id assigned to __DDC__ACTIVEMODALFUNCTIONID observer.
		/// </summary>
		private int m_ActiveModalFunctionIdVariableId = 0;
		private bool m_Locked = false;
		/// <summary>
		/// The misterious instance of the observer callback helper
		/// </summary>
		private Classes.ObserverCallbackHelper m_ObserverCallbackHelper = null;
		#endregion Private Fields
		
		#region Construction and Destruction
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseContainerControl"/> class.
		/// </summary>
		/// <param name="bHandleDisplays">true if the immanent display-handling should be used, else false</param>
		/// <param name="bUseLabelModule">true if a label module should be build in, else false</param>
		public BaseContainerControl(bool bHandleDisplays, bool bUseLabelModule)
			: base(bUseLabelModule)
		{
			m_HandleDisplays = bHandleDisplays;
			m_ObserverCallbackHelper = new LanmeVik.Classes.ObserverCallbackHelper(new LanmeVik.Classes.OnObserverUpdateDelegate(OnObserverUpdate));
			InitializeComponent();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseContainerControl"/> class.
		/// </summary>
		/// <param name="handledisplays">true if the immanent display-handling should be used, else false</param>
		public BaseContainerControl(bool handledisplays)
			: this(handledisplays, true)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseContainerControl"/> class.
		/// </summary>
		public BaseContainerControl()
			: this(true, true)
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if the method is called from the Dispose method</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The observers added in OnInitialized are removed using the same id string they
				// were registered under. Each id is zeroed so it is not removed twice.
				if( this.ComponentManager != null )
				{
					if( m_KeyEnterTooltipVariableId != 0 )
					{
						ComponentManager.RemoveComponent( m_KeyEnterTooltipVariableId.ToString() );
						m_KeyEnterTooltipVariableId = 0;
					}

					if( m_ActiveModalFunctionIdVariableId != 0 )
					{
						ComponentManager.RemoveComponent( m_ActiveModalFunctionIdVariableId.ToString() );
						m_ActiveModalFunctionIdVariableId = 0;
					}
				}

				if (m_TooltipManager != null)
					m_TooltipManager.Dispose();
				if (m_ObserverCallbackHelper != null)
					m_ObserverCallbackHelper.Dispose();
				if( components != null )
					components.Dispose();
			}
			// These references are cleared even when disposing is false. Managed objects are not
			// touched from a finalizer.
			m_JobManager = null;
			m_TooltipManager = null;
			m_ObserverCallbackHelper = null;
			base.Dispose( disposing );
		}
		#endregion Construction and Destruction

		#region Overridden Operations for BaseSDKControl
		/// <summary>
		/// Is called when the SDK asks if a disconnect could be done.
		/// </summary>
		/// <value><c>Read-only</c>.</value>
		/// <returns></returns>
		protected override SDKTYPELIBLib.enumSDKQueryDisconnectResult OnQueryDisconnect()
		{
			// Disposes on a disconnect query unless the control is already disposed or in the
			// middle of disposing.
			if( !IsDisposed && !Disposing )
				Dispose();
			return base.OnQueryDisconnect();
		}
		/// <summary>
		/// Is called when this control is initialized and
		/// connected to SDK.
		/// </summary>
		protected override void OnInitialized()
		{
			InitControls(this);
			// The tooltip variable is observed only if one was set before initialization. Changing
			// VariableKeyEnterTooltip later adds no observer.
			if( m_KeyEnterTooltipVariable != "" )
			{
				m_KeyEnterTooltipVariableId = SDKComponentObserverDesc.GetNextId();
				ComponentManager.AddComponent( m_KeyEnterTooltipVariableId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDK.enumSDKAccessType.SDKAT_READ, m_KeyEnterTooltipVariable, m_ObserverCallbackHelper, m_KeyEnterTooltipVariableId, new SDK.enumSDKStdAttributeObserver[] { SDK.enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE } ) );
			}
			m_ActiveModalFunctionIdVariableId = SDKComponentObserverDesc.GetNextId();
			ComponentManager.AddComponent( m_ActiveModalFunctionIdVariableId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDK.enumSDKAccessType.SDKAT_READ, "__DDC__ACTIVEMODALFUNCTIONID", m_ObserverCallbackHelper, m_ActiveModalFunctionIdVariableId, new SDK.enumSDKStdAttributeObserver[] { SDK.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			// Child controls receive the current connection state right after they are
			// initialized, instead of waiting for the next change.
			OnConnectionStateChange( CurrentConnectionState );
		}
		protected override void OnLock()
		{
			// While this control's own function is the active modal one, it is never locked.
			// Locking applies only to the other controls.
			if( m_ActiveModalFunctionId != FunctionID )
			{
				m_Locked = true;
				OnLock( this );
				base.OnLock();
			}
		}

		protected override void OnUnlock()
		{
			m_Locked = false;
			OnUnlock( this );
			base.OnUnlock();
		}
		/// <summary>
		/// Is called if connection state changes. Passes the new
		/// state to all subcontrols.
		/// </summary>
		/// <param name="newstate">New connection state</param>
		protected override void OnConnectionStateChange( SDK.enumSDKConnectionState newstate )
		{
			OnConnectionStateChange( this, newstate );
			base.OnConnectionStateChange( newstate );
		}
		#endregion Overridden Operations for BaseSDKControl
		#region OVERRIDABLE OPERATIONS

		/// <summary>
		/// Is called when the value of a variable is changed.
		/// </summary>
		/// <param name="sender">The variable as object</param>
		/// <param name="changed">Indicates if the value has been changed</param>
		public virtual void OnChanged( object sender, bool changed )
		{
		}
		#endregion OVERRIDABLE OPERATIONS

		#region Public Properties
		/// <summary>
		/// ActiveDisplay
		/// </summary>
		/// <value><c>Read-only</c>.</value>
		public string ActiveDisplay
		{
			get { return m_ActiveDisplay; }
		}
		/// <summary>
		/// AccessType
		/// </summary>
		public SDKTYPELIBLib.enumSDKAccessType AccessType 
		{
			get{ return m_AccessType; }
			set 
			{ 
				m_AccessType = value; 
				// SDK_ACCESS_UNDEFINED is never stored. It is replaced by the module-variable access
				// type.
				if( m_AccessType == SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED ) 
					m_AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			}
		}
		/// <summary>
		/// WriteMenuName
		/// </summary>
		/// <value><c>Read-only</c>.</value>
		public string WriteMenuName
		{
			get
			{
				// Until SetWriteMenu is called with a non-null name, the write menu follows
				// whichever display is active.
				if (!m_WriteMenuNameSet)
					return ActiveDisplay;
				return m_WriteMenuName;
			}
		}
		/// <summary>
		/// Sets WriteMenuName. If menuname is null the write menu
		/// is set back to the currently active display.
		/// </summary>
		public void SetWriteMenu( string menuname )
		{
			if (menuname != null)
			{
				m_WriteMenuName = menuname;
				m_WriteMenuNameSet = true;
			}
			else
				m_WriteMenuNameSet = false;
		}

		/// <summary>
		/// The jobmanager instance
		/// </summary>
		/// <value><c>Read-only</c>.</value>
		public CodeWrights.JobManager.clsJobManager JobManager
		{ 
			get 
			{ 
				if (m_JobManager == null) 
				{
					string assembly = this.GetType().Assembly.FullName;
					m_JobManager = new CodeWrights.JobManager.clsJobManager(false, -1, this.GetType(), assembly.Substring(0, assembly.IndexOf(',')));
				}
				return m_JobManager; 
			} 
		}
		#endregion Public Properties
		#region Public Operations
		/// <summary>
		/// Queues a job to destroy unicontrol.
		/// </summary>
		/// <returns>false on mistakes in this method,
		/// these are raised unhandled by the jobmanager,
		/// if result is true there was no unhandled
		/// exception at queue time, but its possible
		/// that exceptions are raised while executing</returns>
		public  bool CloseUI()
		{ 
			return JobManager.QueueJob( new Jobs.CJobDestroyModule( SDKManager, ModuleID, new CodeWrights.JobManager.delAsyncJobExecute( Jobs.CJobDestroyModule.DestroyModuleJobExecuter ) ) );
		}
		/// <summary>
		/// Queues a job to start a method.
		/// </summary>
		/// <param name="method">The variable name of method</param>
		/// <returns>false on mistakes in this method,
		/// these are raised unhandled by the jobmanager,
		/// if result is true there was no unhandled
		/// exception at queue time, but its possible
		/// that exceptions are raised while executing</returns>
		public  bool StartMethod(string method)
		{ 
			bool bResult = false;
			SDK.ISDKDDObjectID objDisplay = null;
			SDK.ISDKDDObjectID objMethod = null;
			// A method that cannot be resolved makes this return false without queuing. The
			// display id is looked up but never checked, so it may be null when the job is queued.
			objMethod = SDKManager.GetObjectID( m_AccessType, method );
			bResult = objMethod != null;
			if( bResult )
				objDisplay = SDKManager.GetObjectID( m_AccessType, ActiveDisplay );
			if( bResult )
				bResult = JobManager.QueueJob( new Jobs.CJobStartMethod( SDKManager, objDisplay, objMethod, new CodeWrights.JobManager.delAsyncJobExecute( Jobs.CJobStartMethod.StartMethodJobExecuter ) ) );
			return bResult;
		}
		/// <summary>
		/// Discards all unsaved changes of all BaseVariables
		/// in this and all subcontrols.
		/// </summary>
		/// <returns>true if successful, else false</returns>
		/// <remarks>Just for BaseVariable</remarks>
		public  bool DiscardUnsavedChanges()
		{
			return DiscardUnsavedChanges( this );
		}
		/// <summary>
		/// Returns the current value of the passed variable
		/// if the variable name is in this or in one of the
		/// subcontrols.
		/// </summary>
		/// <param name="variablename">The name of the variable whose current
		/// value should be retrieved</param>
		/// <returns>true on success, false if variable not found,
		/// if GetValue goes wrong or if withing subcontrol is no 
		/// variable control with passed name</returns>
		/// <remarks>Just for BaseVariable</remarks>
		public bool GetCurrentValue( string variablename, ref object value )
		{
			return GetCurrentValue( this, variablename, ref value );
		}
		/// <summary>
		/// Validates the values of all variables in all subcontrols.
		/// If an error variable is passed, it is observed to detect
		/// failed validations.
		/// </summary>
		/// <param name="errorvariable">The name of the error variable, or "" for none</param>
		/// <returns>true if no validation failed, else false</returns>
		public bool ValidateValues( string errorvariable )
		{
			// An error variable is observed only for the length of one validation run. It is added
			// before the recursive walk and removed after it, so a stale id never matches later
			// notifications.
			if( errorvariable != "" )
			{
				m_LastErrorSDKVariableId = SDKComponentObserverDesc.GetNextId();
				ComponentManager.AddComponent( m_LastErrorSDKVariableId.ToString(), new CWGenericSDKModule.CWSingleObserver( m_AccessType, errorvariable, m_ObserverCallbackHelper, m_LastErrorSDKVariableId, new SDK.enumSDKStdAttributeObserver[] { SDK.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			}
			else
				m_LastErrorSDKVariableId = 0;
			// These are reset before walking the controls, so a result left over from an earlier
			// run cannot end this run early or report it as failed.
			m_LastErrorVariable = "";
			m_LastErrorValue = "";
			m_LastErrorFail = false;
			ValidateValues( this );
			if( errorvariable != "" )
			{
				ComponentManager.RemoveComponent( m_LastErrorSDKVariableId.ToString() );
				m_LastErrorSDKVariableId = 0;
			}
			return !m_LastErrorFail;
		}
		#endregion Public Operations

		/// <summary>
		/// DefaultWriteValueMode
		/// </summary>
		public enumWriteValueMode DefaultWriteValueMode
		{
			get { return m_DefaultWriteValueMode; }
			set 
			{
				// UseContainerSetting is ignored here, because the container is where that setting
				// is resolved, so the mode stays concrete.
				if( value != enumWriteValueMode.UseContainerSetting )
					m_DefaultWriteValueMode = value;
			}
		}

		#region IBaseDisplayManager implementation
		/// <summary>
		/// Sets tooltip for parsed control
		/// </summary>
		void IBaseDisplayManager.SetTooltip( Control control, string text )
		{
			BaseToolTip.SetToolTip( control, text );
		}
		/// <summary>
		/// The current value of the tooltip justifier to
		/// the entry controls
		/// </summary>
		string IBaseDisplayManager.KeyEnterTooltip
		{
			get { return m_KeyEnterTooltipText; }
		}
		/// <summary>
		///  ToolTipManager for GaugeControl
		/// </summary>
		CodeWrights.WinForms.Controls.ToolTipManager IBaseDisplayManager.ToolTipManager
		{
			get 
			{
				if (m_TooltipManager == null)
				{
					// Created lazily and owned by components, so it is disposed together with the
					// other designer components.
					m_TooltipManager = new CodeWrights.WinForms.Controls.ToolTipManager(this.components);
					m_TooltipManager.AutoPopDelay = 5000;
					m_TooltipManager.InitialDelay = 0;
					m_TooltipManager.IsBalloon = true;
					m_TooltipManager.MaxWidth = 400;
					m_TooltipManager.ReshowDelay = 0;
				}
				return m_TooltipManager; 
			}
		}
		/// <summary>
		///  Shows passed error message.
		/// </summary>
		void IBaseDisplayManager.ShowErrorMessage( string text )
		{
			SDK.ISDKUserInteraction userInteraction = this.SDKManager as SDK.ISDKUserInteraction;
			// Errors go through the SDK's user-interaction interface when the SDK manager supports
			// it, and to a message box otherwise.
			if( userInteraction != null )
				userInteraction.ErrorMessage( this.ModuleID, text );
			else
				MessageBox.Show( text, this.ModuleID );
		}
		#endregion IBaseDisplayManager implementation

		#region IBaseVariableWriter implementation
		/// <summary>
		/// Writes a variable
		/// </summary>
		/// <param name="accesstype">The accesstype</param>
		/// <param name="displayname">The display name</param>
		/// <param name="variablename">The variable name</param>
		/// <param name="newvalue">The value to write to variable</param>
		/// <returns>true on success, else false</returns>
		public bool WriteVariable( SDK.enumSDKAccessType accesstype, string displayname, string variablename, object newvalue )
		{
			return WriteVariable( accesstype, displayname, variablename, newvalue, null );
		}
		/// <summary>
		/// Writes a variable
		/// </summary>
		/// <param name="accesstype">The accesstype</param>
		/// <param name="displayname">The display name</param>
		/// <param name="variablename">The variable name</param>
		/// <param name="newvalue">The value to write to variable</param>
		/// <param name="status">SDK status object for async write</param>
		/// <returns>true on success, else false</returns>
		public bool WriteVariable( SDK.enumSDKAccessType accesstype, string displayname, string variablename, object newvalue, SDK.ISDKAsyncStatus status )
		{
			bool bResult = false;
			try
			{
				SDK.ISDKDDObjectID objDisplay = null;

				bResult = true;
				// With an empty display name, objDisplay stays null and the value is executed
				// without the menu start, enter and exit steps around it.
				if( displayname != "" )
				{
					objDisplay = SDKManager.GetObjectID( accesstype, displayname );
					bResult = objDisplay != null;
				}
				if( bResult )
				{
					SDK.ISDKDDObjectID objVariable = SDKManager.GetObjectID( accesstype, variablename );
					// If the variable cannot be resolved or no processing object exists, nothing
					// is written, yet bResult stays true.
					if( objVariable != null	&& SDKProcessing != null )
					{
						// The menu is started and the variable entered before it is executed, then
						// exited in the reverse order, also when the execution throws; the method
						// then returns false.
						if( objDisplay != null )
						{
							SDKProcessing.StartMenu( objDisplay, null );
							SDKProcessing.EnterMenuObject( objDisplay, objVariable, null );
						}
						try
						{
							// When a status object is passed, the write may finish asynchronously, so
							// true means only that the call was made, not that the value was stored.
							SDKProcessing.ExecuteMenuObject( objDisplay, objVariable, newvalue, status );
						}
						finally
						{
							if( objDisplay != null )
							{
								SDKProcessing.ExitMenuObject( objDisplay, objVariable, null );
								SDKProcessing.ExitMenu( objDisplay, null );
							}
						}
					}
				}
			}
			catch ( Exception )
			{
				bResult = false;
			}

			return bResult;
		}
		#endregion IBaseVariableWriter implementation

		#region PRIVATE METHODES
		/// <summary>
		/// Shows the passed display, the previous active display will be hidden.
		/// </summary>
		/// <param name="displayname">Displayname to show</param>
		/// <returns>true if successful, else false</returns>
		public 	virtual bool				ShowDisplay( string displayname )
		{
			bool bResult = false;
			SuspendLayout();
			MakeInvisible( this );
			// Every display is hidden and the active name cleared before the new one is searched
			// for. If the name is not found, no display stays visible and ActiveDisplay stays "".
			m_ActiveDisplay = "";
			// An empty name just hides all displays and counts as success, so OnShowDisplay is
			// still called with "".
			if( displayname != "" )
			{
				bResult = ShowDisplay( this, displayname );
				if (bResult)
					m_ActiveDisplay = displayname;
			}
			else
				bResult = true;
			ResumeLayout( true );
			if( bResult )
				OnShowDisplay( displayname );
			return bResult;
		}

		/// <summary>
		/// Writes all variable values in all subcontrols
		/// if something changed in UI. If some value must be 
		/// written, the write operation is only queued in the
		/// SDK, the result can only be detected, if the display
		/// is regenerated (screenshot solution).
		/// </summary>
		/// <returns>true if all WriteVariable calls were successful,
		/// else false. Due to the queued write, this say 
		/// nothing about the result of written variables.</returns> 
		/// <remarks>Just for BaseVariable</remarks>
		public bool WriteValues()
		{
			return WriteValues( this );
		}
		protected virtual void OnShowDisplay(string displayname)
		{
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			// Display panels start hidden at run time. At design time they stay visible, because a
			// container without them cannot be edited in the designer.
			if (m_HandleDisplays)
			{
				// Dies muss sal hier gemacht werden, da man einen Container ohne Layouts nicht
				// im Designer verändern kann:
				foreach (Control ctrl in Controls)
				{
					if (ctrl is BaseDisplayControl)
						ctrl.Visible = false;
				}
			}
		}

		#endregion PRIVATE METHODES

		#region PRIVAT INTERNAL METHODES
		/// <summary>
		/// Searches for the display and shows it if found.
		/// Recursive through subcontrols.
		/// </summary>
		/// <param name="ctrlcontainer">Parent control container</param>
		/// <param name="displayname">Displayname to show</param>
		/// <returns>true if successful, else false</returns>
		private bool ShowDisplay( Control ctrlcontainer, string displayname )
		{
			bool bResult = false;
			foreach( Control sctrl in ctrlcontainer.Controls )
			{
				if( sctrl is BaseDisplayControl && 
					((BaseDisplayControl)sctrl).DisplayName == displayname )
				{
					sctrl.Visible = true;
					bResult = true;
				}
				// The search goes on after a match, so every display with this name at any depth
				// is made visible, not only the first one found.
				bResult = ShowDisplay( sctrl, displayname ) || bResult;
			}
			return bResult;
		}

		/// <summary>
		/// Hides all subcontrols. Recursive through subcontrols.
		/// </summary>
		/// <param name="ctrlcontainer">Parent control container</param>
		private	void				MakeInvisible( Control ctrlcontainer )
		{
			foreach( Control ctrl in ctrlcontainer.Controls )
			{
				if( ctrl is BaseDisplayControl )
					ctrl.Visible = false;
				MakeInvisible( ctrl );
			}
		}
		/// <summary>
		/// Init library specific properties (from IBaseVariableManager) in all subcontrols.
		/// They must be inherited from CWBaseSDKControl.
		/// </summary>
		/// <param name="ctrlcontainer">Parent control</param>
		private void InitControls( Control ctrlcontainer )
		{
			foreach (Control c in ctrlcontainer.Controls) 
			{
				if( c is IBaseVariableManager )
					((IBaseVariableManager)c).InitializeControl( ComponentManager, this, this );
				if( !BaseControl.HasInitialisedChildren( c ) )
					InitControls( c );
			}
		}
		private bool WriteValues( Control pctrl )
		{
			bool bResult = true;
			foreach( Control ctrl in pctrl.Controls )
			{
				if( ctrl is IBaseVariable )
				{
					// Every control is still written after a failure. The result only records that
					// at least one write failed.
					if( !((IBaseVariable)ctrl).WriteValue() )
						bResult = false;
				}
				else if( ctrl is BaseDisplayControl )
				{
					if( !((BaseDisplayControl)ctrl).WriteValues() )
						bResult = false;
				}
				if( !WriteValues( ctrl ) )
					bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Used by the public function ValidateValues().
		/// Loops recursive through all subcontrols to validate
		/// values there.
		/// </summary>
		/// <param name="pctrl">Controls parent</param>
		private void ValidateValues( Control pctrl )
		{
			foreach (Control ctrl in pctrl.Controls)
			{
				if( ctrl is IBaseVariable )
				{
					if( ((IBaseVariable)ctrl).ValidateVariable() )
					{
						if( m_LastErrorSDKVariableId != 0 )
						{
							string variablename = ((IBaseVariable)ctrl).VariableName;
							DateTime start = DateTime.Now;
							// Polls until the error observer reports this variable's name, pumping
							// messages with DoEvents so the observer callback can run on this
							// thread. If no matching report arrives within 3000 ms, validation
							// counts as failed and the walk stops.
							while( m_LastErrorVariable != variablename )
							{
								TimeSpan timeDiff = DateTime.Now - start;
								if (timeDiff.TotalMilliseconds >= 3000)
								{
									m_LastErrorFail = true;
									break;
								}
								System.Windows.Forms.Application.DoEvents();
							}
						}
					}
					// Stops the whole walk as soon as a failure is recorded, including from within
					// nested calls.
					if( m_LastErrorFail )
						break;
				}
				ValidateValues( ctrl );
				if( m_LastErrorFail )
					break;
			}
		}
		/// <summary>
		/// Discards all unsaved changes of all BaseVariables
		/// in all subcontrols (called recursive).
		/// </summary>
		/// <param name="pctrl">Parent control</param>
		/// <returns>true if successful, else false</returns>
		private	bool DiscardUnsavedChanges( Control pctrl )
		{
			// Returns true if any control discarded something, so an empty tree gives false.
			bool bResult = false;
			foreach( Control ctrl in pctrl.Controls )
			{
				if( ctrl is IBaseVariable )
				{
					if (((IBaseVariable)ctrl).DiscardUnsavedChanges())
						bResult = true;
				}
				else if( ctrl is BaseDisplayControl )
				{
					if (((BaseDisplayControl)ctrl).DiscardUsavedChanges())
						bResult = true;
				}
				if( DiscardUnsavedChanges( ctrl ) )
					bResult = true;
			}
			return bResult;
		}
		/// <summary>
		/// Is called if connection state changes.
		/// </summary>
		/// <param name="ctrlcontainer">Parent Control</param>
		/// <param name="newstate">New connection state</param>
		private void OnConnectionStateChange( Control ctrlcontainer, SDK.enumSDKConnectionState newstate )
		{
			foreach( Control c in ctrlcontainer.Controls )
			{
				if( c is IBaseVariableManager )
					((IBaseVariableManager)c).OnConnectionStatusChange( newstate );
				OnConnectionStateChange( c, newstate );
			}
		}
		/// <summary>
		/// Gets the current value of passed variable
		/// if found
		/// </summary>
		/// <param name="pctrl">The parent control</param>
		/// <param name="variablename">Name of variable</param>
		/// <param name="value">The variable to set value in</param>
		/// <returns>true if value was retrieved, else false</returns>
		/// <remarks>Just for BaseVariable</remarks>
		private	bool GetCurrentValue( Control pctrl, string variablename, ref object value )
		{
			bool bResult = false;
			foreach( Control ctrl in pctrl.Controls )
			{
				if( ctrl is IBaseVariable )
				{
					bool hasValue = (((IBaseVariable)ctrl).VariableName == variablename);
					// A label matches only if it shows the value, not the name or another label
					// type.
					if (hasValue && ctrl is BaseLabel)
					{
						BaseLabel label = ctrl as BaseLabel;
						hasValue = label.LabelType == EnumBaseLabelType.Value;
					}
					if ( hasValue && ((IBaseVariable)ctrl).GetValue( ref value ) )
					{
						bResult = true;
						break;
					}
				}
				else if( ctrl is BaseDisplayControl )
				{
					if (((BaseDisplayControl)ctrl).GetCurrentValue( variablename, ref value ) )
					{
						bResult = true;
						break;
					}
				}
				// Recursion also covers the children of a control that already matched by name but
				// returned no value.
				if( GetCurrentValue( ctrl, variablename, ref value ) )
				{
					bResult = true;
					break;
				}
			}
			return bResult;
		}
		/// <summary>
		/// Calls Lock() for all subcontrols if they are children of IBaseVariableManager.
		/// </summary>
		/// <param name="ctrlcontainer">Parent control</param>
		private void OnLock( Control ctrlcontainer )
		{
			foreach (Control c in ctrlcontainer.Controls) 
			{
				if( c is IBaseVariableManager )
					((IBaseVariableManager)c).Lock();
				OnLock( c );
			}
		}
		/// <summary>
		/// Calls Unlock() for all subcontrols if they are children of IBaseVariableManager.
		/// </summary>
		/// <param name="ctrlcontainer">Parent control</param>
		private void OnUnlock( Control ctrlcontainer )
		{
			foreach (Control c in ctrlcontainer.Controls) 
			{
				if( c is IBaseVariableManager )
					((IBaseVariableManager)c).Unlock();
				OnUnlock( c );
			}
		}
		/// <summary>
		/// Is called by SDK when observed value (subscribed witch AddComponent) is changed
		/// </summary>
		private void OnObserverUpdate( int iVariable, SDK.enumSDKStdAttributeObserver enObserver, object newValue )
		{
			if( iVariable == m_LastErrorSDKVariableId )
			{
				if( enObserver != SDK.enumSDKStdAttributeObserver.SDK_DDO_VALUE )
					return;
				// The error variable's value has the form "name:result". A result other than "+"
				// marks a failure. A repeat of the previous value is ignored, so only a new report
				// can change the outcome.
				string strVariableNOk = newValue.ToString();
				if (strVariableNOk != m_LastErrorValue)
				{
					m_LastErrorValue = strVariableNOk;
					// NextString takes the part before ":" out of strVariableNOk and returns it,
					// leaving the result part behind for the "+" check below.
					m_LastErrorVariable = CToolFunctions.NextString( ref strVariableNOk, ":" );
					m_LastErrorFail = strVariableNOk != "+";
				}
			}
			else if( iVariable == m_KeyEnterTooltipVariableId )
			{
				if( enObserver != SDK.enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE )
					return;
				// Caches the latest tooltip text so that KeyEnterTooltip can return it without
				// querying the SDK.
				m_KeyEnterTooltipText = newValue.ToString();
			}
			else if( iVariable == m_ActiveModalFunctionIdVariableId )
			{
				if( enObserver != SDK.enumSDKStdAttributeObserver.SDK_DDO_VALUE )
					return;
				m_ActiveModalFunctionId = System.Convert.ToInt32( newValue );
				// The lock is released only once the modal function id matches this control's
				// FunctionID, the same id that OnLock refuses to lock against.
				if( m_Locked && m_ActiveModalFunctionId == FunctionID )
					OnUnlock();
			}

		}
		#endregion PRIVAT INTERNAL METHODES

		#region BLL Exposed Properties
		/// <summary>
		/// VariableKeyEnterTooltip
		/// </summary>
		[System.ComponentModel.DefaultValue( "" )]
		public string VariableKeyEnterTooltip
		{
			get
			{
				return m_KeyEnterTooltipVariable;
			}
			set
			{
				m_KeyEnterTooltipVariable = value;
			}
		}
		#endregion BLL Exposed Properties
	}
}
