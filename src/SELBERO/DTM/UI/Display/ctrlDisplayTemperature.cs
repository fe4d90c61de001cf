/*
 * Builds a temperature display panel and binds its controls to variables by name once the designer
 * layout exists. The panel holds a temperature box with caption and unit, a button, a
 * temperature-compensation combo box, a working-temperature box with caption and unit, and a
 * description label. The compensation combo box's ValueChanged handler decides whether the working
 * temperature can be edited. It allows editing only while the first entry is selected.
 */
namespace SELBERO.DTM.UI.Display
{
	using SDKTYPELIBLib;
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using LanmeVik;
	using LanmeVik.GenericControl;
	using SELBERO.DTM.General;
	using SELBERO.DTM.GMIOL;

	[ComVisible(false)]
	public class ctrlDisplayTemperature: ctrlBaseDisplayControl
	{
		private BaseComboBox cmbTemperatureCompensation;
		private BaseLabel lblCTemperatureCompensation;
		private BaseButton btUpdateAmbientTemperature;
		private BaseLabel lblHeadlineTemperature;
		private BaseTextBox txtTemperature;
		private BaseLabel lblCTemperature;
		private BaseLabel lblCTemperatureUnit;
		private BaseTextBox txtWorkingTemperature;
		private BaseLabel lblCWorkingTemperature;
		private BaseLabel lblCWorkingTemperatureUnit;
		private BaseLabel lblWorkingTemperatureDescription;
		private System.ComponentModel.Container components = null;

		public ctrlDisplayTemperature() : base(VAR.MenuTemperature.ToString(), false)
		{
			InitializeComponent();
			// These assignments must follow InitializeComponent, which sets each VariableName to
			// an empty string.
			lblHeadlineTemperature.VariableName = VAR.MenuTemperature.ToString();

			lblCTemperature.VariableName = VAR.VarTemperature.ToString();
			// The box is bound to VarDisplayTemperature, while its caption and unit label both use
			// VarTemperature. The shown value and its labels therefore come from different
			// variables.
			txtTemperature.VariableName = VAR.VarDisplayTemperature.ToString();
			txtTemperature.OnChanged += OnVarChanged;

			lblCTemperatureUnit.VariableName = VAR.VarTemperature.ToString();
			btUpdateAmbientTemperature.VariableName = VAR.ButtonSetAmbientTemperature.ToString();

			lblCTemperatureCompensation.VariableName = VAR.VarTemperatureCompensation.ToString();
			cmbTemperatureCompensation.VariableName = VAR.VarTemperatureCompensation.ToString();
			cmbTemperatureCompensation.OnChanged += OnVarChanged;

			lblCWorkingTemperature.VariableName = VAR.VarWorkingTemperature.ToString();
			txtWorkingTemperature.VariableName = VAR.VarWorkingTemperature.ToString();
			// Limits input to the characters in GeneralConsts.CVALIDDECCHARSMINUS, while the
			// designer left ValidCharacters empty for this box.
			txtWorkingTemperature.ValidCharacters = GeneralConsts.CVALIDDECCHARSMINUS;		
			txtWorkingTemperature.UseHandling = false;
			txtWorkingTemperature.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtWorkingTemperature.OnChanged += OnVarChanged;
			lblCWorkingTemperatureUnit.VariableName = VAR.VarWorkingTemperature.ToString();

			lblWorkingTemperatureDescription.VariableName = VAR.LabelWorkingTemperatureDescription.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeadlineTemperature = new LanmeVik.GenericControl.BaseLabel();
			this.txtTemperature = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCTemperature = new LanmeVik.GenericControl.BaseLabel();
			this.lblCTemperatureUnit = new LanmeVik.GenericControl.BaseLabel();
			this.cmbTemperatureCompensation = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCTemperatureCompensation = new LanmeVik.GenericControl.BaseLabel();
			this.txtWorkingTemperature = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCWorkingTemperature = new LanmeVik.GenericControl.BaseLabel();
			this.lblCWorkingTemperatureUnit = new LanmeVik.GenericControl.BaseLabel();
			this.btUpdateAmbientTemperature = new LanmeVik.GenericControl.BaseButton();
			this.lblWorkingTemperatureDescription = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblHeadlineTemperature
			// 
			this.lblHeadlineTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineTemperature.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineTemperature.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineTemperature.Location = new System.Drawing.Point(12, 12);
			this.lblHeadlineTemperature.Name = "lblHeadlineTemperature";
			this.lblHeadlineTemperature.Size = new System.Drawing.Size(252, 24);
			this.lblHeadlineTemperature.Supplement = "";
			this.lblHeadlineTemperature.TabIndex = 10;
			this.lblHeadlineTemperature.Text = "#Temperature#";
			this.lblHeadlineTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineTemperature.UseValidity = true;
			this.lblHeadlineTemperature.VariableName = "";
			this.lblHeadlineTemperature.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtTemperature
			// 
			this.txtTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtTemperature.Location = new System.Drawing.Point(172, 48);
			this.txtTemperature.MaxLength = 10;
			this.txtTemperature.Name = "txtTemperature";
			this.txtTemperature.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtTemperature.Size = new System.Drawing.Size(61, 20);
			this.txtTemperature.TabIndex = 9;
			this.txtTemperature.Text = "";
			this.txtTemperature.UseValidity = true;
			this.txtTemperature.ValidationVariableName = "";
			this.txtTemperature.ValidCharacters = "";
			this.txtTemperature.VariableName = "";
			// 
			// lblCTemperature
			// 
			this.lblCTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCTemperature.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCTemperature.Location = new System.Drawing.Point(0, 48);
			this.lblCTemperature.Name = "lblCTemperature";
			this.lblCTemperature.Size = new System.Drawing.Size(168, 20);
			this.lblCTemperature.Supplement = "";
			this.lblCTemperature.TabIndex = 26;
			this.lblCTemperature.Text = "#Temperature#";
			this.lblCTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCTemperature.UseValidity = true;
			this.lblCTemperature.VariableName = "";
			this.lblCTemperature.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCTemperatureUnit
			// 
			this.lblCTemperatureUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCTemperatureUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCTemperatureUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCTemperatureUnit.Location = new System.Drawing.Point(240, 48);
			this.lblCTemperatureUnit.Name = "lblCTemperatureUnit";
			this.lblCTemperatureUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCTemperatureUnit.Supplement = "";
			this.lblCTemperatureUnit.TabIndex = 28;
			this.lblCTemperatureUnit.Text = "#mm#";
			this.lblCTemperatureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCTemperatureUnit.UseValidity = true;
			this.lblCTemperatureUnit.VariableName = "";
			this.lblCTemperatureUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbTemperatureCompensation
			// 
			this.cmbTemperatureCompensation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemperatureCompensation.ItemVariable = "";
			this.cmbTemperatureCompensation.Location = new System.Drawing.Point(172, 72);
			this.cmbTemperatureCompensation.Name = "cmbTemperatureCompensation";
			this.cmbTemperatureCompensation.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbTemperatureCompensation.Scope = "GLOBAL";
			this.cmbTemperatureCompensation.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbTemperatureCompensation.Size = new System.Drawing.Size(104, 21);
			this.cmbTemperatureCompensation.TabIndex = 10;
			this.cmbTemperatureCompensation.ValueChanged += new System.EventHandler(this.cmbTemperatureCompensation_SelectedIndexChanged);
			// 
			// lblCTemperatureCompensation
			// 
			this.lblCTemperatureCompensation.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCTemperatureCompensation.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCTemperatureCompensation.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCTemperatureCompensation.Location = new System.Drawing.Point(0, 72);
			this.lblCTemperatureCompensation.Name = "lblCTemperatureCompensation";
			this.lblCTemperatureCompensation.Size = new System.Drawing.Size(168, 20);
			this.lblCTemperatureCompensation.Supplement = "";
			this.lblCTemperatureCompensation.TabIndex = 29;
			this.lblCTemperatureCompensation.Text = "#Temperature compensation#";
			this.lblCTemperatureCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCTemperatureCompensation.UseValidity = true;
			this.lblCTemperatureCompensation.VariableName = "";
			this.lblCTemperatureCompensation.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtWorkingTemperature
			// 
			this.txtWorkingTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtWorkingTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtWorkingTemperature.Location = new System.Drawing.Point(172, 100);
			this.txtWorkingTemperature.MaxLength = 10;
			this.txtWorkingTemperature.Name = "txtWorkingTemperature";
			this.txtWorkingTemperature.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtWorkingTemperature.Size = new System.Drawing.Size(61, 20);
			this.txtWorkingTemperature.TabIndex = 20;
			this.txtWorkingTemperature.Text = "";
			this.txtWorkingTemperature.UseValidity = true;
			this.txtWorkingTemperature.ValidationVariableName = "";
			this.txtWorkingTemperature.ValidCharacters = "";
			this.txtWorkingTemperature.VariableName = "";
			// 
			// lblCWorkingTemperature
			// 
			this.lblCWorkingTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCWorkingTemperature.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCWorkingTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCWorkingTemperature.Location = new System.Drawing.Point(-4, 100);
			this.lblCWorkingTemperature.Name = "lblCWorkingTemperature";
			this.lblCWorkingTemperature.Size = new System.Drawing.Size(172, 20);
			this.lblCWorkingTemperature.Supplement = "";
			this.lblCWorkingTemperature.TabIndex = 44;
			this.lblCWorkingTemperature.Text = "#Working Temperature#";
			this.lblCWorkingTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCWorkingTemperature.UseValidity = true;
			this.lblCWorkingTemperature.VariableName = "";
			this.lblCWorkingTemperature.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCWorkingTemperatureUnit
			// 
			this.lblCWorkingTemperatureUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCWorkingTemperatureUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCWorkingTemperatureUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCWorkingTemperatureUnit.Location = new System.Drawing.Point(240, 100);
			this.lblCWorkingTemperatureUnit.Name = "lblCWorkingTemperatureUnit";
			this.lblCWorkingTemperatureUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCWorkingTemperatureUnit.Supplement = "";
			this.lblCWorkingTemperatureUnit.TabIndex = 46;
			this.lblCWorkingTemperatureUnit.Text = "#mm#";
			this.lblCWorkingTemperatureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCWorkingTemperatureUnit.UseValidity = true;
			this.lblCWorkingTemperatureUnit.VariableName = "";
			this.lblCWorkingTemperatureUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// btUpdateAmbientTemperature
			// 
			this.btUpdateAmbientTemperature.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btUpdateAmbientTemperature.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btUpdateAmbientTemperature.Location = new System.Drawing.Point(276, 48);
			this.btUpdateAmbientTemperature.Name = "btUpdateAmbientTemperature";
			this.btUpdateAmbientTemperature.Size = new System.Drawing.Size(224, 22);
			this.btUpdateAmbientTemperature.TabIndex = 66;
			this.btUpdateAmbientTemperature.Text = "#Set ambient temperature#";
			this.btUpdateAmbientTemperature.UseValidity = true;
			this.btUpdateAmbientTemperature.UseValueColor = false;
			this.btUpdateAmbientTemperature.ValueColor = System.Drawing.Color.Empty;
			this.btUpdateAmbientTemperature.VariableName = "";
			// 
			// lblWorkingTemperatureDescription
			// 
			this.lblWorkingTemperatureDescription.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblWorkingTemperatureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblWorkingTemperatureDescription.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblWorkingTemperatureDescription.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblWorkingTemperatureDescription.Location = new System.Drawing.Point(276, 100);
			this.lblWorkingTemperatureDescription.Name = "lblWorkingTemperatureDescription";
			this.lblWorkingTemperatureDescription.Size = new System.Drawing.Size(224, 28);
			this.lblWorkingTemperatureDescription.Supplement = "";
			this.lblWorkingTemperatureDescription.TabIndex = 67;
			this.lblWorkingTemperatureDescription.Text = "#WorkingTemperatureDescription#";
			this.lblWorkingTemperatureDescription.UseValidity = true;
			this.lblWorkingTemperatureDescription.VariableName = "";
			this.lblWorkingTemperatureDescription.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayTemperature
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lblWorkingTemperatureDescription);
			this.Controls.Add(this.btUpdateAmbientTemperature);
			this.Controls.Add(this.txtWorkingTemperature);
			this.Controls.Add(this.txtTemperature);
			this.Controls.Add(this.lblCWorkingTemperature);
			this.Controls.Add(this.lblCWorkingTemperatureUnit);
			this.Controls.Add(this.cmbTemperatureCompensation);
			this.Controls.Add(this.lblCTemperatureCompensation);
			this.Controls.Add(this.lblCTemperature);
			this.Controls.Add(this.lblCTemperatureUnit);
			this.Controls.Add(this.lblHeadlineTemperature);
			this.Name = "ctrlDisplayTemperature";
			this.Size = new System.Drawing.Size(504, 132);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbTemperatureCompensation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only index 0 makes the working temperature editable; index 1, or -1 when nothing is
			// selected, makes it read-only. The constructor never sets this Handling, so the box
			// keeps the control's own default until this handler first runs.
			txtWorkingTemperature.Handling = cmbTemperatureCompensation.SelectedIndex == 0 ?
				enumHandling.ReadWrite : enumHandling.ReadOnly;
		}
	}
}
