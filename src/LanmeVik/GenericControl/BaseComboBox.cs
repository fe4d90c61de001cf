using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CWGenericSDKModule;
using LanmeVik.Classes;
using SDKTYPELIBLib;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// Which items of the item list a BaseComboBox offers.
	/// </summary>
	public enum enumSDKShowEnumItems
	{
		/// <summary>
		/// Every item of the list, in list order, so that SelectedIndex is the position of the
		/// item in the list.
		/// </summary>
		AllItems = 0,
	}

	/// <summary>
	/// Drop-down list bound to an enumerated device variable. The items come from the label
	/// module's item list of the variable, the selected item follows the variable's value, and
	/// choosing an item writes the item's data value according to the write mode (at once in
	/// AutoWrite, otherwise kept pending in bold until WriteValue).
	/// </summary>
	[ComVisible(false)]
	public class BaseComboBox : System.Windows.Forms.ComboBox, IBaseVariableManager, IBaseVariable
	{
		#region Events, Delegates

		/// <summary>
		/// Raised when the unsaved-choice state changes: true when the user chooses an item that
		/// differs from the value read, false once it is written or discarded.
		/// </summary>
		public event DelegateOnChanged OnChanged;

		/// <summary>
		/// Raised whenever the selected item changes, by the user or because the variable's value
		/// or item list changed.
		/// </summary>
		public event EventHandler ValueChanged;

		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
		private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

		#endregion Events, Delegates

		#region private members

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string					m_SDKVariable			= "";
		private string					m_ItemVariable			= "";
		private string					m_Scope					= "GLOBAL";

		private enumSDKAccessType		m_SDKAccessType			= enumSDKAccessType.SDK_ACCESS_UNDEFINED;
		private enumSDKAccessType		m_UsedSDKAccessType		= enumSDKAccessType.SDK_ACCESS_UNDEFINED;
		private enumSDKLabelUsage		m_SDKLabelUsage			= enumSDKLabelUsage.Text;
		private enumSDKShowEnumItems	m_ShowEnumItems			= enumSDKShowEnumItems.AllItems;
		private enumWriteValueMode		m_WriteValueMode		= enumWriteValueMode.UseContainerSetting;

		private IXPComponentManager		m_ComponentManager		= null;
		private IBaseDisplayManager		m_DisplayManager		= null;
		private IBaseVariableWriter		m_VariableWriter		= null;

		private int						m_SDKVariableId			= 0;
		private int						m_ItemListId			= 0;
		private int						m_LabelId				= 0;

		/// <summary>
		/// The value last read from the variable; null until the first value arrives.
		/// DiscardUnsavedChanges selects the item of this value again.
		/// </summary>
		private object					m_Value					= null;
		/// <summary>
		/// The selected index last reported through ValueChanged.
		/// </summary>
		private int						m_ReportedIndex			= -1;

		private bool		m_Changed						= false;
		private bool		m_ChangeBlocked					= false;
		private bool		m_ItemsLoading					= false;
		private bool		m_ShowToBeWrittenState			= true;
		private bool		m_bReadonly						= false;
		private bool		m_bLocked						= false;
		private bool		m_UseValidity					= true;
		private bool		m_UseHandling					= true;

		private System.Drawing.Color	m_ReadonlyBackColor		= Color.Empty;
		private System.Drawing.Color	m_DefBackColor			= Color.Empty;
		private System.Drawing.Color	m_DefForeColor			= Color.Empty;
		private System.Drawing.Font		m_StyledFont			= null;
		private bool		m_ReadonlyLookShown				= false;
		private bool		m_ToBeWrittenShown				= false;

		private ArrayList				m_SdkIdList				= null;
		private ObserverCallbackHelper	m_ObserverCallbackHelper	= null;

		#endregion private members

		#region constructor / destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public BaseComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The items are the variable's item list only; free text cannot be entered.
			this.DropDownStyle = ComboBoxStyle.DropDownList;

			m_SdkIdList					= new ArrayList();
			m_ObserverCallbackHelper	= new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate), new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// In AutoWrite a pending choice is written before the observers are removed, so
				// closing the view does not lose it.
				if(m_VariableWriter != null && ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					WriteValue();
				}

				if(m_ComponentManager != null && m_SdkIdList != null)
				{
					for(int i = 0; i < m_SdkIdList.Count; i++)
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
			m_SdkIdList					= null;
			m_ObserverCallbackHelper	= null;
			m_VariableWriter			= null;
			m_ComponentManager			= null;
			m_DisplayManager			= null;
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

		#endregion constructor / destructor

		#region IBaseVariableManager Members

		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		/// <summary>
		/// Called from the display manager to initialize the control: resolves the access type
		/// and registers the observers of the value and of the item list.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			int id = 0;
			m_ComponentManager	= componentmanager;
			m_DisplayManager	= displaymanager;
			m_VariableWriter	= variablewriter;

			if(m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
				m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(this.Parent);
			}

			if(m_SDKVariable != "")
			{
				id = SDKComponentObserverDesc.GetNextId();
				m_SDKVariableId = id;
				AddObserver(id, new CWSingleObserver(	m_UsedSDKAccessType,
														m_SDKVariable,
														m_ObserverCallbackHelper, id,
														enumSDKStdAttributeObserver.SDK_DDO_VALUE,
														enumSDKStdAttributeObserver.SDK_DDO_ACCESS,
														enumSDKStdAttributeObserver.SDK_DDO_VALIDITY,
														enumSDKStdAttributeObserver.SDK_DDO_STATUS));

				// ItemVariable, when set, lends its item list to this variable; its value is not
				// observed.
				id = SDKComponentObserverDesc.GetNextId();
				m_ItemListId = id;
				AddObserver(id, new CWLabelModuleObserver(	m_UsedSDKAccessType, m_Scope, ItemSourceVariable,
															m_ObserverCallbackHelper, id,
															enumLabelModuleObserverType.eLabelObserverEnum));

				// The label text of the variable is needed only when it becomes the tooltip; the
				// combo box's own text is always the selected item.
				if(m_SDKLabelUsage == enumSDKLabelUsage.Tooltip || m_SDKLabelUsage == enumSDKLabelUsage.TextAndTooltip)
				{
					id = SDKComponentObserverDesc.GetNextId();
					m_LabelId = id;
					AddObserver(id, new CWLabelModuleObserver(	m_UsedSDKAccessType, m_Scope, m_SDKVariable,
																m_ObserverCallbackHelper, id,
																enumLabelModuleObserverType.eLabelObserverName));
				}
			}
		}

		/// <summary>
		/// Lock the control, prevent user interaction
		/// </summary>
		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			UpdateLockStatus();
		}

		/// <summary>
		/// Unlock the control, re-enable user interaction
		/// </summary>
		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			UpdateLockStatus();
		}

		#endregion IBaseVariableManager Members

		#region DoOn functions to process the SDK information in a non-threaded way

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if(iVariable != m_SDKVariableId)
			{
				return;
			}
			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE :
					// A value read from the device replaces a pending choice; the item of the new
					// value is selected with changes blocked, so it does not count as a user
					// choice. A value with no item in the list leaves nothing selected.
					m_Value = newValue;
					DiscardUnsavedChanges();
					SelectValue(m_Value);
				break;

				case enumSDKStdAttributeObserver.SDK_DDO_ACCESS :
					if(m_UseHandling)
					{
						// The ReadOnly access value makes the box read-only; any other value makes
						// it writable, unless Lock is still in effect.
						m_bReadonly = (Convert.ToInt32(newValue) == (int)enumSDKHandlingType.ReadOnly);
						UpdateLockStatus();
					}
				break;

				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY :
					if(m_UseValidity)
					{
						this.Visible = Convert.ToBoolean(newValue);
					}
				break;

				case enumSDKStdAttributeObserver.SDK_DDO_STATUS :
					if(m_ShowToBeWrittenState)
					{
						ShowToBeWritten(Convert.ToInt32(newValue) == (int)enumSDKObserverStatusType.SDK_OC_CHANGED);
					}
				break;

				default:
				break;
			}
		}

		private void DoOnUpdateLabelModule(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if(iVariable == m_ItemListId && enObserver == enumLabelModuleObserverType.eLabelObserverEnum)
			{
				LoadItems(newValue == null ? "" : newValue.ToString());
			}
			else if(iVariable == m_LabelId && enObserver == enumLabelModuleObserverType.eLabelObserverName)
			{
				if(m_DisplayManager != null && newValue != null)
				{
					m_DisplayManager.SetTooltip(this, newValue.ToString());
				}
			}
		}

		#endregion DoOn functions to process the SDK information in a non-threaded way

		#region SDK observer functions

		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if(!this.IsDisposed)
			{
				// Observer updates may come from an SDK thread; they are queued to the UI thread.
				if(this.InvokeRequired)
				{
					DoOnUpdateDelegate theDelegate = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] theParamArray = new object[3] {iVariable, enObserver, newValue};
					BeginInvoke(theDelegate, theParamArray);
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if(!this.IsDisposed)
			{
				if(this.InvokeRequired)
				{
					DoOnUpdateLabelModuleDelegate theDelegate = new DoOnUpdateLabelModuleDelegate(this.DoOnUpdateLabelModule);
					object[] theParamArray = new object[3] {iVariable, enObserver, newValue};
					BeginInvoke(theDelegate, theParamArray);
				}
				else
				{
					DoOnUpdateLabelModule(iVariable, enObserver, newValue);
				}
			}
		}

		#endregion SDK observer functions

		#region IBaseVariable Members

		/// <summary>
		/// Whether the access attribute of the variable makes the box read-only (Default: true).
		/// </summary>
		[DefaultValue(true)]
		public bool UseHandling
		{
			get { return m_UseHandling; }
			set { m_UseHandling = value; }
		}

		/// <summary>
		/// Read-only or writable; set by the access attribute of the variable or by the page.
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		public enumHandling Handling
		{
			get
			{
				if(m_bReadonly)
				{
					return enumHandling.ReadOnly;
				}
				return enumHandling.ReadWrite;
			}
			set
			{
				m_bReadonly = (value == enumHandling.ReadOnly);
				UpdateLockStatus();
			}
		}

		/// <summary>
		/// A combo box has no validation variable; nothing is checked.
		/// </summary>
		public bool ValidateVariable()
		{
			return false;
		}

		/// <summary>
		/// The name of the SDK variable whose value the box selects and writes.
		/// </summary>
		[DefaultValue("")]
		public string VariableName
		{
			get { return m_SDKVariable; }
			set { m_SDKVariable = value; }
		}

		/// <summary>
		/// The access type of the variable; undefined takes the container's access type.
		/// </summary>
		public enumSDKAccessType AccessType
		{
			get { return m_SDKAccessType; }
			set
			{
				m_SDKAccessType		= value;
				m_UsedSDKAccessType	= value;
			}
		}

		/// <summary>
		/// Whether the SDK's to-be-written status colours the text (Default: true).
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get { return m_ShowToBeWrittenState; }
			set { m_ShowToBeWrittenState = value; }
		}

		/// <summary>
		/// Where the label text of the variable goes. The box's text is always the selected item,
		/// so Text shows no label; Tooltip and TextAndTooltip make the label the tooltip. Read in
		/// InitializeControl.
		/// </summary>
		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get { return m_SDKLabelUsage; }
			set { m_SDKLabelUsage = value; }
		}

		/// <summary>
		/// When a chosen item is written: AutoWrite at once, any other mode on WriteValue.
		/// UseContainerSetting takes the container's default.
		/// </summary>
		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return m_WriteValueMode; }
			set { m_WriteValueMode = value; }
		}

		/// <summary>
		/// Writes the data value of the chosen item, if the user chose one that is not yet
		/// written. Returns true when there is nothing to write.
		/// </summary>
		public bool WriteValue()
		{
			bool retval = false;
			if(m_Changed && m_VariableWriter != null)
			{
				// The bold font and the flag mark a pending choice; a failed write keeps it pending.
				ComboItem item = this.SelectedItem as ComboItem;
				if(item != null)
				{
					retval = m_VariableWriter.WriteVariable(m_UsedSDKAccessType, m_DisplayManager.WriteMenuName, m_SDKVariable, ItemDataValue(item));
				}
				if(!retval)
					return retval;
				LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
				SetChanged(false);
			}
			else
			{
				retval = true;
			}
			return retval;
		}

		/// <summary>
		/// Whether an invalid variable hides the box (Default: true).
		/// </summary>
		[DefaultValue(true)]
		public bool UseValidity
		{
			get { return m_UseValidity; }
			set { m_UseValidity = value; }
		}

		/// <summary>
		/// Selects the item of the value read again and drops a pending choice. In AutoWrite
		/// choices are written at once, so there is nothing to discard and the result is false.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			bool retval = false;
			if(ControlWriteValueMode != enumWriteValueMode.AutoWrite && m_Changed)
			{
				SelectValue(m_Value);
				LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
				SetChanged(false);
				retval = true;
			}
			return retval;
		}

		/// <summary>
		/// The data value of the selected item, pending or not; false when nothing is selected.
		/// </summary>
		public bool GetValue(ref object value)
		{
			ComboItem item = this.SelectedItem as ComboItem;
			if(item == null)
			{
				return false;
			}
			value = ItemDataValue(item);
			return true;
		}

		/// <summary>
		/// The selection is set only from the device or by the user; this always rejects the
		/// value.
		/// </summary>
		public bool SetValue(object value)
		{
			return false;
		}

		#endregion IBaseVariable Members

		#region public properties

		/// <summary>
		/// The variable whose item list fills the box; empty uses the list of VariableName.
		/// Read in InitializeControl.
		/// </summary>
		[DefaultValue("")]
		public string ItemVariable
		{
			get { return m_ItemVariable; }
			set { m_ItemVariable = value; }
		}

		/// <summary>
		/// The label-module scope in which the item list (and the tooltip label) is looked up.
		/// </summary>
		[DefaultValue("GLOBAL")]
		public string Scope
		{
			get { return m_Scope; }
			set { m_Scope = value; }
		}

		/// <summary>
		/// Which items of the item list are offered; every member offers all items in list
		/// order.
		/// </summary>
		[DefaultValue(enumSDKShowEnumItems.AllItems)]
		public enumSDKShowEnumItems ShowEnumItems
		{
			get { return m_ShowEnumItems; }
			set { m_ShowEnumItems = value; }
		}

		/// <summary>
		/// Background of the read-only box; empty takes the parent's background.
		/// </summary>
		[DefaultValue(typeof(Color), "")]
		public System.Drawing.Color ReadOnlyBackColor
		{
			get { return m_ReadonlyBackColor; }
			set
			{
				m_ReadonlyBackColor = value;
				if(m_ReadonlyLookShown)
				{
					ApplyReadonlyBackColor();
				}
			}
		}

		#endregion public properties

		#region additional windows event treatment

		/// <summary>
		/// A choice by the user is marked pending (bold) and reported through OnChanged, and in
		/// AutoWrite written at once; choosing the item of the value read again counts as no
		/// change. Selections made by the control itself are not user choices. ValueChanged is
		/// raised for every change of the selection, except in the middle of reloading the items.
		/// </summary>
		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			// Choices are tracked only after InitializeControl has supplied a writer.
			if(!m_ItemsLoading && !m_ChangeBlocked && m_VariableWriter != null)
			{
				ComboItem item = this.SelectedItem as ComboItem;
				if(item != null && m_Value != null && ValuesEqual(item.ItemValue, m_Value))
				{
					if(m_Changed)
					{
						LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
						SetChanged(false);
					}
				}
				else
				{
					LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Bold);
					SetChanged(true);
					if(ControlWriteValueMode == enumWriteValueMode.AutoWrite)
					{
						WriteValue();
					}
				}
			}
			base.OnSelectedIndexChanged(e);
			if(!m_ItemsLoading)
			{
				ReportValueChanged();
			}
		}

		/// <summary>
		/// Without a read-only colour the read-only box follows the parent's background.
		/// </summary>
		protected override void OnParentBackColorChanged(System.EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			if(m_ReadonlyLookShown)
			{
				ApplyReadonlyBackColor();
			}
		}

		#endregion additional windows event treatment

		#region private functions

		private void AddObserver(int id, IXPComponent comp)
		{
			string theId = id.ToString();
			m_SdkIdList.Add(theId);
			m_ComponentManager.AddComponent(theId, comp);
		}

		private void SetChanged(bool changed)
		{
			// Listeners are told only on a real transition, so repeated calls with the same flag
			// raise nothing.
			if(m_Changed != changed)
			{
				m_Changed = changed;
				if(this.OnChanged != null)
				{
					this.OnChanged(this, m_Changed);
				}
				if(m_VariableWriter != null)
				{
					m_VariableWriter.OnChanged(this, m_Changed);
				}
			}
		}

		private void ReportValueChanged()
		{
			if(this.SelectedIndex != m_ReportedIndex)
			{
				m_ReportedIndex = this.SelectedIndex;
				if(this.ValueChanged != null)
				{
					this.ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		private string ItemSourceVariable
		{
			get { return m_ItemVariable != "" ? m_ItemVariable : m_SDKVariable; }
		}

		/// <summary>
		/// Fills the box from an item list "data=label|data=label", e.g. "0=Off|1=On", keeping
		/// the list order. The pending choice, or else the value read, stays selected.
		/// </summary>
		private void LoadItems(string itemlist)
		{
			object selectedvalue = m_Value;
			if(m_Changed && this.SelectedItem is ComboItem)
			{
				selectedvalue = ((ComboItem)this.SelectedItem).ItemValue;
			}

			m_ItemsLoading = true;
			this.BeginUpdate();
			try
			{
				this.Items.Clear();
				string rest = itemlist;
				while(rest != "")
				{
					string entry = CToolFunctions.NextString(ref rest, "|");
					if(entry != "")
					{
						string data = CToolFunctions.NextString(ref entry, "=");
						this.Items.Add(new ComboItem(entry, data));
					}
				}

				m_ChangeBlocked = true;
				this.SelectedIndex = FindItemIndex(selectedvalue);
				m_ChangeBlocked = false;
			}
			finally
			{
				this.EndUpdate();
				m_ItemsLoading = false;
			}
			ReportValueChanged();
		}

		/// <summary>
		/// Selects the item of a value, or nothing when the list has no such item, without
		/// counting it as a user choice.
		/// </summary>
		private void SelectValue(object value)
		{
			int index = FindItemIndex(value);
			if(index != this.SelectedIndex)
			{
				m_ChangeBlocked = true;
				this.SelectedIndex = index;
				m_ChangeBlocked = false;
			}
		}

		private int FindItemIndex(object value)
		{
			if(value != null)
			{
				for(int i = 0; i < this.Items.Count; i++)
				{
					ComboItem item = this.Items[i] as ComboItem;
					if(item != null && ValuesEqual(item.ItemValue, value))
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Item data and variable value are equal when their texts match, or when both are
		/// numbers of the same value ("2" matches 2 and 2.0; a bool counts as 1 or 0).
		/// </summary>
		private static bool ValuesEqual(string itemvalue, object value)
		{
			if(value is bool)
			{
				value = ((bool)value) ? 1 : 0;
			}
			string valuetext = Convert.ToString(value, CultureInfo.InvariantCulture);
			if(valuetext == itemvalue)
			{
				return true;
			}
			double itemnumber;
			double valuenumber;
			return double.TryParse(itemvalue, NumberStyles.Float, CultureInfo.InvariantCulture, out itemnumber)
				&& double.TryParse(valuetext, NumberStyles.Float, CultureInfo.InvariantCulture, out valuenumber)
				&& itemnumber == valuenumber;
		}

		/// <summary>
		/// The value written for an item: its data as an integer when it is one, otherwise the
		/// data text.
		/// </summary>
		private static object ItemDataValue(ComboItem item)
		{
			int number;
			if(int.TryParse(item.ItemValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				return number;
			}
			return item.ItemValue;
		}

		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				// UseContainerSetting takes the display manager's default, or AutoWrite if no
				// display manager is set yet.
				enumWriteValueMode retval = m_WriteValueMode;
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

		private void ShowToBeWritten(bool tobewritten)
		{
			// The colour in use before the to-be-written colour is kept and restored, so a
			// colour set by the designer survives.
			if(tobewritten)
			{
				if(!m_ToBeWrittenShown)
				{
					m_DefForeColor = this.ForeColor;
					m_ToBeWrittenShown = true;
				}
				this.ForeColor = CConsts.CCOLOR_TOBEWRITTEN;
			}
			else if(m_ToBeWrittenShown)
			{
				this.ForeColor = m_DefForeColor;
				m_ToBeWrittenShown = false;
			}
		}

		private void UpdateLockStatus()
		{
			// Read-only or locked disables the box, so it can neither be opened nor reached by
			// Tab; Unlock does not enable a read-only box.
			if(m_bReadonly || m_bLocked)
			{
				if(!m_ReadonlyLookShown)
				{
					m_DefBackColor = this.BackColor;
					m_ReadonlyLookShown = true;
				}
				ApplyReadonlyBackColor();
				base.Enabled = false;
			}
			else
			{
				if(m_ReadonlyLookShown)
				{
					this.BackColor = m_DefBackColor;
					m_ReadonlyLookShown = false;
				}
				base.Enabled = true;
			}
		}

		private void ApplyReadonlyBackColor()
		{
			// With no read-only colour the parent's background is used, so the box blends into
			// its container; without a parent the colour is left as it is.
			if(m_ReadonlyBackColor == Color.Empty)
			{
				if(this.Parent != null)
				{
					this.BackColor = this.Parent.BackColor;
				}
			}
			else
			{
				this.BackColor = m_ReadonlyBackColor;
			}
		}

		#endregion private functions
	}
}
