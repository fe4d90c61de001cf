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
	/// The BaseCheckBox control
	/// Extends the standard CheckBox control with functionality for SDK communication
	/// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class BaseCheckBox : CheckBox, IBaseVariableManager, IBaseVariable
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private	string	m_SDKVariable		= "";
		private string  m_Scope             = "GLOBAL";

		private enumSDKAccessType   m_SDKAccessType		= enumSDKAccessType.SDKAT_READ; //Default
		private enumSDKAccessType	m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ; //Calculated Value, Default
		private enumSDKLabelUsage	m_SDKLabelUsage     = enumSDKLabelUsage.Text;
		private IXPComponentManager m_ComponentManager			= null;
		private IBaseDisplayManager m_DisplayManager			= null;
		private IBaseVariableWriter m_VariableWriter			= null;
	    private enumWriteValueMode	m_WriteValueMode			= enumWriteValueMode.UseContainerSetting;
		private Color				m_DefForeColor;
		private Font				m_StyledFont = null;

		private bool		m_Changed						= false;
		private bool		m_ChangeBlocked					= false;
		private bool		m_ShowToBeWrittenState			= true;
		private bool		m_bReadonly						= false;
		private bool		m_bLocked						= false;
		private bool		m_UseValidity					= true;
		private bool		m_Value							= false;
		private bool		m_UseHandling					= true;
		private bool		m_OnlyLabelObserver				= false;

		private ArrayList			m_SdkIdList				= null;
		private ObserverCallbackHelper m_ObserverCallbackHelper	= null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public BaseCheckBox()
		{
			//Initialization of the component
			//
			InitializeComponent();
			// The built-in colour; the one in effect is taken again when the to-be-written state
			// begins, and restored when it ends.
			m_DefForeColor							= this.ForeColor;
			m_SdkIdList								= new ArrayList();
			m_ObserverCallbackHelper				= new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate),new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// Releases all resources used by BaseCheckBox
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//Remove all observers
			if (disposing)
			{
				// In AutoWrite a pending change is written while the writer is still set, because
				// it is cleared below.
				if(m_VariableWriter != null && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					WriteValue();
				}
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
			m_ObserverCallbackHelper			= null;
			m_SdkIdList							= null;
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
		/// Enabled, this property is overloaded and will not modify the XML programming
		/// </summary>
		[DefaultValue(true)]
		public new bool Enabled
		{
			// This hides Control.Enabled and maps to the read-only flag only. The real enabled
			// state also depends on Lock.
			get{ return !m_bReadonly;}
			set
			{
				m_bReadonly = !value;
				updateLockStatus();
			}
		}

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
			// placed in it. The default SDKAT_READ is kept.
			if(m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
                m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(this.Parent);
			}

			if(m_SDKVariable != "")
			{
				int id=0;

				// Besides value, handling and validity, the checkbox also observes ToBeWritten so
				// it can colour itself while the SDK holds an unwritten value.
				if(!m_OnlyLabelObserver)
				{
					id=SDKComponentObserverDesc.GetNextId();
					AddObserver(id,new CWSingleObserver( m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id, new enumSDKStdAttributeObserver[]{enumSDKStdAttributeObserver.SDK_DDO_VALUE,enumSDKStdAttributeObserver.SDK_DDO_ACCESS,enumSDKStdAttributeObserver.SDK_DDO_VALIDITY,enumSDKStdAttributeObserver.SDK_DDO_STATUS}));
				}

				id=SDKComponentObserverDesc.GetNextId();
				AddObserver(id,new CWLabelModuleObserver( m_UsedSDKAccessType, m_Scope, m_SDKVariable,m_ObserverCallbackHelper,id,new enumLabelModuleObserverType[]{enumLabelModuleObserverType.eLabelObserverName}));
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
				// Label updates from the label observer are routed here through
				// DoOnUpdateLabelModule.
				case enumSDKStdAttributeObserver.LabelModule:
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
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
				{
					// Setting Checked raises OnCheckedChanged synchronously. The block stops an
					// SDK-driven change being marked as a user edit and written back.
					m_ChangeBlocked= true;
					this.Checked=Convert.ToBoolean(newValue);
					// This is the last value received from the SDK; DiscardUnsavedChanges restores
					// it.
					m_Value=this.Checked;
					m_ChangeBlocked= false;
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
				case enumSDKStdAttributeObserver.SDK_DDO_STATUS:
				{
					if(m_ShowToBeWrittenState == true)
					{
						// Any status other than ToBeWritten restores the colour in use before the
						// to-be-written colour, so a colour set by the designer survives.
						if((enumSDKObserverStatusType) newValue == enumSDKObserverStatusType.SDK_OC_CHANGED)
						{
							if(this.ForeColor != CConsts.CCOLOR_TOBEWRITTEN)
								m_DefForeColor = this.ForeColor;
							this.ForeColor=CConsts.CCOLOR_TOBEWRITTEN;
						}
						else
						{
							this.ForeColor = m_DefForeColor;
						}
					}
					break;
				}
				default:
				    break;
			}
		}

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue) 
		{
			if (base.IsDisposed == false)
			{
				// Observer updates may come from a non-UI thread. BeginInvoke queues them
				// asynchronously, after the disposed check.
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

		private void DoOnUpdateLabelModule(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			DoOnUpdate(iVariable,enumSDKStdAttributeObserver.LabelModule,newValue);
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue) 
		{
			if (base.IsDisposed == false)
			{
				if(base.InvokeRequired) 
				{
					DoOnUpdateLabelModuleDelegate theDelegate = new DoOnUpdateLabelModuleDelegate(this.DoOnUpdateLabelModule);
					object[] theParamArray = new object[] {iVariable,enObserver,newValue};
					base.BeginInvoke(theDelegate, theParamArray);
					return;
				}
				DoOnUpdateLabelModule(iVariable,enObserver,newValue);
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

		/// <summary>
		/// Specifies whether the control is to provide a visual indication if it does not currently
		/// display the SDK value.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get {return m_ShowToBeWrittenState;}
			set {m_ShowToBeWrittenState = value;}
		}

		public enumSDKLabelUsage LabelUsage
		{
			get{ return m_SDKLabelUsage;}
			set{ m_SDKLabelUsage = value;}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get {return m_WriteValueMode;}
			set {m_WriteValueMode = value;}
		}

		/// <summary>
		/// Write the value to the SDK
		/// </summary>
        public bool WriteValue()
		{
			bool retval = false;

			if(m_Changed == true && m_VariableWriter != null)
			{
				// The checked state is written as 1 or 0. The bold font and the flag mark a pending
				// change; a failed write keeps it pending.
				retval = m_VariableWriter.WriteVariable(m_UsedSDKAccessType,m_DisplayManager.WriteMenuName,m_SDKVariable,this.Checked?1:0);
				if(!retval)
					return retval;
				LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
				m_Changed=false;
			}			
			else
			{
				retval = true;
			}			
			return retval;	
		}

		/// <summary>
		/// Indicates that the control is to use the valid state of the data it is representing.
		/// </summary>
		public bool UseValidity
		{
			get{ return m_UseValidity;}
			set{ m_UseValidity = value;}
		}

		/// <summary>
		/// Discard any changes not written to the SDK.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			bool retval = false;
			
			// In AutoWrite, changes are written as soon as they are made, so there is nothing to
			// discard and the result is false.
			if(ControlWriteValueMode != enumWriteValueMode.AutoWrite)
			{
				if(m_Changed == true)
				{
					// Restoring the SDK value must not count as a new user change, so the change
					// is blocked for the reset.
					m_ChangeBlocked=true;
					this.Checked=m_Value;
					m_ChangeBlocked=false;
					LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
					m_Changed=false;
					retval = true;
				}
			}
			return retval;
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
		/// This event is invoked if the Checked value changes, the value will be immediately written to the SDK.
		/// The event is e.g. also invoked if an observer updates the value. In this case the value shoult NOT be written to the SDK
		/// </summary>
		protected override void OnCheckedChanged(System.EventArgs e)
		{
			// Changes are tracked only after InitializeControl has supplied a writer. Earlier
			// toggles, including designer state, are not marked or written.
			if(m_ChangeBlocked == false && m_VariableWriter != null)
			{
				LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Bold);
				m_Changed=true;

				// In other modes the change stays pending, shown bold, until WriteValue or
				// DiscardUnsavedChanges is called.
				if(ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					WriteValue();
				}
			}
			// The base event is raised for SDK updates as well as user edits.
			base.OnCheckedChanged(e);
		}

		/// <summary>
		/// Refresh backcolor
		/// </summary>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			if(base.Parent != null) 
			{
				this.BackColor = base.Parent.BackColor;
			}
		}

		#region private-methods

		private void AddObserver (  int id, IXPComponent comp )
		{
			string theId = id.ToString();
			m_SdkIdList.Add(theId);
			m_ComponentManager.AddComponent(theId, comp);
		}

		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode retval = m_WriteValueMode;
				// UseContainerSetting falls back to the display manager's default. With no display
				// manager, such as before initialization, it resolves to AutoWrite.
				if(m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					if(m_DisplayManager != null)
					{
						retval = m_DisplayManager.DefaultWriteValueMode;
					}
					else
					{
						retval = enumWriteValueMode.AutoWrite;
					}
				}
				return retval;
			}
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

		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
	}
}
