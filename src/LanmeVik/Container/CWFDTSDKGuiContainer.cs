namespace LanmeVik.Container
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CWBASEINTERFACESLib;
	using SDKTYPELIBLib;

	using LanmeVik.Jobs;

	using CWGenericSDKModule;
	using static CWGenericSDKModule.CWBaseSDKControl;
	using CWGenericSDKModule.Wrappers;


	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.GuidAttribute(LanmeVik.General.GeneralConsts.CSDKCONTAINER_CLASSID)]
	[System.Runtime.InteropServices.ProgIdAttribute(LanmeVik.General.GeneralConsts.CSDKCONTAINER_PROGID)]
	public class CWFDTSDKGuiContainer : CWFDTGuiContainer, ISDKModule, ISDKModuleProvider
	{
		#region private fields
		private string m_ModuleID;

		private System.ComponentModel.IContainer components = null;

		private ISDKManager m_SDKManager = null;
		private ISDKDDProcessing m_SDKProcessing = null;
		private IXPComponentManager m_ComponentManager = null;
		private ISDKLabelModule m_SDKLabelModule = null;
		private CWAsyncConnectLabelModule m_AsyncConnectLabelModule = null;
		
		private MODULE_STATE m_CurrentState = MODULE_STATE.NOT_INITIALIZED;
		private bool m_bOnInitializedCalled = false;
		private string m_CurrentLanguageID = "en";
		private CWXPObserverCallback m_SingleObserverCB = null;

		// LOCKING
		private bool m_bLockGUI = false;
		private int m_iDataSetLock = 0;
		private enUserLevel m_UserLevel = enUserLevel.NoAccess;

		/// <summary>
		/// When set, initialization waits for the asynchronous label module connection before
		/// reaching INITIALIZED.
		/// </summary>
		private bool m_bConnectToLabelModule = false;
	
		private CSDKModuleWrapper m_SDKModuleWrapper = null;

		private int m_FunctionID = 0;

		SDKTYPELIBLib.enumSDKConnectionState m_CurrentConnectionState = enumSDKConnectionState.eSDKConnectionDHStatic;

		#endregion

		#region constructors / destructors
		public CWFDTSDKGuiContainer() : base()
		{
			//
			// Erforderlich für die Windows.Forms-Klassenkompositions-Unterstützung
			//
			InitializeComponent();
			m_SDKModuleWrapper = new CSDKModuleWrapper(this, this);
		}

		public CWFDTSDKGuiContainer(bool bConnectToLabelModule) : this()
		{
			m_bConnectToLabelModule = bConnectToLabelModule;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				if( m_SDKModuleWrapper != null )
				{
					m_SDKModuleWrapper.Dispose();
					m_SDKModuleWrapper = null;
				}

			}
			base.Dispose( disposing );
		}

		#endregion


		#region component designer generated code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private void ReleaseComponents()
		{
			if( m_ComponentManager != null )
			{
				m_ComponentManager.Release();
				m_ComponentManager = null;
			}

			if( m_SingleObserverCB != null)
			{
				m_SingleObserverCB.Release();
				m_SingleObserverCB = null;
			}

			m_SDKLabelModule = null;
			m_SDKManager = null;
			m_SDKProcessing = null;

			if( m_AsyncConnectLabelModule != null )
			{
				m_AsyncConnectLabelModule._EventOnAsyncResult -= new CWAsyncConnectLabelModule.delOnAsyncResult(OnLabelModuleConnected);
				m_AsyncConnectLabelModule = null;
			}
		}

		/// <summary>
		/// Entering INITIALIZED initializes the component manager, calls OnInitialized, then adds
		/// the two observers for the dataset lock state and the user level, which feed
		/// Handle_DataSetLock and Handle_UserLevelUpdate.
		/// </summary>
		private void SetState(MODULE_STATE nextState)
		{
			m_CurrentState = nextState;
			if( m_CurrentState == MODULE_STATE.INITIALIZED )
			{						
				if( m_ComponentManager != null)
				{			
					m_ComponentManager.Initialize(m_SDKManager, m_SDKLabelModule, m_CurrentLanguageID);
					// Set before OnInitialized so that the language and connection callbacks reach
					// derived code from this point on.
					m_bOnInitializedCalled = true;
					OnInitialized();

					// default components
					// these properties are updated in every dataset
					m_SingleObserverCB = new CWXPObserverCallback(this);
					m_ComponentManager.AddComponent(
						CWXPObserverCallback._cstrDataSetLock,
						new CWSingleObserver(
						enumSDKAccessType.eSDKAccess_Application,
						CWXPObserverCallback._cstrDataSetLock,
						m_SingleObserverCB,
						(int)CWXPObserverCallback.enHandles.DATA_SET_LOCK,
						new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.SDK_DDO_VALUE } )
						);

					// this property is updated once because the fdt user level of user can only be changed 
					// when reconnecting - see documentation

					m_ComponentManager.AddComponent(
						CWXPObserverCallback._cstrUserLevel,
						new CWSingleObserver(
						enumSDKAccessType.eSDKAccess_Application,
						CWXPObserverCallback._cstrUserLevel,
						m_SingleObserverCB,
						(int)CWXPObserverCallback.enHandles.USER_LEVEL,
						new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.SDK_DDO_VALUE } )
						);
				}

			}
		}

		/// <summary>
		/// Initialization always continues even if the label module could not be obtained;
		/// m_SDKLabelModule then stays null.
		/// </summary>
		private void OnLabelModuleConnected( object Value, bool bSuccess )
		{
			if( bSuccess )
			{
				m_SDKLabelModule = (ISDKLabelModule) Value;
			}

			SetState(MODULE_STATE.INITIALIZED);
		}

		/// <summary>
		/// The module may only be unlocked when the user level is not NoAccess, the dataset lock is
		/// 0 and the GUI is not locked by LockGUI; each of the three handlers checks the other two
		/// conditions.
		/// </summary>
		internal void Handle_UserLevelUpdate( enUserLevel varNewValue )
		{
			m_UserLevel = varNewValue;
			OnUserLevel( varNewValue );

			if( m_UserLevel == enUserLevel.NoAccess )
			{
				OnLock();
			}
			else
			{
				// Module unlocking is controlled by two properties
				// __DDC__DATASETLOCKSTATE indicates whether a dataset can(0) be shown
				// __DDC__FDTUserLevel indicates whether the user is(0) allowed to work
				// with respect to the given secure devmode

				// so lock module if
				// == NoAccess == UserLevel  
				// DataSetLockState != NotLocked    DataSetLock != 0 
				// because write access is definitly not allowed
				if( m_iDataSetLock == 0 && !m_bLockGUI )
				{
					OnUnlock();
				}
			}
		}

		internal void Handle_DataSetLock( int iDataSetLock )
		{
			m_iDataSetLock = iDataSetLock;
			OnDataSet( iDataSetLock );

			if( m_iDataSetLock != 0 )
			{
				OnLock();
			}
			else
			{
				// Module unlocking is controlled by two properties
				// __DDC__DATASETLOCKSTATE indicates whether a dataset can(0) be shown
				// __DDC__FDTUserLevel indicates whether the user is(0) allowed to work
				// with respect to the given secure devmode

				// so lock module if
				// == NoAccess == UserLevel  
				// DataSetLockState != NotLocked    DataSetLock != 0 
				// because write access is definitly not allowed
				if( m_UserLevel != enUserLevel.NoAccess && !m_bLockGUI )
				{
					OnUnlock();
				}
			}
		}

		#region ISDKModule
		/// <summary>
		/// Exceptions are logged and not rethrown, so a failed Initialize leaves the module in
		/// whatever state it reached.
		/// </summary>
		public void Initialize(string moduleID, int lFunctionId, string bstrInitialization, ISDKManager pSDKManager)
		{
			try
			{
				m_SDKManager = pSDKManager;
				m_SDKProcessing = pSDKManager.DDProcessing;
				m_ComponentManager = new CWComponentManager();
				m_ModuleID = moduleID;
				m_FunctionID = lFunctionId;
				
				if(m_bConnectToLabelModule)
				{
					m_AsyncConnectLabelModule = new CWAsyncConnectLabelModule(this);
					m_AsyncConnectLabelModule._EventOnAsyncResult += new CWAsyncConnectLabelModule.delOnAsyncResult(OnLabelModuleConnected);
					SetState(MODULE_STATE.INITIALIZING);
					
					// Completion arrives through OnLabelModuleConnected, which moves the state to
					// INITIALIZED.
					m_SDKManager.RequestModule("LabelModule", m_AsyncConnectLabelModule);
				}
				else
				{
					SetState(MODULE_STATE.INITIALIZED);
				}
			}
			catch( Exception ex1)
			{
				CWLog.Log(String.Format("exception: {0}",ex1.ToString()));
			}
		}

		public enumSDKQueryDisconnectResult QueryDisconnect()
		{
			// OnRelease runs at most once per OnInitialized because the flag is cleared first.
			if( m_bOnInitializedCalled )
			{
				m_bOnInitializedCalled = false;
				OnRelease();
			}
			ReleaseComponents();
			return enumSDKQueryDisconnectResult.eSDKQuery_DisconnectSuccessful;
		}

		public void Disconnect()
		{
			ReleaseComponents();
		}

		public void OnConnectionStatusChange(string BusID, enumSDKConnectionState iStatus)
		{
			if( m_bOnInitializedCalled )
			{
				OnConnectionStateChange(iStatus);
			}

			// The stored state is updated after the derived callback, so CurrentConnectionState
			// still holds the old value during OnConnectionStateChange.
			m_CurrentConnectionState = iStatus;
		}

		public void OnLanguageIDChange(string bstrNewLanguageID)
		{
			// Stored even before initialization so that SetState passes the current language to
			// the component manager.
			m_CurrentLanguageID = bstrNewLanguageID;
			if( m_ComponentManager != null )
			{
				m_ComponentManager.OnLanguageIDChange(bstrNewLanguageID);
			}
			if( m_bOnInitializedCalled )
			{
				OnLangIDChange( bstrNewLanguageID );
			}
		}

		public enumSDKQueryDisconnectResult QueryDestroyModule(string moduleID)
		{
			return enumSDKQueryDisconnectResult.eSDKQuery_DisconnectSuccessful;
		}

		#endregion

		#region public functions/procedures

		public void LockGUI()
		{
			m_bLockGUI = true;
			OnLockGUI();
			OnLock();
		}

		public void UnlockGUI()
		{
			m_bLockGUI = false;
			OnUnlockGUI();

			// Module unlocking is controlled by two properties
			// __DDC__DATASETLOCKSTATE indicates whether a dataset can(0) be shown
			// __DDC__FDTUserLevel indicates whether the user is(0) allowed to work
			// with respect to the given secure devmode

			// so lock module if
			// == NoAccess == UserLevel  
			// DataSetLockState != NotLocked    DataSetLock != 0 
			// because write access is definitly not allowed
			if( m_iDataSetLock == 0 && m_UserLevel != enUserLevel.NoAccess )
			{
				OnUnlock();
			}
		}

		public object GetPersistentData()
		{
			return null;
		}

		public void SetPersistentData(object varData)
		{
		}

		public bool OnIdle(int lCount)
		{
			return false;
		}

		public bool OnPrint(ref object PrintData, int lType)
		{
			return false;
		}

		public object GetModuleKey()
		{
			return null;
		}
		
		public bool OnFdtPrint(ref string xmlDocument)
		{
			return false;
		}

		#endregion


		#region public virual functions

		// this is raised when the module is initialized
		// initial access to the database can now be performed   
		protected virtual void OnInitialized()
		{
		}

		// this is raised when the module is released
		// you should release everything which has been setup in OnInitialized
		protected virtual void OnRelease()
		{
		}

		// this is raised when the language id was changed
		// re - initialization of data is then necessary
		protected virtual void OnLangIDChange( string strNewLangId )
		{
		}

		// this is raised when the current connection state
		// of the module changed
		protected virtual void OnConnectionStateChange( enumSDKConnectionState newstate )
		{
		}

		// this is raised when the module is locked
		protected virtual void OnLockGUI()
		{
		}

		// this is raised when the module is unlocked
		// normal operation can be resumed
		protected virtual void OnUnlockGUI()
		{
		}

		// this is raised whenever the secure devmode or the user right changes
		// value == NoAccess indicates
		// that the module is locked until a new devmode is secured
		protected virtual void OnUserLevel( CWGenericSDKModule.CWBaseSDKControl.enUserLevel value )
		{
		}

		// this is raised whenever the dataset lock state changes
		protected virtual void OnDataSet( int value )
		{
		}
		// called whenever the module gets locked
		protected virtual void OnLock()
		{
		}
		// called whenever the module may be unlocked
		protected virtual void OnUnlock()
		{
		}

		#endregion

		#region public properties

		public int FunctionID
		{
			get
			{
				return m_FunctionID;
			}
		}

		public IXPComponentManager ComponentManager
		{
			get
			{
				return m_ComponentManager;
			}
		}

		public string ModuleID
		{
			get
			{
				return m_ModuleID;
			}
		}
		#endregion 

		#region public operations

		/// <summary>
		/// Writes one value through a menu sequence of start, enter, execute, exit object and exit
		/// menu; returns false if either object id or the processing interface is missing, or if
		/// any step throws. A menu or object that was entered is left even when a later step throws.
		/// </summary>
		public bool WriteValue(enumSDKAccessType enAccessType, string strMenu, string strVariable, object oValue)
		{
			bool bReturn = false;
			try
			{
				ISDKDDObjectID sdkDDObjectIDMenu = m_SDKManager.GetObjectID(enAccessType, strMenu);
				ISDKDDObjectID sdkDDObjectIDVariable = m_SDKManager.GetObjectID(enAccessType, strVariable);

				if( sdkDDObjectIDMenu != null && sdkDDObjectIDVariable != null && m_SDKProcessing != null )
				{				
					m_SDKProcessing.StartMenu(sdkDDObjectIDMenu, null);
					try
					{
						m_SDKProcessing.EnterMenuObject(sdkDDObjectIDMenu, sdkDDObjectIDVariable, null);
						try
						{
							m_SDKProcessing.ExecuteMenuObject(sdkDDObjectIDMenu, sdkDDObjectIDVariable, oValue, null);
						}
						finally
						{
							m_SDKProcessing.ExitMenuObject(sdkDDObjectIDMenu, sdkDDObjectIDVariable, null);
						}
					}
					finally
					{
						m_SDKProcessing.ExitMenu(sdkDDObjectIDMenu, null);
					}
					bReturn = true;
				}
			}
			catch( Exception )
			{
			}

			return bReturn;
		}
				
		#endregion


		#region public/protected operations
		protected override bool OnActiveXControlInit()
		{
			GuiConnector.OnInnerControlCreated(InvokeId, this);
			return true;
		}
		#endregion

		#region ISDKModuleProvider Members

		object ISDKModuleProvider.GetSDKModuleInterface()
		{
			return m_SDKModuleWrapper;
		}

		#endregion

		#region protected properties

		protected ISDKDDProcessing SDKProcessing
		{
			get
			{
				return m_SDKProcessing;
			}
		}

		protected ISDKManager SDKManager
		{
			get
			{
				return m_SDKManager;
			}
		}

		protected enumSDKConnectionState CurrentConnectionState
		{
			get
			{
				return m_CurrentConnectionState;
			}
		}
	
		#endregion

	}
}
