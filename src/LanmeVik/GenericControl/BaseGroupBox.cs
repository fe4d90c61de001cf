using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using LanmeVik.Classes;

namespace LanmeVik.GenericControl
{
	[ComVisible(false)]
	public class BaseGroupBox: System.Windows.Forms.GroupBox, IBaseVariableManager, IBaseVariable
	{
		#region Delegates

		private delegate void DoOnUpdateDelegate(System.Int32 iVariable, 
												 enumSDKStdAttributeObserver enObserver,
												 object newValue);
		private delegate void DoOnUpdateLabelModuleDelegate(System.Int32 iVariable, 
															enumLabelModuleObserverType enObserver,
														    object newValue);
		#endregion

		#region Variables
		private System.ComponentModel.Container components = null;

		private string m_SDKVariable = "";
		private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.SDKAT_READ;
		private enumSDKAccessType m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ;
		private EnumBaseLabelType m_SDKLabelType = EnumBaseLabelType.Label;
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;

		private string[]	m_ItemDataList = null;		// Handle the enumvalues (set items of a combobox)
		private string[]	m_ItemLabelList = null;		// Handle the enumvalues (set items of a combobox)

		private string		m_Scope = "GLOBAL";
		private bool		m_UseValidity = true;
		private bool		m_UseHandling = true;
		private bool		m_OnlyLabelObserver = false;
	
		private ArrayList m_SdkIdList = null;

		private ObserverCallbackHelper	m_ObserverCallbackHelper = null;

		#endregion

		#region Constructor - Destructor

		public BaseGroupBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_SdkIdList = new ArrayList();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate), new OnLabelObserverUpdateDelegate(this.OnLabelObserverUpdate));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				//
				// Deregister components in componentmanager
				//

				if (m_ComponentManager != null && m_SdkIdList != null)
				{
					// Components are removed only on an explicit Dispose and only if
					// InitializeControl set a manager.
					for (int i = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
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
			m_SdkIdList = null;
			m_ObserverCallbackHelper = null;
			m_ItemDataList = null;
			m_ItemLabelList = null;
			m_ComponentManager = null;
			m_DisplayManager = null;
			base.Dispose( disposing );
		}
		#endregion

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
		#region Methods

		//
		// Add an SDK component to the componentmanager. There's a problem with the
		// ids passed in. They are 32 bits as argument and in the componentrecord, but
		// in the manager (resizecontrols function). To avoid the problem, strings are 
		// used in the manager so every id is converted to a string and added it to
		// the ids list to be able to deregister the components later.
		//
		private void AddObserver( int id, CWGenericSDKModule.IXPComponent comp)
		{
			// For example, id 42 is registered as "42". The same string is kept so Dispose can
			// remove it.
			string stringId = id.ToString();
			m_SdkIdList.Add(stringId);
			m_ComponentManager.AddComponent(stringId, comp);
		}

		#endregion

		#region IBaseVariableManager Member

		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, 
													IBaseDisplayManager displaymanager, 
													IBaseVariableWriter variablewriter)
		{
			bool			attributeobserved = true;
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			// Check whether the access type of the controls container should be the used
			// access type
			if (m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
				m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType( Parent);

			//
			// Add observers
			//
			if (m_SDKVariable != "")
			{
				int id = 0;
				enumSDKStdAttributeObserver attrtype;

				// Unit observes UNIT, and Value or ValueEnum observe VALUE. Any other label type,
				// Label included, gets only the visibility observer.
				switch (m_SDKLabelType)
				{
					case EnumBaseLabelType.Unit:
						attrtype = enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure;
						break;

					case EnumBaseLabelType.Value:
					case EnumBaseLabelType.ValueEnum:
						attrtype = enumSDKStdAttributeObserver.SDK_DDO_VALUE;
						break;

					default:
						attributeobserved = false;
						attrtype = enumSDKStdAttributeObserver.LabelModule;
						break;
				}
				//
				// First add the observers for the desired attribute
				//
				id = SDKComponentObserverDesc.GetNextId() ;
				// OnlyLabelObserver suppresses the attribute observer and the ValueEnum
				// label-module observer. The Label caption observer below is still added.
				if (!m_OnlyLabelObserver)
				{
					if (attributeobserved)
					{
						AddObserver( id,
							new CWGenericSDKModule.CWSingleObserver( 
							m_UsedSDKAccessType, 
							m_SDKVariable,
							m_ObserverCallbackHelper,
							id,
							new enumSDKStdAttributeObserver[2] {attrtype, 
							enumSDKStdAttributeObserver.SDK_DDO_VALIDITY}));
					}
					else
					{
						AddObserver( id,
							new CWGenericSDKModule.CWSingleObserver( 
							m_UsedSDKAccessType, 
							m_SDKVariable,
							m_ObserverCallbackHelper,
							id,
							new enumSDKStdAttributeObserver[1] {enumSDKStdAttributeObserver.SDK_DDO_VALIDITY}));
					}
				}
				//
				// If the label type is of type ValueEnum also monitor the the labelmodule
				//
				if ((m_SDKLabelType == EnumBaseLabelType.ValueEnum) || (m_SDKLabelType == EnumBaseLabelType.Label))
				{
					// The label-module observer gets its own id so its updates can be told apart
					// from the attribute observer's.
					id = SDKComponentObserverDesc.GetNextId() ;
					if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)
					{
						if (!m_OnlyLabelObserver)
						{
							AddObserver( id,
								new CWGenericSDKModule.CWLabelModuleObserver( 
								m_UsedSDKAccessType,
								m_Scope,
								m_SDKVariable,
								m_ObserverCallbackHelper,
								id,
								new enumLabelModuleObserverType[2] {enumLabelModuleObserverType.eLabelObserverName, enumLabelModuleObserverType.eLabelObserverEnum}));
						}
					}
					else
					{
						AddObserver( id,
							new CWGenericSDKModule.CWLabelModuleObserver( 
							m_UsedSDKAccessType,
							m_Scope,
							m_SDKVariable,
							m_ObserverCallbackHelper,
							id,
							new enumLabelModuleObserverType[1] {enumLabelModuleObserverType.eLabelObserverName}));
					
					}
				}
			}
		}

		void IBaseVariableManager.Lock()
		{
		}
	
		void IBaseVariableManager.Unlock()
		{
		}

		private void DoOnUpdate(	int iVariable, 
									enumSDKStdAttributeObserver enObserver, 
									object newValue)
		{
			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
				case enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure:
				case enumSDKStdAttributeObserver.LabelModule:
				  {
					  string setvalue= newValue.ToString();

					  // If the control should display a unitvalue in a combobox the irritating 
					  // unit labels must be transformed back to their values

					  if (m_SDKLabelType == EnumBaseLabelType.ValueEnum && m_ItemDataList != null)
					  {
						  for (int i=0; i < m_ItemDataList.Length; i++)
						  {
							  if (m_ItemDataList[i] == setvalue)
							  {
								  setvalue = m_ItemLabelList[i];
								  break;
							  }
						  }
					  }
					  Text = setvalue; 
				  }
					break;

				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
					// With UseValidity off, visibility updates are ignored and the designer
					// setting stays.
					if (m_UseValidity)
						Visible = Convert.ToBoolean(newValue);
					break;

				default:
					break;
			}
		}

		private void DoOnUpdateLabelModule( System.Int32 iVariable, 
											enumLabelModuleObserverType enObserver, 
											object newValue)
		{
			switch (enObserver)
			{
				case enumLabelModuleObserverType.eLabelObserverName:
					// Caption updates are routed as UNKNOWN so they end up in Text like values.
					DoOnUpdate( iVariable, enumSDKStdAttributeObserver.LabelModule, newValue);
					break;

				case enumLabelModuleObserverType.eLabelObserverEnum: 
				{
					// Two passes split the same string the same way, so the count from the first
					// pass sizes both arrays exactly. An empty string yields zero-length arrays,
					// and values are then shown raw.
					int anzStr = 0;
					string res = (string) newValue;

					// Count the strings first
					while (res != "")
					{
						anzStr += 1;

						// Search for the string end symbol ("|")
						CToolFunctions.NextString( ref res, "|");
					}
					
					m_ItemLabelList = new string[anzStr];
					m_ItemDataList = new string[anzStr];
					
					anzStr = 0;
					res = (string) newValue;
					while (res != "")
					{
						string value;

						// Get the next signalname
						value = CToolFunctions.NextString( ref res, "|");
						// The part before "=" becomes the data value; what remains in value
						// becomes its label.
						m_ItemDataList[anzStr] = CToolFunctions.NextString(ref value, "=");
						m_ItemLabelList[anzStr] = value;
						anzStr += 1;
					}
				} 
					break;

				default:
					break;
			}
		}

		private void OnObserverUpdate( Int32 iVariable, 
										enumSDKStdAttributeObserver enObserver, 
			                            object newValue)
		{
			// Late callbacks after disposal are dropped. Callbacks from other threads are queued
			// to the UI thread before Text, Visible or the enum lists are touched.
			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{    
					DoOnUpdateDelegate dlgt = new DoOnUpdateDelegate( this.DoOnUpdate);
					BeginInvoke(dlgt, new object[] {iVariable, enObserver, newValue});
				}
				else
				{
					DoOnUpdate( iVariable, enObserver, newValue);
				}
			}
		}

		private void OnLabelObserverUpdate( Int32 iVariable, 
										    enumLabelModuleObserverType enObserver, 
											object newValue)
		{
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

		#region IBaseVariable Member

		[DefaultValue(true)]
		bool IBaseVariable.UseHandling
		{
			get
			{
				return m_UseHandling;
			}
			set
			{
				m_UseHandling = value;
			}
		}

		[DefaultValue(enumHandling.ReadWrite)]
		enumHandling IBaseVariable.Handling
		{
			get
			{
				// Always ReadWrite; assignments are ignored.
				return enumHandling.ReadWrite;
			}
			set
			{
			}
		}

		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		public bool ValidateVariable()
	    {
		    // does nothing elsewhere
		    return false;
	    }

		public string VariableName
		{
			get
			{
				return m_SDKVariable;
			}
			set
			{
				m_SDKVariable = value;
			}
		}

		public enumSDKAccessType AccessType
		{
			get
			{
				return m_SDKAccessType;
			}
			set
			{
				// Setting the access type resets the used type too. If it is set to unknown, the
				// container's type is used at initialisation.
				m_SDKAccessType = value;
				m_UsedSDKAccessType = value;
			}
		}

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get
			{
				return true;
			}
			set
			{

			}
		}

		public EnumBaseLabelType LabelType
		{
			get
			{
				return m_SDKLabelType;
			}
			set
			{
				m_SDKLabelType  = value;
			}
		}


		public enumSDKLabelUsage LabelUsage
		{
			get
			{
				return enumSDKLabelUsage.Text;
			}
			set
			{
			}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get
			{
				// Always reports AutoWrite; the setter ignores its input.
				return enumWriteValueMode.AutoWrite;
			}
			set
			{
				// Don't allow the user to set different WriteValueModes
			}
		}

		// Writes the new value of the variable to the target
		public bool WriteValue()
		{
			// Do nothing
			return true;
		}

		public bool UseValidity 
		{
			get
			{
				return m_UseValidity;
			}
			set
			{
				m_UseValidity = value;
			}
		}


		// Restores the original value of the variable, thereby discarding all unsaved changes
		public bool DiscardUnsavedChanges() 
		{
			// Do nothing
			return false;
		}

		public bool GetValue(ref object value) 
		{
			return false;
		}

		public bool SetValue(object value) 
		{
			// do nothing
			return false;
		}

		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get
			{
				return m_Scope;
			}
			set
			{
				m_Scope = value;
			}
		}

		[DefaultValue(false)]
		public bool OnlyLabelObserver
		{
			get
			{
				return m_OnlyLabelObserver;
			}
			set
			{
				m_OnlyLabelObserver = value;
			}
		}
		#endregion
	}
}
