/*
 * A WinForms page for an analog output that binds its combo boxes, text boxes, labels and buttons
 * to device variables by name, and mirrors the chosen output function into the ctrlModeAnalog
 * child. InitializeControl receives the component manager and registers three read observers on
 * it. Their value updates come in through OnUpdate, are moved onto the UI thread, and are handled
 * in DoOnUpdate. DoOnUpdate either restores digit-only input on both switch-point boxes or copies
 * a nonzero determined switch point into the matching box.
 */
namespace SELBERO.DTM.UI.Display
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SDKTYPELIBLib;
	using CWGenericSDKModule;
	using LanmeVik;
	using LanmeVik.GenericControl;

	using SELBERO.DTM.UI.Controls;
	using SELBERO.DTM.GMIOL;

	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ctrlDisplayOutputAnalog : ctrlBaseDisplayControl, LanmeVik.IBaseVariableManager, CWGenericSDKModule.IXPObserverCallback
	{
		#region Members

		/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components;
		private ctrlModeAnalog ctrlModeAnalog;
		private BaseComboBox cmbOutputFunction;
		private BaseLabel lblCOutputFunction;
		private BaseLabel lblHeadlineOutput;
		private BaseButton btSwitchPoint2;
		private BaseButton btSwitchPoint1;
		private BaseLabel lblCSwitchPoint2;
		private BaseLabel lblSwitchPoint2Unit;
		private BaseLabel lblCSwitchPoint1;
		private BaseLabel lblSwitchPoint1Unit;
		private VarikontTextBox txtSwitchPoint1;
		private VarikontTextBox txtSwitchPoint2;

		private CWGenericSDKModule.IXPComponentManager	m_ComponentManager;
		private IBaseDisplayManager						m_DisplayManager;
		private	IBaseVariableWriter						m_VariableWriter;

		/// <summary>
		/// Observer ids assigned in InitializeControl. DoOnUpdate compares the incoming iVariable
		/// against these to tell which variable changed, so they must be set before any update can
		/// be matched.
		/// </summary>
		private int m_SS1Id;
		private int m_SS2Id;
		private int m_NoEchoSwitchPointId;

		private BaseComboBox cmbOutputMode;
		private BaseLabel lblOutputMode;

		/// <summary>
		/// Last seen state of the no-echo variable. It starts false, so a first update of 0 changes
		/// nothing; only a change from true back to false resets the text boxes.
		/// </summary>
		private bool m_NoEchoSwitchPoint;
		#endregion

		/// <summary>
		/// The designer leaves every VariableName empty, so the bindings are set here after
		/// InitializeComponent. Assigning them before that call would hit null fields.
		/// </summary>
		public ctrlDisplayOutputAnalog() : base(VAR.MenuOutputAnalog.ToString(), false)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// initialize
			//
			lblHeadlineOutput.VariableName				= VAR.MenuOutputAnalog.ToString();
			//
			lblCOutputFunction.VariableName				= VAR.VarOutputFunctionAnalog.ToString();
			cmbOutputFunction.VariableName				= VAR.VarOutputFunctionAnalog.ToString();
			cmbOutputFunction.OnChanged					+= new DelegateOnChanged(OnVarChanged);
			//
			lblOutputMode.VariableName					= VAR.VarOutputModeAnalog.ToString();
			cmbOutputMode.VariableName					= VAR.VarOutputModeAnalog.ToString();
			cmbOutputMode.OnChanged						+= new DelegateOnChanged(OnVarChanged);
			//
			lblCSwitchPoint1.VariableName				= VAR.VarSwitchDistance1Analog.ToString();
			lblSwitchPoint1Unit.VariableName			= VAR.VarSwitchDistance1Analog.ToString();
			txtSwitchPoint1.VariableName				= VAR.VarSwitchDistance1Analog.ToString();
			// Both switch-point boxes share the same validation variable, which is separate from
			// the variable each box edits.
			txtSwitchPoint1.ValidationVariableName		= VAR.VarValidateVariable.ToString();
			txtSwitchPoint1.OnChanged					+= new DelegateOnChanged(OnVarChanged);
			//
			btSwitchPoint1.VariableName					= VAR.ButtonSwitchDistanceDetermine1Analog.ToString();
			//
			lblCSwitchPoint2.VariableName				= VAR.VarSwitchDistance2Analog.ToString();
			lblSwitchPoint2Unit.VariableName			= VAR.VarSwitchDistance2Analog.ToString();
			txtSwitchPoint2.VariableName				= VAR.VarSwitchDistance2Analog.ToString();
			txtSwitchPoint2.ValidationVariableName		= VAR.VarValidateVariable.ToString();
			txtSwitchPoint2.OnChanged					+= new DelegateOnChanged(OnVarChanged);
			//
			btSwitchPoint2.VariableName					= VAR.ButtonSwitchDistanceDetermine2Analog.ToString();

			// Set here because the designer gives these two labels the Label type.
			lblSwitchPoint1Unit.LabelType				= EnumBaseLabelType.Unit;
			lblSwitchPoint2Unit.LabelType				= EnumBaseLabelType.Unit;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Erzeugter Code des Windows Form-Designers
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlModeAnalog = new SELBERO.DTM.UI.Controls.ctrlModeAnalog();
			this.btSwitchPoint2 = new LanmeVik.GenericControl.BaseButton();
			this.btSwitchPoint1 = new LanmeVik.GenericControl.BaseButton();
			this.lblCSwitchPoint2 = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitchPoint2Unit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCSwitchPoint1 = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitchPoint1Unit = new LanmeVik.GenericControl.BaseLabel();
			this.txtSwitchPoint1 = new LanmeVik.GenericControl.VarikontTextBox();
			this.txtSwitchPoint2 = new LanmeVik.GenericControl.VarikontTextBox();
			this.cmbOutputFunction = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCOutputFunction = new LanmeVik.GenericControl.BaseLabel();
			this.lblHeadlineOutput = new LanmeVik.GenericControl.BaseLabel();
			this.cmbOutputMode = new LanmeVik.GenericControl.BaseComboBox();
			this.lblOutputMode = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// ctrlModeAnalog
			// 
			this.ctrlModeAnalog.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlModeAnalog.Location = new System.Drawing.Point(312, 4);
			this.ctrlModeAnalog.Name = "ctrlModeAnalog";
			this.ctrlModeAnalog.Size = new System.Drawing.Size(300, 90);
			this.ctrlModeAnalog.TabIndex = 102;
			// 
			// btSwitchPoint2
			// 
			this.btSwitchPoint2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btSwitchPoint2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btSwitchPoint2.Location = new System.Drawing.Point(288, 136);
			this.btSwitchPoint2.Name = "btSwitchPoint2";
			this.btSwitchPoint2.Size = new System.Drawing.Size(80, 22);
			this.btSwitchPoint2.TabIndex = 107;
			this.btSwitchPoint2.TabStop = false;
			this.btSwitchPoint2.Text = "#Determine#";
			this.btSwitchPoint2.UseValidity = true;
			this.btSwitchPoint2.UseValueColor = false;
			this.btSwitchPoint2.ValueColor = System.Drawing.SystemColors.Control;
			this.btSwitchPoint2.VariableName = "";
			// 
			// btSwitchPoint1
			// 
			this.btSwitchPoint1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btSwitchPoint1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btSwitchPoint1.Location = new System.Drawing.Point(288, 112);
			this.btSwitchPoint1.Name = "btSwitchPoint1";
			this.btSwitchPoint1.Size = new System.Drawing.Size(80, 22);
			this.btSwitchPoint1.TabIndex = 106;
			this.btSwitchPoint1.TabStop = false;
			this.btSwitchPoint1.Text = "#Determine#";
			this.btSwitchPoint1.UseValidity = true;
			this.btSwitchPoint1.UseValueColor = false;
			this.btSwitchPoint1.ValueColor = System.Drawing.SystemColors.Control;
			this.btSwitchPoint1.VariableName = "";
			// 
			// lblCSwitchPoint2
			// 
			this.lblCSwitchPoint2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSwitchPoint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCSwitchPoint2.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSwitchPoint2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSwitchPoint2.Location = new System.Drawing.Point(12, 136);
			this.lblCSwitchPoint2.Name = "lblCSwitchPoint2";
			this.lblCSwitchPoint2.Size = new System.Drawing.Size(152, 20);
			this.lblCSwitchPoint2.Supplement = "";
			this.lblCSwitchPoint2.TabIndex = 101;
			this.lblCSwitchPoint2.Text = "#Switch point 2#";
			this.lblCSwitchPoint2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSwitchPoint2.UseValidity = true;
			this.lblCSwitchPoint2.VariableName = "";
			this.lblCSwitchPoint2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblSwitchPoint2Unit
			// 
			this.lblSwitchPoint2Unit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblSwitchPoint2Unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSwitchPoint2Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblSwitchPoint2Unit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblSwitchPoint2Unit.Location = new System.Drawing.Point(244, 136);
			this.lblSwitchPoint2Unit.Name = "lblSwitchPoint2Unit";
			this.lblSwitchPoint2Unit.Size = new System.Drawing.Size(44, 20);
			this.lblSwitchPoint2Unit.Supplement = "";
			this.lblSwitchPoint2Unit.TabIndex = 99;
			this.lblSwitchPoint2Unit.Text = "#mm#";
			this.lblSwitchPoint2Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSwitchPoint2Unit.UseValidity = true;
			this.lblSwitchPoint2Unit.VariableName = "";
			this.lblSwitchPoint2Unit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCSwitchPoint1
			// 
			this.lblCSwitchPoint1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSwitchPoint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCSwitchPoint1.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSwitchPoint1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSwitchPoint1.Location = new System.Drawing.Point(12, 112);
			this.lblCSwitchPoint1.Name = "lblCSwitchPoint1";
			this.lblCSwitchPoint1.Size = new System.Drawing.Size(152, 20);
			this.lblCSwitchPoint1.Supplement = "";
			this.lblCSwitchPoint1.TabIndex = 98;
			this.lblCSwitchPoint1.Text = "#Switch point 1#";
			this.lblCSwitchPoint1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSwitchPoint1.UseValidity = true;
			this.lblCSwitchPoint1.VariableName = "";
			this.lblCSwitchPoint1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblSwitchPoint1Unit
			// 
			this.lblSwitchPoint1Unit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblSwitchPoint1Unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSwitchPoint1Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblSwitchPoint1Unit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblSwitchPoint1Unit.Location = new System.Drawing.Point(244, 112);
			this.lblSwitchPoint1Unit.Name = "lblSwitchPoint1Unit";
			this.lblSwitchPoint1Unit.Size = new System.Drawing.Size(44, 20);
			this.lblSwitchPoint1Unit.Supplement = "";
			this.lblSwitchPoint1Unit.TabIndex = 96;
			this.lblSwitchPoint1Unit.Text = "#mm#";
			this.lblSwitchPoint1Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSwitchPoint1Unit.UseValidity = true;
			this.lblSwitchPoint1Unit.VariableName = "";
			this.lblSwitchPoint1Unit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtSwitchPoint1
			// 
			this.txtSwitchPoint1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSwitchPoint1.BackColor = System.Drawing.SystemColors.Window;
			this.txtSwitchPoint1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSwitchPoint1.Location = new System.Drawing.Point(168, 112);
			this.txtSwitchPoint1.MaxLength = 6;
			this.txtSwitchPoint1.Name = "txtSwitchPoint1";
			this.txtSwitchPoint1.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSwitchPoint1.Size = new System.Drawing.Size(72, 20);
			this.txtSwitchPoint1.TabIndex = 2;
			this.txtSwitchPoint1.TabStop = false;
			this.txtSwitchPoint1.Text = "";
			this.txtSwitchPoint1.UmcMode = false;
			this.txtSwitchPoint1.UseValidity = true;
			this.txtSwitchPoint1.ValidationVariableName = "";
			this.txtSwitchPoint1.ValidCharacters = "0123456789";
			this.txtSwitchPoint1.VariableName = "";
			// 
			// txtSwitchPoint2
			// 
			this.txtSwitchPoint2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSwitchPoint2.BackColor = System.Drawing.SystemColors.Window;
			this.txtSwitchPoint2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSwitchPoint2.Location = new System.Drawing.Point(168, 136);
			this.txtSwitchPoint2.MaxLength = 6;
			this.txtSwitchPoint2.Name = "txtSwitchPoint2";
			this.txtSwitchPoint2.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSwitchPoint2.Size = new System.Drawing.Size(72, 20);
			this.txtSwitchPoint2.TabIndex = 3;
			this.txtSwitchPoint2.TabStop = false;
			this.txtSwitchPoint2.Text = "";
			this.txtSwitchPoint2.UmcMode = false;
			this.txtSwitchPoint2.UseValidity = true;
			this.txtSwitchPoint2.ValidationVariableName = "";
			this.txtSwitchPoint2.ValidCharacters = "0123456789";
			this.txtSwitchPoint2.VariableName = "";
			// 
			// cmbOutputFunction
			// 
			this.cmbOutputFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutputFunction.ItemVariable = "";
			this.cmbOutputFunction.Location = new System.Drawing.Point(168, 44);
			this.cmbOutputFunction.Name = "cmbOutputFunction";
			this.cmbOutputFunction.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbOutputFunction.Scope = "GLOBAL";
			this.cmbOutputFunction.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbOutputFunction.Size = new System.Drawing.Size(132, 21);
			this.cmbOutputFunction.TabIndex = 0;
			this.cmbOutputFunction.ValueChanged += new System.EventHandler(this.cmbOutputFunction_SelectedIndexChanged);
			// 
			// lblCOutputFunction
			// 
			this.lblCOutputFunction.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCOutputFunction.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCOutputFunction.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCOutputFunction.Location = new System.Drawing.Point(12, 44);
			this.lblCOutputFunction.Name = "lblCOutputFunction";
			this.lblCOutputFunction.Size = new System.Drawing.Size(152, 20);
			this.lblCOutputFunction.Supplement = "";
			this.lblCOutputFunction.TabIndex = 101;
			this.lblCOutputFunction.Text = "#OutputFunction#";
			this.lblCOutputFunction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCOutputFunction.UseValidity = true;
			this.lblCOutputFunction.VariableName = "";
			this.lblCOutputFunction.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblHeadlineOutput
			// 
			this.lblHeadlineOutput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineOutput.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineOutput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineOutput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineOutput.Location = new System.Drawing.Point(12, 12);
			this.lblHeadlineOutput.Name = "lblHeadlineOutput";
			this.lblHeadlineOutput.Size = new System.Drawing.Size(252, 24);
			this.lblHeadlineOutput.Supplement = "";
			this.lblHeadlineOutput.TabIndex = 100;
			this.lblHeadlineOutput.Text = "#Output#";
			this.lblHeadlineOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineOutput.UseValidity = true;
			this.lblHeadlineOutput.VariableName = "";
			this.lblHeadlineOutput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbOutputMode
			// 
			this.cmbOutputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutputMode.ItemVariable = "";
			this.cmbOutputMode.Location = new System.Drawing.Point(168, 72);
			this.cmbOutputMode.Name = "cmbOutputMode";
			this.cmbOutputMode.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbOutputMode.Scope = "GLOBAL";
			this.cmbOutputMode.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbOutputMode.Size = new System.Drawing.Size(132, 21);
			this.cmbOutputMode.TabIndex = 1;
			// 
			// lblOutputMode
			// 
			this.lblOutputMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputMode.Location = new System.Drawing.Point(12, 72);
			this.lblOutputMode.Name = "lblOutputMode";
			this.lblOutputMode.Size = new System.Drawing.Size(152, 20);
			this.lblOutputMode.Supplement = "";
			this.lblOutputMode.TabIndex = 109;
			this.lblOutputMode.Text = "#OutputMode#";
			this.lblOutputMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblOutputMode.UseValidity = true;
			this.lblOutputMode.VariableName = "";
			this.lblOutputMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayOutputAnalog
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.cmbOutputMode);
			this.Controls.Add(this.lblOutputMode);
			this.Controls.Add(this.txtSwitchPoint2);
			this.Controls.Add(this.txtSwitchPoint1);
			this.Controls.Add(this.cmbOutputFunction);
			this.Controls.Add(this.lblCOutputFunction);
			this.Controls.Add(this.lblHeadlineOutput);
			this.Controls.Add(this.ctrlModeAnalog);
			this.Controls.Add(this.btSwitchPoint2);
			this.Controls.Add(this.btSwitchPoint1);
			this.Controls.Add(this.lblCSwitchPoint2);
			this.Controls.Add(this.lblSwitchPoint2Unit);
			this.Controls.Add(this.lblCSwitchPoint1);
			this.Controls.Add(this.lblSwitchPoint1Unit);
			this.Name = "ctrlDisplayOutputAnalog";
			this.Size = new System.Drawing.Size(642, 406);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired to ValueChanged in InitializeComponent, despite its name.
		/// </summary>
		private void cmbOutputFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list position is used directly as the mode, for example the second entry gives
			// Mode 1. The order of the enum items therefore decides which mode is shown.
			ctrlModeAnalog.Mode	= cmbOutputFunction.SelectedIndex;
		}
		#region IBaseVariableManager Members

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			m_ComponentManager	= componentmanager;
			m_DisplayManager	= displaymanager;
			m_VariableWriter	= variablewriter;

			//
			//	Observer fuer m_NoEchoSwitchPoint
			//
			this.m_NoEchoSwitchPointId							= SDKComponentObserverDesc.GetNextId();
			// Registered under its numeric id as a string key. The observer reads the value
			// attribute and calls back into this control with the same id.
			componentmanager.AddComponent(m_NoEchoSwitchPointId.ToString(), new CWSingleObserver(enumSDKAccessType.SDKAT_READ, VAR.VarNoEchoSwitchPoint.ToString(),	this, m_NoEchoSwitchPointId, enumSDKStdAttributeObserver.SDK_DDO_VALUE));

			//
			//	Observer fuer Schaltstelle 1 (ueber dynamische Variable)
			//
			this.m_SS1Id										= SDKComponentObserverDesc.GetNextId();
			// The two determine variables are watched, not the switch-distance variables bound to
			// the text boxes.
			componentmanager.AddComponent(m_SS1Id.ToString(), new CWSingleObserver(enumSDKAccessType.SDKAT_READ, VAR.VarSwitchDistanceDetermine1Analog.ToString(),	this, m_SS1Id, enumSDKStdAttributeObserver.SDK_DDO_VALUE));

			//
			//	Observer fuer Schaltstelle 2 (ueber dynamische Variable)
			//
			this.m_SS2Id										= SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent(m_SS2Id.ToString(), new CWSingleObserver(enumSDKAccessType.SDKAT_READ, VAR.VarSwitchDistanceDetermine2Analog.ToString(),	this, m_SS2Id, enumSDKStdAttributeObserver.SDK_DDO_VALUE));
		}

		#endregion

		#region IXPObserverCallback Members
		private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			int iNewValue	= 0;
			// The branches go by observer id; enObserver is not consulted.
			if( iVariable == m_NoEchoSwitchPointId )
			{
				// Any nonzero value counts as true. newValue must be a boxed int, otherwise the
				// cast throws InvalidCastException.
				bool bNewValue	= !( (int)newValue == 0 );
				if( bNewValue != m_NoEchoSwitchPoint )
				{
					m_NoEchoSwitchPoint = bNewValue;
					// Only a switch to false does anything: it restores digit-only input and turns
					// UmcMode off. A switch to true just records the new state.
					if( bNewValue == false )
					{
						txtSwitchPoint1.ValidCharacters = "0123456789";
						txtSwitchPoint1.UmcMode			= false;
						txtSwitchPoint2.ValidCharacters = "0123456789";
						txtSwitchPoint2.UmcMode			= false;
					}
				}
			}
			else if( iVariable == m_SS1Id )
			{
				iNewValue	= (int) newValue;
				// Zero is skipped, so a determined value of 0 keeps the current text, while 150
				// writes "150".
				if( iNewValue != 0 )
					txtSwitchPoint1.Text	= iNewValue.ToString();
			}
			else if( iVariable == m_SS2Id )
			{
				iNewValue	= (int) newValue;
				if( iNewValue != 0 )
					txtSwitchPoint2.Text	= iNewValue.ToString();
			}
		}

		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Updates that arrive after disposal are dropped, so they never touch destroyed
			// controls.
			if( this.IsDisposed == false )
			{
				// BeginInvoke queues the work on the UI thread and returns at once. The box text
				// therefore changes only after this callback has already returned.
				if( this.InvokeRequired == true )
					this.BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[]{ iVariable, enObserver, newValue } );
				else
					DoOnUpdate(iVariable, enObserver, newValue);
			}
		}

		#endregion
	}
}
