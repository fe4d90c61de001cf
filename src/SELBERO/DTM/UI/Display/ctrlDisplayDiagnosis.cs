/*
 * Builds a read-only diagnosis panel. It is a scrolling user control whose labels and LED
 * indicators each show one device variable. The left column holds revision, communication
 * parameters and the last event; the right column holds process data, outputs and status flags.
 * InitializeComponent creates and positions every control with an empty VariableName, and the
 * constructor then binds each one by assigning the ToString text of a VAR member. A caption label
 * and its value field get the same name, so each pair follows one variable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LanmeVik;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;


namespace SELBERO.DTM.UI.Display
{
	// class definition
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ctrlDisplayDiagnosis : ctrlBaseDisplayControl
	{
		/// <summary>
		/// Container released by Dispose, which checks it for null first.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox groupBox1;
		private LanmeVik.GenericControl.BaseLabel lblCFirmware;
		private LanmeVik.GenericControl.BaseLabel txtFirmware;
		private System.Windows.Forms.GroupBox groupBox2;
		private LanmeVik.GenericControl.BaseLabel lblCResultValid;
		private LanmeVik.GenericControl.BaseLabel lblCEchoReceived;		
		private ctrlLED ctrlLEDEchoReceived;
		private ctrlLED ctrlLEDResultValid;
		private LanmeVik.GenericControl.BaseLabel lblDeviceRevision;
		private LanmeVik.GenericControl.BaseLabel txtHardware;
		private LanmeVik.GenericControl.BaseLabel lblCHardware;
		private BaseLabel lblIOLink;
		private BaseLabel txtMinFrameCycleTime;
		private BaseLabel txtProtocolRevision;
		private BaseLabel lblMinFrameCycleTime;
		private BaseLabel lblProtocolRevision;
		private BaseLabel txtProcessDataOutput;
		private BaseLabel txtProcessDataInput;
		private BaseLabel lblProcessDataOutput;
		private BaseLabel lblProcessDataInput;
		private BaseLabel lblProcessData;
		private BaseLabel txtSIOSupport;
		private LanmeVik.GenericControl.BaseLabel lblSIOSupport;
		private BaseLabel txtEventInstance;
		private BaseLabel txtEventCategory;
		private BaseLabel lblEventInstance;
		private BaseLabel lblEventCategory;
		private BaseLabel txtEventMode;
		private BaseLabel txtEventCode;
		private BaseLabel lblEventMode;
		private BaseLabel lblEventCode;
		private BaseLabel lblLastEvent;
		private BaseLabel txtDistanceValue;
		private BaseLabel lblDistanceValue;
		private BaseLabel txtBinaryValue;
		private BaseLabel txtHexValue;
		private BaseLabel lblBinaryValue;
		private BaseLabel lblStatus;
		private BaseLabel lblOutputQ2;
		private BaseLabel lblOutputQ1;
		private ctrlLED ctrlLEDQ1;
		private ctrlLED ctrlLEDQ2;
		private BaseLabel lblOutputState;
		private BaseLabel lblCDeviceErrorActive;
		private BaseLabel lblCNoEchoErrorActive;
		private BaseLabel lblCParameterChanged;
		private ctrlLED ctrlLEDNoEchoErrorActive;
		private ctrlLED ctrlLEDDeviceErrorActive;
		private ctrlLED ctrlLEDParameterChanged;
		private BaseLabel lblHexValue;
	

		/// <summary>
		/// Passes the ToString text of VAR.MenuDiagnosis and the value false to the base display
		/// control.
		/// </summary>
		public ctrlDisplayDiagnosis() : base(VAR.MenuDiagnosis.ToString(), false)
		{
			// Must stay first. It creates every child control and writes an empty VariableName
			// into each, so any binding placed before it would fail on a null field or be
			// overwritten.
			InitializeComponent();
			// Heading labels such as this one bind to the Label members of VAR, while caption and
			// value labels bind to the Var members.
			lblDeviceRevision.VariableName = VAR.LabelDiagnosisDeviceRevision.ToString();
			lblCFirmware.VariableName = VAR.VarFirmware.ToString();
			txtFirmware.VariableName = VAR.VarFirmware.ToString();
			lblCHardware.VariableName = VAR.VarHardware.ToString();
			txtHardware.VariableName = VAR.VarHardware.ToString();
			lblIOLink.VariableName = VAR.LabelDiagnosisIOLink.ToString();

			lblProtocolRevision.VariableName = VAR.VarProtocolRevision.ToString();
			txtProtocolRevision.VariableName = VAR.VarProtocolRevision.ToString();
			lblMinFrameCycleTime.VariableName = VAR.VarMinFrameCycleTime.ToString();
			txtMinFrameCycleTime.VariableName = VAR.VarMinFrameCycleTime.ToString();

			lblProcessDataInput.VariableName = VAR.VarProcessDataInput.ToString();
			txtProcessDataInput.VariableName = VAR.VarProcessDataInput.ToString();

			// Last-event group. In InitializeComponent the mode, category and instance value
			// fields use the ValueEnum label type, while the code field uses plain Value.
			lblLastEvent.VariableName = VAR.LabelLastEvent.ToString();
			lblEventCode.VariableName = VAR.VarLastEventCode.ToString();
			txtEventCode.VariableName = VAR.VarLastEventCode.ToString();
			lblEventMode.VariableName = VAR.VarLastEventMode.ToString();
			txtEventMode.VariableName = VAR.VarLastEventMode.ToString();
			lblEventCategory.VariableName = VAR.VarLastEventCategory.ToString();
			txtEventCategory.VariableName = VAR.VarLastEventCategory.ToString();
			lblEventInstance.VariableName = VAR.VarLastEventInstance.ToString();
			txtEventInstance.VariableName = VAR.VarLastEventInstance.ToString();

			lblProcessData.VariableName = VAR.LabelProcessData.ToString();
			// The process data is shown in three forms, hex, binary and distance, each bound to
			// its own VAR variable.
			lblHexValue.VariableName = VAR.VarDistanceHex.ToString();
			txtHexValue.VariableName = VAR.VarDistanceHex.ToString();
			lblBinaryValue.VariableName = VAR.VarDistanceBinary.ToString();
			txtBinaryValue.VariableName = VAR.VarDistanceBinary.ToString();
			lblDistanceValue.VariableName = VAR.VarDistanceValue.ToString();
			txtDistanceValue.VariableName = VAR.VarDistanceValue.ToString();
			lblOutputState.VariableName = VAR.LabelOutputState.ToString();
			lblOutputQ1.VariableName = VAR.LabelQ1.ToString();
			// The Q1 and Q2 LEDs follow the two switch variables, and their captions bind to Label
			// entries.
			ctrlLEDQ1.VariableName = VAR.VarSwitch1.ToString();
			lblOutputQ2.VariableName = VAR.LabelQ2.ToString();
			ctrlLEDQ2.VariableName = VAR.VarSwitch2.ToString();
			lblStatus.VariableName = VAR.LabelDiagnosisState.ToString();
			lblCEchoReceived.VariableName = VAR.VarEchoReceived.ToString();
			ctrlLEDEchoReceived.VariableName = VAR.VarEchoReceived.ToString();
			// Replaces the Green_Red FixColor set in InitializeComponent, so it must run after
			// that call. Echo received, result valid and parameter changed are set to Blue, the
			// two error flags to Red, and Q1 and Q2 keep Green_Red.
			ctrlLEDEchoReceived.FixColor = ctrlLED.LedColor.Blue;
			lblCResultValid.VariableName = VAR.VarResultValid.ToString();
			ctrlLEDResultValid.VariableName = VAR.VarResultValid.ToString();
			ctrlLEDResultValid.FixColor = ctrlLED.LedColor.Blue;
			lblCNoEchoErrorActive.VariableName = VAR.VarNoEchoError.ToString();
			ctrlLEDNoEchoErrorActive.VariableName = VAR.VarNoEchoError.ToString();
			ctrlLEDNoEchoErrorActive.FixColor = ctrlLED.LedColor.Red;
			lblCDeviceErrorActive.VariableName = VAR.VarDeviceError.ToString();
			ctrlLEDDeviceErrorActive.VariableName = VAR.VarDeviceError.ToString();
			ctrlLEDDeviceErrorActive.FixColor = ctrlLED.LedColor.Red;
			lblCParameterChanged.VariableName = VAR.VarParameterChanged.ToString();
			ctrlLEDParameterChanged.VariableName = VAR.VarParameterChanged.ToString();
			ctrlLEDParameterChanged.FixColor = ctrlLED.LedColor.Blue;
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true. The base call runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Designer layout with two columns. The left column spans x 0 to 356 and the right column
		/// starts near x 388, divided by groupBox2, which is two pixels wide. groupBox1 is a
		/// four-pixel-high rule at y 84. Every label and LED uses SDKAT_READ access, and the
		/// control is 766 by 386 with AutoScroll enabled. SuspendLayout and ResumeLayout batch the
		/// layout of the controls added here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDeviceRevision = new LanmeVik.GenericControl.BaseLabel();
			this.lblCFirmware = new LanmeVik.GenericControl.BaseLabel();
			this.txtFirmware = new LanmeVik.GenericControl.BaseLabel();
			this.txtHardware = new LanmeVik.GenericControl.BaseLabel();
			this.lblCHardware = new LanmeVik.GenericControl.BaseLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblProcessData = new LanmeVik.GenericControl.BaseLabel();
			this.lblStatus = new LanmeVik.GenericControl.BaseLabel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblOutputQ2 = new LanmeVik.GenericControl.BaseLabel();
			this.lblOutputQ1 = new LanmeVik.GenericControl.BaseLabel();
			this.lblCDeviceErrorActive = new LanmeVik.GenericControl.BaseLabel();
			this.lblCNoEchoErrorActive = new LanmeVik.GenericControl.BaseLabel();
			this.lblCResultValid = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEchoReceived = new LanmeVik.GenericControl.BaseLabel();
			this.lblCParameterChanged = new LanmeVik.GenericControl.BaseLabel();
			this.ctrlLEDEchoReceived = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDResultValid = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDNoEchoErrorActive = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDDeviceErrorActive = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDParameterChanged = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDQ1 = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlLEDQ2 = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.lblIOLink = new LanmeVik.GenericControl.BaseLabel();
			this.txtMinFrameCycleTime = new LanmeVik.GenericControl.BaseLabel();
			this.txtProtocolRevision = new LanmeVik.GenericControl.BaseLabel();
			this.lblMinFrameCycleTime = new LanmeVik.GenericControl.BaseLabel();
			this.lblProtocolRevision = new LanmeVik.GenericControl.BaseLabel();
			this.txtProcessDataOutput = new LanmeVik.GenericControl.BaseLabel();
			this.txtProcessDataInput = new LanmeVik.GenericControl.BaseLabel();
			this.lblProcessDataOutput = new LanmeVik.GenericControl.BaseLabel();
			this.lblProcessDataInput = new LanmeVik.GenericControl.BaseLabel();
			this.txtSIOSupport = new LanmeVik.GenericControl.BaseLabel();
			this.lblSIOSupport = new LanmeVik.GenericControl.BaseLabel();
			this.txtEventInstance = new LanmeVik.GenericControl.BaseLabel();
			this.txtEventCategory = new LanmeVik.GenericControl.BaseLabel();
			this.lblEventInstance = new LanmeVik.GenericControl.BaseLabel();
			this.lblEventCategory = new LanmeVik.GenericControl.BaseLabel();
			this.txtEventMode = new LanmeVik.GenericControl.BaseLabel();
			this.txtEventCode = new LanmeVik.GenericControl.BaseLabel();
			this.lblEventMode = new LanmeVik.GenericControl.BaseLabel();
			this.lblEventCode = new LanmeVik.GenericControl.BaseLabel();
			this.lblLastEvent = new LanmeVik.GenericControl.BaseLabel();
			this.txtDistanceValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblDistanceValue = new LanmeVik.GenericControl.BaseLabel();
			this.txtBinaryValue = new LanmeVik.GenericControl.BaseLabel();
			this.txtHexValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblBinaryValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblHexValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblOutputState = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblDeviceRevision
			// 
			this.lblDeviceRevision.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblDeviceRevision.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDeviceRevision.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblDeviceRevision.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblDeviceRevision.Location = new System.Drawing.Point(12, 12);
			this.lblDeviceRevision.Name = "lblDeviceRevision";
			this.lblDeviceRevision.Size = new System.Drawing.Size(344, 23);
			this.lblDeviceRevision.Supplement = "";
			this.lblDeviceRevision.TabIndex = 6;
			this.lblDeviceRevision.Text = "#DeviceRevision#";
			this.lblDeviceRevision.UseValidity = true;
			this.lblDeviceRevision.VariableName = "";
			this.lblDeviceRevision.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCFirmware
			// 
			this.lblCFirmware.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCFirmware.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCFirmware.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCFirmware.Location = new System.Drawing.Point(0, 36);
			this.lblCFirmware.Name = "lblCFirmware";
			this.lblCFirmware.Size = new System.Drawing.Size(172, 20);
			this.lblCFirmware.Supplement = "";
			this.lblCFirmware.TabIndex = 1;
			this.lblCFirmware.Text = "#Firmware#";
			this.lblCFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCFirmware.UseValidity = true;
			this.lblCFirmware.VariableName = "";
			this.lblCFirmware.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtFirmware
			// 
			this.txtFirmware.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtFirmware.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtFirmware.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtFirmware.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtFirmware.Location = new System.Drawing.Point(176, 36);
			this.txtFirmware.Name = "txtFirmware";
			this.txtFirmware.Size = new System.Drawing.Size(176, 20);
			this.txtFirmware.Supplement = "";
			this.txtFirmware.TabIndex = 5;
			this.txtFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtFirmware.UseValidity = true;
			this.txtFirmware.VariableName = "";
			this.txtFirmware.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtHardware
			// 
			this.txtHardware.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtHardware.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtHardware.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtHardware.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtHardware.Location = new System.Drawing.Point(176, 60);
			this.txtHardware.Name = "txtHardware";
			this.txtHardware.Size = new System.Drawing.Size(176, 20);
			this.txtHardware.Supplement = "";
			this.txtHardware.TabIndex = 9;
			this.txtHardware.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtHardware.UseValidity = true;
			this.txtHardware.VariableName = "";
			this.txtHardware.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCHardware
			// 
			this.lblCHardware.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCHardware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCHardware.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCHardware.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCHardware.Location = new System.Drawing.Point(0, 60);
			this.lblCHardware.Name = "lblCHardware";
			this.lblCHardware.Size = new System.Drawing.Size(172, 20);
			this.lblCHardware.Supplement = "";
			this.lblCHardware.TabIndex = 8;
			this.lblCHardware.Text = "#Hardware#";
			this.lblCHardware.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCHardware.UseValidity = true;
			this.lblCHardware.VariableName = "";
			this.lblCHardware.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 84);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(380, 4);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			// 
			// lblProcessData
			// 
			this.lblProcessData.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblProcessData.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProcessData.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblProcessData.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblProcessData.Location = new System.Drawing.Point(404, 12);
			this.lblProcessData.Name = "lblProcessData";
			this.lblProcessData.Size = new System.Drawing.Size(344, 23);
			this.lblProcessData.Supplement = "";
			this.lblProcessData.TabIndex = 27;
			this.lblProcessData.Text = "#ProcessData#";
			this.lblProcessData.UseValidity = true;
			this.lblProcessData.VariableName = "";
			this.lblProcessData.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblStatus
			// 
			this.lblStatus.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblStatus.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatus.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblStatus.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblStatus.Location = new System.Drawing.Point(404, 168);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(344, 23);
			this.lblStatus.Supplement = "";
			this.lblStatus.TabIndex = 29;
			this.lblStatus.Text = "#Status#";
			this.lblStatus.UseValidity = true;
			this.lblStatus.VariableName = "";
			this.lblStatus.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Location = new System.Drawing.Point(388, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(2, 371);
			this.groupBox2.TabIndex = 28;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "groupBox2";
			// 
			// lblOutputQ2
			// 
			this.lblOutputQ2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputQ2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOutputQ2.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputQ2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputQ2.Location = new System.Drawing.Point(672, 108);
			this.lblOutputQ2.Name = "lblOutputQ2";
			this.lblOutputQ2.Size = new System.Drawing.Size(36, 20);
			this.lblOutputQ2.Supplement = "";
			this.lblOutputQ2.TabIndex = 45;
			this.lblOutputQ2.Text = "#Q2#";
			this.lblOutputQ2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblOutputQ2.UseValidity = true;
			this.lblOutputQ2.VariableName = "";
			this.lblOutputQ2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblOutputQ1
			// 
			this.lblOutputQ1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputQ1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOutputQ1.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputQ1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputQ1.Location = new System.Drawing.Point(568, 108);
			this.lblOutputQ1.Name = "lblOutputQ1";
			this.lblOutputQ1.Size = new System.Drawing.Size(36, 20);
			this.lblOutputQ1.Supplement = "";
			this.lblOutputQ1.TabIndex = 44;
			this.lblOutputQ1.Text = "#Q1#";
			this.lblOutputQ1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblOutputQ1.UseValidity = true;
			this.lblOutputQ1.VariableName = "";
			this.lblOutputQ1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCDeviceErrorActive
			// 
			this.lblCDeviceErrorActive.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCDeviceErrorActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCDeviceErrorActive.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCDeviceErrorActive.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCDeviceErrorActive.Location = new System.Drawing.Point(476, 268);
			this.lblCDeviceErrorActive.Name = "lblCDeviceErrorActive";
			this.lblCDeviceErrorActive.Size = new System.Drawing.Size(172, 20);
			this.lblCDeviceErrorActive.Supplement = "";
			this.lblCDeviceErrorActive.TabIndex = 42;
			this.lblCDeviceErrorActive.Text = "#DeviceErrorActive#";
			this.lblCDeviceErrorActive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCDeviceErrorActive.UseValidity = true;
			this.lblCDeviceErrorActive.VariableName = "";
			this.lblCDeviceErrorActive.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCNoEchoErrorActive
			// 
			this.lblCNoEchoErrorActive.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoErrorActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCNoEchoErrorActive.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCNoEchoErrorActive.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoErrorActive.Location = new System.Drawing.Point(476, 244);
			this.lblCNoEchoErrorActive.Name = "lblCNoEchoErrorActive";
			this.lblCNoEchoErrorActive.Size = new System.Drawing.Size(172, 20);
			this.lblCNoEchoErrorActive.Supplement = "";
			this.lblCNoEchoErrorActive.TabIndex = 41;
			this.lblCNoEchoErrorActive.Text = "#NoEchoErrorActive#";
			this.lblCNoEchoErrorActive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCNoEchoErrorActive.UseValidity = true;
			this.lblCNoEchoErrorActive.VariableName = "";
			this.lblCNoEchoErrorActive.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCResultValid
			// 
			this.lblCResultValid.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCResultValid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCResultValid.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCResultValid.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCResultValid.Location = new System.Drawing.Point(476, 220);
			this.lblCResultValid.Name = "lblCResultValid";
			this.lblCResultValid.Size = new System.Drawing.Size(172, 20);
			this.lblCResultValid.Supplement = "";
			this.lblCResultValid.TabIndex = 40;
			this.lblCResultValid.Text = "#ResultValid#";
			this.lblCResultValid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCResultValid.UseValidity = true;
			this.lblCResultValid.VariableName = "";
			this.lblCResultValid.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEchoReceived
			// 
			this.lblCEchoReceived.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEchoReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCEchoReceived.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEchoReceived.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEchoReceived.Location = new System.Drawing.Point(476, 196);
			this.lblCEchoReceived.Name = "lblCEchoReceived";
			this.lblCEchoReceived.Size = new System.Drawing.Size(172, 20);
			this.lblCEchoReceived.Supplement = "";
			this.lblCEchoReceived.TabIndex = 39;
			this.lblCEchoReceived.Text = "#EchoReceived#";
			this.lblCEchoReceived.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEchoReceived.UseValidity = true;
			this.lblCEchoReceived.VariableName = "";
			this.lblCEchoReceived.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCParameterChanged
			// 
			this.lblCParameterChanged.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCParameterChanged.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCParameterChanged.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCParameterChanged.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCParameterChanged.Location = new System.Drawing.Point(476, 292);
			this.lblCParameterChanged.Name = "lblCParameterChanged";
			this.lblCParameterChanged.Size = new System.Drawing.Size(172, 20);
			this.lblCParameterChanged.Supplement = "";
			this.lblCParameterChanged.TabIndex = 47;
			this.lblCParameterChanged.Text = "#ParameterChanged#";
			this.lblCParameterChanged.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCParameterChanged.UseValidity = true;
			this.lblCParameterChanged.VariableName = "";
			this.lblCParameterChanged.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlLEDEchoReceived
			// 
			this.ctrlLEDEchoReceived.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDEchoReceived.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDEchoReceived.DrawBorder = true;
			this.ctrlLEDEchoReceived.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDEchoReceived.GradientFill = true;
			this.ctrlLEDEchoReceived.GrayTransparent = false;
			this.ctrlLEDEchoReceived.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDEchoReceived.Location = new System.Drawing.Point(652, 200);
			this.ctrlLEDEchoReceived.Name = "ctrlLEDEchoReceived";
			this.ctrlLEDEchoReceived.Rectangular = false;
			this.ctrlLEDEchoReceived.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDEchoReceived.TabIndex = 48;
			this.ctrlLEDEchoReceived.UseValidity = true;
			this.ctrlLEDEchoReceived.VariableName = "";
			// 
			// ctrlLEDResultValid
			// 
			this.ctrlLEDResultValid.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDResultValid.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDResultValid.DrawBorder = true;
			this.ctrlLEDResultValid.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDResultValid.GradientFill = true;
			this.ctrlLEDResultValid.GrayTransparent = false;
			this.ctrlLEDResultValid.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDResultValid.Location = new System.Drawing.Point(652, 224);
			this.ctrlLEDResultValid.Name = "ctrlLEDResultValid";
			this.ctrlLEDResultValid.Rectangular = false;
			this.ctrlLEDResultValid.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDResultValid.TabIndex = 49;
			this.ctrlLEDResultValid.UseValidity = true;
			this.ctrlLEDResultValid.VariableName = "";
			// 
			// ctrlLEDNoEchoErrorActive
			// 
			this.ctrlLEDNoEchoErrorActive.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDNoEchoErrorActive.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDNoEchoErrorActive.DrawBorder = true;
			this.ctrlLEDNoEchoErrorActive.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDNoEchoErrorActive.GradientFill = true;
			this.ctrlLEDNoEchoErrorActive.GrayTransparent = false;
			this.ctrlLEDNoEchoErrorActive.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDNoEchoErrorActive.Location = new System.Drawing.Point(652, 248);
			this.ctrlLEDNoEchoErrorActive.Name = "ctrlLEDNoEchoErrorActive";
			this.ctrlLEDNoEchoErrorActive.Rectangular = false;
			this.ctrlLEDNoEchoErrorActive.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDNoEchoErrorActive.TabIndex = 50;
			this.ctrlLEDNoEchoErrorActive.UseValidity = true;
			this.ctrlLEDNoEchoErrorActive.VariableName = "";
			// 
			// ctrlLEDDeviceErrorActive
			// 
			this.ctrlLEDDeviceErrorActive.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDDeviceErrorActive.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDDeviceErrorActive.DrawBorder = true;
			this.ctrlLEDDeviceErrorActive.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDDeviceErrorActive.GradientFill = true;
			this.ctrlLEDDeviceErrorActive.GrayTransparent = false;
			this.ctrlLEDDeviceErrorActive.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDDeviceErrorActive.Location = new System.Drawing.Point(652, 272);
			this.ctrlLEDDeviceErrorActive.Name = "ctrlLEDDeviceErrorActive";
			this.ctrlLEDDeviceErrorActive.Rectangular = false;
			this.ctrlLEDDeviceErrorActive.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDDeviceErrorActive.TabIndex = 51;
			this.ctrlLEDDeviceErrorActive.UseValidity = true;
			this.ctrlLEDDeviceErrorActive.VariableName = "";
			// 
			// ctrlLEDParameterChanged
			// 
			this.ctrlLEDParameterChanged.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDParameterChanged.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDParameterChanged.DrawBorder = true;
			this.ctrlLEDParameterChanged.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDParameterChanged.GradientFill = true;
			this.ctrlLEDParameterChanged.GrayTransparent = false;
			this.ctrlLEDParameterChanged.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDParameterChanged.Location = new System.Drawing.Point(652, 296);
			this.ctrlLEDParameterChanged.Name = "ctrlLEDParameterChanged";
			this.ctrlLEDParameterChanged.Rectangular = false;
			this.ctrlLEDParameterChanged.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDParameterChanged.TabIndex = 53;
			this.ctrlLEDParameterChanged.UseValidity = true;
			this.ctrlLEDParameterChanged.VariableName = "";
			// 
			// ctrlLEDQ1
			// 
			this.ctrlLEDQ1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDQ1.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDQ1.DrawBorder = true;
			this.ctrlLEDQ1.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDQ1.GradientFill = true;
			this.ctrlLEDQ1.GrayTransparent = false;
			this.ctrlLEDQ1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDQ1.Location = new System.Drawing.Point(608, 112);
			this.ctrlLEDQ1.Name = "ctrlLEDQ1";
			this.ctrlLEDQ1.Rectangular = false;
			this.ctrlLEDQ1.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDQ1.TabIndex = 54;
			this.ctrlLEDQ1.UseValidity = true;
			this.ctrlLEDQ1.VariableName = "";
			// 
			// ctrlLEDQ2
			// 
			this.ctrlLEDQ2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlLEDQ2.BackColor = System.Drawing.Color.Transparent;
			this.ctrlLEDQ2.DrawBorder = true;
			this.ctrlLEDQ2.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlLEDQ2.GradientFill = true;
			this.ctrlLEDQ2.GrayTransparent = false;
			this.ctrlLEDQ2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlLEDQ2.Location = new System.Drawing.Point(712, 112);
			this.ctrlLEDQ2.Name = "ctrlLEDQ2";
			this.ctrlLEDQ2.Rectangular = false;
			this.ctrlLEDQ2.Size = new System.Drawing.Size(12, 12);
			this.ctrlLEDQ2.TabIndex = 55;
			this.ctrlLEDQ2.UseValidity = true;
			this.ctrlLEDQ2.VariableName = "";
			// 
			// lblIOLink
			// 
			this.lblIOLink.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblIOLink.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblIOLink.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblIOLink.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblIOLink.Location = new System.Drawing.Point(12, 96);
			this.lblIOLink.Name = "lblIOLink";
			this.lblIOLink.Size = new System.Drawing.Size(364, 23);
			this.lblIOLink.Supplement = "";
			this.lblIOLink.TabIndex = 58;
			this.lblIOLink.Text = "#IO-Link Communication Parameter#";
			this.lblIOLink.UseValidity = true;
			this.lblIOLink.VariableName = "";
			this.lblIOLink.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtMinFrameCycleTime
			// 
			this.txtMinFrameCycleTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtMinFrameCycleTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtMinFrameCycleTime.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtMinFrameCycleTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtMinFrameCycleTime.Location = new System.Drawing.Point(176, 148);
			this.txtMinFrameCycleTime.Name = "txtMinFrameCycleTime";
			this.txtMinFrameCycleTime.Size = new System.Drawing.Size(176, 20);
			this.txtMinFrameCycleTime.Supplement = "";
			this.txtMinFrameCycleTime.TabIndex = 62;
			this.txtMinFrameCycleTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtMinFrameCycleTime.UseValidity = true;
			this.txtMinFrameCycleTime.VariableName = "";
			this.txtMinFrameCycleTime.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtProtocolRevision
			// 
			this.txtProtocolRevision.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtProtocolRevision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtProtocolRevision.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtProtocolRevision.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtProtocolRevision.Location = new System.Drawing.Point(176, 124);
			this.txtProtocolRevision.Name = "txtProtocolRevision";
			this.txtProtocolRevision.Size = new System.Drawing.Size(176, 20);
			this.txtProtocolRevision.Supplement = "";
			this.txtProtocolRevision.TabIndex = 60;
			this.txtProtocolRevision.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtProtocolRevision.UseValidity = true;
			this.txtProtocolRevision.VariableName = "";
			this.txtProtocolRevision.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblMinFrameCycleTime
			// 
			this.lblMinFrameCycleTime.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblMinFrameCycleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMinFrameCycleTime.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblMinFrameCycleTime.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblMinFrameCycleTime.Location = new System.Drawing.Point(0, 148);
			this.lblMinFrameCycleTime.Name = "lblMinFrameCycleTime";
			this.lblMinFrameCycleTime.Size = new System.Drawing.Size(172, 20);
			this.lblMinFrameCycleTime.Supplement = "";
			this.lblMinFrameCycleTime.TabIndex = 61;
			this.lblMinFrameCycleTime.Text = "#MinFrameCycleTime#";
			this.lblMinFrameCycleTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblMinFrameCycleTime.UseValidity = true;
			this.lblMinFrameCycleTime.VariableName = "";
			this.lblMinFrameCycleTime.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblProtocolRevision
			// 
			this.lblProtocolRevision.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblProtocolRevision.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProtocolRevision.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblProtocolRevision.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblProtocolRevision.Location = new System.Drawing.Point(0, 124);
			this.lblProtocolRevision.Name = "lblProtocolRevision";
			this.lblProtocolRevision.Size = new System.Drawing.Size(172, 20);
			this.lblProtocolRevision.Supplement = "";
			this.lblProtocolRevision.TabIndex = 59;
			this.lblProtocolRevision.Text = "#ProtocolRevision#";
			this.lblProtocolRevision.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProtocolRevision.UseValidity = true;
			this.lblProtocolRevision.VariableName = "";
			this.lblProtocolRevision.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtProcessDataOutput
			// 
			this.txtProcessDataOutput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtProcessDataOutput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtProcessDataOutput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtProcessDataOutput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtProcessDataOutput.Location = new System.Drawing.Point(564, 316);
			this.txtProcessDataOutput.Name = "txtProcessDataOutput";
			this.txtProcessDataOutput.Size = new System.Drawing.Size(176, 20);
			this.txtProcessDataOutput.Supplement = "";
			this.txtProcessDataOutput.TabIndex = 66;
			this.txtProcessDataOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtProcessDataOutput.UseValidity = true;
			this.txtProcessDataOutput.VariableName = "";
			this.txtProcessDataOutput.Visible = false;
			this.txtProcessDataOutput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtProcessDataInput
			// 
			this.txtProcessDataInput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtProcessDataInput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtProcessDataInput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtProcessDataInput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtProcessDataInput.Location = new System.Drawing.Point(176, 172);
			this.txtProcessDataInput.Name = "txtProcessDataInput";
			this.txtProcessDataInput.Size = new System.Drawing.Size(176, 20);
			this.txtProcessDataInput.Supplement = "";
			this.txtProcessDataInput.TabIndex = 64;
			this.txtProcessDataInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtProcessDataInput.UseValidity = true;
			this.txtProcessDataInput.VariableName = "";
			this.txtProcessDataInput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblProcessDataOutput
			// 
			this.lblProcessDataOutput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblProcessDataOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProcessDataOutput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblProcessDataOutput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblProcessDataOutput.Location = new System.Drawing.Point(388, 316);
			this.lblProcessDataOutput.Name = "lblProcessDataOutput";
			this.lblProcessDataOutput.Size = new System.Drawing.Size(172, 20);
			this.lblProcessDataOutput.Supplement = "";
			this.lblProcessDataOutput.TabIndex = 65;
			this.lblProcessDataOutput.Text = "#ProcessDataOutput#";
			this.lblProcessDataOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProcessDataOutput.UseValidity = true;
			this.lblProcessDataOutput.VariableName = "";
			this.lblProcessDataOutput.Visible = false;
			this.lblProcessDataOutput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblProcessDataInput
			// 
			this.lblProcessDataInput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblProcessDataInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProcessDataInput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblProcessDataInput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblProcessDataInput.Location = new System.Drawing.Point(0, 172);
			this.lblProcessDataInput.Name = "lblProcessDataInput";
			this.lblProcessDataInput.Size = new System.Drawing.Size(172, 20);
			this.lblProcessDataInput.Supplement = "";
			this.lblProcessDataInput.TabIndex = 63;
			this.lblProcessDataInput.Text = "#ProcessDataInput#";
			this.lblProcessDataInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProcessDataInput.UseValidity = true;
			this.lblProcessDataInput.VariableName = "";
			this.lblProcessDataInput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtSIOSupport
			// 
			this.txtSIOSupport.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSIOSupport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtSIOSupport.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtSIOSupport.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSIOSupport.Location = new System.Drawing.Point(564, 340);
			this.txtSIOSupport.Name = "txtSIOSupport";
			this.txtSIOSupport.Size = new System.Drawing.Size(176, 20);
			this.txtSIOSupport.Supplement = "";
			this.txtSIOSupport.TabIndex = 68;
			this.txtSIOSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtSIOSupport.UseValidity = true;
			this.txtSIOSupport.VariableName = "";
			this.txtSIOSupport.Visible = false;
			this.txtSIOSupport.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblSIOSupport
			// 
			this.lblSIOSupport.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblSIOSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSIOSupport.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblSIOSupport.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblSIOSupport.Location = new System.Drawing.Point(388, 340);
			this.lblSIOSupport.Name = "lblSIOSupport";
			this.lblSIOSupport.Size = new System.Drawing.Size(172, 20);
			this.lblSIOSupport.Supplement = "";
			this.lblSIOSupport.TabIndex = 67;
			this.lblSIOSupport.Text = "#SIOSupport#";
			this.lblSIOSupport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSIOSupport.UseValidity = true;
			this.lblSIOSupport.VariableName = "";
			this.lblSIOSupport.Visible = false;
			this.lblSIOSupport.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtEventInstance
			// 
			this.txtEventInstance.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEventInstance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtEventInstance.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtEventInstance.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEventInstance.Location = new System.Drawing.Point(176, 300);
			this.txtEventInstance.Name = "txtEventInstance";
			this.txtEventInstance.Size = new System.Drawing.Size(176, 20);
			this.txtEventInstance.Supplement = "";
			this.txtEventInstance.TabIndex = 77;
			this.txtEventInstance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtEventInstance.UseValidity = true;
			this.txtEventInstance.VariableName = "";
			this.txtEventInstance.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtEventCategory
			// 
			this.txtEventCategory.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEventCategory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtEventCategory.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtEventCategory.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEventCategory.Location = new System.Drawing.Point(176, 276);
			this.txtEventCategory.Name = "txtEventCategory";
			this.txtEventCategory.Size = new System.Drawing.Size(176, 20);
			this.txtEventCategory.Supplement = "";
			this.txtEventCategory.TabIndex = 75;
			this.txtEventCategory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtEventCategory.UseValidity = true;
			this.txtEventCategory.VariableName = "";
			this.txtEventCategory.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblEventInstance
			// 
			this.lblEventInstance.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblEventInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEventInstance.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblEventInstance.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblEventInstance.Location = new System.Drawing.Point(0, 300);
			this.lblEventInstance.Name = "lblEventInstance";
			this.lblEventInstance.Size = new System.Drawing.Size(172, 20);
			this.lblEventInstance.Supplement = "";
			this.lblEventInstance.TabIndex = 76;
			this.lblEventInstance.Text = "#EventInstance#";
			this.lblEventInstance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblEventInstance.UseValidity = true;
			this.lblEventInstance.VariableName = "";
			this.lblEventInstance.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblEventCategory
			// 
			this.lblEventCategory.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblEventCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEventCategory.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblEventCategory.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblEventCategory.Location = new System.Drawing.Point(0, 276);
			this.lblEventCategory.Name = "lblEventCategory";
			this.lblEventCategory.Size = new System.Drawing.Size(172, 20);
			this.lblEventCategory.Supplement = "";
			this.lblEventCategory.TabIndex = 74;
			this.lblEventCategory.Text = "#EventCategory#";
			this.lblEventCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblEventCategory.UseValidity = true;
			this.lblEventCategory.VariableName = "";
			this.lblEventCategory.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtEventMode
			// 
			this.txtEventMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEventMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtEventMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtEventMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEventMode.Location = new System.Drawing.Point(176, 252);
			this.txtEventMode.Name = "txtEventMode";
			this.txtEventMode.Size = new System.Drawing.Size(176, 20);
			this.txtEventMode.Supplement = "";
			this.txtEventMode.TabIndex = 73;
			this.txtEventMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtEventMode.UseValidity = true;
			this.txtEventMode.VariableName = "";
			this.txtEventMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtEventCode
			// 
			this.txtEventCode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEventCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtEventCode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtEventCode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEventCode.Location = new System.Drawing.Point(176, 228);
			this.txtEventCode.Name = "txtEventCode";
			this.txtEventCode.Size = new System.Drawing.Size(176, 20);
			this.txtEventCode.Supplement = "";
			this.txtEventCode.TabIndex = 71;
			this.txtEventCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtEventCode.UseValidity = true;
			this.txtEventCode.VariableName = "";
			this.txtEventCode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblEventMode
			// 
			this.lblEventMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblEventMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEventMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblEventMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblEventMode.Location = new System.Drawing.Point(0, 252);
			this.lblEventMode.Name = "lblEventMode";
			this.lblEventMode.Size = new System.Drawing.Size(172, 20);
			this.lblEventMode.Supplement = "";
			this.lblEventMode.TabIndex = 72;
			this.lblEventMode.Text = "#EventMode#";
			this.lblEventMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblEventMode.UseValidity = true;
			this.lblEventMode.VariableName = "";
			this.lblEventMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblEventCode
			// 
			this.lblEventCode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblEventCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEventCode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblEventCode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblEventCode.Location = new System.Drawing.Point(0, 228);
			this.lblEventCode.Name = "lblEventCode";
			this.lblEventCode.Size = new System.Drawing.Size(172, 20);
			this.lblEventCode.Supplement = "";
			this.lblEventCode.TabIndex = 70;
			this.lblEventCode.Text = "#EventCode#";
			this.lblEventCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblEventCode.UseValidity = true;
			this.lblEventCode.VariableName = "";
			this.lblEventCode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblLastEvent
			// 
			this.lblLastEvent.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLastEvent.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLastEvent.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLastEvent.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLastEvent.Location = new System.Drawing.Point(12, 200);
			this.lblLastEvent.Name = "lblLastEvent";
			this.lblLastEvent.Size = new System.Drawing.Size(364, 23);
			this.lblLastEvent.Supplement = "";
			this.lblLastEvent.TabIndex = 69;
			this.lblLastEvent.Text = "#LastEvent#";
			this.lblLastEvent.UseValidity = true;
			this.lblLastEvent.VariableName = "";
			this.lblLastEvent.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtDistanceValue
			// 
			this.txtDistanceValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtDistanceValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtDistanceValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtDistanceValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtDistanceValue.Location = new System.Drawing.Point(568, 84);
			this.txtDistanceValue.Name = "txtDistanceValue";
			this.txtDistanceValue.Size = new System.Drawing.Size(176, 20);
			this.txtDistanceValue.Supplement = "";
			this.txtDistanceValue.TabIndex = 83;
			this.txtDistanceValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtDistanceValue.UseValidity = true;
			this.txtDistanceValue.VariableName = "";
			this.txtDistanceValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblDistanceValue
			// 
			this.lblDistanceValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblDistanceValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDistanceValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblDistanceValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblDistanceValue.Location = new System.Drawing.Point(392, 84);
			this.lblDistanceValue.Name = "lblDistanceValue";
			this.lblDistanceValue.Size = new System.Drawing.Size(172, 20);
			this.lblDistanceValue.Supplement = "";
			this.lblDistanceValue.TabIndex = 82;
			this.lblDistanceValue.Text = "#DistanceValue#";
			this.lblDistanceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDistanceValue.UseValidity = true;
			this.lblDistanceValue.VariableName = "";
			this.lblDistanceValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtBinaryValue
			// 
			this.txtBinaryValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtBinaryValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtBinaryValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtBinaryValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtBinaryValue.Location = new System.Drawing.Point(568, 60);
			this.txtBinaryValue.Name = "txtBinaryValue";
			this.txtBinaryValue.Size = new System.Drawing.Size(176, 20);
			this.txtBinaryValue.Supplement = "";
			this.txtBinaryValue.TabIndex = 81;
			this.txtBinaryValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtBinaryValue.UseValidity = true;
			this.txtBinaryValue.VariableName = "";
			this.txtBinaryValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtHexValue
			// 
			this.txtHexValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtHexValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtHexValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtHexValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtHexValue.Location = new System.Drawing.Point(568, 36);
			this.txtHexValue.Name = "txtHexValue";
			this.txtHexValue.Size = new System.Drawing.Size(176, 20);
			this.txtHexValue.Supplement = "";
			this.txtHexValue.TabIndex = 79;
			this.txtHexValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtHexValue.UseValidity = true;
			this.txtHexValue.VariableName = "";
			this.txtHexValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblBinaryValue
			// 
			this.lblBinaryValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblBinaryValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBinaryValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblBinaryValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblBinaryValue.Location = new System.Drawing.Point(392, 60);
			this.lblBinaryValue.Name = "lblBinaryValue";
			this.lblBinaryValue.Size = new System.Drawing.Size(172, 20);
			this.lblBinaryValue.Supplement = "";
			this.lblBinaryValue.TabIndex = 80;
			this.lblBinaryValue.Text = "#BinaryValue#";
			this.lblBinaryValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblBinaryValue.UseValidity = true;
			this.lblBinaryValue.VariableName = "";
			this.lblBinaryValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblHexValue
			// 
			this.lblHexValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHexValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHexValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHexValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHexValue.Location = new System.Drawing.Point(392, 36);
			this.lblHexValue.Name = "lblHexValue";
			this.lblHexValue.Size = new System.Drawing.Size(172, 20);
			this.lblHexValue.Supplement = "";
			this.lblHexValue.TabIndex = 78;
			this.lblHexValue.Text = "#HexValue#";
			this.lblHexValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblHexValue.UseValidity = true;
			this.lblHexValue.VariableName = "";
			this.lblHexValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblOutputState
			// 
			this.lblOutputState.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblOutputState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOutputState.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblOutputState.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblOutputState.Location = new System.Drawing.Point(392, 108);
			this.lblOutputState.Name = "lblOutputState";
			this.lblOutputState.Size = new System.Drawing.Size(172, 20);
			this.lblOutputState.Supplement = "";
			this.lblOutputState.TabIndex = 84;
			this.lblOutputState.Text = "#Status#";
			this.lblOutputState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblOutputState.UseValidity = true;
			this.lblOutputState.VariableName = "";
			this.lblOutputState.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayDiagnosis
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lblOutputState);
			this.Controls.Add(this.txtDistanceValue);
			this.Controls.Add(this.lblDistanceValue);
			this.Controls.Add(this.txtBinaryValue);
			this.Controls.Add(this.txtHexValue);
			this.Controls.Add(this.lblBinaryValue);
			this.Controls.Add(this.lblHexValue);
			this.Controls.Add(this.txtEventInstance);
			this.Controls.Add(this.txtEventCategory);
			this.Controls.Add(this.lblEventInstance);
			this.Controls.Add(this.lblEventCategory);
			this.Controls.Add(this.txtEventMode);
			this.Controls.Add(this.txtEventCode);
			this.Controls.Add(this.lblEventMode);
			this.Controls.Add(this.lblEventCode);
			this.Controls.Add(this.lblLastEvent);
			this.Controls.Add(this.txtSIOSupport);
			this.Controls.Add(this.lblSIOSupport);
			this.Controls.Add(this.txtProcessDataOutput);
			this.Controls.Add(this.txtProcessDataInput);
			this.Controls.Add(this.lblProcessDataOutput);
			this.Controls.Add(this.lblProcessDataInput);
			this.Controls.Add(this.txtMinFrameCycleTime);
			this.Controls.Add(this.txtProtocolRevision);
			this.Controls.Add(this.lblMinFrameCycleTime);
			this.Controls.Add(this.lblProtocolRevision);
			this.Controls.Add(this.lblIOLink);
			this.Controls.Add(this.ctrlLEDQ2);
			this.Controls.Add(this.ctrlLEDQ1);
			this.Controls.Add(this.ctrlLEDParameterChanged);
			this.Controls.Add(this.ctrlLEDDeviceErrorActive);
			this.Controls.Add(this.ctrlLEDNoEchoErrorActive);
			this.Controls.Add(this.ctrlLEDResultValid);
			this.Controls.Add(this.ctrlLEDEchoReceived);
			this.Controls.Add(this.lblCParameterChanged);
			this.Controls.Add(this.lblOutputQ2);
			this.Controls.Add(this.lblOutputQ1);
			this.Controls.Add(this.lblCDeviceErrorActive);
			this.Controls.Add(this.lblCNoEchoErrorActive);
			this.Controls.Add(this.lblCResultValid);
			this.Controls.Add(this.lblCEchoReceived);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.txtHardware);
			this.Controls.Add(this.txtFirmware);
			this.Controls.Add(this.lblProcessData);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblCHardware);
			this.Controls.Add(this.lblCFirmware);
			this.Controls.Add(this.lblDeviceRevision);
			this.Name = "ctrlDisplayDiagnosis";
			this.Size = new System.Drawing.Size(766, 386);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
	
}
