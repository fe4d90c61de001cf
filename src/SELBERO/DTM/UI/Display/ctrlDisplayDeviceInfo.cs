/*
 * Builds a scrollable panel that shows a device's identity data in three sections: read-only
 * sensor details, IO-Link vendor, device and function IDs shown as a decimal box and a hex box
 * each, and editable user data (a tag and two user codes). InitializeComponent creates and places
 * every label and text box with an empty variable name. The constructor then binds each control to
 * a VAR entry by that entry's name string. Edits in the three writable boxes are passed to
 * OnVarChanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanmeVik;
using LanmeVik.GenericControl;
using SELBERO.DTM.General;
using SELBERO.DTM.UI;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// Display of device specific information
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ctrlDisplayDeviceInfo : 
        ctrlBaseDisplayControl
	{
		#region "Constructor/ Destructor"

		/// <summary>
		/// Passes the overview menu name and false to the base control. InitializeComponent must
		/// run first: the fields are null until it does, and it sets every VariableName to an empty
		/// string, which would wipe out any binding made before it.
		/// </summary>
		public ctrlDisplayDeviceInfo() : base( SELBERO.DTM.GMIOL.VAR.MenuOverview.ToString(), false)
		{

			InitializeComponent();

			lblMenuSensorInformation.VariableName	= SELBERO.DTM.GMIOL.VAR.LabelSensorInfo.ToString();

            // Each caption label and its text box get the same variable name, so both refer to one
            // device value.
            lblCVendor.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceManufacturer.ToString();
            txtVendor.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceManufacturer.ToString();

            lblCDeviceType.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceType.ToString();
            txtDeviceType.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceType.ToString();

            lblCDeviceFunctions.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceFunction.ToString();
            txtDeviceFunctions.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceFunction.ToString();

            lblCOrderNumber.VariableName = SELBERO.DTM.GMIOL.VAR.VarDevicePartNumber.ToString();
            txtOrderNumber.VariableName = SELBERO.DTM.GMIOL.VAR.VarDevicePartNumber.ToString();

            lblCSerialNumber.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceSerial.ToString();
            txtSerialNumber.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceSerial.ToString();

            lblMenuUserSpecificInfo.VariableName = SELBERO.DTM.GMIOL.VAR.LabelUserSpecificInfo.ToString();
            lblCTag.VariableName = SELBERO.DTM.GMIOL.VAR.VarTag.ToString();
            txtTag.VariableName = SELBERO.DTM.GMIOL.VAR.VarTag.ToString();
            // Only the tag and the two user codes subscribe to OnChanged; the designer marks the
            // other text boxes ReadOnly.
            txtTag.OnChanged += new DelegateOnChanged(OnVarChanged);

            lblCUserCode1.VariableName = SELBERO.DTM.GMIOL.VAR.VarUserCode1.ToString();
            txtUserCode1.VariableName = SELBERO.DTM.GMIOL.VAR.VarUserCode1.ToString();
            // User codes accept only the characters in CVALIDINTCHARS, limited to 10 characters
            // here and 5 for the second code by MaxLength. Both codes name the same validation
            // variable.
            txtUserCode1.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
            txtUserCode1.ValidationVariableName = SELBERO.DTM.GMIOL.VAR.VarValidateVariable.ToString();
            txtUserCode1.OnChanged += new DelegateOnChanged(OnVarChanged);

            lblCUserCode2.VariableName = SELBERO.DTM.GMIOL.VAR.VarUserCode2.ToString();
            txtUserCode2.VariableName = SELBERO.DTM.GMIOL.VAR.VarUserCode2.ToString();
            txtUserCode2.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
            txtUserCode2.ValidationVariableName = SELBERO.DTM.GMIOL.VAR.VarValidateVariable.ToString();
            txtUserCode2.OnChanged += new DelegateOnChanged(OnVarChanged);

            #region AddIoLinkDeviceInformation
            // Each IO-Link row binds three variables: the label to the plain ID, and the two boxes
            // to its text and hex forms. These sit under the decimal and hex column headers.
            lblMenuIOLinkDeviceInfo.VariableName = SELBERO.DTM.GMIOL.VAR.LabelIOLinkDeviceInfo.ToString();
            lblCDecimal.VariableName = SELBERO.DTM.GMIOL.VAR.LabelDecimal.ToString();
            lblCHexdecimal.VariableName = SELBERO.DTM.GMIOL.VAR.LabelHexaDecimal.ToString();

            lblCVendorID.VariableName = SELBERO.DTM.GMIOL.VAR.VarVendorId.ToString();
            txtVendorID.VariableName = SELBERO.DTM.GMIOL.VAR.VarVendorIdText.ToString();
            txtVendorIDHex.VariableName = SELBERO.DTM.GMIOL.VAR.VarVendorIdHex.ToString();

			lblCDeviceID.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceId.ToString();
			txtDeviceID.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceIdText.ToString();
			txtDeviceIDHex.VariableName = SELBERO.DTM.GMIOL.VAR.VarDeviceIdHex.ToString();

			lblCFunctionID.VariableName = SELBERO.DTM.GMIOL.VAR.VarFunctionId.ToString();
			txtFunctionID.VariableName = SELBERO.DTM.GMIOL.VAR.VarFunctionIdText.ToString();
			txtFunctionIDHex.VariableName = SELBERO.DTM.GMIOL.VAR.VarFunctionIdHex.ToString();

			#endregion
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose; the child controls are left
		/// to the base Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Form Designer

		private System.ComponentModel.Container components = null;
        private BaseLabel lblCVendor;
        private BaseTextBox txtVendor;
        private BaseTextBox txtDeviceType;
        private BaseLabel lblCDeviceType;
        private BaseTextBox txtDeviceFunctions;
        private BaseLabel lblCDeviceFunctions;
        private BaseTextBox txtOrderNumber;
        private BaseLabel lblCOrderNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private BaseLabel lblMenuUserSpecificInfo;
        private BaseTextBox txtTag;
        private BaseLabel lblCTag;
        private BaseTextBox txtUserCode2;
        private BaseLabel lblCUserCode2;
        private BaseTextBox txtUserCode1;
        private BaseLabel lblCUserCode1;
        private BaseTextBox txtSerialNumber;
        private BaseLabel lblCSerialNumber;
        private BaseLabel lblMenuIOLinkDeviceInfo;
        private BaseLabel lblCDecimal;
		private BaseTextBox txtFunctionIDHex;
		private BaseTextBox txtDeviceIDHex;
		private BaseTextBox txtVendorID;
        private BaseLabel lblCHexdecimal;
        private BaseLabel lblCVendorID;
        private BaseTextBox txtVendorIDHex;
        private BaseLabel lblCDeviceID;
		private BaseTextBox txtFunctionID;
        private BaseLabel lblCFunctionID;
		private BaseTextBox txtDeviceID;
        private GroupBox groupBox2;      
        private BaseLabel lblMenuSensorInformation;

		/// <summary>
		/// Stacks the three sections top to bottom. The two group boxes are only 4 pixels high and
		/// serve as horizontal divider lines at y 172 and 324, anchored so they stretch with the
		/// width. Caption labels sit at x 36, value boxes at x 176 and hex boxes at x 300.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblMenuSensorInformation = new LanmeVik.GenericControl.BaseLabel();
            this.lblCVendor = new LanmeVik.GenericControl.BaseLabel();
            this.txtVendor = new LanmeVik.GenericControl.BaseTextBox();
            this.txtDeviceType = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCDeviceType = new LanmeVik.GenericControl.BaseLabel();
            this.txtDeviceFunctions = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCDeviceFunctions = new LanmeVik.GenericControl.BaseLabel();
            this.txtOrderNumber = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCOrderNumber = new LanmeVik.GenericControl.BaseLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMenuUserSpecificInfo = new LanmeVik.GenericControl.BaseLabel();
            this.txtTag = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCTag = new LanmeVik.GenericControl.BaseLabel();
            this.txtUserCode2 = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCUserCode2 = new LanmeVik.GenericControl.BaseLabel();
            this.txtUserCode1 = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCUserCode1 = new LanmeVik.GenericControl.BaseLabel();
            this.txtSerialNumber = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCSerialNumber = new LanmeVik.GenericControl.BaseLabel();
            this.lblMenuIOLinkDeviceInfo = new LanmeVik.GenericControl.BaseLabel();
            this.lblCDecimal = new LanmeVik.GenericControl.BaseLabel();
            this.txtFunctionIDHex = new LanmeVik.GenericControl.BaseTextBox();
            this.txtDeviceIDHex = new LanmeVik.GenericControl.BaseTextBox();
            this.txtVendorID = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCHexdecimal = new LanmeVik.GenericControl.BaseLabel();
            this.lblCVendorID = new LanmeVik.GenericControl.BaseLabel();
            this.txtVendorIDHex = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCDeviceID = new LanmeVik.GenericControl.BaseLabel();
            this.txtFunctionID = new LanmeVik.GenericControl.BaseTextBox();
            this.lblCFunctionID = new LanmeVik.GenericControl.BaseLabel();
            this.txtDeviceID = new LanmeVik.GenericControl.BaseTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // lblMenuSensorInformation
            // 
            this.lblMenuSensorInformation.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblMenuSensorInformation.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMenuSensorInformation.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblMenuSensorInformation.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblMenuSensorInformation.Location = new System.Drawing.Point(12, 12);
            this.lblMenuSensorInformation.Name = "lblMenuSensorInformation";
            this.lblMenuSensorInformation.Size = new System.Drawing.Size(344, 23);
            this.lblMenuSensorInformation.Supplement = "";
            this.lblMenuSensorInformation.TabIndex = 6;
            this.lblMenuSensorInformation.Text = "#MenuSensorInformation#";
            this.lblMenuSensorInformation.UseValidity = true;
            this.lblMenuSensorInformation.VariableName = "";
            this.lblMenuSensorInformation.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblCVendor
            // 
            this.lblCVendor.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCVendor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCVendor.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCVendor.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCVendor.Location = new System.Drawing.Point(36, 44);
            this.lblCVendor.Name = "lblCVendor";
            this.lblCVendor.Size = new System.Drawing.Size(136, 20);
            this.lblCVendor.Supplement = "";
            this.lblCVendor.TabIndex = 1;
            this.lblCVendor.Text = "#Vendor#";
            this.lblCVendor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCVendor.UseValidity = true;
            this.lblCVendor.VariableName = "";
            this.lblCVendor.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtVendor
            // 
            this.txtVendor.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtVendor.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtVendor.Location = new System.Drawing.Point(176, 44);
            this.txtVendor.MaxLength = 32;
            this.txtVendor.Name = "txtVendor";
            this.txtVendor.ReadOnly = true;
            this.txtVendor.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtVendor.Size = new System.Drawing.Size(176, 20);
            this.txtVendor.TabIndex = 5;
            this.txtVendor.TabStop = false;
            this.txtVendor.Text = "";
            this.txtVendor.UseValidity = true;
            this.txtVendor.ValidationVariableName = "";
            this.txtVendor.ValidCharacters = "";
            this.txtVendor.VariableName = "";
            // 
            // txtDeviceType
            // 
            this.txtDeviceType.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtDeviceType.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtDeviceType.Location = new System.Drawing.Point(176, 68);
            this.txtDeviceType.MaxLength = 32;
            this.txtDeviceType.Name = "txtDeviceType";
            this.txtDeviceType.ReadOnly = true;
            this.txtDeviceType.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtDeviceType.Size = new System.Drawing.Size(176, 20);
            this.txtDeviceType.TabIndex = 9;
            this.txtDeviceType.TabStop = false;
            this.txtDeviceType.Text = "";
            this.txtDeviceType.UseValidity = true;
            this.txtDeviceType.ValidationVariableName = "";
            this.txtDeviceType.ValidCharacters = "";
            this.txtDeviceType.VariableName = "";
            // 
            // lblCDeviceType
            // 
            this.lblCDeviceType.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDeviceType.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCDeviceType.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCDeviceType.Location = new System.Drawing.Point(36, 68);
            this.lblCDeviceType.Name = "lblCDeviceType";
            this.lblCDeviceType.Size = new System.Drawing.Size(136, 20);
            this.lblCDeviceType.Supplement = "";
            this.lblCDeviceType.TabIndex = 8;
            this.lblCDeviceType.Text = "#DeviceType#";
            this.lblCDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCDeviceType.UseValidity = true;
            this.lblCDeviceType.VariableName = "";
            this.lblCDeviceType.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtDeviceFunctions
            // 
            this.txtDeviceFunctions.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtDeviceFunctions.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtDeviceFunctions.Location = new System.Drawing.Point(176, 92);
            this.txtDeviceFunctions.MaxLength = 32;
            this.txtDeviceFunctions.Name = "txtDeviceFunctions";
            this.txtDeviceFunctions.ReadOnly = true;
            this.txtDeviceFunctions.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtDeviceFunctions.Size = new System.Drawing.Size(176, 20);
            this.txtDeviceFunctions.TabIndex = 11;
            this.txtDeviceFunctions.TabStop = false;
            this.txtDeviceFunctions.Text = "";
            this.txtDeviceFunctions.UseValidity = true;
            this.txtDeviceFunctions.ValidationVariableName = "";
            this.txtDeviceFunctions.ValidCharacters = "";
            this.txtDeviceFunctions.VariableName = "";
            // 
            // lblCDeviceFunctions
            // 
            this.lblCDeviceFunctions.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCDeviceFunctions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDeviceFunctions.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCDeviceFunctions.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCDeviceFunctions.Location = new System.Drawing.Point(36, 92);
            this.lblCDeviceFunctions.Name = "lblCDeviceFunctions";
            this.lblCDeviceFunctions.Size = new System.Drawing.Size(136, 20);
            this.lblCDeviceFunctions.Supplement = "";
            this.lblCDeviceFunctions.TabIndex = 10;
            this.lblCDeviceFunctions.Text = "#DeviceFunctions#";
            this.lblCDeviceFunctions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCDeviceFunctions.UseValidity = true;
            this.lblCDeviceFunctions.VariableName = "";
            this.lblCDeviceFunctions.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtOrderNumber
            // 
            this.txtOrderNumber.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtOrderNumber.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtOrderNumber.Location = new System.Drawing.Point(176, 116);
            this.txtOrderNumber.MaxLength = 32;
            this.txtOrderNumber.Name = "txtOrderNumber";
            this.txtOrderNumber.ReadOnly = true;
            this.txtOrderNumber.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtOrderNumber.Size = new System.Drawing.Size(176, 20);
            this.txtOrderNumber.TabIndex = 13;
            this.txtOrderNumber.TabStop = false;
            this.txtOrderNumber.Text = "";
            this.txtOrderNumber.UseValidity = true;
            this.txtOrderNumber.ValidationVariableName = "";
            this.txtOrderNumber.ValidCharacters = "";
            this.txtOrderNumber.VariableName = "";
            // 
            // lblCOrderNumber
            // 
            this.lblCOrderNumber.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOrderNumber.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCOrderNumber.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCOrderNumber.Location = new System.Drawing.Point(36, 116);
            this.lblCOrderNumber.Name = "lblCOrderNumber";
            this.lblCOrderNumber.Size = new System.Drawing.Size(136, 20);
            this.lblCOrderNumber.Supplement = "";
            this.lblCOrderNumber.TabIndex = 12;
            this.lblCOrderNumber.Text = "#OrderNumber#";
            this.lblCOrderNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCOrderNumber.UseValidity = true;
            this.lblCOrderNumber.VariableName = "";
            this.lblCOrderNumber.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(4, 324);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 4);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // lblMenuUserSpecificInfo
            // 
            this.lblMenuUserSpecificInfo.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblMenuUserSpecificInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMenuUserSpecificInfo.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblMenuUserSpecificInfo.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblMenuUserSpecificInfo.Location = new System.Drawing.Point(12, 336);
            this.lblMenuUserSpecificInfo.Name = "lblMenuUserSpecificInfo";
            this.lblMenuUserSpecificInfo.Size = new System.Drawing.Size(344, 23);
            this.lblMenuUserSpecificInfo.Supplement = "";
            this.lblMenuUserSpecificInfo.TabIndex = 27;
            this.lblMenuUserSpecificInfo.Text = "#MenuUserSpecificInfo#";
            this.lblMenuUserSpecificInfo.UseValidity = true;
            this.lblMenuUserSpecificInfo.VariableName = "";
            this.lblMenuUserSpecificInfo.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtTag
            // 
            this.txtTag.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtTag.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtTag.Location = new System.Drawing.Point(176, 372);
            this.txtTag.MaxLength = 32;
            this.txtTag.Name = "txtTag";
            this.txtTag.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtTag.Size = new System.Drawing.Size(176, 20);
            this.txtTag.TabIndex = 0;
            this.txtTag.TabStop = false;
            this.txtTag.Text = "";
            this.txtTag.UseValidity = true;
            this.txtTag.ValidationVariableName = "";
            this.txtTag.ValidCharacters = "";
            this.txtTag.VariableName = "";
            // 
            // lblCTag
            // 
            this.lblCTag.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCTag.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCTag.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCTag.Location = new System.Drawing.Point(36, 372);
            this.lblCTag.Name = "lblCTag";
            this.lblCTag.Size = new System.Drawing.Size(136, 20);
            this.lblCTag.Supplement = "";
            this.lblCTag.TabIndex = 28;
            this.lblCTag.Text = "#Tag#";
            this.lblCTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCTag.UseValidity = true;
            this.lblCTag.VariableName = "";
            this.lblCTag.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtUserCode2
            // 
            this.txtUserCode2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtUserCode2.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserCode2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtUserCode2.Location = new System.Drawing.Point(176, 420);
            this.txtUserCode2.MaxLength = 5;
            this.txtUserCode2.Name = "txtUserCode2";
            this.txtUserCode2.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtUserCode2.Size = new System.Drawing.Size(176, 20);
            this.txtUserCode2.TabIndex = 2;
            this.txtUserCode2.TabStop = false;
            this.txtUserCode2.Text = "";
            this.txtUserCode2.UseValidity = true;
            this.txtUserCode2.ValidationVariableName = "";
            this.txtUserCode2.ValidCharacters = "";
            this.txtUserCode2.VariableName = "";
            // 
            // lblCUserCode2
            // 
            this.lblCUserCode2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCUserCode2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCUserCode2.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCUserCode2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCUserCode2.Location = new System.Drawing.Point(36, 420);
            this.lblCUserCode2.Name = "lblCUserCode2";
            this.lblCUserCode2.Size = new System.Drawing.Size(136, 20);
            this.lblCUserCode2.Supplement = "";
            this.lblCUserCode2.TabIndex = 36;
            this.lblCUserCode2.Text = "#UserCode2#";
            this.lblCUserCode2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCUserCode2.UseValidity = true;
            this.lblCUserCode2.VariableName = "";
            this.lblCUserCode2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtUserCode1
            // 
            this.txtUserCode1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtUserCode1.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserCode1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtUserCode1.Location = new System.Drawing.Point(176, 396);
            this.txtUserCode1.MaxLength = 10;
            this.txtUserCode1.Name = "txtUserCode1";
            this.txtUserCode1.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtUserCode1.Size = new System.Drawing.Size(176, 20);
            this.txtUserCode1.TabIndex = 1;
            this.txtUserCode1.TabStop = false;
            this.txtUserCode1.Text = "";
            this.txtUserCode1.UseValidity = true;
            this.txtUserCode1.ValidationVariableName = "";
            this.txtUserCode1.ValidCharacters = "";
            this.txtUserCode1.VariableName = "";
            // 
            // lblCUserCode1
            // 
            this.lblCUserCode1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCUserCode1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCUserCode1.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCUserCode1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCUserCode1.Location = new System.Drawing.Point(36, 396);
            this.lblCUserCode1.Name = "lblCUserCode1";
            this.lblCUserCode1.Size = new System.Drawing.Size(136, 20);
            this.lblCUserCode1.Supplement = "";
            this.lblCUserCode1.TabIndex = 34;
            this.lblCUserCode1.Text = "#UserCode1#";
            this.lblCUserCode1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCUserCode1.UseValidity = true;
            this.lblCUserCode1.VariableName = "";
            this.lblCUserCode1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtSerialNumber.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtSerialNumber.Location = new System.Drawing.Point(176, 140);
            this.txtSerialNumber.MaxLength = 32;
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtSerialNumber.Size = new System.Drawing.Size(176, 20);
            this.txtSerialNumber.TabIndex = 39;
            this.txtSerialNumber.TabStop = false;
            this.txtSerialNumber.Text = "";
            this.txtSerialNumber.UseValidity = true;
            this.txtSerialNumber.ValidationVariableName = "";
            this.txtSerialNumber.ValidCharacters = "";
            this.txtSerialNumber.VariableName = "";
            // 
            // lblCSerialNumber
            // 
            this.lblCSerialNumber.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCSerialNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCSerialNumber.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCSerialNumber.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCSerialNumber.Location = new System.Drawing.Point(36, 140);
            this.lblCSerialNumber.Name = "lblCSerialNumber";
            this.lblCSerialNumber.Size = new System.Drawing.Size(136, 20);
            this.lblCSerialNumber.Supplement = "";
            this.lblCSerialNumber.TabIndex = 38;
            this.lblCSerialNumber.Text = "#SerialNumber#";
            this.lblCSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCSerialNumber.UseValidity = true;
            this.lblCSerialNumber.VariableName = "";
            this.lblCSerialNumber.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblMenuIOLinkDeviceInfo
            // 
            this.lblMenuIOLinkDeviceInfo.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblMenuIOLinkDeviceInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMenuIOLinkDeviceInfo.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblMenuIOLinkDeviceInfo.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblMenuIOLinkDeviceInfo.Location = new System.Drawing.Point(12, 184);
            this.lblMenuIOLinkDeviceInfo.Name = "lblMenuIOLinkDeviceInfo";
            this.lblMenuIOLinkDeviceInfo.Size = new System.Drawing.Size(412, 28);
            this.lblMenuIOLinkDeviceInfo.Supplement = "";
            this.lblMenuIOLinkDeviceInfo.TabIndex = 108;
            this.lblMenuIOLinkDeviceInfo.Text = "#MenuIOLinkDeviceInfo#";
            this.lblMenuIOLinkDeviceInfo.UseValidity = true;
            this.lblMenuIOLinkDeviceInfo.VariableName = "";
            this.lblMenuIOLinkDeviceInfo.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblCDecimal
            // 
            this.lblCDecimal.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCDecimal.BackColor = System.Drawing.Color.Transparent;
            this.lblCDecimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDecimal.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCDecimal.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCDecimal.Location = new System.Drawing.Point(176, 216);
            this.lblCDecimal.Name = "lblCDecimal";
            this.lblCDecimal.Size = new System.Drawing.Size(120, 20);
            this.lblCDecimal.Supplement = "";
            this.lblCDecimal.TabIndex = 115;
            this.lblCDecimal.Text = "#Value#";
            this.lblCDecimal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCDecimal.UseValidity = true;
            this.lblCDecimal.VariableName = "";
            this.lblCDecimal.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtFunctionIDHex
            // 
            this.txtFunctionIDHex.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtFunctionIDHex.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtFunctionIDHex.Location = new System.Drawing.Point(300, 292);
            this.txtFunctionIDHex.MaxLength = 32;
            this.txtFunctionIDHex.Name = "txtFunctionIDHex";
            this.txtFunctionIDHex.ReadOnly = true;
            this.txtFunctionIDHex.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtFunctionIDHex.Size = new System.Drawing.Size(116, 20);
            this.txtFunctionIDHex.TabIndex = 119;
            this.txtFunctionIDHex.TabStop = false;
            this.txtFunctionIDHex.Text = "";
            this.txtFunctionIDHex.UseValidity = true;
            this.txtFunctionIDHex.ValidationVariableName = "";
            this.txtFunctionIDHex.ValidCharacters = "";
            this.txtFunctionIDHex.VariableName = "";
            // 
            // txtDeviceIDHex
            // 
            this.txtDeviceIDHex.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtDeviceIDHex.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtDeviceIDHex.Location = new System.Drawing.Point(300, 268);
            this.txtDeviceIDHex.MaxLength = 32;
            this.txtDeviceIDHex.Name = "txtDeviceIDHex";
            this.txtDeviceIDHex.ReadOnly = true;
            this.txtDeviceIDHex.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtDeviceIDHex.Size = new System.Drawing.Size(116, 20);
            this.txtDeviceIDHex.TabIndex = 118;
            this.txtDeviceIDHex.TabStop = false;
            this.txtDeviceIDHex.Text = "";
            this.txtDeviceIDHex.UseValidity = true;
            this.txtDeviceIDHex.ValidationVariableName = "";
            this.txtDeviceIDHex.ValidCharacters = "";
            this.txtDeviceIDHex.VariableName = "";
            // 
            // txtVendorID
            // 
            this.txtVendorID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtVendorID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtVendorID.Location = new System.Drawing.Point(176, 244);
            this.txtVendorID.MaxLength = 32;
            this.txtVendorID.Name = "txtVendorID";
            this.txtVendorID.ReadOnly = true;
            this.txtVendorID.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtVendorID.Size = new System.Drawing.Size(116, 20);
            this.txtVendorID.TabIndex = 110;
            this.txtVendorID.TabStop = false;
            this.txtVendorID.Text = "";
            this.txtVendorID.UseValidity = true;
            this.txtVendorID.ValidationVariableName = "";
            this.txtVendorID.ValidCharacters = "";
            this.txtVendorID.VariableName = "";
            // 
            // lblCHexdecimal
            // 
            this.lblCHexdecimal.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCHexdecimal.BackColor = System.Drawing.Color.Transparent;
            this.lblCHexdecimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCHexdecimal.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCHexdecimal.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCHexdecimal.Location = new System.Drawing.Point(304, 216);
            this.lblCHexdecimal.Name = "lblCHexdecimal";
            this.lblCHexdecimal.Size = new System.Drawing.Size(116, 20);
            this.lblCHexdecimal.Supplement = "";
            this.lblCHexdecimal.TabIndex = 116;
            this.lblCHexdecimal.Text = "#Value#";
            this.lblCHexdecimal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCHexdecimal.UseValidity = true;
            this.lblCHexdecimal.VariableName = "";
            this.lblCHexdecimal.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblCVendorID
            // 
            this.lblCVendorID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCVendorID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCVendorID.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCVendorID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCVendorID.Location = new System.Drawing.Point(36, 244);
            this.lblCVendorID.Name = "lblCVendorID";
            this.lblCVendorID.Size = new System.Drawing.Size(136, 20);
            this.lblCVendorID.Supplement = "";
            this.lblCVendorID.TabIndex = 109;
            this.lblCVendorID.Text = "#VendorId#";
            this.lblCVendorID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCVendorID.UseValidity = true;
            this.lblCVendorID.VariableName = "";
            this.lblCVendorID.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtVendorIDHex
            // 
            this.txtVendorIDHex.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtVendorIDHex.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtVendorIDHex.Location = new System.Drawing.Point(300, 244);
            this.txtVendorIDHex.MaxLength = 32;
            this.txtVendorIDHex.Name = "txtVendorIDHex";
            this.txtVendorIDHex.ReadOnly = true;
            this.txtVendorIDHex.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtVendorIDHex.Size = new System.Drawing.Size(116, 20);
            this.txtVendorIDHex.TabIndex = 117;
            this.txtVendorIDHex.TabStop = false;
            this.txtVendorIDHex.Text = "";
            this.txtVendorIDHex.UseValidity = true;
            this.txtVendorIDHex.ValidationVariableName = "";
            this.txtVendorIDHex.ValidCharacters = "";
            this.txtVendorIDHex.VariableName = "";
            // 
            // lblCDeviceID
            // 
            this.lblCDeviceID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCDeviceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCDeviceID.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCDeviceID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCDeviceID.Location = new System.Drawing.Point(36, 268);
            this.lblCDeviceID.Name = "lblCDeviceID";
            this.lblCDeviceID.Size = new System.Drawing.Size(136, 20);
            this.lblCDeviceID.Supplement = "";
            this.lblCDeviceID.TabIndex = 111;
            this.lblCDeviceID.Text = "#DeviceID#";
            this.lblCDeviceID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCDeviceID.UseValidity = true;
            this.lblCDeviceID.VariableName = "";
            this.lblCDeviceID.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtFunctionID
            // 
            this.txtFunctionID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtFunctionID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtFunctionID.Location = new System.Drawing.Point(176, 292);
            this.txtFunctionID.MaxLength = 32;
            this.txtFunctionID.Name = "txtFunctionID";
            this.txtFunctionID.ReadOnly = true;
            this.txtFunctionID.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtFunctionID.Size = new System.Drawing.Size(116, 20);
            this.txtFunctionID.TabIndex = 114;
            this.txtFunctionID.TabStop = false;
            this.txtFunctionID.Text = "";
            this.txtFunctionID.UseValidity = true;
            this.txtFunctionID.ValidationVariableName = "";
            this.txtFunctionID.ValidCharacters = "";
            this.txtFunctionID.VariableName = "";
            // 
            // lblCFunctionID
            // 
            this.lblCFunctionID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCFunctionID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCFunctionID.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCFunctionID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCFunctionID.Location = new System.Drawing.Point(36, 292);
            this.lblCFunctionID.Name = "lblCFunctionID";
            this.lblCFunctionID.Size = new System.Drawing.Size(136, 20);
            this.lblCFunctionID.Supplement = "";
            this.lblCFunctionID.TabIndex = 113;
            this.lblCFunctionID.Text = "#FunctionID#";
            this.lblCFunctionID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCFunctionID.UseValidity = true;
            this.lblCFunctionID.VariableName = "";
            this.lblCFunctionID.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // txtDeviceID
            // 
            this.txtDeviceID.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.txtDeviceID.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.txtDeviceID.Location = new System.Drawing.Point(176, 268);
            this.txtDeviceID.MaxLength = 32;
            this.txtDeviceID.Name = "txtDeviceID";
            this.txtDeviceID.ReadOnly = true;
            this.txtDeviceID.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.txtDeviceID.Size = new System.Drawing.Size(116, 20);
            this.txtDeviceID.TabIndex = 112;
            this.txtDeviceID.TabStop = false;
            this.txtDeviceID.Text = "";
            this.txtDeviceID.UseValidity = true;
            this.txtDeviceID.ValidationVariableName = "";
            this.txtDeviceID.ValidCharacters = "";
            this.txtDeviceID.VariableName = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(0, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(434, 4);
            this.groupBox2.TabIndex = 120;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // ctrlDisplayDeviceInfo
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblMenuIOLinkDeviceInfo);
            this.Controls.Add(this.lblCDecimal);
            this.Controls.Add(this.txtFunctionIDHex);
            this.Controls.Add(this.txtDeviceIDHex);
            this.Controls.Add(this.txtVendorID);
            this.Controls.Add(this.lblCHexdecimal);
            this.Controls.Add(this.lblCVendorID);
            this.Controls.Add(this.txtVendorIDHex);
            this.Controls.Add(this.lblCDeviceID);
            this.Controls.Add(this.txtFunctionID);
            this.Controls.Add(this.lblCFunctionID);
            this.Controls.Add(this.txtDeviceID);
            this.Controls.Add(this.txtSerialNumber);
            this.Controls.Add(this.txtUserCode2);
            this.Controls.Add(this.txtUserCode1);
            this.Controls.Add(this.txtTag);
            this.Controls.Add(this.txtOrderNumber);
            this.Controls.Add(this.txtDeviceFunctions);
            this.Controls.Add(this.txtDeviceType);
            this.Controls.Add(this.txtVendor);
            this.Controls.Add(this.lblCSerialNumber);
            this.Controls.Add(this.lblCUserCode2);
            this.Controls.Add(this.lblCUserCode1);
            this.Controls.Add(this.lblCTag);
            this.Controls.Add(this.lblMenuUserSpecificInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCOrderNumber);
            this.Controls.Add(this.lblCDeviceFunctions);
            this.Controls.Add(this.lblCDeviceType);
            this.Controls.Add(this.lblCVendor);
            this.Controls.Add(this.lblMenuSensorInformation);
            this.Name = "ctrlDisplayDeviceInfo";
            this.Size = new System.Drawing.Size(440, 448);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
