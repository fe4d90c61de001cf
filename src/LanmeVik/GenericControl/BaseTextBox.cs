/*
 * Text box bound to a variable through an observer that InitializeControl registers. Value,
 * access, validity and status updates are passed to the UI thread and handled in DoOnUpdate. A
 * user edit, found in OnTextChanged, sets m_Changed, is shown in bold or by an Enter tooltip, and
 * raises OnChanged and the writer's OnChanged. The edit is written according to
 * ControlWriteValueMode: on leave, focus loss or Enter for AutoWrite, only on Enter for
 * EnterKeyTrigger (leaving discards it), and only by an outside WriteValue call for
 * ExplicitTrigger. An optional validation variable receives VALIDATE requests and returns UPDATE
 * answers that replace the text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CodeWrights.WinForms.Controls;

namespace LanmeVik.GenericControl
{

	/// <summary>
	/// Text set by code is wrapped in m_ChangeBlocked, so OnTextChanged treats only user typing as
	/// an edit.
	/// </summary>
	[ComVisible(false)]
	public class BaseTextBox : System.Windows.Forms.TextBox, IBaseVariableManager, IBaseVariable
	{
		// for controlled use
		private System.Drawing.Color	m_DefBackColor;
		/// <summary>
		/// Tab stop in effect while editable, restored when the box leaves the read-only state.
		/// </summary>
		private bool m_DefTabStop;
		private System.Drawing.Color	m_DefForeColor;
		/// <summary>
		/// Passed by reference to SetFontStyle each time the bold or regular style is applied, so
		/// it persists between those calls.
		/// </summary>
		private System.Drawing.Font		m_StyledFont = null;

		#region private members

		private string m_SDKVariable = "";
		private string m_SDKValidateVariable = "";
		/// <summary>
		/// Names whose current values are appended to each validation request; null means none.
		/// </summary>
		private string[] m_AdditionalValidateVariables = null;


		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED;
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED;

		/// <summary>
		/// Observer id of the main variable; DoOnUpdate compares the incoming id against this and
		/// m_ValidateVariableId to tell the two sources apart.
		/// </summary>
		private int	m_SDKVariableId = 0;
		private int	m_ValidateVariableId = 0;
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private IBaseVariableWriter m_VariableWriter = null;
		enumWriteValueMode					m_WriteValueMode = enumWriteValueMode.UseContainerSetting;
		/// <summary>
		/// True while a user edit is pending, from the first typed change until it is written or
		/// discarded.
		/// </summary>
		private bool						m_Changed = false;
		/// <summary>
		/// True when the text changed since the last validation request, so one request is sent per
		/// edit.
		/// </summary>
		private bool						m_Validate = false;
		/// <summary>
		/// Set around Text assignments made by code, so OnTextChanged ignores them.
		/// </summary>
		private bool						m_ChangeBlocked = false;

		/// <summary>
		/// Color.Empty means a read-only box takes its parent's back color.
		/// </summary>
		System.Drawing.Color				m_ReadonlyBackColor = Color.Empty;
		/// <summary>
		/// Characters allowed in the text; empty turns the filter off.
		/// </summary>
		string								m_ValidCharacters = "";

		bool				m_bReadonly = false;
		bool				m_bLocked = false;
		bool				m_UseValidity = true;
		/// <summary>
		/// Last value received from the SDK in its displayed form; DiscardUnsavedChanges restores
		/// it and OnTextChanged compares against it.
		/// </summary>
		string				m_Value = "";
		bool				m_UseHandling = true;
		bool				m_ShowToBeWrittenState = true;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		System.Collections.ArrayList m_SdkIdList = null;
		Classes.ObserverCallbackHelper m_ObserverCallbackHelper = null;


		#endregion private members

		#region constructor / destructor		
		public BaseTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The built-in colors and tab stop; the ones in effect are taken again when the box
			// becomes read-only or shows a value to be written, so that the designer's settings
			// are restored afterwards.
			this.m_DefForeColor = this.ForeColor;
			this.m_DefBackColor = this.BackColor;
			this.m_DefTabStop	= this.TabStop;

			this.m_SdkIdList = new System.Collections.ArrayList();
			this.m_ObserverCallbackHelper = new Classes.ObserverCallbackHelper(new Classes.OnObserverUpdateDelegate(this.OnObserverUpdate));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// In AutoWrite mode a pending edit is written before the observers are removed and
				// the references dropped.
				if(m_VariableWriter != null && this.ControlWriteValueMode == enumWriteValueMode.AutoWrite)
				{
					this.WriteValue();
				}

				if(this.m_ComponentManager != null && this.m_SdkIdList != null)
				{
					for(int i=0; i < this.m_SdkIdList.Count; i++)
					{
						this.m_ComponentManager.RemoveComponent((string)this.m_SdkIdList[i]);
					}
				}

				if(this.m_ObserverCallbackHelper != null)
				{
					this.m_ObserverCallbackHelper.Dispose();
				}


				if(components != null)
				{
					components.Dispose();
				}
			}
			// References are dropped even when disposing is false, so a later Dispose call skips
			// the cleanup blocks above.
			this.m_SdkIdList = null;
			this.m_ObserverCallbackHelper = null;
			this.m_VariableWriter = null;
			this.m_ComponentManager = null;
			this.m_DisplayManager = null;
			base.Dispose( disposing );
		}

		#region MyNamespace Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion MyNamespace Designer generated code
		#endregion constructor / destructor


		#region private functions

		private void AddObserver(int id, CWGenericSDKModule.IXPComponent comp)
		{
			string idstr = id.ToString();
			this.m_SdkIdList.Add(idstr);
			this.m_ComponentManager.AddComponent(idstr, comp);
		}

		/// <summary>
		/// Notifies only on a real transition, so repeated edits raise OnChanged once; both event
		/// subscribers and the writer are informed.
		/// </summary>
		private void SetChanged(bool changed)
		{
			if(this.m_Changed != changed)
			{
				this.m_Changed = changed;
				if(this.OnChanged != null)
				{
					this.OnChanged(this, this.m_Changed);
				}
				if(this.m_VariableWriter != null)
				{
					this.m_VariableWriter.OnChanged(this, this.m_Changed);
				}
			}
		}

		#endregion

		#region IBaseVariable Members

		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus) 
		{
		}
	

		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			int id = 0;
			this.m_ComponentManager = componentmanager;
			this.m_DisplayManager = displaymanager;
			this.m_VariableWriter = variablewriter;


			if(this.m_UsedSDKAccessType == SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
				this.m_UsedSDKAccessType = LanmeVik.CToolFunctions.GetContainerAccessType(this.Parent);
			}

			// The main variable is observed for value, access, validity and status; all four
			// updates arrive with m_SDKVariableId.
			if(this.m_SDKVariable != "") 
			{
				id = SDKComponentObserverDesc.GetNextId();
				this.m_SDKVariableId = id;
				this.AddObserver(id, new CWGenericSDKModule.CWSingleObserver(	this.m_UsedSDKAccessType, 
															this.m_SDKVariable,
															this.m_ObserverCallbackHelper, id,
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE,
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_ACCESS,
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY,
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_STATUS));
			}
			// The validation variable is observed for its value only, which carries the UPDATE
			// answers.
			if(this.m_SDKValidateVariable != "") 
			{
				this.m_ValidateVariableId = id = SDKComponentObserverDesc.GetNextId();
				this.AddObserver(id, new CWGenericSDKModule.CWSingleObserver(	this.m_UsedSDKAccessType, 
													this.m_SDKValidateVariable,
													this.m_ObserverCallbackHelper, id,
													SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE));
			}
		}


		void IBaseVariableManager.Lock()
		{
			this.m_bLocked = true;
			this.UpdateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			this.m_bLocked = false;
			this.UpdateLockStatus();
		}

		#endregion

		#region DoOn functions to process the SDK information in a non-threaded way

		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

		/// <summary>
		/// Runs on the UI thread; updates with an id matching neither observer are ignored.
		/// </summary>
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (iVariable == this.m_SDKVariableId)
			{
				switch(enObserver)
				{		
					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE :
						// A pending edit is discarded before the new value is shown, though
						// DiscardUnsavedChanges does nothing in AutoWrite mode. The text is then
						// set under m_ChangeBlocked so it does not count as an edit.
						this.DiscardUnsavedChanges();
						this.m_ChangeBlocked = true;
						this.Text = this.TranslateReadValue(newValue.ToString());
						this.m_ChangeBlocked = false;
						// Stored after display, so m_Value is the translated text that comparisons
						// in OnTextChanged and DiscardUnsavedChanges use.
						this.m_Value = this.Text;
					break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_ACCESS : 
						if(this.m_UseHandling) 
						{
							// The ReadOnly access value makes the box read-only; any other value makes
							// it writable, unless Lock is still in effect.
							if((int)newValue == (int)SDKTYPELIBLib.enumSDKHandlingType.ReadOnly)
							{
								this.m_bReadonly = true;
								this.UpdateLockStatus();
							}
							else
							{
								this.m_bReadonly = false;
								this.UpdateLockStatus();
							}
						}
					break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY : 
						if(this.m_UseValidity) 
						{
							this.Visible = Convert.ToBoolean(newValue);
						}
					break;

					case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_STATUS : 
						// In EnterKeyTrigger mode a pending write is shown by the tooltip instead,
						// so the status does not change the color.
						if(this.ControlWriteValueMode != enumWriteValueMode.EnterKeyTrigger) 
						{
							if(this.m_ShowToBeWrittenState && (SDKTYPELIBLib.enumSDKObserverStatusType)newValue == SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_CHANGED)
							{
								// The current color is saved only if it is not already the
								// to-be-written color, so restoring returns to the color used
								// before.
								if(this.ForeColor != CConsts.CCOLOR_TOBEWRITTEN)
									this.m_DefForeColor = this.ForeColor;
								this.ForeColor = CConsts.CCOLOR_TOBEWRITTEN; 
							}
							else
							{
								this.ForeColor = this.m_DefForeColor;
							}
						}
					break;
					default:
					break;
				}
			}
			else if (iVariable == this.m_ValidateVariableId)
			{
				// Read as the tag UPDATE, then this box's variable name, then the new text, taken
				// apart by two NextString calls on result; this is the same shape as the VALIDATE
				// request built in ValidateVariable.
				string result = newValue.ToString();
				if(LanmeVik.CToolFunctions.NextString(ref result, ":") == "UPDATE")
				{
					if(LanmeVik.CToolFunctions.NextString(ref result, "=") == this.m_SDKVariable)
					{
						this.m_ChangeBlocked = true;
						this.Text = result;
						this.m_ChangeBlocked = false;

						// The text was set under m_ChangeBlocked and so not marked as an edit,
						// which is why m_Changed is forced true here before the validated text is
						// written back.
						if(this.ControlWriteValueMode == enumWriteValueMode.AutoWrite || this.ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
						{
							this.m_Changed = true;
							this.WriteValue();
						}
					}
				}
			}
		}

		#endregion DoOn functions to process the SDK information in a non-threaded way 

		#region SDK observer functions
		/// <summary>
		/// Observer callback; it queues the update with BeginInvoke when called off the UI thread,
		/// without blocking the caller, and drops it once the control is disposed.
		/// </summary>
		private void OnObserverUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!this.IsDisposed)
			{
				if(this.InvokeRequired)
				{
					DoOnUpdateDelegate DelegateObj = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] parameters = new object[3] {iVariable, enObserver, newValue};
					BeginInvoke(DelegateObj, parameters);
					
				}
				else
				{
					this.DoOnUpdate(iVariable, enObserver, newValue);
				}
			}

		}
		#endregion SDK observer functions

		#region IBaseVariable Members
		[DefaultValue(true)]
		public bool UseHandling
		{
			get { return this.m_UseHandling;}
			set { this.m_UseHandling = value;}
		}


		[DefaultValue(LanmeVik.enumHandling.ReadWrite)]
		public LanmeVik.enumHandling Handling
		{
			// Reports only the read-only flag from the SDK or this setter; Lock does not affect
			// it.
			get 
			{
				if(!this.m_bReadonly)
				{
					return LanmeVik.enumHandling.ReadWrite;
				}
				else
				{
					return LanmeVik.enumHandling.ReadOnly;
				}
			}
			set 
			{
				// Any value other than ReadOnly makes the box writable, unless Lock is in effect.
				if(value == enumHandling.ReadOnly)
				{
					this.m_bReadonly = true;
				}
				else
				{
					this.m_bReadonly = false;
				}
				this.UpdateLockStatus();
			}
		}

		public event DelegateOnChanged OnChanged;

		#endregion IBaseVariable Members

		#region IBaseVariable Members

		/// <summary>
		/// Builds and writes a request such as "VALIDATE:Speed=42|Unit=mm" for variable Speed with
		/// text 42 and the extra variable Unit set to mm. Extra names whose current value cannot be
		/// read are left out. Returns true once the request is written, whatever the writer
		/// returns, and false when no validation variable is set. The display manager and writer
		/// must already be set.
		/// </summary>
		public bool ValidateVariable()
		{
			bool result = false;
			if(this.m_SDKValidateVariable != "")
			{
				string val = "VALIDATE:" + this.m_SDKVariable + "=" + this.Text;

				if(this.m_AdditionalValidateVariables != null)
				{
					object varvalue = null;
					for (int i = 0; i < this.m_AdditionalValidateVariables.Length; i++)
					{
						if(this.m_DisplayManager.GetCurrentValue(this.m_AdditionalValidateVariables[i], ref varvalue))
						{
							val = val + "|" + this.m_AdditionalValidateVariables[i] + "=" + varvalue.ToString();
						}
					}
				}

				this.m_VariableWriter.WriteVariable(this.m_UsedSDKAccessType, this.m_DisplayManager.WriteMenuName, this.m_SDKValidateVariable, val);
				result = true;
			}
			return result;
		}
		public string VariableName
		{
			get { return this.m_SDKVariable; }
			set { this.m_SDKVariable = value; }
		}

		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get { return this.m_SDKAccessType; }
			set { this.m_SDKAccessType = value; this.m_UsedSDKAccessType = value; }
		}

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get { return this.m_ShowToBeWrittenState; }
			set { this.m_ShowToBeWrittenState = value;}
		}

		[DefaultValue(enumSDKLabelUsage.Text)]
		public enumSDKLabelUsage LabelUsage
		{
			get { return enumSDKLabelUsage.Text;  }
			set{}
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return this.m_WriteValueMode;  }
			set{ this.m_WriteValueMode = value; }
		}

		/// <summary>
		/// Returns true when nothing is pending or no writer is set. The text passes through
		/// TranslateWriteValue before writing.
		/// </summary>
		public bool WriteValue()
		{
			bool result = false;
			if(this.m_Changed && this.m_VariableWriter != null)
			{
				result = this.m_VariableWriter.WriteVariable(this.m_UsedSDKAccessType, this.m_DisplayManager.WriteMenuName, this.m_SDKVariable,this.TranslateWriteValue(this.Text));
				// A failed write keeps the edit pending, so that it can be written again or discarded.
				if(!result)
					return result;
				// After a successful write the edit hint is removed: the Enter tooltip in
				// EnterKeyTrigger mode, otherwise the bold font.
				if(this.ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
				{
					if(this.m_DisplayManager != null && this.m_DisplayManager.ToolTipManager != null)
					{
						this.m_DisplayManager.ToolTipManager.SetStaticToolTip(this, ToolTipInfo.Empty, ToolTipStaticPosition.FollowUP);
					}
				}
				else
				{
					LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
				}
				this.SetChanged(false);
			}
			else
			{
				result = true;
			}
			return result;
		}


		[DefaultValue(true)]
		public bool UseValidity 
		{
			get { return this.m_UseValidity; }
			set { this.m_UseValidity = value; }
		}

		/// <summary>
		/// Has no effect in AutoWrite mode or when no edit is pending. The return value tells
		/// whether an edit was actually discarded.
		/// </summary>
		public bool DiscardUnsavedChanges()
		{
			bool result = false;
			if(	this.ControlWriteValueMode != enumWriteValueMode.AutoWrite &&
				this.m_Changed == true)
			{
				// Text is reset only when it differs, so no TextChanged is raised for an unchanged
				// value.
				if(this.Text != this.m_Value)
				{
					this.m_ChangeBlocked = true;
					this.Text = this.m_Value;
					this.m_ChangeBlocked = false;
				}
				if(this.ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
				{
					if(this.m_DisplayManager != null && this.m_DisplayManager.ToolTipManager != null)
					{
						this.m_DisplayManager.ToolTipManager.SetStaticToolTip(this, ToolTipInfo.Empty, ToolTipStaticPosition.FollowUP);
					}
				}
				else
				{
					LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Regular);
				}
				this.SetChanged(false);
				this.m_Validate = false;
				result = true;

			}
			return result;
		}
		/// <summary>
		/// Returns the text currently shown, including an unsaved edit.
		/// </summary>
		public bool GetValue(ref object value)
		{
			value = this.Text;
			return true;
		}

		public bool SetValue(object value)
		{
			return false;
		}


		#endregion IBaseVariable Members


		#region public properties

		[System.ComponentModel.DefaultValue("")]
		public string ValidCharacters
		{
			get	{ return this.m_ValidCharacters; }
			set	{ this.m_ValidCharacters = value; }
		}

		[System.ComponentModel.DefaultValue(typeof(Color), "")]
		public System.Drawing.Color ReadOnlyBackColor
		{
			get { return this.m_ReadonlyBackColor; }
			set { this.m_ReadonlyBackColor = value; }
		} 

		[DefaultValue("")]
		public string ValidationVariableName 
		{
			get { return this.m_SDKValidateVariable; }
			set { this.m_SDKValidateVariable = value; }
		}

		public void SetAdditionalValidationVariables(string[] variables)
		{
			this.m_AdditionalValidateVariables = variables;
		}

		#endregion public properties 

		#region additional windows event treatment
		/// <summary>
		/// Leaving and losing focus both validate and write without the Enter flag. Whichever comes
		/// second finds m_Validate cleared, and finds nothing pending if the first write succeeded.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			this.ValidateAndWriteValue(false);
			base.OnLeave(e);
		}


		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch(m.Msg)
			{
				case CConsts.WM_KILLFOCUS :
					this.ValidateAndWriteValue(false);
				break;
				default:
				break;
			}
			base.WndProc (ref m);
		}


		/// <summary>
		/// When ValidCharacters is set, ValidateControlText runs under m_ChangeBlocked; on a reject
		/// the caret moves to the end and the change is not counted. The first valid edit marks the
		/// box changed and shows the hint. Typing back to m_Value discards the edit outside
		/// AutoWrite mode.
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e)
		{
			if(!this.m_ChangeBlocked)
			{
				bool validresult = true;
				if(this.m_ValidCharacters != "")
				{
					this.m_ChangeBlocked = true;
					validresult = LanmeVik.CToolFunctions.ValidateControlText(this, this.m_ValidCharacters);
					if(!validresult)
					{
						this.SelectionStart = this.Text.Length;
					}
					this.m_ChangeBlocked = false;
				}
				if(validresult)
				{
					if(this.m_Changed == false )
					{
						this.SetChanged(true);
						if(this.ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
						{
							if(this.m_DisplayManager != null && this.m_DisplayManager.ToolTipManager != null)
							{
								this.m_DisplayManager.ToolTipManager.SetStaticToolTip(this, new ToolTipInfo(this.m_DisplayManager.KeyEnterTooltip), ToolTipStaticPosition.FollowUP);
							}
						}
						else
						{
							LanmeVik.CToolFunctions.SetFontStyle(this, ref this.m_StyledFont, FontStyle.Bold);
						}	
					}
					else
					{
						if(this.m_Value == this.Text)
						{
							this.DiscardUnsavedChanges();
						}
					}
					this.m_Validate = true;
				}
			}
			base.OnTextChanged (e);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				// Enter validates and writes with the Enter flag; in AutoWrite and EnterKeyTrigger
				// modes the key is marked handled so the box does not process it further.
				case CConsts.VK_RETURN :
					this.ValidateAndWriteValue(true);
					switch(this.ControlWriteValueMode)
					{
						case  enumWriteValueMode.AutoWrite :
						case  enumWriteValueMode.EnterKeyTrigger :
							e.Handled = true;
						break;
					}
					break;
				// Escape discards a pending edit only in EnterKeyTrigger mode; in other modes it
				// is passed on unhandled.
				case CConsts.VK_ESCAPE :
					if(this.ControlWriteValueMode == enumWriteValueMode.EnterKeyTrigger)
					{
						this.DiscardUnsavedChanges();
						e.Handled = true;
					}
					break;
				default:
					break;
			}
			base.OnKeyPress (e);
		}

		/// <summary>
		/// Lock status is re-applied so a read-only box with no ReadOnlyBackColor follows the
		/// parent's new back color.
		/// </summary>
		protected override void OnParentBackColorChanged(System.EventArgs e)
		{
			this.UpdateLockStatus();
		}

		#endregion additional windows event treatment

		#region private functions

		/// <summary>
		/// UseContainerSetting resolves to the display manager's default, or to AutoWrite before
		/// InitializeControl has set a display manager.
		/// </summary>
		private enumWriteValueMode ControlWriteValueMode
		{
			get
			{
				enumWriteValueMode result = this.m_WriteValueMode;
				if(this.m_WriteValueMode == enumWriteValueMode.UseContainerSetting)
				{
					if(this.m_DisplayManager != null)
					{
						result = this.m_DisplayManager.DefaultWriteValueMode;
					}
					else
					{
						result = enumWriteValueMode.AutoWrite;
					}

				}
				return result;
			}
		}


		/// <summary>
		/// Sends a validation request when the text changed, except in EnterKeyTrigger mode without
		/// Enter. It then writes in AutoWrite mode or on Enter in EnterKeyTrigger mode, discards in
		/// EnterKeyTrigger mode without Enter, and does nothing for ExplicitTrigger.
		/// </summary>
		private void ValidateAndWriteValue(bool enterkeyflag)
		{
			enumWriteValueMode writemode = this.ControlWriteValueMode;

			if(this.m_Validate && this.m_VariableWriter != null)
			{
				if(writemode != enumWriteValueMode.EnterKeyTrigger || (writemode == enumWriteValueMode.EnterKeyTrigger && enterkeyflag == true))
				{
					// Cleared before the request so that a TextChanged caused by the answer can
					// set it again.
					this.m_Validate = false;
					this.ValidateVariable();
				}
			}
			switch(writemode)
			{
				case enumWriteValueMode.AutoWrite :
					this.WriteValue();
				break;

				case enumWriteValueMode.EnterKeyTrigger:

					if(enterkeyflag == true)
					{
						this.WriteValue();
					}
					else
					{
						this.DiscardUnsavedChanges();
					}
				break;

				case enumWriteValueMode.ExplicitTrigger:
				break;

			}
		
		}


		/// <summary>
		/// The editable back color and tab stop are saved only when switching from editable.
		/// Repeated calls while read-only therefore do not overwrite them with the read-only
		/// values.
		/// </summary>
		private void UpdateLockStatus()
		{
			if(this.m_bReadonly || this.m_bLocked)
			{
				if(!this.ReadOnly)
				{
					this.m_DefBackColor = this.BackColor;
					this.m_DefTabStop = this.TabStop;
				}
				if(this.m_ReadonlyBackColor == System.Drawing.Color.Empty)
				{
					if(this.Parent != null)
					{
						this.BackColor = this.Parent.BackColor;
					}
				}
				else
				{
					this.BackColor = this.m_ReadonlyBackColor;
				}
				this.TabStop = false;
				this.ReadOnly = true;
			}
			else
			{
				this.BackColor = this.m_DefBackColor;
				this.TabStop = this.m_DefTabStop;
				this.ReadOnly = false;
			}
		}

		#endregion private functions

		#region protected functions to be overidden for adaption
		/// <summary>
		/// Overridable hooks that convert text on its way to the writer and from an SDK value; both
		/// return the text unchanged here.
		/// </summary>
		virtual protected string TranslateWriteValue(string text)
		{
			return text;
		}
		virtual protected string TranslateReadValue(string text)
		{
			return text;
		}
		#endregion
	}
}
