using System.Windows.Forms;

namespace LanmeVik
{
	/// <summary>
	/// Raised by a bound control when its unsaved-edit state changes.
	/// </summary>
	public delegate void DelegateOnChanged(object sender, bool changed);

	/// <summary>
	/// When a control writes its edited value.
	/// </summary>
	public enum enumWriteValueMode
	{
		/// <summary>Take the mode of the container.</summary>
		UseContainerSetting = 0,
		/// <summary>Write as soon as the value is edited.</summary>
		AutoWrite = 1,
		/// <summary>Write when Enter is pressed.</summary>
		EnterKeyTrigger = 2,
		/// <summary>Keep the edit pending until the container writes all values.</summary>
		ExplicitTrigger = 3,
	}

	/// <summary>Whether a control may be edited.</summary>
	public enum enumHandling
	{
		ReadWrite = 0,
		ReadOnly = 1,
	}

	/// <summary>Where a control shows the label text of its variable.</summary>
	public enum enumSDKLabelUsage
	{
		/// <summary>As the control's text.</summary>
		Text = 0,
		/// <summary>As the control's tooltip.</summary>
		Tooltip = 1,
		/// <summary>As text and tooltip.</summary>
		TextAndTooltip = 2,
	}

	/// <summary>
	/// A control that registers observers for its variables once the container is initialized.
	/// </summary>
	public interface IBaseVariableManager
	{
		void OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus);
		void InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter);
		void Lock();
		void Unlock();
	}

	/// <summary>
	/// A control bound to one variable.
	/// </summary>
	public interface IBaseVariable
	{
		string VariableName { get; set; }
		SDKTYPELIBLib.enumSDKAccessType AccessType { get; set; }
		bool UseHandling { get; set; }
		enumHandling Handling { get; set; }
		bool UseValidity { get; set; }
		bool ShowToBeWrittenState { get; set; }
		enumSDKLabelUsage LabelUsage { get; set; }
		enumWriteValueMode WriteValueMode { get; set; }
		event DelegateOnChanged OnChanged;
		bool ValidateVariable();
		bool WriteValue();
		bool DiscardUnsavedChanges();
		bool GetValue(ref object value);
		bool SetValue(object value);
	}

	/// <summary>
	/// The container's services for its controls.
	/// </summary>
	public interface IBaseDisplayManager
	{
		SDKTYPELIBLib.enumSDKAccessType AccessType { get; }
		string WriteMenuName { get; }
		enumWriteValueMode DefaultWriteValueMode { get; }
		string KeyEnterTooltip { get; }
		CodeWrights.WinForms.Controls.ToolTipManager ToolTipManager { get; }
		void SetTooltip(Control control, string text);
		void ShowErrorMessage(string text);
		bool GetCurrentValue(string variablename, ref object value);
	}

	/// <summary>
	/// Writes a control's value to its variable.
	/// </summary>
	public interface IBaseVariableWriter
	{
		bool WriteVariable(SDKTYPELIBLib.enumSDKAccessType accesstype, string displayname, string variablename, object newvalue);
		void OnChanged(object sender, bool changed);
	}
}

namespace LanmeVik.GenericControl
{
	/// <summary>What a BaseLabel shows.</summary>
	public enum EnumBaseLabelType
	{
		/// <summary>The label text of the variable.</summary>
		Label = 0,
		/// <summary>The unit of the variable.</summary>
		Unit = 1,
		/// <summary>The value.</summary>
		Value = 2,
		/// <summary>The value shown by its item text.</summary>
		ValueEnum = 3,
		/// <summary>The item texts.</summary>
		ValueItemsText = 4,
	}

	/// <summary>
	/// A label observer of a BaseControl, and the source of the unique observer ids.
	/// </summary>
	public class SDKComponentObserverDesc
	{
		private static int s_LastId = 1;
		private readonly int m_Id;
		private readonly string m_VariableName;
		private readonly BaseControl.OnLabelUpdateDelegate m_LabelObserverDlgt;

		public SDKComponentObserverDesc(string variableName, BaseControl.OnLabelUpdateDelegate dlgt)
		{
			m_Id = GetNextId();
			m_VariableName = variableName;
			m_LabelObserverDlgt = dlgt;
		}

		public int Id { get { return m_Id; } }
		public string VariableName { get { return m_VariableName; } }
		public BaseControl.OnLabelUpdateDelegate LabelObserverDlgt { get { return m_LabelObserverDlgt; } }

		/// <summary>A new observer id; ids 0 and 1 are the container's own.</summary>
		public static int GetNextId()
		{
			return System.Threading.Interlocked.Increment(ref s_LastId);
		}
	}

	/// <summary>Constants of the generic controls.</summary>
	public static class CConsts
	{
		public static System.Drawing.Color CCOLOR_TOBEWRITTEN = System.Drawing.Color.Blue;
		public const int WM_KILLFOCUS = 0x0008;
		public const char VK_RETURN = '\r';
		public const char VK_ESCAPE = (char)27;
	}
}
