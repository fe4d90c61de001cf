using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CWGenericSDKModule;
using LanmeVik.Classes;
using LanmeVik;

using SDKTYPELIBLib;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// The BaseButton control
	/// Extends the standard Button control with functionality for SDK communication
	/// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class BaseButton : Button, IBaseVariableManager, IBaseVariable
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// An empty name means InitializeControl registers no observers at all.
		/// </summary>
		private	string	m_SDKVariable		= "";
		private string  m_Scope             = "GLOBAL";
		private enumSDKLabelUsage m_SDKLabelUsage = enumSDKLabelUsage.Text;

		private enumSDKAccessType m_SDKAccessType	  = enumSDKAccessType.SDKAT_READ; //Default
		/// <summary>
		/// Only this copy is replaced when it is SDK_ACCESS_UNDEFINED. AccessType resets it, so setting
		/// AccessType after initialization discards the resolved value.
		/// </summary>
		private enumSDKAccessType m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ; //Calculated Value, Default

		private IXPComponentManager m_ComponentManager			= null;
		private IBaseDisplayManager m_DisplayManager			= null;
		private IBaseVariableWriter m_VariableWriter			= null;
	
		private	bool		m_Changed						= false;
		private bool		m_bReadonly						= false;
		private bool		m_bLocked						= false;
		private bool		m_OnlyLabelObserver				= false;

		private Color		m_DefColor						= Color.Empty;
		private Color		m_ValueColor					= Color.Empty;
		private bool		m_UseValueColor					= false;

        private bool m_UseValidity = true;
        private bool m_UseHandling = true;

		private ArrayList			m_SdkIdList				= null;
		private ObserverCallbackHelper m_ObserverCallbackHelper	= null;
	
		/// <summary>
		/// Constructor
		/// </summary>
		public BaseButton()
		{
			//Initialization of the component
			//
			InitializeComponent();
			m_DefColor								= this.BackColor;
			m_SdkIdList								= new ArrayList();
			// The helper holds delegates to this instance, so observers reach the button only
			// through it, until Dispose clears them.
			m_ObserverCallbackHelper				= new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate),new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// Releases all resources used by BaseButton
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//Remove all observers
			if (disposing)
			{
				// Observers are removed before the helper is disposed, so the manager stops
				// calling in before the delegates are cleared.
				if(m_ComponentManager != null && m_SdkIdList != null)
				{
					for(int i=0;i<m_SdkIdList.Count;i++)
						m_ComponentManager.RemoveComponent((string) m_SdkIdList[i]);
				}
				if(m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The references are cleared on both dispose paths, including finalization.
			m_SdkIdList							= null;
			m_ObserverCallbackHelper			= null;
			m_VariableWriter					= null;
			m_ComponentManager					= null;
			m_DisplayManager					= null;
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// The scope of the SDK variable
		/// </summary>
		[System.ComponentModel.DefaultValue( "GLOBAL" )]
		public string Scope
		{
			get {return m_Scope;}
			set {m_Scope = value;}
		}

		/// <summary>
		/// The label of the control is taken from the label observer, otherwise from the control observer
		/// </summary>
		[DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get {return m_OnlyLabelObserver;}
			set {m_OnlyLabelObserver = value;}
		}

		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}
		
		/// <summary>
		/// Called from DisplayManager to initialize the control
		/// Calculate AccessType, Register at ComponentManager
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			m_ComponentManager					= componentmanager;
			m_DisplayManager					= displaymanager;
			m_VariableWriter					= variablewriter;

			// SDK_ACCESS_UNDEFINED is resolved from the parent container, so the control must already be
			// placed in its container when this runs. The default SDKAT_READ is kept as is.
			if(m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
                m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(this.Parent);
			}

			if(m_SDKVariable != "")
			{
				int id=0;

				// The value, handling and validity observer is skipped when the label is the only
				// thing to follow. The label observer below is always added.
				if(!m_OnlyLabelObserver)
				{
					// Each observer gets a new id. AddObserver stores it so Dispose can remove
					// exactly these registrations.
					id=SDKComponentObserverDesc.GetNextId();
					AddObserver(id,new CWSingleObserver(m_UsedSDKAccessType,m_SDKVariable,m_ObserverCallbackHelper,id,new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.SDK_DDO_VALUE,enumSDKStdAttributeObserver.SDK_DDO_ACCESS,enumSDKStdAttributeObserver.SDK_DDO_VALIDITY}));
				}

				id=SDKComponentObserverDesc.GetNextId();
				AddObserver(id,new CWLabelModuleObserver(m_UsedSDKAccessType,m_Scope,m_SDKVariable,m_ObserverCallbackHelper,id,new enumLabelModuleObserverType[]{enumLabelModuleObserverType.eLabelObserverName}));
			}
		}

		/// <summary>
		/// Lock the control, prevent user interaction
		/// </summary>
		void IBaseVariableManager.Lock()
		{
			m_bLocked=true;
			updateLockStatus();
		}

		/// <summary>
		/// Unlock the control, re-enable user interaction
		/// </summary>
		void IBaseVariableManager.Unlock()
		{
			m_bLocked=false;
			updateLockStatus();
		}

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue) 
		{
			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
				{
					// Colouring happens only when enabled and when ValueColor differs from the
					// colour captured at construction. A true value shows ValueColor, and false
					// restores that captured colour.
					if(m_ValueColor != m_DefColor && m_UseValueColor == true)
					{
						if(Convert.ToBoolean(newValue) == true)
						{
							this.BackColor = m_ValueColor;
						}
						else
						{
							this.BackColor = m_DefColor;
						}
					}

					break;
				}
				case enumSDKStdAttributeObserver.SDK_DDO_ACCESS:
				{
					if(m_UseHandling == true)
					{
						// Only ReadOnly disables. Any other handling value clears the read-only
						// state.
						if( (enumSDKHandlingType) newValue==enumSDKHandlingType.ReadOnly) 
						{
							m_bReadonly = true;
						} 
						else 
						{
							m_bReadonly = false;
						}
						updateLockStatus();
					}

					break;
				}
				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
				{
					if(m_UseValidity == true)
					{
						// An invalid value hides the control rather than disabling it.
						this.Visible=Convert.ToBoolean(newValue);
					}
					break;		
				}
				case enumSDKStdAttributeObserver.Label:
				{
					switch(m_SDKLabelUsage)
					{
						case enumSDKLabelUsage.Text:
							this.Text = newValue.ToString();
							break;
						case enumSDKLabelUsage.Tooltip:
							if(m_DisplayManager != null)
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							break;
						case enumSDKLabelUsage.TextAndTooltip:
						{
							this.Text = newValue.ToString();
							if(m_DisplayManager != null)
								m_DisplayManager.SetTooltip(this,newValue.ToString());
							break;
                        }

					}
					break;
				}
				case enumSDKStdAttributeObserver.LabelModule:
				{
					((IXPLabelModuleObserverCallback)this).OnUpdate(iVariable,enumLabelModuleObserverType.eLabelObserverName,newValue);
					break;
				}
				default:
					break;
			}
		}

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue) 
		{
			// The disposed check runs before queuing, so a queued update can still run after
			// disposal has started.
			if (base.IsDisposed == false)
			{
				// Observer updates may come from a non-UI thread. BeginInvoke queues the update
				// asynchronously, and the method returns before it is applied.
				if(base.InvokeRequired) 
				{
					DoOnUpdateDelegate theDelegate = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] theParamArray = new object[] {iVariable,enObserver,newValue};
					base.BeginInvoke(theDelegate, theParamArray);
					return;
				}
				DoOnUpdate(iVariable,enObserver,newValue);
			}
		}

		private void DoOnLabelUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			switch(m_SDKLabelUsage)
			{
				case enumSDKLabelUsage.Text:
					this.Text = newValue.ToString();
					break;
				case enumSDKLabelUsage.Tooltip:
					if(m_DisplayManager != null)
						m_DisplayManager.SetTooltip(this,newValue.ToString());
					break;
				case enumSDKLabelUsage.TextAndTooltip:
				{
					this.Text = newValue.ToString();
					if(m_DisplayManager != null)
						m_DisplayManager.SetTooltip(this,newValue.ToString());

					break;
                }

			}
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue) 
		{
			if (base.IsDisposed == false)
			{
				if(base.InvokeRequired) 
				{
					DoOnLabelUpdateDelegate theDelegate = new DoOnLabelUpdateDelegate(this.DoOnLabelUpdate);
					object[] theParamArray = new object[] {iVariable,enObserver,newValue};
					base.BeginInvoke(theDelegate, theParamArray);
					return;
				}
				DoOnLabelUpdate(iVariable,enObserver,newValue);
			}
		}

        /// <summary>
        /// Use handling (readonly)
        /// </summary>
        [DefaultValue(true)]
        public bool UseHandling
        {
            get { return m_UseHandling; }
            set { m_UseHandling = value; }
        }

        [DefaultValue(enumHandling.ReadWrite)]
        public enumHandling Handling
		{
			get 
			{
				// Reports only the read-only state. A control disabled by Lock still reads as
				// ReadWrite.
				if(m_bReadonly == true) return enumHandling.ReadOnly;
				return enumHandling.ReadWrite;
			}
			set 
			{
				if(value == enumHandling.ReadOnly) 
				{
					m_bReadonly = true;
				} 
				else 
				{
					m_bReadonly = false;
				}
				updateLockStatus();
			}
		}

		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add{}
			remove{}
		}

		/// <summary>
		/// Test the provided variablename is valid for the currently selected AccessType
		/// </summary>
		public bool ValidateVariable()
		{
			return false;
		}

		/// <summary>
		/// The name of the SDKVariable for which the control manages values
		/// </summary>
		public string VariableName
		{
			get { return m_SDKVariable; }
			set { m_SDKVariable = value; }
		}

		/// <summary>
		/// The AccesType of the SDKVariable for which the control is manages values
		/// The default value SDKAT_READ indicates that the WorkingPage created by the Label controls should be used
		/// </summary>
		public enumSDKAccessType AccessType
		{
			get {return m_SDKAccessType;}
			set 
			{
				m_SDKAccessType		= value;
				m_UsedSDKAccessType = value;
			}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			// The button has no write mode of its own; the setter ignores assignments.
			get {return enumWriteValueMode.UseContainerSetting;}
			set {}
		}

		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			// The button shows no to-be-written state; the setter ignores assignments.
			get {return false;}
			set {}
		}

		public enumSDKLabelUsage LabelUsage
		{
			get{ return m_SDKLabelUsage;}
			set{ m_SDKLabelUsage = value;}
		}

        /// <summary>
        /// Indicates that the control is to use the valid state of the data it is representing.
        /// </summary>
        public bool UseValidity
        {
            get { return m_UseValidity; }
            set { m_UseValidity = value; }
        }

		/// <summary>
		/// Write the value to the SDK
		/// </summary>
        public bool WriteValue()
		{
			bool retval = false;

			// Nothing pending, or no writer yet, counts as success. When a write happens it needs
			// m_DisplayManager for the menu name.
			if(m_Changed == true && m_VariableWriter != null)
			{
				// A button press always writes the constant 1, acting as a trigger, never a
				// toggled value.
				retval = m_VariableWriter.WriteVariable(m_UsedSDKAccessType,m_DisplayManager.WriteMenuName,m_SDKVariable,1);
				m_Changed=false;
			}			
			else
			{
				retval = true;
			}
	
			return retval;	
		}


		/// <summary>
		/// ValueColor is the color which is set on BackColor in case of value=true
		/// </summary>
		public Color ValueColor
		{
			get {return m_ValueColor;}
			set {m_ValueColor=value;}
		}	

		/// <summary>
		/// Indicates that the ValueColor shoule be used
		/// </summary>
		public bool UseValueColor
		{
			get {return m_UseValueColor;}
			set {m_UseValueColor=value;}
		}

		/// <summary>
		/// Discard any changes not written to the SDK.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			return false;
		}

		/// <summary>
		/// Get the value currently associated with this control
		/// </summary>
		public bool GetValue(ref Object value)
		{
			return false;
		}

		/// <summary>
		/// Set the value currently associated with this control
		/// </summary>
		public bool SetValue(Object value)
		{
			return false;
		}

		/// <summary>
		/// Refresh backcolor
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			if(base.Parent != null) 
			{
				// Following the parent colour also replaces any ValueColor currently shown.
				this.BackColor = base.Parent.BackColor;
			}
		}

		/// <summary>
		/// Called when the user clicks the button control
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);

			// A click is always written at once, whatever the container's write mode. The flag is
			// reset afterwards even if the write failed.
			m_Changed =true;
			WriteValue();
			m_Changed =false;
		}
		
		#region private-methods

		private void AddObserver (  int id, IXPComponent comp )
		{
			string theId = id.ToString();
			m_SdkIdList.Add(theId);
			// The id is stored before registering, so Dispose also tries to remove it if
			// AddComponent throws.
			m_ComponentManager.AddComponent(theId, comp);
		}

		private void updateLockStatus ()
		{
			// Enabled only when neither read-only nor locked, so Unlock does not re-enable a
			// read-only control.
			if(m_bReadonly == true || m_bLocked==true) 
			{
				base.Enabled = false;
			} 
			else 
			{
				base.Enabled = true;
			}
		}

		#endregion

		private delegate void DoOnLabelUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
	}
}
