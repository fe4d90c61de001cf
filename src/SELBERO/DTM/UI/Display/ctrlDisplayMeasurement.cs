/*
 * A settings view for measurement parameters: the designer code lays out labels, combo boxes and
 * text boxes, and the constructor then binds each one to a device variable by its VAR name. Each
 * editable control reports edits through the same OnVarChanged handler. Labels and their unit
 * labels bind to the same variable as the control beside them. The layout must be built before any
 * binding, because the controls only exist after InitializeComponent.
 */
namespace SELBERO.DTM.UI.Display
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using LanmeVik.GenericControl;
	using LanmeVik;
	using SDKTYPELIBLib;

	using SELBERO.DTM.GMIOL;
	using SELBERO.DTM.General;

	/// <summary>
	///   This class implements the content of view Measurement
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplayMeasurement : SELBERO.DTM.UI.Display.ctrlBaseDisplayControl
	{
		private BaseLabel lblHeadlineMeasurement;

		private BaseComboBox cmbBeamWidth;

		private BaseLabel lblCBeamWidth;

		private BaseLabel lblCRangeReduction;

		private BaseTextBox txtRangeReduction;

		private BaseLabel lblCRangeReductionUnit;

		private BaseTextBox txtBlindRange;

		private BaseLabel lblCBlindRange;

		private BaseLabel lblCBlindRangeUnit;

		private BaseTextBox txtSensorCycleTime;

		private BaseLabel lblCSensorCycleTime;

		private BaseLabel lblCSensorCycleTimeUnit;

		private BaseComboBox cmbConstantBurstTime;

		private BaseLabel lblCConstantBurstTime;

		private BaseComboBox cmbMeasurementMode;

		private BaseLabel lblCMeasurementMode;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		///    Constructor of the view Measurement
		/// </summary>
		public ctrlDisplayMeasurement()
			: base( VAR.MenuMeasurement.ToString(), false )
		{
			// Holds the cross-validation list for one text box at a time. It is reassigned with a
			// fresh array for each box.
			string[] validationVariableNames;

			// Creates every control and sets its VariableName to an empty string. The bindings
			// below then overwrite those names, so they must come after this call.
			InitializeComponent();

			// Link labels and components to variables
			// Headline
			this.lblHeadlineMeasurement.VariableName = VAR.MenuMeasurement.ToString();

			// Beam width
			this.lblCBeamWidth.VariableName = VAR.VarBeamWidth.ToString();
			this.cmbBeamWidth.VariableName  = VAR.VarBeamWidth.ToString();
			// Every editable control on the view subscribes to this one inherited handler.
			this.cmbBeamWidth.OnChanged    += new DelegateOnChanged( OnVarChanged );

			// Range reduction
			this.lblCRangeReduction.VariableName = VAR.VarRangeReduction.ToString();
			this.txtRangeReduction.VariableName  = VAR.VarRangeReduction.ToString();
			// Restricts typing to the characters in CVALIDINTCHARS. Together with MaxLength 5 from
			// the designer, input is a short integer string.
			this.txtRangeReduction.ValidCharacters=GeneralConsts.CVALIDINTCHARS;
			this.txtRangeReduction.ValidationVariableName = VAR.VarValidateVariable.ToString();
			// Range reduction and blind range each name the other as an additional validation
			// variable, so the two are checked as a pair. Sensor cycle time has no such partner.
			validationVariableNames    = new string[] { VAR.VarBlindRange.ToString() };
			this.txtRangeReduction.SetAdditionalValidationVariables( validationVariableNames );
			this.txtRangeReduction.OnChanged += new DelegateOnChanged( OnVarChanged );
			// Binds the unit label to the same variable. Its LabelType is Unit, set in the
			// designer.
			this.lblCRangeReductionUnit.VariableName = VAR.VarRangeReduction.ToString();

			// Blind range
			this.lblCBlindRange.VariableName     = VAR.VarBlindRange.ToString();
			this.txtBlindRange.VariableName      = VAR.VarBlindRange.ToString();
			this.txtBlindRange.ValidCharacters   = GeneralConsts.CVALIDINTCHARS;
			this.txtBlindRange.ValidationVariableName = VAR.VarValidateVariable.ToString();
			validationVariableNames              = new string[] { VAR.VarRangeReduction.ToString() };
			this.txtBlindRange.SetAdditionalValidationVariables( validationVariableNames );
			this.txtBlindRange.OnChanged += new DelegateOnChanged( OnVarChanged );
			this.lblCBlindRangeUnit.VariableName = VAR.VarBlindRange.ToString();

			// Sensor cycle time
			this.lblCSensorCycleTime.VariableName = VAR.VarSensorCycleTime.ToString();
			this.txtSensorCycleTime.VariableName  = VAR.VarSensorCycleTime.ToString();
			this.txtSensorCycleTime.ValidCharacters   = GeneralConsts.CVALIDINTCHARS;
			this.txtSensorCycleTime.ValidationVariableName = VAR.VarValidateVariable.ToString();
			this.txtSensorCycleTime.OnChanged += new DelegateOnChanged( OnVarChanged );
			this.lblCSensorCycleTimeUnit.VariableName = VAR.VarSensorCycleTime.ToString();

			// Constant burst time
			this.lblCConstantBurstTime.VariableName = VAR.VarConstantBurstTime.ToString();
			this.cmbConstantBurstTime.VariableName  = VAR.VarConstantBurstTime.ToString();
			this.cmbConstantBurstTime.OnChanged    += new DelegateOnChanged( OnVarChanged );

			// Measurement mode
			this.lblCMeasurementMode.VariableName = VAR.VarMeasurementMode.ToString();
			this.cmbMeasurementMode.VariableName  = VAR.VarMeasurementMode.ToString();
			this.cmbMeasurementMode.OnChanged    += new DelegateOnChanged( OnVarChanged );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless the designer adds container-managed parts, so it
				// needs this guard.
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

#region Component Designer generated code
	
		/// <summary>
		/// Rows are spaced 24 px apart from y=40 to y=160. The editable controls take TabIndex 1 to
		/// 6 from top to bottom: beam width 1, burst time 2, cycle time 3, blind range 4, range
		/// reduction 5, mode 6. Labels use 10 and above, so tabbing reaches the inputs first.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeadlineMeasurement = new LanmeVik.GenericControl.BaseLabel();
			this.cmbBeamWidth = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCBeamWidth = new LanmeVik.GenericControl.BaseLabel();
			this.txtRangeReduction = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCRangeReduction = new LanmeVik.GenericControl.BaseLabel();
			this.lblCRangeReductionUnit = new LanmeVik.GenericControl.BaseLabel();
			this.txtBlindRange = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCBlindRange = new LanmeVik.GenericControl.BaseLabel();
			this.lblCBlindRangeUnit = new LanmeVik.GenericControl.BaseLabel();
			this.txtSensorCycleTime = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCSensorCycleTime = new LanmeVik.GenericControl.BaseLabel();
			this.lblCSensorCycleTimeUnit = new LanmeVik.GenericControl.BaseLabel();
			this.cmbConstantBurstTime = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCConstantBurstTime = new LanmeVik.GenericControl.BaseLabel();
			this.cmbMeasurementMode = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCMeasurementMode = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblHeadlineMeasurement
			// 
			this.lblHeadlineMeasurement.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineMeasurement.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineMeasurement.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineMeasurement.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineMeasurement.Location = new System.Drawing.Point(12, 12);
			this.lblHeadlineMeasurement.Name = "lblHeadlineMeasurement";
			this.lblHeadlineMeasurement.Size = new System.Drawing.Size(252, 24);
			this.lblHeadlineMeasurement.Supplement = "";
			this.lblHeadlineMeasurement.TabIndex = 10;
			this.lblHeadlineMeasurement.Text = "#Measurement#";
			this.lblHeadlineMeasurement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineMeasurement.UseValidity = true;
			this.lblHeadlineMeasurement.VariableName = "";
			this.lblHeadlineMeasurement.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbBeamWidth
			// 
			this.cmbBeamWidth.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.cmbBeamWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBeamWidth.ItemVariable = "";
			this.cmbBeamWidth.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.cmbBeamWidth.Location = new System.Drawing.Point(172, 40);
			this.cmbBeamWidth.Name = "cmbBeamWidth";
			this.cmbBeamWidth.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbBeamWidth.Scope = "GLOBAL";
			this.cmbBeamWidth.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbBeamWidth.Size = new System.Drawing.Size(132, 21);
			this.cmbBeamWidth.TabIndex = 1;
			this.cmbBeamWidth.UseValidity = true;
			this.cmbBeamWidth.VariableName = "";
			// 
			// lblCBeamWidth
			// 
			this.lblCBeamWidth.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCBeamWidth.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCBeamWidth.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCBeamWidth.Location = new System.Drawing.Point(12, 40);
			this.lblCBeamWidth.Name = "lblCBeamWidth";
			this.lblCBeamWidth.Size = new System.Drawing.Size(156, 20);
			this.lblCBeamWidth.Supplement = "";
			this.lblCBeamWidth.TabIndex = 15;
			this.lblCBeamWidth.Text = "#Beam width#";
			this.lblCBeamWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCBeamWidth.UseValidity = true;
			this.lblCBeamWidth.VariableName = "";
			this.lblCBeamWidth.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtRangeReduction
			// 
			this.txtRangeReduction.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtRangeReduction.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtRangeReduction.Location = new System.Drawing.Point(172, 136);
			this.txtRangeReduction.MaxLength = 5;
			this.txtRangeReduction.Name = "txtRangeReduction";
			this.txtRangeReduction.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtRangeReduction.Size = new System.Drawing.Size(61, 20);
			this.txtRangeReduction.TabIndex = 5;
			this.txtRangeReduction.Text = "";
			this.txtRangeReduction.UseValidity = true;
			this.txtRangeReduction.ValidationVariableName = "";
			this.txtRangeReduction.ValidCharacters = "";
			this.txtRangeReduction.VariableName = "";
			// 
			// lblCRangeReduction
			// 
			this.lblCRangeReduction.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCRangeReduction.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCRangeReduction.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCRangeReduction.Location = new System.Drawing.Point(12, 136);
			this.lblCRangeReduction.Name = "lblCRangeReduction";
			this.lblCRangeReduction.Size = new System.Drawing.Size(156, 20);
			this.lblCRangeReduction.Supplement = "";
			this.lblCRangeReduction.TabIndex = 17;
			this.lblCRangeReduction.Text = "#Range reduction#";
			this.lblCRangeReduction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCRangeReduction.UseValidity = true;
			this.lblCRangeReduction.VariableName = "";
			this.lblCRangeReduction.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCRangeReductionUnit
			// 
			this.lblCRangeReductionUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCRangeReductionUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCRangeReductionUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCRangeReductionUnit.Location = new System.Drawing.Point(240, 136);
			this.lblCRangeReductionUnit.Name = "lblCRangeReductionUnit";
			this.lblCRangeReductionUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCRangeReductionUnit.Supplement = "";
			this.lblCRangeReductionUnit.TabIndex = 19;
			this.lblCRangeReductionUnit.Text = "#mm#";
			this.lblCRangeReductionUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCRangeReductionUnit.UseValidity = true;
			this.lblCRangeReductionUnit.VariableName = "";
			this.lblCRangeReductionUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtBlindRange
			// 
			this.txtBlindRange.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtBlindRange.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtBlindRange.Location = new System.Drawing.Point(172, 112);
			this.txtBlindRange.MaxLength = 5;
			this.txtBlindRange.Name = "txtBlindRange";
			this.txtBlindRange.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtBlindRange.Size = new System.Drawing.Size(61, 20);
			this.txtBlindRange.TabIndex = 4;
			this.txtBlindRange.Text = "";
			this.txtBlindRange.UseValidity = true;
			this.txtBlindRange.ValidationVariableName = "";
			this.txtBlindRange.ValidCharacters = "";
			this.txtBlindRange.VariableName = "";
			// 
			// lblCBlindRange
			// 
			this.lblCBlindRange.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCBlindRange.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCBlindRange.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCBlindRange.Location = new System.Drawing.Point(12, 112);
			this.lblCBlindRange.Name = "lblCBlindRange";
			this.lblCBlindRange.Size = new System.Drawing.Size(156, 20);
			this.lblCBlindRange.Supplement = "";
			this.lblCBlindRange.TabIndex = 20;
			this.lblCBlindRange.Text = "#Blind range#";
			this.lblCBlindRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCBlindRange.UseValidity = true;
			this.lblCBlindRange.VariableName = "";
			this.lblCBlindRange.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCBlindRangeUnit
			// 
			this.lblCBlindRangeUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCBlindRangeUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCBlindRangeUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCBlindRangeUnit.Location = new System.Drawing.Point(240, 112);
			this.lblCBlindRangeUnit.Name = "lblCBlindRangeUnit";
			this.lblCBlindRangeUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCBlindRangeUnit.Supplement = "";
			this.lblCBlindRangeUnit.TabIndex = 22;
			this.lblCBlindRangeUnit.Text = "#mm#";
			this.lblCBlindRangeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCBlindRangeUnit.UseValidity = true;
			this.lblCBlindRangeUnit.VariableName = "";
			this.lblCBlindRangeUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtSensorCycleTime
			// 
			this.txtSensorCycleTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSensorCycleTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSensorCycleTime.Location = new System.Drawing.Point(172, 88);
			this.txtSensorCycleTime.MaxLength = 5;
			this.txtSensorCycleTime.Name = "txtSensorCycleTime";
			this.txtSensorCycleTime.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSensorCycleTime.Size = new System.Drawing.Size(61, 20);
			this.txtSensorCycleTime.TabIndex = 3;
			this.txtSensorCycleTime.Text = "";
			this.txtSensorCycleTime.UseValidity = true;
			this.txtSensorCycleTime.ValidationVariableName = "";
			this.txtSensorCycleTime.ValidCharacters = "";
			this.txtSensorCycleTime.VariableName = "";
			// 
			// lblCSensorCycleTime
			// 
			this.lblCSensorCycleTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSensorCycleTime.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSensorCycleTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSensorCycleTime.Location = new System.Drawing.Point(12, 88);
			this.lblCSensorCycleTime.Name = "lblCSensorCycleTime";
			this.lblCSensorCycleTime.Size = new System.Drawing.Size(156, 20);
			this.lblCSensorCycleTime.Supplement = "";
			this.lblCSensorCycleTime.TabIndex = 31;
			this.lblCSensorCycleTime.Text = "#Sensor cycle time#";
			this.lblCSensorCycleTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSensorCycleTime.UseValidity = true;
			this.lblCSensorCycleTime.VariableName = "";
			this.lblCSensorCycleTime.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCSensorCycleTimeUnit
			// 
			this.lblCSensorCycleTimeUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSensorCycleTimeUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCSensorCycleTimeUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSensorCycleTimeUnit.Location = new System.Drawing.Point(240, 88);
			this.lblCSensorCycleTimeUnit.Name = "lblCSensorCycleTimeUnit";
			this.lblCSensorCycleTimeUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCSensorCycleTimeUnit.Supplement = "";
			this.lblCSensorCycleTimeUnit.TabIndex = 33;
			this.lblCSensorCycleTimeUnit.Text = "#mm#";
			this.lblCSensorCycleTimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCSensorCycleTimeUnit.UseValidity = true;
			this.lblCSensorCycleTimeUnit.VariableName = "";
			this.lblCSensorCycleTimeUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;

			// 
			// cmbConstantBurstTime
			// 
			this.cmbConstantBurstTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.cmbConstantBurstTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConstantBurstTime.ItemHeight = 13;
			this.cmbConstantBurstTime.ItemVariable = "";
			this.cmbConstantBurstTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.cmbConstantBurstTime.Location = new System.Drawing.Point(172, 64);
			this.cmbConstantBurstTime.Name = "cmbConstantBurstTime";
			this.cmbConstantBurstTime.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbConstantBurstTime.Scope = "GLOBAL";
			this.cmbConstantBurstTime.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbConstantBurstTime.Size = new System.Drawing.Size(132, 21);
			this.cmbConstantBurstTime.TabIndex = 2;
			this.cmbConstantBurstTime.UseValidity = true;
			this.cmbConstantBurstTime.VariableName = "";
			// 
			// lblCConstantBurstTime
			// 
			this.lblCConstantBurstTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCConstantBurstTime.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCConstantBurstTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCConstantBurstTime.Location = new System.Drawing.Point(12, 64);
			this.lblCConstantBurstTime.Name = "lblCConstantBurstTime";
			this.lblCConstantBurstTime.Size = new System.Drawing.Size(156, 20);
			this.lblCConstantBurstTime.Supplement = "";
			this.lblCConstantBurstTime.TabIndex = 34;
			this.lblCConstantBurstTime.Text = "#Constant burst time#";
			this.lblCConstantBurstTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCConstantBurstTime.UseValidity = true;
			this.lblCConstantBurstTime.VariableName = "";
			this.lblCConstantBurstTime.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbMeasurementMode
			// 
			this.cmbMeasurementMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.cmbMeasurementMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMeasurementMode.ItemHeight = 13;
			this.cmbMeasurementMode.ItemVariable = "";
			this.cmbMeasurementMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.cmbMeasurementMode.Location = new System.Drawing.Point(172, 160);
			this.cmbMeasurementMode.Name = "cmbMeasurementMode";
			this.cmbMeasurementMode.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbMeasurementMode.Scope = "GLOBAL";
			this.cmbMeasurementMode.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbMeasurementMode.Size = new System.Drawing.Size(204, 21);
			this.cmbMeasurementMode.TabIndex = 6;
			this.cmbMeasurementMode.UseValidity = true;
			this.cmbMeasurementMode.VariableName = "";
			// 
			// lblCMeasurementMode
			// 
			this.lblCMeasurementMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCMeasurementMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCMeasurementMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCMeasurementMode.Location = new System.Drawing.Point(12, 160);
			this.lblCMeasurementMode.Name = "lblCMeasurementMode";
			this.lblCMeasurementMode.Size = new System.Drawing.Size(156, 20);
			this.lblCMeasurementMode.Supplement = "";
			this.lblCMeasurementMode.TabIndex = 36;
			this.lblCMeasurementMode.Text = "#Measurement Mode#";
			this.lblCMeasurementMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCMeasurementMode.UseValidity = true;
			this.lblCMeasurementMode.VariableName = "";
			this.lblCMeasurementMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayMeasurement
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.txtSensorCycleTime);
			this.Controls.Add(this.txtBlindRange);
			this.Controls.Add(this.txtRangeReduction);
			this.Controls.Add(this.cmbMeasurementMode);
			this.Controls.Add(this.lblCMeasurementMode);
			this.Controls.Add(this.cmbConstantBurstTime);
			this.Controls.Add(this.lblCConstantBurstTime);
			this.Controls.Add(this.lblCSensorCycleTime);
			this.Controls.Add(this.lblCSensorCycleTimeUnit);
			this.Controls.Add(this.lblCBlindRange);
			this.Controls.Add(this.lblCBlindRangeUnit);
			this.Controls.Add(this.lblCRangeReduction);
			this.Controls.Add(this.lblCRangeReductionUnit);
			this.Controls.Add(this.cmbBeamWidth);
			this.Controls.Add(this.lblCBeamWidth);
			this.Controls.Add(this.lblHeadlineMeasurement);
			this.Name = "ctrlDisplayMeasurement";
			this.Size = new System.Drawing.Size(388, 196);
			this.ResumeLayout(false);
		}

#endregion Component Designer generated code
	}
}
