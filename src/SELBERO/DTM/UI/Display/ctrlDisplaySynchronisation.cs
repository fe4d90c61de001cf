/*
 * Builds a synchronisation display panel with a headline, a combo box for the synchronisation
 * setting and a text box for the amount of devices, and binds each control to a variable by name
 * once the designer layout exists. The amount box starts read-only. The combo box's ValueChanged
 * handler makes the amount box editable only for selections 1 and 2.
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
	public class ctrlDisplaySynchronisation: ctrlBaseDisplayControl
	{
		private BaseLabel lblHeadlineSynchronisation;
		private BaseLabel lblCSynchronisationAmount;
		private BaseTextBox txtSynchronisationAmount;
		private BaseComboBox cmbSynchronisation;
		private BaseLabel lblCSynchronisation;
		private System.ComponentModel.Container components = null;

		public ctrlDisplaySynchronisation() : base(VAR.MenuSynchronisation.ToString(), false)
		{
			InitializeComponent();
			// Bindings are assigned after InitializeComponent because the designer code sets every
			// VariableName to an empty string; reversing the order would overwrite these names
			// with empty strings.
			lblHeadlineSynchronisation.VariableName = VAR.MenuSynchronisation.ToString();

			lblCSynchronisation.VariableName = VAR.VarSynchronisation.ToString();
			cmbSynchronisation.VariableName = VAR.VarSynchronisation.ToString();
			cmbSynchronisation.OnChanged += OnVarChanged;

			lblCSynchronisationAmount.VariableName = VAR.VarSynchronisationAmountOfDevices.ToString();
			txtSynchronisationAmount.VariableName = VAR.VarSynchronisationAmountOfDevices.ToString();
			txtSynchronisationAmount.UseHandling = false;
			// Read-only is only the starting state; cmbSynchronisation_SelectedIndexChanged
			// recomputes it each time the combo box value changes.
			txtSynchronisationAmount.Handling = enumHandling.ReadOnly;			
			txtSynchronisationAmount.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtSynchronisationAmount.OnChanged += OnVarChanged;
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
			this.lblHeadlineSynchronisation = new LanmeVik.GenericControl.BaseLabel();
			this.txtSynchronisationAmount = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCSynchronisationAmount = new LanmeVik.GenericControl.BaseLabel();
			this.cmbSynchronisation = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCSynchronisation = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblHeadlineSynchronisation
			// 
			this.lblHeadlineSynchronisation.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineSynchronisation.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineSynchronisation.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineSynchronisation.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineSynchronisation.Location = new System.Drawing.Point(12, 12);
			this.lblHeadlineSynchronisation.Name = "lblHeadlineSynchronisation";
			this.lblHeadlineSynchronisation.Size = new System.Drawing.Size(252, 24);
			this.lblHeadlineSynchronisation.Supplement = "";
			this.lblHeadlineSynchronisation.TabIndex = 10;
			this.lblHeadlineSynchronisation.Text = "#Synchronisation#";
			this.lblHeadlineSynchronisation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineSynchronisation.UseValidity = true;
			this.lblHeadlineSynchronisation.VariableName = "";
			this.lblHeadlineSynchronisation.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtSynchronisationAmount
			// 
			this.txtSynchronisationAmount.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtSynchronisationAmount.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtSynchronisationAmount.Location = new System.Drawing.Point(168, 76);
			this.txtSynchronisationAmount.MaxLength = 2;
			this.txtSynchronisationAmount.Name = "txtSynchronisationAmount";
			this.txtSynchronisationAmount.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtSynchronisationAmount.Size = new System.Drawing.Size(61, 20);
			this.txtSynchronisationAmount.TabIndex = 1;
			this.txtSynchronisationAmount.Text = "";
			this.txtSynchronisationAmount.UseValidity = true;
			this.txtSynchronisationAmount.ValidationVariableName = "";
			this.txtSynchronisationAmount.ValidCharacters = "";
			this.txtSynchronisationAmount.VariableName = "";
			// 
			// lblCSynchronisationAmount
			// 
			this.lblCSynchronisationAmount.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSynchronisationAmount.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSynchronisationAmount.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSynchronisationAmount.Location = new System.Drawing.Point(4, 66);
			this.lblCSynchronisationAmount.Name = "lblCSynchronisationAmount";
			this.lblCSynchronisationAmount.Size = new System.Drawing.Size(160, 40);
			this.lblCSynchronisationAmount.Supplement = "";
			this.lblCSynchronisationAmount.TabIndex = 100;
			this.lblCSynchronisationAmount.Text = "#SynchronisationAmount#";
			this.lblCSynchronisationAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSynchronisationAmount.UseValidity = true;
			this.lblCSynchronisationAmount.VariableName = "";
			this.lblCSynchronisationAmount.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbSynchronisation
			// 
			this.cmbSynchronisation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSynchronisation.ItemVariable = "";
			this.cmbSynchronisation.Location = new System.Drawing.Point(168, 44);
			this.cmbSynchronisation.Name = "cmbSynchronisation";
			this.cmbSynchronisation.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbSynchronisation.Scope = "GLOBAL";
			this.cmbSynchronisation.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbSynchronisation.Size = new System.Drawing.Size(132, 21);
			this.cmbSynchronisation.TabIndex = 0;
			this.cmbSynchronisation.ValueChanged += new System.EventHandler(this.cmbSynchronisation_SelectedIndexChanged);
			// 
			// lblCSynchronisation
			// 
			this.lblCSynchronisation.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCSynchronisation.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCSynchronisation.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCSynchronisation.Location = new System.Drawing.Point(0, 44);
			this.lblCSynchronisation.Name = "lblCSynchronisation";
			this.lblCSynchronisation.Size = new System.Drawing.Size(164, 20);
			this.lblCSynchronisation.Supplement = "";
			this.lblCSynchronisation.TabIndex = 103;
			this.lblCSynchronisation.Text = "#OutputFunction#";
			this.lblCSynchronisation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCSynchronisation.UseValidity = true;
			this.lblCSynchronisation.VariableName = "";
			this.lblCSynchronisation.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplaySynchronisation
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.cmbSynchronisation);
			this.Controls.Add(this.lblCSynchronisation);
			this.Controls.Add(this.txtSynchronisationAmount);
			this.Controls.Add(this.lblCSynchronisationAmount);
			this.Controls.Add(this.lblHeadlineSynchronisation);
			this.Name = "ctrlDisplaySynchronisation";
			this.Size = new System.Drawing.Size(454, 270);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbSynchronisation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The default keeps the amount box locked for any index other than 1 or 2, including 0
			// and -1 when nothing is selected. For example, index 2 gives ReadWrite and index 3
			// gives ReadOnly.
			enumHandling syncAmountHandling = enumHandling.ReadOnly;
			switch(cmbSynchronisation.SelectedIndex)
			{
				case 1:
				case 2:
					syncAmountHandling = enumHandling.ReadWrite;
					break;
			}
			txtSynchronisationAmount.Handling = syncAmountHandling;
		}
	}
}
