using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using CodeWrights.WinForms.Controls;
using CWGenericSDKModule;
using LanmeVik.Classes;
using SDKTYPELIBLib;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// RadioButton Control for various use with variable management.
	/// </summary>
	/// <example>How to use in a plugin.
	/// See <see cref="BaseRadioButton.CheckValue" /> for more details.
	/// <code source="..\_Samples\CS\LanmeVikSamples\FrmTest.cs">
	/// </code>
	/// </example>
	[ComVisibleAttribute(false)]
	public class BaseRadioButton : System.Windows.Forms.RadioButton, IBaseVariableManager, IBaseVariable
	{
		#region Events, Delegates
		/// <summary>
		/// OnChanged Event
		/// </summary>
		public event DelegateOnChanged OnChanged;
		
		//Mandatory for all delegates.
		private delegate void DoOnUpdateDelegate (int                             iVariable,
			                                      enumSDKStdAttributeObserver     enObserver,
												  object                          newValue);
		private delegate void DoOnUpdateLabelModuleDelegate(int                   iVariable,
													        CWGenericSDKModule.enumLabelModuleObserverType enObserver,
													        object                newValue);
		#endregion

		#region Member Column

		/// <summary>
		/// Contains the default foreground color
		/// </summary>
		private System.Drawing.Color m_DefForeColor;
		private System.Drawing.Font m_StyledFont = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// An empty name means no observers are registered and the button never follows the device.
        /// </summary>
        private string    m_SDKVariable     = "";                                               //SDK variable.
        private enumSDKAccessType  m_SDKAccessType   = enumSDKAccessType.SDKAT_READ; //Access type of this variable.
        private enumSDKAccessType  m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ; //Access type actually used.
		private enumSDKLabelUsage m_SDKLabelUsage =
			enumSDKLabelUsage.Text;

		private EnumBaseLabelType m_SDKLabelType            = EnumBaseLabelType.Label; //Label type.
		private IXPComponentManager m_ComponentManager      = null;
		private IBaseDisplayManager m_DisplayManager        = null;
		private IBaseVariableWriter m_VariableWriter        = null;

		private enumWriteValueMode m_WriteValueMode = enumWriteValueMode.UseContainerSetting;

		private bool m_Changed        = false;
		/// <summary>
		/// Set while code assigns Checked, so that OnCheckedChanged does not treat a device update
		/// as a user change.
		/// </summary>
		private bool m_ChangeBlocked  = false;

		private int[]  m_ItemDataList  = null;
		private string[] m_ItemLabelList = null;
		private bool m_ShowToBeWrittenState    = true;
		private bool m_bReadonly      = false;
		private bool m_bLocked        = false;
		private int  m_CheckValue     = 0;
		/// <summary>
		/// The scope passed to the label module observer for item and name lookups.
		/// </summary>
		private string m_Scope        = "GLOBAL";
		
		private bool m_UseValidity    = true;
		/// <summary>
		/// The checked state last reported by the device. DiscardUnsavedChanges and
		/// OnCheckedChanged compare against it.
		/// </summary>
		private bool m_Value          = false;

		//Control properties
		private bool m_UseHandling    = true;

		private ArrayList		m_SdkIdList          = null;
		private ObserverCallbackHelper   m_ObserverCallbackHelper = null;

		#endregion


		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="Constructor">
		/// </code>
		/// </example>
		public BaseRadioButton()
		{
			InitializeComponent();
			// The built-in foreground color; the one in effect is taken again when the
			// to-be-written color is shown, and restored when it ends.
			m_DefForeColor       = this.ForeColor;
			m_SdkIdList          = new ArrayList();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate), new OnLabelObserverUpdateDelegate(this.OnLabelObserverUpdate));
		}

		/// <summary>
		/// Clean and dispose object
		/// </summary>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="Destructor">
		/// </code>
		/// </example>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// A pending change is written before the observers are removed. This happens only
				// when the effective mode is AutoWrite.
				if (m_VariableWriter != null && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					WriteValue();
				}

				if (m_ComponentManager != null && m_SdkIdList != null)
				{
					for (int i  = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
				}

				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}

				if (components != null)
					components.Dispose();
			}
			m_SdkIdList          = null;
			m_ObserverCallbackHelper = null;
			m_VariableWriter     = null;
			m_ComponentManager   = null;
			m_DisplayManager     = null;
			m_ItemDataList       = null;
			m_ItemLabelList      = null;
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IBaseVariableManager Members
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager,
													IBaseDisplayManager displaymanager,
													IBaseVariableWriter variablewriter)
		{
			bool bValueAdded     = true;
			m_ComponentManager   = componentmanager;
			m_DisplayManager     = displaymanager;
			m_VariableWriter     = variablewriter;
			if (m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
				m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(this.Parent);
			}
			//add needed observers here
			if(m_SDKVariable != "")
			{
				int id = 0;
				enumSDKStdAttributeObserver enValueObs;
				// The label type chooses the first observer. Unit drives Text from the unit, Value
				// and ValueEnum use the value, and any other type adds no extra observer.
				switch (m_SDKLabelType)
				{
					case EnumBaseLabelType.Unit:
						enValueObs = enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure;
						break;
					case EnumBaseLabelType.Value: case EnumBaseLabelType.ValueEnum:
						enValueObs = enumSDKStdAttributeObserver.SDK_DDO_VALUE;
						break;
					default:
						bValueAdded   = false;
						enValueObs = enumSDKStdAttributeObserver.LabelModule;
						break;
				}
				//Attention: If several components are connected to one iXP-Component manager,
				//           exist IDs may not be overwritten.
				id = SDKComponentObserverDesc.GetNextId();
				//Convert To Sinlge Observer
				if (bValueAdded)
				{
					AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable,
						m_ObserverCallbackHelper, id, 
						enValueObs,
						enumSDKStdAttributeObserver.SDK_DDO_VALIDITY,
						enumSDKStdAttributeObserver.SDK_DDO_VALUE,
						enumSDKStdAttributeObserver.SDK_DDO_ACCESS,
						enumSDKStdAttributeObserver.SDK_DDO_STATUS));
				}
				else
				{
					AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable,
						m_ObserverCallbackHelper, id, 
						enumSDKStdAttributeObserver.SDK_DDO_VALIDITY,
						enumSDKStdAttributeObserver.SDK_DDO_VALUE,
						enumSDKStdAttributeObserver.SDK_DDO_ACCESS,
						enumSDKStdAttributeObserver.SDK_DDO_STATUS));
				}
				// Only enumeration-style label types get a second observer, with its own id, on
				// the label module.
				if (m_SDKLabelType == EnumBaseLabelType.ValueEnum ||
					m_SDKLabelType == EnumBaseLabelType.ValueItemsText)
				{
					id = SDKComponentObserverDesc.GetNextId();
					if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)
					{
						// ValueEnum also requests the radio box items, so Text can be taken from
						// the item whose data equals CheckValue.
						AddObserver(id, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope, m_SDKVariable,
							m_ObserverCallbackHelper, id, 
							CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverName,
							CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverEnum));
					}
					else
					{
						AddObserver(id, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope, m_SDKVariable,
							m_ObserverCallbackHelper, id, 
							CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverName));
                    }
				}
			}
		}

		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			updateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			updateLockStatus();
		}
		#endregion

		#region OnObserverUpdate
		/// <summary>
		/// Function to update the text depending on enObserver and newvalue.
		/// Needs not to be synchronized here.
		/// </summary>
		/// <param name="iVariable">Variable, whose observer has been updated.</param>
		/// <param name="enObserver">Specific observer to update.</param>
		/// <param name="newValue">Value to be set as text.</param>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="DoOnUpdate">
		/// </code>
		/// </example>
		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure:
				case enumSDKStdAttributeObserver.LabelModule:
					Text = newValue.ToString();
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
					// Changing Checked here raises OnCheckedChanged. The flag makes that handler
					// skip its change tracking.
					m_ChangeBlocked = true;
					// The button is checked only when the device value equals CheckValue. For
					// example, with CheckValue 2, a value of 2 checks it and 3 unchecks it.
					Checked         = (Convert.ToInt32(newValue) == m_CheckValue);
					m_ChangeBlocked = false;
					// A device update clears the bold "changed" font.
					LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Regular);
					m_Value          = Checked;
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_ACCESS:
					if (m_UseHandling)
					{
						// The ReadOnly handling value makes the button read-only, and any other
						// value makes it writable.
						if ((int) newValue == (int) enumSDKHandlingType.ReadOnly)
						{
							m_bReadonly = true;
							updateLockStatus();
						}
						else
						{
							m_bReadonly = false;
							updateLockStatus();
						}
					}
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
					if (m_UseValidity)
					{
						Visible = Convert.ToBoolean(newValue);
					}
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_STATUS:
					if (m_ShowToBeWrittenState)
					{
						// Only the Change status shows the to-be-written color. Every other status
						// restores the color in use before it, so a color set by the designer survives.
						if ((enumSDKObserverStatusType) newValue == enumSDKObserverStatusType.SDK_OC_CHANGED) 
						{
							if (ForeColor != CConsts.CCOLOR_TOBEWRITTEN)
								m_DefForeColor = ForeColor;
							ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
						}
						else
						{
							ForeColor = m_DefForeColor;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Is called by SDK observer.
		/// Synchronized by using this.BeginInvoke of property InvokeRequired is true.
		/// </summary>
		/// <param name="iVariable">Variable, whose observer has been updated.</param>
		/// <param name="enObserver">Specific observer to update.</param>
		/// <param name="newValue">Value to be set as text.</param>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="OnObserverUpdate">
		/// </code>
		/// </example>
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{
					DoOnUpdateDelegate delega = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] parameters  = new object[3];
					parameters[0] = iVariable;
					parameters[1] = enObserver;
					parameters[2] = newValue;
					this.BeginInvoke(delega, parameters);
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		/// <summary>
		/// Function updates items depending on enObserver and newvalue.
		/// ATTENTION:
		/// If you want to show the label value item there should be strings only!!
		/// If you mix strings and int values together it crashes!
		/// Needs not to be synchronized here.
		/// </summary>
		/// <param name="iVariable">Items changed for variable iVariable.</param>
		/// <param name="enObserver">Observer 'ItemDataText, ItemDataInt...'.</param>
		/// <param name="newValue">String composed by CWLabelModule.</param>
		/// <code>
		/// string  strValue = "|"
		/// strValue += CToolFunctions.ItemsText2String(ctvName, iVariable);
		/// strValue += "|"
		/// strValue += CToolFunctions.ItemsData2String(ctvName, iVariable);
		/// strValue += "|"
		/// //Validity
		/// strValue += (ctvName.GetObserverValue(iVariable, 
		///          CWTypeValueMessages.tMessages.eMESSAGE_VALIDITY) == 1).ToString();  
		/// </code>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="DoOnUpdateLabelModule">
		/// </code>
		/// </example>
		private void DoOnUpdateLabelModule(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue)
		{
			switch (enObserver)
			{
				case CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverName:
					DoOnUpdate(iVariable, enumSDKStdAttributeObserver.LabelModule, newValue);
					break;
				case CWGenericSDKModule.enumLabelModuleObserverType.eLabelObserverEnum:
				{
					// Two passes are made over the same string: the first counts the "|"-separated
					// entries to size both arrays, the second fills them.
					int iCount    = 0;
					string strLoc = (string) newValue;
					string strValue;
					while (strLoc != "")
					{
						iCount++;
						CToolFunctions.NextString(ref strLoc, "|");
					}
					m_ItemLabelList    = new string[iCount];
					m_ItemDataList     = new int[iCount];
					iCount             = 0;
					strLoc             = (string) newValue;
					while (strLoc != "")
					{
						strValue                 = CToolFunctions.NextString(ref strLoc, "|");
						// Each entry has the form data=label. For example, "1=Off|2=On" gives data
						// {1, 2} and labels {"Off", "On"}.
						m_ItemDataList [iCount]  = CToolFunctions.ToInt(CToolFunctions.NextString(ref strValue, "="));
						m_ItemLabelList [iCount] = strValue;
						iCount++;
					}

					// Text is replaced by the first label whose data equals CheckValue. If no
					// entry matches, Text is left unchanged.
					for (int i = 0; i < m_ItemDataList.Length; i++)
					{
						if (m_ItemDataList[i] == m_CheckValue)
						{
							Text = m_ItemLabelList[i];
							break;
						}
					}
					break;
				}
			}

		}

		/// <summary>
		/// Is called by SDK observer.
		/// Synchronized by using this.BeginInvoke of property InvokeRequired is true.
		/// </summary>
		/// <param name="iVariable">Items changed for variable iVariable.</param>
		/// <param name="enObserver">Observer 'ItemDataText, ItemDataInt...'.</param>
		/// <param name="newValue">String composed by CWLabelModule.</param>
		/// <example>How to use in a plugin.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="OnLabelObserverUpdate">
		/// </code>
		/// </example>
		private void OnLabelObserverUpdate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue)
		{
			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{
					DoOnUpdateLabelModuleDelegate delega = new DoOnUpdateLabelModuleDelegate(this.DoOnUpdateLabelModule);
					object[] parameters  = new object[3];
					parameters[0] = iVariable;
					parameters[1] = enObserver;
					parameters[2] = newValue;
					this.BeginInvoke(delega, parameters);
				}
				else
				{
					DoOnUpdateLabelModule(iVariable, enObserver, newValue);
				}
			}
		}
		#endregion

		#region IBaseVariable Members,Methods
		/// <summary>
		/// Does this control handle the readwrite state of a given variable or is this done 
		/// by the container of this control (Dafault: True)
		/// </summary>
		[DefaultValue(true)]
		public bool UseHandling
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

		/// <summary>
		/// Readwrite state of a given variable.
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get
			{
				// Reports read-only whenever the handling observer or this setter marked the
				// button read-only.
				if (!m_bReadonly)
					return enumHandling.ReadWrite;
				else
					return enumHandling.ReadOnly;
			}
			set
			{
				if (value == enumHandling.ReadOnly)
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

		/// <summary>
		/// This function must ALWAYS be overwritten by any derived control.
		/// It checks if provided variable is valid for this control.
		/// </summary>
		/// <returns></returns>
		public bool ValidateVariable()
		{
			return false;
		}

        #endregion

		#region IControlLabel Properties
		/// <summary>
		/// Variable text;
		/// </summary>
		public string VariableName
		{
			get { return m_SDKVariable;  }
			set { m_SDKVariable = value; }
		}
		/// <summary>
		/// AccessType to be used regardless of selection by controlcontainers.
		/// </summary>
		public enumSDKAccessType AccessType
		{
			get { return m_SDKAccessType; }
			set
			{
				m_SDKAccessType     = value;
				m_UsedSDKAccessType = value;
			}
		}
		/// <summary>
		/// Check changed and not written values for a different color and a bold font. (Dafault: True)
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get { return m_ShowToBeWrittenState;  }
			set { m_ShowToBeWrittenState = value; }
		}
		/// <summary>
		/// Read SDK variable label with specified version (Text / CurrentName / Unit / ...).
		/// Any change of this property will take the next take periodically update to take effect.
		/// </summary>
		public enumSDKLabelUsage LabelUsage
		{
			get { return m_SDKLabelUsage; }
			set {m_SDKLabelUsage = value;}
		}
		/// <summary>
		/// Specify how this control "automatically" writes a value: (Default: UseContainerSetting)
		/// <list type="table">
		///  <item>
		///   <term>UseControlSetting</term>
		///   <description>All changes are written at once.</description>
		///  </item>
		///  <item>
		///   <term>Use ContainerSetting</term>
		///   <description>Write settings like specified on container. (Combobox on frame, checkbox on checkboxdock...)</description>
		///  </item>
		///  <item>
		///   <term>ManualWrite</term>
		///   <description>Changes are NOT written automatically but addicionaly to the setting before. <see cref="WriteValue" /> must to be called.</description>
		///  </item>
		/// </list>
		/// </summary>
		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return m_WriteValueMode; }
			set { m_WriteValueMode = value;}
		}
		#endregion

		#region IControlValue Members,Properties,Methods
		/// <summary>
		/// Write value to SDK binding if changed.
		/// In case of an error try to undo by resetting the old value.
		/// </summary>
		/// <returns></returns>
		public bool WriteValue()
		{
			bool oReturn = false;
			// Nothing is written unless there is a recorded change and a writer. In that case true
			// is returned.
			if (m_Changed && m_VariableWriter != null)
			{
				LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Regular);
				// Only the checked button of a group writes its CheckValue. An unchecked button
				// just clears its changed flag and returns false.
				if (Checked)
				{
					oReturn = m_VariableWriter.WriteVariable(m_UsedSDKAccessType, m_DisplayManager.WriteMenuName, m_SDKVariable, m_CheckValue);
				}
				SetChanged(false, true);
			}
			else
			{
				oReturn = true;
			}
			return oReturn;
		}

		/// <summary>
		/// Get/set use of validity. If set to 'true'
		///		the checkbox will not active, if variable
		///		is not valid.
		///  (Dafault: True)
		/// </summary>
		[DefaultValue(true)]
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

		/// <summary>
		/// Discards all changes in a undo like behavior
		/// </summary>
		/// <example>Undo/Discards all changes in a undo like behavior.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="DiscardUnsavedChanges">
		/// </code>
		/// </example>
		public bool DiscardUnsavedChanges()
		{
			bool oReturn = false;

			// Under effective AutoWrite, changes are already written, so nothing is undone and
			// false is returned.
			if (ControlWriteValueMode != enumWriteValueMode.AutoWrite)
			{
				// Checked is restored only when the device had reported this button as checked.
				if (m_Value)
				{
					m_ChangeBlocked   = true;
					Checked           = m_Value;
					m_ChangeBlocked   = false;
				}
				LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Regular);
				if (m_Changed)
				{
					SetChanged(false, true);
				}
				oReturn = true;
			}
			return oReturn;
		}
		/// <summary>
		/// Returns the value currently being displayed. 
		/// If no radiobutton is selected no value will be returned.
		/// </summary>
		/// <param name="value"></param>
		/// <example>Code for GetValue.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="GetValue">
		/// </code>
		/// </example>
		public bool GetValue(ref object value)
		{
			bool oReturn   = false;
			if (Checked)
			{
				value     = m_CheckValue;
				oReturn   = true;
			}
			return oReturn;
		}
		/// <summary>
		/// Not used
		/// </summary>
		/// <param name="value"></param>
		/// <example>Code for SetValue.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="SetValue">
		/// </code>
		/// </example>
		public bool SetValue(object value)
		{
			return false;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Set text color in case of value differs to original and write it in case mode enumWriteValueMode.AutoWrite.
		/// </summary>
		/// <param name="e"></param>
		/// <example>OnCheckedChanged.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="OnCheckedChanged">
		/// </code>
		/// </example>
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Programmatic changes made with m_ChangeBlocked set skip the change tracking, but
			// still reach the base handler.
			if (!m_ChangeBlocked)
			{
				if (!m_Changed)
				{
					// A first user change marks the button changed only when it becomes checked.
					// It is then written immediately under AutoWrite.
					if (Checked)
					{
						SetChanged(true, true);
						LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Bold);
						if (ControlWriteValueMode == enumWriteValueMode.AutoWrite)
						{
							WriteValue();
						}
					}
					else
					{
						SetChanged(false, false);
						LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Regular);
					}
				}
				else
				{
					// Toggling back to the device's last state counts as undoing the change.
					if (m_Value == Checked)
					{
						DiscardUnsavedChanges();
					}
					else
					{
						LanmeVik.CToolFunctions.SetFontStyle(this, ref m_StyledFont, FontStyle.Regular);
					}
				}
			}
			// The base handler always runs, so CheckedChanged listeners see every change,
			// including device updates.
			base.OnCheckedChanged(e);
		}

		/// <summary>
		/// Set background color to parent background color.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			if (this.Parent != null)
			{
				// The button follows the parent's back color on every change, not just at
				// creation.
				this.BackColor = this.Parent.BackColor;
			}
		}
		#endregion

		#region other Methods
		/// <summary>
		/// calls something to add an observer and adds the Id automatically to Id list for 
		/// removing them properly on dispose.
		/// </summary>
		/// <param name="id">local ID (not SDK conform) assigned for an observer</param>
		/// <param name="comp">Component to add as SDK observer.</param>
		private void AddObserver(int id, CWGenericSDKModule.IXPComponent comp)
		{
			string strId = id.ToString();
			m_SdkIdList.Add(strId);
			m_ComponentManager.AddComponent(strId, comp);
		}
		
		/// <summary>
		/// Sets change permanently... also possible without doing any events.
		/// </summary>
		/// <param name="changed"></param>
		/// <param name="doevents"></param>
		private void SetChanged(bool changed, bool doevents)
		{
            // Events fire only on a real transition of the flag, so repeated calls with the same
            // value are silent.
            if (m_Changed != changed)
            {
                m_Changed = changed;
                
                if(doevents)
                {
                    if (OnChanged != null)
                    {
                        OnChanged(this, m_Changed);
                    }
                    // The writer is told about the change as well, so it can track pending writes
                    // across controls.
                    if (m_VariableWriter != null)
                    {
                        m_VariableWriter.OnChanged(this, m_Changed);
                    }
                }
            }
		}
		/// <summary>
		/// Returns WriteValueMode for this control.
		/// The expression used to calculate WriteValueMode follows that logic:
		/// <code>
		/// WriteValueMode = (WriteValueMode == m_WriteValueMode.UseContainerSetting) ?
		///  ((m_DisplayManager = null) ? enumWriteValueMode.AutoWrite: m_DisplayManager.DefaultWriteValueMode);
		/// </code>
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode oReturn = m_WriteValueMode;
				
				// UseContainerSetting is resolved through the display manager. Before
				// InitializeControl supplies one, the mode falls back to AutoWrite.
				if (m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					if (m_DisplayManager != null)
					{
						oReturn = m_DisplayManager.DefaultWriteValueMode;
					}
					else
					{
						oReturn = enumWriteValueMode.AutoWrite;
					}
				}
				return oReturn;
			}
		}

		/// <summary>
		/// Method updates lockstatus.
		/// </summary>
		private void updateLockStatus()
		{
			// Either flag is enough to disable the control. Unlock re-enables it only if the
			// variable is not read-only.
			if (m_bReadonly || m_bLocked)
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Specifies the value this RadioButton is supposed to return / set when selected.
		/// </summary>
		public int CheckValue
		{
			get { return m_CheckValue;}
			// Compared with the device value in DoOnUpdate, with item data in the item list, and
			// written by WriteValue when checked.
			set { m_CheckValue = value;}
		}
		/// <summary>
		/// Specifies how to fill item.
		/// </summary>
		/// <example>The type of the SDK variable that is set or read into text.
		/// See <see cref="CheckValue"/> for a lot example of use:
		/// <code source="..\_Samples\CS\LanmeVikSamples\BaseRadioButton.cs" region="CheckValue">
		/// </code>
		/// </example>
		public EnumBaseLabelType LabelType
		{
			get { return m_SDKLabelType; }
			// Read only in InitializeControl, so a change made after initialization does not alter
			// the registered observers.
			set { m_SDKLabelType = value;}
		}
		#endregion
	}
}
