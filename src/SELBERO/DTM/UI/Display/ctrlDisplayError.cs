/*
 * Builds the settings page for failure-output behaviour: five drop-down lists, each paired with a
 * caption label, under two headline labels. InitializeComponent creates and places the controls.
 * The constructor then binds each label and its combo box to the same VAR member name through
 * VariableName. It also routes every combo box's OnChanged event to the inherited OnVarChanged
 * handler.
 */
using LanmeVik;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using SELBERO.DTM.GMIOL;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.UI.Display
{
    /// <summary>
    /// Zusammenfassung für ctrlDisplayError.
    /// </summary>
    [ComVisible(false)]
    public class ctrlDisplayError : ctrlBaseDisplayControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// Each BaseComboBox edits one variable; the BaseLabel beside it captions that variable by
        /// the same name.
        /// </summary>
        private BaseLabel lblHeadlineFailureOutput;
        private BaseLabel lblCOutput2ErrorState;
        private BaseComboBox cmbOutput2ErrorState;
        private BaseComboBox cmbOutput1ErrorState;
        private BaseLabel lblCOutput1ErrorState;
        private BaseComboBox cmbOutputAnalogErrorState;
        private BaseLabel lblCOutputAnalogErrorState;
        private BaseComboBox cmbReactionMode;
        private BaseLabel lblCReactionMode;
        private BaseLabel lblOpenLoopDetection;
        private BaseComboBox cmbOpenLoopDetection;
        private BaseLabel lblHeadlineError;

		/// <summary>
		/// The base receives the same menu name that the top headline later binds to.
		/// </summary>
		public ctrlDisplayError() : base(VAR.MenuError.ToString(), false)
        {
			// Erforderlich für die Unterstützung des Windows Form-Designers.
            InitializeComponent();

            // This binding must follow InitializeComponent, which sets every label's VariableName
            // to an empty string and would overwrite an earlier value.
            this.lblHeadlineError.VariableName = VAR.MenuError.ToString();

            this.lblHeadlineFailureOutput.VariableName = VAR.LabelFailureOutput.ToString();
            this.lblCReactionMode.VariableName = VAR.VarFailureOutputReactionMode.ToString();
            this.cmbReactionMode.VariableName = VAR.VarFailureOutputReactionMode.ToString();
            // All five combo boxes share this one inherited handler, so it must tell them apart by
            // sender or variable, not by subscription.
            this.cmbReactionMode.OnChanged += new DelegateOnChanged(OnVarChanged);

            this.lblCOutput1ErrorState.VariableName = VAR.VarFailureOutput1ErrorMode.ToString();
            this.cmbOutput1ErrorState.VariableName = VAR.VarFailureOutput1ErrorMode.ToString();
            this.cmbOutput1ErrorState.OnChanged += new DelegateOnChanged(OnVarChanged);

            this.lblCOutput2ErrorState.VariableName = VAR.VarFailureOutput2ErrorMode.ToString();
            this.cmbOutput2ErrorState.VariableName = VAR.VarFailureOutput2ErrorMode.ToString();
            this.cmbOutput2ErrorState.OnChanged += new DelegateOnChanged(OnVarChanged);

            this.lblCOutputAnalogErrorState.VariableName = VAR.VarFailureOutputAnalogErrorMode.ToString();
            this.cmbOutputAnalogErrorState.VariableName = VAR.VarFailureOutputAnalogErrorMode.ToString();
            this.cmbOutputAnalogErrorState.OnChanged += new DelegateOnChanged(OnVarChanged);

            this.lblOpenLoopDetection.VariableName = VAR.VarFailureOutputOpenLoopDetection.ToString();
            this.cmbOpenLoopDetection.VariableName = VAR.VarFailureOutputOpenLoopDetection.ToString();
            this.cmbOpenLoopDetection.OnChanged += new DelegateOnChanged(OnVarChanged);
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only on an explicit Dispose; the base call always
			// runs.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Layout puts captions at x=4 (160 px wide, right-aligned) and combos at x=168, with rows
        /// 24 px apart from y=74 to 148 and open-loop detection at y=196.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeadlineFailureOutput = new LanmeVik.GenericControl.BaseLabel();
            this.lblCOutput2ErrorState = new LanmeVik.GenericControl.BaseLabel();
            this.cmbOutput2ErrorState = new LanmeVik.GenericControl.BaseComboBox();
            this.cmbOutputAnalogErrorState = new LanmeVik.GenericControl.BaseComboBox();
            this.lblCOutputAnalogErrorState = new LanmeVik.GenericControl.BaseLabel();
            this.cmbOutput1ErrorState = new LanmeVik.GenericControl.BaseComboBox();
            this.lblCOutput1ErrorState = new LanmeVik.GenericControl.BaseLabel();
            this.lblHeadlineError = new LanmeVik.GenericControl.BaseLabel();
            this.cmbReactionMode = new LanmeVik.GenericControl.BaseComboBox();
            this.lblCReactionMode = new LanmeVik.GenericControl.BaseLabel();
            this.lblOpenLoopDetection = new LanmeVik.GenericControl.BaseLabel();
            this.cmbOpenLoopDetection = new LanmeVik.GenericControl.BaseComboBox();
            this.SuspendLayout();
            // 
            // lblHeadlineFailureOutput
            // 
            this.lblHeadlineFailureOutput.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblHeadlineFailureOutput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadlineFailureOutput.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblHeadlineFailureOutput.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblHeadlineFailureOutput.Location = new System.Drawing.Point(12, 48);
            this.lblHeadlineFailureOutput.Name = "lblHeadlineFailureOutput";
            this.lblHeadlineFailureOutput.Size = new System.Drawing.Size(644, 24);
            this.lblHeadlineFailureOutput.Supplement = "";
            this.lblHeadlineFailureOutput.TabIndex = 10;
            this.lblHeadlineFailureOutput.Text = "#Failure Output#";
            this.lblHeadlineFailureOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeadlineFailureOutput.UseValidity = true;
            this.lblHeadlineFailureOutput.VariableName = "";
            this.lblHeadlineFailureOutput.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblCOutput2ErrorState
            // 
            this.lblCOutput2ErrorState.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCOutput2ErrorState.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCOutput2ErrorState.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCOutput2ErrorState.Location = new System.Drawing.Point(4, 122);
            this.lblCOutput2ErrorState.Name = "lblCOutput2ErrorState";
            this.lblCOutput2ErrorState.Size = new System.Drawing.Size(160, 24);
            this.lblCOutput2ErrorState.Supplement = "";
            this.lblCOutput2ErrorState.TabIndex = 17;
            this.lblCOutput2ErrorState.Text = "#Output2ErrorState#";
            this.lblCOutput2ErrorState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCOutput2ErrorState.UseValidity = true;
            this.lblCOutput2ErrorState.VariableName = "";
            this.lblCOutput2ErrorState.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // cmbOutput2ErrorState
            // 
            this.cmbOutput2ErrorState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput2ErrorState.ItemHeight = 13;
            this.cmbOutput2ErrorState.ItemVariable = "";
            this.cmbOutput2ErrorState.Location = new System.Drawing.Point(168, 124);
            this.cmbOutput2ErrorState.Name = "cmbOutput2ErrorState";
            this.cmbOutput2ErrorState.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.cmbOutput2ErrorState.Scope = "GLOBAL";
            this.cmbOutput2ErrorState.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbOutput2ErrorState.Size = new System.Drawing.Size(132, 21);
            this.cmbOutput2ErrorState.TabIndex = 4;
            // 
            // cmbOutputAnalogErrorState
            // 
            this.cmbOutputAnalogErrorState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutputAnalogErrorState.ItemHeight = 13;
            this.cmbOutputAnalogErrorState.ItemVariable = "";
            this.cmbOutputAnalogErrorState.Location = new System.Drawing.Point(168, 148);
            this.cmbOutputAnalogErrorState.Name = "cmbOutputAnalogErrorState";
            this.cmbOutputAnalogErrorState.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.cmbOutputAnalogErrorState.Scope = "GLOBAL";
            this.cmbOutputAnalogErrorState.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbOutputAnalogErrorState.Size = new System.Drawing.Size(132, 21);
            this.cmbOutputAnalogErrorState.TabIndex = 5;
            // 
            // lblCOutputAnalogErrorState
            // 
            this.lblCOutputAnalogErrorState.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCOutputAnalogErrorState.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCOutputAnalogErrorState.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCOutputAnalogErrorState.Location = new System.Drawing.Point(4, 146);
            this.lblCOutputAnalogErrorState.Name = "lblCOutputAnalogErrorState";
            this.lblCOutputAnalogErrorState.Size = new System.Drawing.Size(160, 24);
            this.lblCOutputAnalogErrorState.Supplement = "";
            this.lblCOutputAnalogErrorState.TabIndex = 19;
            this.lblCOutputAnalogErrorState.Text = "#OutputAnalogErrorState#";
            this.lblCOutputAnalogErrorState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCOutputAnalogErrorState.UseValidity = true;
            this.lblCOutputAnalogErrorState.VariableName = "";
            this.lblCOutputAnalogErrorState.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // cmbOutput1ErrorState
            // 
            this.cmbOutput1ErrorState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutput1ErrorState.ItemHeight = 13;
            this.cmbOutput1ErrorState.ItemVariable = "";
            this.cmbOutput1ErrorState.Location = new System.Drawing.Point(168, 100);
            this.cmbOutput1ErrorState.Name = "cmbOutput1ErrorState";
            this.cmbOutput1ErrorState.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.cmbOutput1ErrorState.Scope = "GLOBAL";
            this.cmbOutput1ErrorState.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbOutput1ErrorState.Size = new System.Drawing.Size(132, 21);
            this.cmbOutput1ErrorState.TabIndex = 3;
            // 
            // lblCOutput1ErrorState
            // 
            this.lblCOutput1ErrorState.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCOutput1ErrorState.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCOutput1ErrorState.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCOutput1ErrorState.Location = new System.Drawing.Point(4, 98);
            this.lblCOutput1ErrorState.Name = "lblCOutput1ErrorState";
            this.lblCOutput1ErrorState.Size = new System.Drawing.Size(160, 24);
            this.lblCOutput1ErrorState.Supplement = "";
            this.lblCOutput1ErrorState.TabIndex = 23;
            this.lblCOutput1ErrorState.Text = "#Output1ErrorState#";
            this.lblCOutput1ErrorState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCOutput1ErrorState.UseValidity = true;
            this.lblCOutput1ErrorState.VariableName = "";
            this.lblCOutput1ErrorState.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblHeadlineError
            // 
            this.lblHeadlineError.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblHeadlineError.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadlineError.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblHeadlineError.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblHeadlineError.Location = new System.Drawing.Point(12, 12);
            this.lblHeadlineError.Name = "lblHeadlineError";
            this.lblHeadlineError.Size = new System.Drawing.Size(648, 24);
            this.lblHeadlineError.Supplement = "";
            this.lblHeadlineError.TabIndex = 153;
            this.lblHeadlineError.Text = "#Error#";
            this.lblHeadlineError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeadlineError.UseValidity = true;
            this.lblHeadlineError.VariableName = "";
            this.lblHeadlineError.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // cmbReactionMode
            // 
            this.cmbReactionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReactionMode.ItemVariable = "";
            this.cmbReactionMode.Location = new System.Drawing.Point(168, 76);
            this.cmbReactionMode.Name = "cmbReactionMode";
            this.cmbReactionMode.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.cmbReactionMode.Scope = "GLOBAL";
            this.cmbReactionMode.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbReactionMode.Size = new System.Drawing.Size(132, 21);
            this.cmbReactionMode.TabIndex = 0;
            // 
            // lblCReactionMode
            // 
            this.lblCReactionMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblCReactionMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblCReactionMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblCReactionMode.Location = new System.Drawing.Point(4, 74);
            this.lblCReactionMode.Name = "lblCReactionMode";
            this.lblCReactionMode.Size = new System.Drawing.Size(160, 24);
            this.lblCReactionMode.Supplement = "";
            this.lblCReactionMode.TabIndex = 155;
            this.lblCReactionMode.Text = "#Reaction Mode#";
            this.lblCReactionMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCReactionMode.UseValidity = true;
            this.lblCReactionMode.VariableName = "";
            this.lblCReactionMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // lblOpenLoopDetection
            // 
            this.lblOpenLoopDetection.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.lblOpenLoopDetection.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
            this.lblOpenLoopDetection.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.lblOpenLoopDetection.Location = new System.Drawing.Point(4, 196);
            this.lblOpenLoopDetection.Name = "lblOpenLoopDetection";
            this.lblOpenLoopDetection.Size = new System.Drawing.Size(160, 24);
            this.lblOpenLoopDetection.Supplement = "";
            this.lblOpenLoopDetection.TabIndex = 159;
            this.lblOpenLoopDetection.Text = "#OpenLoopDetection#";
            this.lblOpenLoopDetection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOpenLoopDetection.UseValidity = true;
            this.lblOpenLoopDetection.VariableName = "";
            this.lblOpenLoopDetection.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
            // 
            // cmbOpenLoopDetection
            // 
            this.cmbOpenLoopDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpenLoopDetection.ItemHeight = 13;
            this.cmbOpenLoopDetection.ItemVariable = "";
            this.cmbOpenLoopDetection.Location = new System.Drawing.Point(168, 196);
            this.cmbOpenLoopDetection.Name = "cmbOpenLoopDetection";
            this.cmbOpenLoopDetection.ReadOnlyBackColor = System.Drawing.Color.Empty;
            this.cmbOpenLoopDetection.Scope = "GLOBAL";
            this.cmbOpenLoopDetection.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbOpenLoopDetection.Size = new System.Drawing.Size(132, 21);
            this.cmbOpenLoopDetection.TabIndex = 158;
            // 
            // ctrlDisplayError
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lblOpenLoopDetection);
            this.Controls.Add(this.cmbOpenLoopDetection);
            this.Controls.Add(this.cmbReactionMode);
            this.Controls.Add(this.lblCReactionMode);
            this.Controls.Add(this.lblHeadlineError);
            this.Controls.Add(this.cmbOutput1ErrorState);
            this.Controls.Add(this.lblCOutput1ErrorState);
            this.Controls.Add(this.cmbOutputAnalogErrorState);
            this.Controls.Add(this.lblCOutputAnalogErrorState);
            this.Controls.Add(this.cmbOutput2ErrorState);
            this.Controls.Add(this.lblCOutput2ErrorState);
            this.Controls.Add(this.lblHeadlineFailureOutput);
            this.Name = "ctrlDisplayError";
            this.Size = new System.Drawing.Size(668, 340);
            this.ResumeLayout(false);

        }
	}
}
