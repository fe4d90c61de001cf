/*
 * A Windows Forms panel that shows and edits the settings of one of two sensor outputs: output
 * function, signal polarity, switching type, two switch points, hysteresis, barrier offset and
 * on/off delays. InitializeDisplay binds every caption, input and unit label to the variables of
 * output 1 or output 2 by name. InitializeControl then registers three read observers with the
 * component manager, choosing the output's variables by comparing DisplayName with the output-1
 * menu name. Observer values come back through OnUpdate, are moved onto the UI thread, and update
 * the mode pictures and switch-point text boxes. Choosing an output function brings one of five
 * stacked mode pictures to the front.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SDKTYPELIBLib;
using CWGenericSDKModule;
using LanmeVik;
using LanmeVik.GenericControl;
using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// The panel is both the variable manager that receives the component manager in
	/// InitializeControl and the callback that its registered observers report to through OnUpdate.
	/// </summary>
	[ComVisible(false)]
	
	public class ctrlDisplayOutput : SELBERO.DTM.UI.Display.ctrlBaseDisplayControl, IBaseVariableManager, IXPObserverCallback
	{
		/// <summary>
		/// The five mode pictures all sit at (312,4) with size 300x90, one on top of another, so
		/// only the one brought to the front by cmbOutputFunction_SelectedIndexChanged shows.
		/// </summary>
		private SELBERO.DTM.UI.Controls.ctrlModeSwitchpoint ctrlModeSwitchpoint;
		private SELBERO.DTM.UI.Controls.ctrlModeWindow ctrlModeWindow;
		private SELBERO.DTM.UI.Controls.ctrlModeBarrier ctrlModeBarrier;
		private BaseComboBox cmbOutputFunction;
		private BaseLabel lblCOutputFunction;
		private BaseLabel lblHeadlineOutput;
		private BaseComboBox cmbSwitchingType;
		private BaseButton btSwitchPoint2;
		private BaseButton btSwitchPoint1;
		private BaseLabel lblCSwitchPoint2;
		private BaseLabel lblSwitchPoint2Unit;
		private BaseLabel lblCSwitchPoint1;
		private BaseLabel lblSwitchPoint1Unit;
		/// <summary>
		/// The switch-point boxes accept only digits, at most 5 characters, and can also be filled
		/// by observer updates in DoOnUpdate.
		/// </summary>
		private VarikontTextBox txtSwitchPoint1;
		private VarikontTextBox txtSwitchPoint2;
		private BaseLabel lblCBarrierOffset;
		private BaseLabel lblCHysteresis1;
		private BaseLabel lblBarrierOffsetUnit;
		private BaseTextBox txtOutputOffDelay;
		private BaseTextBox txtOutputOnDelay;
		private BaseLabel lblCOutputOffDelay;
		private BaseLabel lblCOutputOnDelay;
		private BaseLabel lblOutputOffDelayUnit;
		private BaseLabel lblOutputOnDelayUnit;
		private SELBERO.DTM.UI.Controls.ctrlModeHysteresis ctrlModeHysteresis;
		private BaseTextBox txtHysteresisPercent1;
		private BaseLabel lblCSwitchingType;
		private BaseLabel lblHysteresis1Unit;
		private BaseTextBox txtBarrierOffset;
		private BaseComboBox cmbSignalPolarity;
		private BaseLabel lblCSignalPolarity;
		private SELBERO.DTM.UI.Controls.ctrllModeDeactivated ctrllModeDeactivated;

		private System.ComponentModel.Container components = null;
	
		
		/// <summary>
		/// Stored by InitializeControl; the component manager is also the object the observers are
		/// added to.
		/// </summary>
		private IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private IBaseVariableWriter m_VariableWriter = null;
		/// <summary>
		/// Observer ids handed out in InitializeControl and matched against the id passed to
		/// OnUpdate. Until then all three are 0, so an update carrying id 0 would match the
		/// switch-negative branch first.
		/// </summary>
		private int m_SS1Id = 0;
		private int m_SS2Id = 0;
		private int m_SwitchNegativId = 0;
		
		/// <summary>
		/// The display name is assigned later by InitializeDisplay through SetDisplayName.
		/// </summary>
		public ctrlDisplayOutput() : base("", false)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so the null check keeps this
			// from throwing.
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlModeSwitchpoint = new SELBERO.DTM.UI.Controls.ctrlModeSwitchpoint();
			this.btSwitchPoint2 = new LanmeVik.GenericControl.BaseButton();
			this.btSwitchPoint1 = new LanmeVik.GenericControl.BaseButton();
			this.lblCSwitchPoint2 = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitchPoint2Unit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCSwitchPoint1 = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitchPoint1Unit = new LanmeVik.GenericControl.BaseLabel();
			this.txtSwitchPoint1 = new LanmeVik.GenericControl.VarikontTextBox();
			this.ctrlModeBarrier = new SELBERO.DTM.UI.Controls.ctrlModeBarrier();
			this.ctrlModeWindow = new SELBERO.DTM.UI.Controls.ctrlModeWindow();
			this.txtSwitchPoint2 = new LanmeVik.GenericControl.VarikontTextBox();
			this.cmbOutputFunction = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCOutputFunction = new LanmeVik.GenericControl.BaseLabel();
			this.lblHeadlineOutput = new LanmeVik.GenericControl.BaseLabel();
			this.cmbSwitchingType = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCSwitchingType = new LanmeVik.GenericControl.BaseLabel();
			this.lblCHysteresis1 = new LanmeVik.GenericControl.BaseLabel();
			this.txtHysteresisPercent1 = new LanmeVik.GenericControl.BaseTextBox();
			this.txtBarrierOffset = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCBarrierOffset = new LanmeVik.GenericControl.BaseLabel();
			this.lblBarrierOffsetUnit = new LanmeVik.GenericControl.BaseLabel();
			this.txtOutputOffDelay = new LanmeVik.GenericControl.BaseTextBox();
			this.txtOutputOnDelay = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCOutputOffDelay = new LanmeVik.GenericControl.BaseLabel();
			this.lblOutputOffDelayUnit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCOutputOnDelay = new LanmeVik.GenericControl.BaseLabel();
			this.lblOutputOnDelayUnit = new LanmeVik.GenericControl.BaseLabel();
			this.ctrlModeHysteresis = new SELBERO.DTM.UI.Controls.ctrlModeHysteresis();
			this.lblHysteresis1Unit = new LanmeVik.GenericControl.BaseLabel();
			this.cmbSignalPolarity = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCSignalPolarity = new LanmeVik.GenericControl.BaseLabel();
			this.ctrllModeDeactivated = new SELBERO.DTM.UI.Controls.ctrllModeDeactivated();
			this.SuspendLayout();
			// 
			// ctrlModeSwitchpoint
			// 
			this.ctrlModeSwitchpoint.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlModeSwitchpoint.Inverted = false;
			this.ctrlModeSwitchpoint.Location = new System.Drawing.Point(312, 4);
			this.ctrlModeSwitchpoint.Name = "ctrlModeSwitchpoint";
			this.ctrlModeSwitchpoint.Size = new System.Drawing.Size(300, 90);
			this.ctrlModeSwitchpoint.SwitchNegativ = false;
			this.ctrlModeSwitchpoint.TabIndex = 8;
			this.ctrlModeSwitchpoint.TabStop = false;
			// 
			// btSwitchPoint2
			// 
			this.btSwitchPoint2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btSwitchPoint2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btSwitchPoint2.Location = new System.Drawing.Point(288, 152);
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
			this.btSwitchPoint1.Location = new System.Drawing.Point(288, 128);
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
			this.lblCSwitchPoint2.Location = new System.Drawing.Point(12, 152);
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
			this.lblSwitchPoint2Unit.Location = new System.Drawing.Point(244, 152);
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
			this.lblCSwitchPoint1.Location = new System.Drawing.Point(12, 128);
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
			this.lblSwitchPoint1Unit.Location = new System.Drawing.Point(244, 128);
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
			this.txtSwitchPoint1.Location = new System.Drawing.Point(168, 128);
			this.txtSwitchPoint1.MaxLength = 5;
			this.txtSwitchPoint1.Name = "txtSwitchPoint1";
			this.txtSwitchPoint1.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSwitchPoint1.Size = new System.Drawing.Size(72, 20);
			this.txtSwitchPoint1.TabIndex = 3;
			this.txtSwitchPoint1.Text = "";
			this.txtSwitchPoint1.UmcMode = false;
			this.txtSwitchPoint1.UseValidity = true;
			this.txtSwitchPoint1.ValidationVariableName = "";
			this.txtSwitchPoint1.ValidCharacters = "0123456789";
			this.txtSwitchPoint1.VariableName = "";
			// 
			// ctrlModeBarrier
			// 
			this.ctrlModeBarrier.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlModeBarrier.Inverted = false;
			this.ctrlModeBarrier.Location = new System.Drawing.Point(312, 4);
			this.ctrlModeBarrier.Name = "ctrlModeBarrier";
			this.ctrlModeBarrier.Size = new System.Drawing.Size(300, 90);
			this.ctrlModeBarrier.SwitchNegativ = false;
			this.ctrlModeBarrier.TabIndex = 11;
			this.ctrlModeBarrier.TabStop = false;
			// 
			// ctrlModeWindow
			// 
			this.ctrlModeWindow.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlModeWindow.Inverted = false;
			this.ctrlModeWindow.Location = new System.Drawing.Point(312, 4);
			this.ctrlModeWindow.Name = "ctrlModeWindow";
			this.ctrlModeWindow.Size = new System.Drawing.Size(300, 90);
			this.ctrlModeWindow.SwitchNegativ = false;
			this.ctrlModeWindow.TabIndex = 10;
			this.ctrlModeWindow.TabStop = false;
			// 
			// txtSwitchPoint2
			// 
			this.txtSwitchPoint2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSwitchPoint2.BackColor = System.Drawing.SystemColors.Window;
			this.txtSwitchPoint2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSwitchPoint2.Location = new System.Drawing.Point(168, 152);
			this.txtSwitchPoint2.MaxLength = 5;
			this.txtSwitchPoint2.Name = "txtSwitchPoint2";
			this.txtSwitchPoint2.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSwitchPoint2.Size = new System.Drawing.Size(72, 20);
			this.txtSwitchPoint2.TabIndex = 4;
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
			// cmbSwitchingType
			// 
			this.cmbSwitchingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSwitchingType.ItemVariable = "";
			this.cmbSwitchingType.Location = new System.Drawing.Point(168, 100);
			this.cmbSwitchingType.Name = "cmbSwitchingType";
			this.cmbSwitchingType.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbSwitchingType.Scope = "GLOBAL";
			this.cmbSwitchingType.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbSwitchingType.Size = new System.Drawing.Size(132, 21);
			this.cmbSwitchingType.TabIndex = 2;
			// 
			// lblCSwitchingType
			// 
			this.lblCSwitchingType.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSwitchingType.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSwitchingType.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSwitchingType.Location = new System.Drawing.Point(12, 100);
			this.lblCSwitchingType.Name = "lblCSwitchingType";
			this.lblCSwitchingType.Size = new System.Drawing.Size(152, 20);
			this.lblCSwitchingType.Supplement = "";
			this.lblCSwitchingType.TabIndex = 103;
			this.lblCSwitchingType.Text = "#SwitchingType#";
			this.lblCSwitchingType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSwitchingType.UseValidity = true;
			this.lblCSwitchingType.VariableName = "";
			this.lblCSwitchingType.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCHysteresis1
			// 
			this.lblCHysteresis1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCHysteresis1.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCHysteresis1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCHysteresis1.Location = new System.Drawing.Point(8, 176);
			this.lblCHysteresis1.Name = "lblCHysteresis1";
			this.lblCHysteresis1.Size = new System.Drawing.Size(156, 20);
			this.lblCHysteresis1.Supplement = "";
			this.lblCHysteresis1.TabIndex = 112;
			this.lblCHysteresis1.Text = "#Hysterese 1#";
			this.lblCHysteresis1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCHysteresis1.UseValidity = true;
			this.lblCHysteresis1.VariableName = "";
			this.lblCHysteresis1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtHysteresisPercent1
			// 
			this.txtHysteresisPercent1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtHysteresisPercent1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtHysteresisPercent1.Location = new System.Drawing.Point(168, 176);
			this.txtHysteresisPercent1.MaxLength = 3;
			this.txtHysteresisPercent1.Name = "txtHysteresisPercent1";
			this.txtHysteresisPercent1.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtHysteresisPercent1.Size = new System.Drawing.Size(72, 20);
			this.txtHysteresisPercent1.TabIndex = 5;
			this.txtHysteresisPercent1.Text = "";
			this.txtHysteresisPercent1.UseValidity = true;
			this.txtHysteresisPercent1.ValidationVariableName = "";
			this.txtHysteresisPercent1.ValidCharacters = "0123456789";
			this.txtHysteresisPercent1.VariableName = "";
			// 
			// txtBarrierOffset
			// 
			this.txtBarrierOffset.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtBarrierOffset.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtBarrierOffset.Location = new System.Drawing.Point(168, 200);
			this.txtBarrierOffset.MaxLength = 3;
			this.txtBarrierOffset.Name = "txtBarrierOffset";
			this.txtBarrierOffset.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtBarrierOffset.Size = new System.Drawing.Size(72, 20);
			this.txtBarrierOffset.TabIndex = 6;
			this.txtBarrierOffset.Text = "";
			this.txtBarrierOffset.UseValidity = true;
			this.txtBarrierOffset.ValidationVariableName = "";
			this.txtBarrierOffset.ValidCharacters = "0123456789";
			this.txtBarrierOffset.VariableName = "";
			// 
			// lblCBarrierOffset
			// 
			this.lblCBarrierOffset.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCBarrierOffset.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCBarrierOffset.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCBarrierOffset.Location = new System.Drawing.Point(12, 200);
			this.lblCBarrierOffset.Name = "lblCBarrierOffset";
			this.lblCBarrierOffset.Size = new System.Drawing.Size(152, 20);
			this.lblCBarrierOffset.Supplement = "";
			this.lblCBarrierOffset.TabIndex = 115;
			this.lblCBarrierOffset.Text = "#BarrierOffset#";
			this.lblCBarrierOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCBarrierOffset.UseValidity = true;
			this.lblCBarrierOffset.VariableName = "";
			this.lblCBarrierOffset.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblBarrierOffsetUnit
			// 
			this.lblBarrierOffsetUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblBarrierOffsetUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblBarrierOffsetUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblBarrierOffsetUnit.Location = new System.Drawing.Point(244, 200);
			this.lblBarrierOffsetUnit.Name = "lblBarrierOffsetUnit";
			this.lblBarrierOffsetUnit.Size = new System.Drawing.Size(44, 20);
			this.lblBarrierOffsetUnit.Supplement = "";
			this.lblBarrierOffsetUnit.TabIndex = 117;
			this.lblBarrierOffsetUnit.Text = "#mm#";
			this.lblBarrierOffsetUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblBarrierOffsetUnit.UseValidity = true;
			this.lblBarrierOffsetUnit.VariableName = "";
			this.lblBarrierOffsetUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtOutputOffDelay
			// 
			this.txtOutputOffDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtOutputOffDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtOutputOffDelay.Location = new System.Drawing.Point(520, 224);
			this.txtOutputOffDelay.MaxLength = 3;
			this.txtOutputOffDelay.Name = "txtOutputOffDelay";
			this.txtOutputOffDelay.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtOutputOffDelay.Size = new System.Drawing.Size(60, 20);
			this.txtOutputOffDelay.TabIndex = 8;
			this.txtOutputOffDelay.Text = "";
			this.txtOutputOffDelay.UseValidity = true;
			this.txtOutputOffDelay.ValidationVariableName = "";
			this.txtOutputOffDelay.ValidCharacters = "0123456789";
			this.txtOutputOffDelay.VariableName = "";
			// 
			// txtOutputOnDelay
			// 
			this.txtOutputOnDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtOutputOnDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtOutputOnDelay.Location = new System.Drawing.Point(168, 224);
			this.txtOutputOnDelay.MaxLength = 3;
			this.txtOutputOnDelay.Name = "txtOutputOnDelay";
			this.txtOutputOnDelay.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtOutputOnDelay.Size = new System.Drawing.Size(72, 20);
			this.txtOutputOnDelay.TabIndex = 7;
			this.txtOutputOnDelay.Text = "";
			this.txtOutputOnDelay.UseValidity = true;
			this.txtOutputOnDelay.ValidationVariableName = "";
			this.txtOutputOnDelay.ValidCharacters = "0123456789";
			this.txtOutputOnDelay.VariableName = "";
			// 
			// lblCOutputOffDelay
			// 
			this.lblCOutputOffDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCOutputOffDelay.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCOutputOffDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCOutputOffDelay.Location = new System.Drawing.Point(376, 224);
			this.lblCOutputOffDelay.Name = "lblCOutputOffDelay";
			this.lblCOutputOffDelay.Size = new System.Drawing.Size(140, 20);
			this.lblCOutputOffDelay.Supplement = "";
			this.lblCOutputOffDelay.TabIndex = 122;
			this.lblCOutputOffDelay.Text = "#OutputOffDelay#";
			this.lblCOutputOffDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCOutputOffDelay.UseValidity = true;
			this.lblCOutputOffDelay.VariableName = "";
			this.lblCOutputOffDelay.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblOutputOffDelayUnit
			// 
			this.lblOutputOffDelayUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputOffDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputOffDelayUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputOffDelayUnit.Location = new System.Drawing.Point(584, 224);
			this.lblOutputOffDelayUnit.Name = "lblOutputOffDelayUnit";
			this.lblOutputOffDelayUnit.Size = new System.Drawing.Size(44, 20);
			this.lblOutputOffDelayUnit.Supplement = "";
			this.lblOutputOffDelayUnit.TabIndex = 123;
			this.lblOutputOffDelayUnit.Text = "#mm#";
			this.lblOutputOffDelayUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOutputOffDelayUnit.UseValidity = true;
			this.lblOutputOffDelayUnit.VariableName = "";
			this.lblOutputOffDelayUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCOutputOnDelay
			// 
			this.lblCOutputOnDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCOutputOnDelay.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCOutputOnDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCOutputOnDelay.Location = new System.Drawing.Point(12, 224);
			this.lblCOutputOnDelay.Name = "lblCOutputOnDelay";
			this.lblCOutputOnDelay.Size = new System.Drawing.Size(152, 20);
			this.lblCOutputOnDelay.Supplement = "";
			this.lblCOutputOnDelay.TabIndex = 120;
			this.lblCOutputOnDelay.Text = "#OutputOnDelay#";
			this.lblCOutputOnDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCOutputOnDelay.UseValidity = true;
			this.lblCOutputOnDelay.VariableName = "";
			this.lblCOutputOnDelay.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblOutputOnDelayUnit
			// 
			this.lblOutputOnDelayUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputOnDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputOnDelayUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputOnDelayUnit.Location = new System.Drawing.Point(244, 224);
			this.lblOutputOnDelayUnit.Name = "lblOutputOnDelayUnit";
			this.lblOutputOnDelayUnit.Size = new System.Drawing.Size(44, 20);
			this.lblOutputOnDelayUnit.Supplement = "";
			this.lblOutputOnDelayUnit.TabIndex = 121;
			this.lblOutputOnDelayUnit.Text = "#mm#";
			this.lblOutputOnDelayUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblOutputOnDelayUnit.UseValidity = true;
			this.lblOutputOnDelayUnit.VariableName = "";
			this.lblOutputOnDelayUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlModeHysteresis
			// 
			this.ctrlModeHysteresis.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlModeHysteresis.Inverted = false;
			this.ctrlModeHysteresis.Location = new System.Drawing.Point(312, 4);
			this.ctrlModeHysteresis.Name = "ctrlModeHysteresis";
			this.ctrlModeHysteresis.Size = new System.Drawing.Size(300, 90);
			this.ctrlModeHysteresis.SwitchNegativ = false;
			this.ctrlModeHysteresis.TabIndex = 125;
			this.ctrlModeHysteresis.TabStop = false;
			// 
			// lblHysteresis1Unit
			// 
			this.lblHysteresis1Unit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHysteresis1Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHysteresis1Unit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHysteresis1Unit.Location = new System.Drawing.Point(244, 176);
			this.lblHysteresis1Unit.Name = "lblHysteresis1Unit";
			this.lblHysteresis1Unit.Size = new System.Drawing.Size(44, 20);
			this.lblHysteresis1Unit.Supplement = "";
			this.lblHysteresis1Unit.TabIndex = 126;
			this.lblHysteresis1Unit.Text = "#mm#";
			this.lblHysteresis1Unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHysteresis1Unit.UseValidity = true;
			this.lblHysteresis1Unit.VariableName = "";
			this.lblHysteresis1Unit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbSignalPolarity
			// 
			this.cmbSignalPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSignalPolarity.ItemVariable = "";
			this.cmbSignalPolarity.Location = new System.Drawing.Point(168, 72);
			this.cmbSignalPolarity.Name = "cmbSignalPolarity";
			this.cmbSignalPolarity.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbSignalPolarity.Scope = "GLOBAL";
			this.cmbSignalPolarity.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbSignalPolarity.Size = new System.Drawing.Size(132, 21);
			this.cmbSignalPolarity.TabIndex = 1;
			this.cmbSignalPolarity.ValueChanged += new System.EventHandler(this.cmbSignalPolarity_SelectedIndexChanged);
			// 
			// lblCSignalPolarity
			// 
			this.lblCSignalPolarity.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSignalPolarity.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSignalPolarity.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSignalPolarity.Location = new System.Drawing.Point(12, 72);
			this.lblCSignalPolarity.Name = "lblCSignalPolarity";
			this.lblCSignalPolarity.Size = new System.Drawing.Size(152, 20);
			this.lblCSignalPolarity.Supplement = "";
			this.lblCSignalPolarity.TabIndex = 129;
			this.lblCSignalPolarity.Text = "#SignalPalarity#";
			this.lblCSignalPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSignalPolarity.UseValidity = true;
			this.lblCSignalPolarity.VariableName = "";
			this.lblCSignalPolarity.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrllModeDeactivated
			// 
			this.ctrllModeDeactivated.BackColor = System.Drawing.SystemColors.Control;
			this.ctrllModeDeactivated.Inverted = false;
			this.ctrllModeDeactivated.Location = new System.Drawing.Point(312, 4);
			this.ctrllModeDeactivated.Name = "ctrllModeDeactivated";
			this.ctrllModeDeactivated.Size = new System.Drawing.Size(300, 90);
			this.ctrllModeDeactivated.SwitchNegativ = false;
			this.ctrllModeDeactivated.TabIndex = 130;
			// 
			// ctrlDisplayOutput
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.ctrllModeDeactivated);
			this.Controls.Add(this.cmbSignalPolarity);
			this.Controls.Add(this.lblCSignalPolarity);
			this.Controls.Add(this.lblHysteresis1Unit);
			this.Controls.Add(this.txtOutputOffDelay);
			this.Controls.Add(this.txtOutputOnDelay);
			this.Controls.Add(this.txtBarrierOffset);
			this.Controls.Add(this.txtSwitchPoint2);
			this.Controls.Add(this.txtSwitchPoint1);
			this.Controls.Add(this.lblCOutputOffDelay);
			this.Controls.Add(this.lblOutputOffDelayUnit);
			this.Controls.Add(this.lblCOutputOnDelay);
			this.Controls.Add(this.lblOutputOnDelayUnit);
			this.Controls.Add(this.lblBarrierOffsetUnit);
			this.Controls.Add(this.lblCBarrierOffset);
			this.Controls.Add(this.lblCHysteresis1);
			this.Controls.Add(this.cmbSwitchingType);
			this.Controls.Add(this.lblCSwitchingType);
			this.Controls.Add(this.cmbOutputFunction);
			this.Controls.Add(this.lblCOutputFunction);
			this.Controls.Add(this.lblHeadlineOutput);
			this.Controls.Add(this.btSwitchPoint2);
			this.Controls.Add(this.btSwitchPoint1);
			this.Controls.Add(this.lblCSwitchPoint2);
			this.Controls.Add(this.lblSwitchPoint2Unit);
			this.Controls.Add(this.lblCSwitchPoint1);
			this.Controls.Add(this.lblSwitchPoint1Unit);
			this.Controls.Add(this.ctrlModeHysteresis);
			this.Controls.Add(this.ctrlModeSwitchpoint);
			this.Controls.Add(this.ctrlModeBarrier);
			this.Controls.Add(this.ctrlModeWindow);
			this.Controls.Add(this.txtHysteresisPercent1);
			this.Name = "ctrlDisplayOutput";
			this.Size = new System.Drawing.Size(688, 246);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// outputnumber 1 selects the output-1 variables; any other value, such as 0 or 3, selects
		/// output 2. Each setting's caption label, input and unit label get the same variable name,
		/// so all three read the same variable.
		/// </summary>
		public void InitializeDisplay(int outputnumber)
		{

			if (outputnumber==1)
			{
				base.SetDisplayName(VAR.MenuOutput1.ToString());
				lblHeadlineOutput.VariableName=VAR.MenuOutput1.ToString();
				lblCOutputFunction.VariableName = VAR.VarOutputFunction1.ToString();
				cmbOutputFunction.VariableName = VAR.VarOutputFunction1.ToString();
				lblCSwitchingType.VariableName = VAR.VarSwitchOutputMode1.ToString();
				cmbSwitchingType.VariableName = VAR.VarSwitchOutputMode1.ToString();
				lblCSwitchPoint1.VariableName= VAR.VarSwitchDistance11.ToString();
				lblSwitchPoint1Unit.VariableName= VAR.VarSwitchDistance11.ToString();					
				txtSwitchPoint1.VariableName  = VAR.VarSwitchDistance11.ToString();
				// The Determine buttons use separate button variables; the measured distance comes
				// back through the observers registered in InitializeControl, not through this
				// binding.
				btSwitchPoint1.VariableName  = VAR.ButtonSwitchDistanceDetermine11.ToString();
				lblCSwitchPoint2.VariableName= VAR.VarSwitchDistance21.ToString();
				lblSwitchPoint2Unit.VariableName= VAR.VarSwitchDistance21.ToString();					
				txtSwitchPoint2.VariableName  = VAR.VarSwitchDistance21.ToString();
				btSwitchPoint2.VariableName  = VAR.ButtonSwitchDistanceDetermine21.ToString();
				lblHysteresis1Unit.VariableName = VAR.VarSwitchHysteresisPercent1.ToString() ;					
				txtHysteresisPercent1.VariableName = VAR.VarSwitchHysteresisPercent1.ToString() ;					
				lblCBarrierOffset.VariableName= VAR.VarBarrierOffset1.ToString();
				txtBarrierOffset.VariableName = VAR.VarBarrierOffset1.ToString() ;	
				lblBarrierOffsetUnit.VariableName= VAR.VarBarrierOffset1.ToString();
				lblCOutputOnDelay.VariableName= VAR.VarOutputOnDelay1.ToString();	
				txtOutputOnDelay.VariableName  = VAR.VarOutputOnDelay1.ToString() ;								
				lblOutputOnDelayUnit.VariableName= VAR.VarOutputOnDelay1.ToString();
				lblCOutputOffDelay.VariableName = VAR.VarOutputOffDelay1.ToString();								
				txtOutputOffDelay.VariableName  = VAR.VarOutputOffDelay1.ToString() ;
				lblOutputOffDelayUnit.VariableName = VAR.VarOutputOffDelay1.ToString();		
				lblCSignalPolarity.VariableName = VAR.VarOutputSignalPolarity1.ToString();
				cmbSignalPolarity.VariableName = VAR.VarOutputSignalPolarity1.ToString();
			}
			else
			{
				base.SetDisplayName(VAR.MenuOutput2.ToString());
				lblHeadlineOutput.VariableName=VAR.MenuOutput2.ToString();
				lblCOutputFunction.VariableName = VAR.VarOutputFunction2.ToString();
				cmbOutputFunction.VariableName = VAR.VarOutputFunction2.ToString();
				lblCSwitchingType.VariableName = VAR.VarSwitchOutputMode2.ToString();
				cmbSwitchingType.VariableName = VAR.VarSwitchOutputMode2.ToString();
				lblCSwitchPoint1.VariableName= VAR.VarSwitchDistance12.ToString();
				lblSwitchPoint1Unit.VariableName= VAR.VarSwitchDistance12.ToString();					
				txtSwitchPoint1.VariableName  = VAR.VarSwitchDistance12.ToString();
				btSwitchPoint1.VariableName  = VAR.ButtonSwitchDistanceDetermine12.ToString();
				lblCSwitchPoint2.VariableName= VAR.VarSwitchDistance22.ToString();
				lblSwitchPoint2Unit.VariableName= VAR.VarSwitchDistance22.ToString();					
				txtSwitchPoint2.VariableName  = VAR.VarSwitchDistance22.ToString();
				btSwitchPoint2.VariableName  = VAR.ButtonSwitchDistanceDetermine22.ToString();
				lblHysteresis1Unit.VariableName = VAR.VarSwitchHysteresisPercent2.ToString() ;					
				txtHysteresisPercent1.VariableName = VAR.VarSwitchHysteresisPercent2.ToString() ;					
				lblCBarrierOffset.VariableName= VAR.VarBarrierOffset2.ToString();
				txtBarrierOffset.VariableName = VAR.VarBarrierOffset2.ToString() ;	
				lblBarrierOffsetUnit.VariableName= VAR.VarBarrierOffset2.ToString();
				lblCOutputOnDelay.VariableName= VAR.VarOutputOnDelay2.ToString();	
				txtOutputOnDelay.VariableName  = VAR.VarOutputOnDelay2.ToString() ;								
				lblOutputOnDelayUnit.VariableName= VAR.VarOutputOnDelay2.ToString();
				lblCOutputOffDelay.VariableName = VAR.VarOutputOffDelay2.ToString();								
				txtOutputOffDelay.VariableName  = VAR.VarOutputOffDelay2.ToString() ;
				lblOutputOffDelayUnit.VariableName = VAR.VarOutputOffDelay2.ToString();		
				lblCSignalPolarity.VariableName = VAR.VarOutputSignalPolarity2.ToString();
				cmbSignalPolarity.VariableName = VAR.VarOutputSignalPolarity2.ToString();
			}

			// The hysteresis caption is bound to one shared label variable for both outputs, so it
			// is set once after the branch.
			lblCHysteresis1.VariableName=VAR.LabelSwitchHysteresis.ToString();
			
			// Handlers are added on every call, so calling InitializeDisplay twice would run
			// OnVarChanged twice per change.
			cmbSignalPolarity.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			cmbOutputFunction.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			cmbSwitchingType.OnChanged += new DelegateOnChanged(this.OnVarChanged);

			// The unit labels share their field's variable; switching them to the Unit type sets
			// them apart from the caption labels, which keep the Label type given in
			// InitializeComponent.
			lblHysteresis1Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			lblSwitchPoint1Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			lblSwitchPoint2Unit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			lblBarrierOffsetUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			lblOutputOffDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			lblOutputOnDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			
			// All six text boxes validate against the same validation variable.
			txtSwitchPoint1.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtSwitchPoint1.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			txtSwitchPoint2.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtSwitchPoint2.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			txtHysteresisPercent1.ValidationVariableName = VAR.VarValidateVariable.ToString();
			// Unlike the other text boxes, which keep UseValidity true from InitializeComponent,
			// the hysteresis box turns it off.
			txtHysteresisPercent1.UseValidity=false;
			txtHysteresisPercent1.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			txtBarrierOffset.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtBarrierOffset.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			
			txtOutputOffDelay.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtOutputOffDelay.OnChanged += new DelegateOnChanged(this.OnVarChanged);
			txtOutputOnDelay.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtOutputOnDelay.OnChanged += new DelegateOnChanged(this.OnVarChanged);
		}

		/// <summary>
		/// Wired to ValueChanged in InitializeComponent. Index 0 shows the switch-point picture, 1
		/// window, 2 hysteresis, 3 barrier; any other index, including -1 when nothing is selected,
		/// shows the deactivated picture.
		/// </summary>
		private void cmbOutputFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cmbOutputFunction.SelectedIndex)
			{
				case 0:
							ctrlModeSwitchpoint.BringToFront();
							break;
				case 1:
							ctrlModeWindow.BringToFront();
							break;
				case 2:
							ctrlModeHysteresis.BringToFront();
							break;
				case 3:
							ctrlModeBarrier.BringToFront();
							break;
				default:
							ctrllModeDeactivated.BringToFront();
							break;
				
			}
		
		}

		private void cmbSignalPolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only index 1 inverts; 0, -1 or any other index leaves the pictures normal. The
			// deactivated picture is not changed here.
			bool inverted = cmbSignalPolarity.SelectedIndex==1;
			ctrlModeWindow.Inverted = inverted;
			ctrlModeHysteresis.Inverted = inverted;
			ctrlModeBarrier.Inverted = inverted;
			ctrlModeSwitchpoint.Inverted = inverted;

		}
		
		#region IBaseVariableManager Member

		/// <summary>
		/// Each id from GetNextId serves both as the component key (its string form) and as the id
		/// the observer passes back to OnUpdate, which is how DoOnUpdate tells the three values
		/// apart.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, LanmeVik.IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;
			m_VariableWriter = variablewriter;
		
			// The switch-negative variable is the same for both outputs, so it is registered
			// before the branch.
			m_SwitchNegativId = SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent(m_SwitchNegativId.ToString(),new CWSingleObserver(enumSDKAccessType.SDKAT_READ,VAR.VarSwitchNegativ.ToString(),this,m_SwitchNegativId,enumSDKStdAttributeObserver.SDK_DDO_VALUE));
			
			// Any display name other than the output-1 menu name, including one never set by
			// InitializeDisplay, registers the output-2 determine variables.
			if ( DisplayName == VAR.MenuOutput1.ToString())
			{
				m_SS1Id = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_SS1Id.ToString(),new CWSingleObserver(enumSDKAccessType.SDKAT_READ,VAR.VarSwitchDistanceDetermine11.ToString(),this,m_SS1Id,enumSDKStdAttributeObserver.SDK_DDO_VALUE));

				m_SS2Id = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_SS2Id.ToString(),new CWSingleObserver(enumSDKAccessType.SDKAT_READ,VAR.VarSwitchDistanceDetermine21.ToString(),this,m_SS2Id,enumSDKStdAttributeObserver.SDK_DDO_VALUE));

			}
			else
			{
				m_SS1Id = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_SS1Id.ToString(),new CWSingleObserver(enumSDKAccessType.SDKAT_READ,VAR.VarSwitchDistanceDetermine12.ToString(),this,m_SS1Id,enumSDKStdAttributeObserver.SDK_DDO_VALUE));

				m_SS2Id = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_SS2Id.ToString(),new CWSingleObserver(enumSDKAccessType.SDKAT_READ,VAR.VarSwitchDistanceDetermine22.ToString(),this,m_SS2Id,enumSDKStdAttributeObserver.SDK_DDO_VALUE));
			}
		}

		#endregion

		#region IXPObserverCallback Member
		/// <summary>
		/// newValue is cast to int in every branch, so a boxed value of another type throws
		/// InvalidCastException. An id matching none of the three fields is ignored.
		/// </summary>
		private void DoOnUpdate(int iVariable,enumSDKStdAttributeObserver enObserver,object newValue)
		{
			int value=0;
			if (iVariable == m_SwitchNegativId)
			{
				// Any nonzero value counts as true, e.g. 1 or -1; the flag goes to all five
				// pictures so they agree whichever one is in front.
				bool switchnegativ = (int)newValue == 0 ? false : true;
				ctrlModeSwitchpoint.SwitchNegativ = switchnegativ;
				ctrlModeBarrier.SwitchNegativ = switchnegativ;
				ctrlModeHysteresis.SwitchNegativ = switchnegativ;
				ctrlModeWindow.SwitchNegativ = switchnegativ;
				ctrllModeDeactivated.SwitchNegativ = switchnegativ;
			
			}
			else if (iVariable == m_SS1Id)
			{
				value = (int)newValue;
				// A zero value leaves the box unchanged, so 0 never overwrites a typed switch
				// point; 25 writes "25".
				if (value!=0)
					txtSwitchPoint1.Text = value.ToString();
			}
			else if (iVariable == m_SS2Id)
			{
				value = (int)newValue;
				if (value!=0)
					txtSwitchPoint2.Text = value.ToString();
			}

		}
		
		/// <summary>
		/// Matches DoOnUpdate's signature so BeginInvoke can call it with the three arguments
		/// packed in an object array.
		/// </summary>
		private delegate void DoOnUpdateDelegate(int iVariable,enumSDKStdAttributeObserver enObserver,object newValue);
		/// <summary>
		/// Observers may report from a non-UI thread; BeginInvoke queues DoOnUpdate on the
		/// control's thread without making the caller wait. Updates after disposal are dropped
		/// because touching disposed controls or calling BeginInvoke on them would fail.
		/// </summary>
		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!IsDisposed)
			{
				if (InvokeRequired)
				{
					DoOnUpdateDelegate d = new DoOnUpdateDelegate(DoOnUpdate);
					BeginInvoke(d,new object[]{iVariable,enObserver,newValue});
				}
				else
				   DoOnUpdate(iVariable,enObserver,newValue);
			}
		}
		#endregion

	}
}
