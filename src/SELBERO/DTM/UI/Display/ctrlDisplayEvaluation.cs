/*
 * Provides a WinForms control for editing evaluation-method and no-echo settings, where each
 * label, combo box and text box is bound to a named variable through its VariableName. The
 * constructor sets those names only after InitializeComponent, because the designer code sets
 * every one to empty. Four panels share one position and size, and the evaluation-method
 * selector's ValueChanged handler makes exactly one visible, chosen by its selected index. The
 * no-echo mode selector's handler switches the two delay boxes between read-only and read-write.
 * Every editable control also forwards OnChanged to OnVarChanged.
 */
using SELBERO.DTM.GMIOL;
namespace SELBERO.DTM.UI.Display
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplayEvaluation : SELBERO.DTM.UI.Display.ctrlBaseDisplayControl
	{	
		private LanmeVik.GenericControl.BaseLabel lblHeadlineEvaluation;
		private LanmeVik.GenericControl.BaseComboBox cmbEvaluationMethod;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod;
		private LanmeVik.GenericControl.BaseLabel lblCNoEchoMode;
		private LanmeVik.GenericControl.BaseTextBox txtNoEchoOnDelay;
		private LanmeVik.GenericControl.BaseLabel lblCNoEchoOnDelay;
		private LanmeVik.GenericControl.BaseTextBox txtNoEchoOffDelay;
		private LanmeVik.GenericControl.BaseLabel lblCNoEchoOffDelay;
		private LanmeVik.GenericControl.BaseLabel lblCNoEchoOnDelayUnit;
		private LanmeVik.GenericControl.BaseLabel lblCNoEchoOffDelayUnit;
		/// <summary>
		/// Has no child controls, is 8 pixels high and is anchored left and right, so it stretches
		/// with the control's width between the evaluation block and the no-echo block.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private LanmeVik.GenericControl.BaseComboBox cmbNoEchoMode;
		private LanmeVik.GenericControl.BaseLabel lblHeadlineNoEchoBehavior;
		/// <summary>
		/// All four method panels share location (320, 36) and size 224x76, so only the visible or
		/// topmost one can be seen.
		/// </summary>
		private System.Windows.Forms.Panel panelEvalutionMethod0;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_C;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_D;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_W;
		private LanmeVik.GenericControl.BaseTextBox txtEvaluationMethod_P_W;
		private LanmeVik.GenericControl.BaseTextBox txtEvaluationMethod_P_D;
		private LanmeVik.GenericControl.BaseTextBox txtEvaluationMethod_P_C;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_CUnit;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_WUnit;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_P_DUnit;
		private System.Windows.Forms.Panel panelEvalutionMethod3;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_A_S;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_A_A;
		private LanmeVik.GenericControl.BaseComboBox cmbEvaluationMethod_A_A;
		private LanmeVik.GenericControl.BaseComboBox cmbEvaluationMethod_A_S;
		private LanmeVik.GenericControl.BaseLabel lblCEvaluationMethod_M;
		private LanmeVik.GenericControl.BaseComboBox cmbEvaluationMethod_M;
		private System.Windows.Forms.Panel panelEvalutionMethod2;
		private System.Windows.Forms.Panel panelEvalutionMethod1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Passes the evaluation menu variable's name and false to the base constructor.
		/// </summary>
		public ctrlDisplayEvaluation() : base( VAR.MenuEvaluation.ToString(),false ) 
		{
			// Must run first: it creates the controls the lines below use, and it sets every
			// VariableName to empty, which would otherwise overwrite these bindings.
			InitializeComponent();

			lblHeadlineEvaluation.VariableName = VAR.MenuEvaluation.ToString();

			lblCEvaluationMethod.VariableName = VAR.VarEvaluationMethod.ToString();
			cmbEvaluationMethod.VariableName = VAR.VarEvaluationMethod.ToString();
			// This combo also has ValueChanged wired in InitializeComponent to the panel-switching
			// handler, so one change reaches both subscriptions.
			cmbEvaluationMethod.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);

			// The sub-method controls set UseValidity to false, while the main selector and the
			// no-echo controls keep the designer's true.
			this.lblCEvaluationMethod_M.VariableName = VAR.VarEvaluationMethod_M.ToString();
			this.lblCEvaluationMethod_M.UseValidity = false;
			this.cmbEvaluationMethod_M.VariableName = VAR.VarEvaluationMethod_M.ToString();
			this.cmbEvaluationMethod_M.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			this.cmbEvaluationMethod_M.UseValidity = false;

			lblCEvaluationMethod_P_W.VariableName = VAR.VarEvaluationMethod_P_W.ToString();
			lblCEvaluationMethod_P_W.UseValidity = false;
			txtEvaluationMethod_P_W.VariableName = VAR.VarEvaluationMethod_P_W.ToString();
			txtEvaluationMethod_P_W.UseValidity = false;
			// Restricts input to the integer character set and names the variable used for
			// validation; the designer caps this box at 4 characters, and the D and C boxes at 3.
			txtEvaluationMethod_P_W.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
			txtEvaluationMethod_P_W.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtEvaluationMethod_P_W.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			// The unit label is bound to the same variable as its text box; the designer gives it
			// LabelType.Unit.
			lblCEvaluationMethod_P_WUnit.VariableName = VAR.VarEvaluationMethod_P_W.ToString();
			lblCEvaluationMethod_P_WUnit.UseValidity = false;

			lblCEvaluationMethod_P_D.VariableName = VAR.VarEvaluationMethod_P_D.ToString();
			lblCEvaluationMethod_P_D.UseValidity = false;
			txtEvaluationMethod_P_D.VariableName = VAR.VarEvaluationMethod_P_D.ToString();
			txtEvaluationMethod_P_D.UseValidity = false;
			txtEvaluationMethod_P_D.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
			txtEvaluationMethod_P_D.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtEvaluationMethod_P_D.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			lblCEvaluationMethod_P_DUnit.VariableName = VAR.VarEvaluationMethod_P_D.ToString();
			lblCEvaluationMethod_P_DUnit.UseValidity = false;

			lblCEvaluationMethod_P_C.VariableName = VAR.VarEvaluationMethod_P_C.ToString();
			lblCEvaluationMethod_P_C.UseValidity = false;
			txtEvaluationMethod_P_C.VariableName = VAR.VarEvaluationMethod_P_C.ToString();
			txtEvaluationMethod_P_C.UseValidity = false;
			txtEvaluationMethod_P_C.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
			txtEvaluationMethod_P_C.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtEvaluationMethod_P_C.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			lblCEvaluationMethod_P_CUnit.VariableName = VAR.VarEvaluationMethod_P_C.ToString();
			lblCEvaluationMethod_P_CUnit.UseValidity = false;

			lblCEvaluationMethod_A_A.VariableName = VAR.VarEvaluationMethod_A_A.ToString();
			lblCEvaluationMethod_A_A.UseValidity = false;
			cmbEvaluationMethod_A_A.VariableName = VAR.VarEvaluationMethod_A_A.ToString();
			cmbEvaluationMethod_A_A.UseValidity = false;
			cmbEvaluationMethod_A_A.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			
			lblCEvaluationMethod_A_S.VariableName = VAR.VarEvaluationMethod_A_S.ToString();
			lblCEvaluationMethod_A_S.UseValidity = false;
			cmbEvaluationMethod_A_S.VariableName = VAR.VarEvaluationMethod_A_S.ToString();
			cmbEvaluationMethod_A_S.UseValidity = false;
			cmbEvaluationMethod_A_S.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			
			lblHeadlineNoEchoBehavior.VariableName = VAR.LabelNoEchoBehavior.ToString();
			lblCNoEchoMode.VariableName = VAR.VarNoEchoMode.ToString();
			cmbNoEchoMode.VariableName = VAR.VarNoEchoMode.ToString();
			cmbNoEchoMode.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			lblCNoEchoOnDelay.VariableName = VAR.VarNoEchoOnDelay.ToString();
			txtNoEchoOnDelay.VariableName = VAR.VarNoEchoOnDelay.ToString();
			txtNoEchoOnDelay.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
			// The delay boxes start read-only, which is the same state
			// cmbNoEchoMode_SelectedIndexChanged picks for index 0 or below, until that handler
			// runs.
			txtNoEchoOnDelay.UseHandling = false;
			txtNoEchoOnDelay.Handling = LanmeVik.enumHandling.ReadOnly;
			txtNoEchoOnDelay.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtNoEchoOnDelay.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			lblCNoEchoOnDelayUnit.VariableName = VAR.VarNoEchoOnDelay.ToString();
			lblCNoEchoOffDelay.VariableName = VAR.VarNoEchoOffDelay.ToString();
			txtNoEchoOffDelay.VariableName = VAR.VarNoEchoOffDelay.ToString();
			txtNoEchoOffDelay.ValidCharacters = SELBERO.DTM.General.GeneralConsts.CVALIDINTCHARS;
			txtNoEchoOffDelay.UseHandling = false;
			txtNoEchoOffDelay.Handling = LanmeVik.enumHandling.ReadOnly;
			txtNoEchoOffDelay.ValidationVariableName = VAR.VarValidateVariable.ToString();
			txtNoEchoOffDelay.OnChanged += new LanmeVik.DelegateOnChanged(OnVarChanged);
			lblCNoEchoOffDelayUnit.VariableName = VAR.VarNoEchoOffDelay.ToString();

			// panelEvalutionMethod0 holds no controls; putting it on top of the z-order covers the
			// other three panels that share its bounds until the selector's handler sets
			// visibility.
			panelEvalutionMethod0.BringToFront();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so it stays null and the null
			// check is what prevents a failure here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths, so the base class releases its own resources whether or not
			// disposing is true.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeadlineEvaluation = new LanmeVik.GenericControl.BaseLabel();
			this.cmbEvaluationMethod = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCEvaluationMethod = new LanmeVik.GenericControl.BaseLabel();
			this.lblCNoEchoMode = new LanmeVik.GenericControl.BaseLabel();
			this.txtNoEchoOnDelay = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCNoEchoOnDelay = new LanmeVik.GenericControl.BaseLabel();
			this.txtNoEchoOffDelay = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCNoEchoOffDelay = new LanmeVik.GenericControl.BaseLabel();
			this.lblCNoEchoOnDelayUnit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCNoEchoOffDelayUnit = new LanmeVik.GenericControl.BaseLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmbNoEchoMode = new LanmeVik.GenericControl.BaseComboBox();
			this.lblHeadlineNoEchoBehavior = new LanmeVik.GenericControl.BaseLabel();
			this.panelEvalutionMethod2 = new System.Windows.Forms.Panel();
			this.lblCEvaluationMethod_P_CUnit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEvaluationMethod_P_WUnit = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEvaluationMethod_P_DUnit = new LanmeVik.GenericControl.BaseLabel();
			this.txtEvaluationMethod_P_W = new LanmeVik.GenericControl.BaseTextBox();
			this.txtEvaluationMethod_P_D = new LanmeVik.GenericControl.BaseTextBox();
			this.txtEvaluationMethod_P_C = new LanmeVik.GenericControl.BaseTextBox();
			this.lblCEvaluationMethod_P_C = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEvaluationMethod_P_D = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEvaluationMethod_P_W = new LanmeVik.GenericControl.BaseLabel();
			this.panelEvalutionMethod1 = new System.Windows.Forms.Panel();
			this.cmbEvaluationMethod_M = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCEvaluationMethod_M = new LanmeVik.GenericControl.BaseLabel();
			this.panelEvalutionMethod0 = new System.Windows.Forms.Panel();
			this.panelEvalutionMethod3 = new System.Windows.Forms.Panel();
			this.cmbEvaluationMethod_A_S = new LanmeVik.GenericControl.BaseComboBox();
			this.cmbEvaluationMethod_A_A = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCEvaluationMethod_A_S = new LanmeVik.GenericControl.BaseLabel();
			this.lblCEvaluationMethod_A_A = new LanmeVik.GenericControl.BaseLabel();
			this.panelEvalutionMethod2.SuspendLayout();
			this.panelEvalutionMethod1.SuspendLayout();
			this.panelEvalutionMethod3.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeadlineEvaluation
			// 
			this.lblHeadlineEvaluation.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineEvaluation.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineEvaluation.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineEvaluation.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineEvaluation.Location = new System.Drawing.Point(12, 12);
			this.lblHeadlineEvaluation.Name = "lblHeadlineEvaluation";
			this.lblHeadlineEvaluation.Size = new System.Drawing.Size(524, 24);
			this.lblHeadlineEvaluation.Supplement = "";
			this.lblHeadlineEvaluation.TabIndex = 10;
			this.lblHeadlineEvaluation.Text = "#Evaluation#";
			this.lblHeadlineEvaluation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineEvaluation.UseValidity = true;
			this.lblHeadlineEvaluation.VariableName = "";
			this.lblHeadlineEvaluation.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbEvaluationMethod
			// 
			this.cmbEvaluationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEvaluationMethod.ItemVariable = "";
			this.cmbEvaluationMethod.Location = new System.Drawing.Point(168, 44);
			this.cmbEvaluationMethod.Name = "cmbEvaluationMethod";
			this.cmbEvaluationMethod.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbEvaluationMethod.Scope = "GLOBAL";
            this.cmbEvaluationMethod.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbEvaluationMethod.Size = new System.Drawing.Size(152, 21);
			this.cmbEvaluationMethod.TabIndex = 0;
			this.cmbEvaluationMethod.ValueChanged += new System.EventHandler(this.cmbEvaluationMethod_SelectedIndexChanged);
			// 
			// lblCEvaluationMethod
			// 
			this.lblCEvaluationMethod.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod.Location = new System.Drawing.Point(12, 44);
			this.lblCEvaluationMethod.Name = "lblCEvaluationMethod";
			this.lblCEvaluationMethod.Size = new System.Drawing.Size(152, 20);
			this.lblCEvaluationMethod.Supplement = "";
			this.lblCEvaluationMethod.TabIndex = 23;
			this.lblCEvaluationMethod.Text = "#EvaluationMethod#";
			this.lblCEvaluationMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod.UseValidity = true;
			this.lblCEvaluationMethod.VariableName = "";
			this.lblCEvaluationMethod.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCNoEchoMode
			// 
			this.lblCNoEchoMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCNoEchoMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoMode.Location = new System.Drawing.Point(0, 158);
			this.lblCNoEchoMode.Name = "lblCNoEchoMode";
			this.lblCNoEchoMode.Size = new System.Drawing.Size(164, 26);
			this.lblCNoEchoMode.Supplement = "";
			this.lblCNoEchoMode.TabIndex = 81;
			this.lblCNoEchoMode.Text = "#NoEchoMode#";
			this.lblCNoEchoMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCNoEchoMode.UseValidity = true;
			this.lblCNoEchoMode.VariableName = "";
			this.lblCNoEchoMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtNoEchoOnDelay
			// 
			this.txtNoEchoOnDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtNoEchoOnDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtNoEchoOnDelay.Location = new System.Drawing.Point(168, 188);
			this.txtNoEchoOnDelay.MaxLength = 4;
			this.txtNoEchoOnDelay.Name = "txtNoEchoOnDelay";
			this.txtNoEchoOnDelay.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtNoEchoOnDelay.Size = new System.Drawing.Size(61, 20);
			this.txtNoEchoOnDelay.TabIndex = 12;
			this.txtNoEchoOnDelay.Text = "";
			this.txtNoEchoOnDelay.UseValidity = true;
			this.txtNoEchoOnDelay.ValidationVariableName = "";
			this.txtNoEchoOnDelay.ValidCharacters = "";
			this.txtNoEchoOnDelay.VariableName = "";
			// 
			// lblCNoEchoOnDelay
			// 
			this.lblCNoEchoOnDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoOnDelay.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCNoEchoOnDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoOnDelay.Location = new System.Drawing.Point(0, 185);
			this.lblCNoEchoOnDelay.Name = "lblCNoEchoOnDelay";
			this.lblCNoEchoOnDelay.Size = new System.Drawing.Size(164, 28);
			this.lblCNoEchoOnDelay.Supplement = "";
			this.lblCNoEchoOnDelay.TabIndex = 100;
			this.lblCNoEchoOnDelay.Text = "#NoEchoOnDelay#";
			this.lblCNoEchoOnDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCNoEchoOnDelay.UseValidity = true;
			this.lblCNoEchoOnDelay.VariableName = "";
			this.lblCNoEchoOnDelay.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtNoEchoOffDelay
			// 
			this.txtNoEchoOffDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtNoEchoOffDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtNoEchoOffDelay.Location = new System.Drawing.Point(168, 214);
			this.txtNoEchoOffDelay.MaxLength = 4;
			this.txtNoEchoOffDelay.Name = "txtNoEchoOffDelay";
			this.txtNoEchoOffDelay.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtNoEchoOffDelay.Size = new System.Drawing.Size(61, 20);
			this.txtNoEchoOffDelay.TabIndex = 13;
			this.txtNoEchoOffDelay.Text = "";
			this.txtNoEchoOffDelay.UseValidity = true;
			this.txtNoEchoOffDelay.ValidationVariableName = "";
			this.txtNoEchoOffDelay.ValidCharacters = "";
			this.txtNoEchoOffDelay.VariableName = "";
			// 
			// lblCNoEchoOffDelay
			// 
			this.lblCNoEchoOffDelay.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoOffDelay.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCNoEchoOffDelay.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoOffDelay.Location = new System.Drawing.Point(0, 213);
			this.lblCNoEchoOffDelay.Name = "lblCNoEchoOffDelay";
			this.lblCNoEchoOffDelay.Size = new System.Drawing.Size(164, 28);
			this.lblCNoEchoOffDelay.Supplement = "";
			this.lblCNoEchoOffDelay.TabIndex = 102;
			this.lblCNoEchoOffDelay.Text = "#NoEchoOffDelay#";
			this.lblCNoEchoOffDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCNoEchoOffDelay.UseValidity = true;
			this.lblCNoEchoOffDelay.VariableName = "";
			this.lblCNoEchoOffDelay.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCNoEchoOnDelayUnit
			// 
			this.lblCNoEchoOnDelayUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoOnDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCNoEchoOnDelayUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoOnDelayUnit.Location = new System.Drawing.Point(236, 188);
			this.lblCNoEchoOnDelayUnit.Name = "lblCNoEchoOnDelayUnit";
			this.lblCNoEchoOnDelayUnit.Size = new System.Drawing.Size(56, 20);
			this.lblCNoEchoOnDelayUnit.Supplement = "";
			this.lblCNoEchoOnDelayUnit.TabIndex = 103;
			this.lblCNoEchoOnDelayUnit.Text = "#mm#";
			this.lblCNoEchoOnDelayUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCNoEchoOnDelayUnit.UseValidity = true;
			this.lblCNoEchoOnDelayUnit.VariableName = "";
			this.lblCNoEchoOnDelayUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCNoEchoOffDelayUnit
			// 
			this.lblCNoEchoOffDelayUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCNoEchoOffDelayUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCNoEchoOffDelayUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCNoEchoOffDelayUnit.Location = new System.Drawing.Point(236, 214);
			this.lblCNoEchoOffDelayUnit.Name = "lblCNoEchoOffDelayUnit";
			this.lblCNoEchoOffDelayUnit.Size = new System.Drawing.Size(56, 20);
			this.lblCNoEchoOffDelayUnit.Supplement = "";
			this.lblCNoEchoOffDelayUnit.TabIndex = 104;
			this.lblCNoEchoOffDelayUnit.Text = "#mm#";
			this.lblCNoEchoOffDelayUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCNoEchoOffDelayUnit.UseValidity = true;
			this.lblCNoEchoOffDelayUnit.VariableName = "";
			this.lblCNoEchoOffDelayUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(8, 116);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(552, 8);
			this.groupBox1.TabIndex = 105;
			this.groupBox1.TabStop = false;
			// 
			// cmbNoEchoMode
			// 
			this.cmbNoEchoMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNoEchoMode.ItemVariable = "";
			this.cmbNoEchoMode.Location = new System.Drawing.Point(168, 160);
			this.cmbNoEchoMode.Name = "cmbNoEchoMode";
			this.cmbNoEchoMode.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbNoEchoMode.Scope = "GLOBAL";
            this.cmbNoEchoMode.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbNoEchoMode.Size = new System.Drawing.Size(152, 21);
			this.cmbNoEchoMode.TabIndex = 11;
			this.cmbNoEchoMode.ValueChanged += new System.EventHandler(this.cmbNoEchoMode_SelectedIndexChanged);
			// 
			// lblHeadlineNoEchoBehavior
			// 
			this.lblHeadlineNoEchoBehavior.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadlineNoEchoBehavior.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadlineNoEchoBehavior.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadlineNoEchoBehavior.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadlineNoEchoBehavior.Location = new System.Drawing.Point(12, 132);
			this.lblHeadlineNoEchoBehavior.Name = "lblHeadlineNoEchoBehavior";
			this.lblHeadlineNoEchoBehavior.Size = new System.Drawing.Size(528, 24);
			this.lblHeadlineNoEchoBehavior.Supplement = "";
			this.lblHeadlineNoEchoBehavior.TabIndex = 107;
			this.lblHeadlineNoEchoBehavior.Text = "#NoEchoBehavior#";
			this.lblHeadlineNoEchoBehavior.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadlineNoEchoBehavior.UseValidity = true;
			this.lblHeadlineNoEchoBehavior.VariableName = "";
			this.lblHeadlineNoEchoBehavior.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// panelEvalutionMethod2
			// 
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_CUnit);
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_WUnit);
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_DUnit);
			this.panelEvalutionMethod2.Controls.Add(this.txtEvaluationMethod_P_W);
			this.panelEvalutionMethod2.Controls.Add(this.txtEvaluationMethod_P_D);
			this.panelEvalutionMethod2.Controls.Add(this.txtEvaluationMethod_P_C);
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_C);
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_D);
			this.panelEvalutionMethod2.Controls.Add(this.lblCEvaluationMethod_P_W);
			this.panelEvalutionMethod2.Location = new System.Drawing.Point(320, 36);
			this.panelEvalutionMethod2.Name = "panelEvalutionMethod2";
			this.panelEvalutionMethod2.Size = new System.Drawing.Size(224, 76);
			this.panelEvalutionMethod2.TabIndex = 2;
			// 
			// lblCEvaluationMethod_P_CUnit
			// 
			this.lblCEvaluationMethod_P_CUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_CUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCEvaluationMethod_P_CUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_CUnit.Location = new System.Drawing.Point(188, 52);
			this.lblCEvaluationMethod_P_CUnit.Name = "lblCEvaluationMethod_P_CUnit";
			this.lblCEvaluationMethod_P_CUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCEvaluationMethod_P_CUnit.Supplement = "";
			this.lblCEvaluationMethod_P_CUnit.TabIndex = 112;
			this.lblCEvaluationMethod_P_CUnit.Text = "#mm#";
			this.lblCEvaluationMethod_P_CUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCEvaluationMethod_P_CUnit.UseValidity = true;
			this.lblCEvaluationMethod_P_CUnit.VariableName = "";
			this.lblCEvaluationMethod_P_CUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEvaluationMethod_P_WUnit
			// 
			this.lblCEvaluationMethod_P_WUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_WUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCEvaluationMethod_P_WUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_WUnit.Location = new System.Drawing.Point(188, 4);
			this.lblCEvaluationMethod_P_WUnit.Name = "lblCEvaluationMethod_P_WUnit";
			this.lblCEvaluationMethod_P_WUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCEvaluationMethod_P_WUnit.Supplement = "";
			this.lblCEvaluationMethod_P_WUnit.TabIndex = 111;
			this.lblCEvaluationMethod_P_WUnit.Text = "#mm#";
			this.lblCEvaluationMethod_P_WUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCEvaluationMethod_P_WUnit.UseValidity = true;
			this.lblCEvaluationMethod_P_WUnit.VariableName = "";
			this.lblCEvaluationMethod_P_WUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEvaluationMethod_P_DUnit
			// 
			this.lblCEvaluationMethod_P_DUnit.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_DUnit.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Unit;
			this.lblCEvaluationMethod_P_DUnit.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_DUnit.Location = new System.Drawing.Point(188, 28);
			this.lblCEvaluationMethod_P_DUnit.Name = "lblCEvaluationMethod_P_DUnit";
			this.lblCEvaluationMethod_P_DUnit.Size = new System.Drawing.Size(30, 20);
			this.lblCEvaluationMethod_P_DUnit.Supplement = "";
			this.lblCEvaluationMethod_P_DUnit.TabIndex = 110;
			this.lblCEvaluationMethod_P_DUnit.Text = "#mm#";
			this.lblCEvaluationMethod_P_DUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCEvaluationMethod_P_DUnit.UseValidity = true;
			this.lblCEvaluationMethod_P_DUnit.VariableName = "";
			this.lblCEvaluationMethod_P_DUnit.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// txtEvaluationMethod_P_W
			// 
			this.txtEvaluationMethod_P_W.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEvaluationMethod_P_W.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEvaluationMethod_P_W.Location = new System.Drawing.Point(124, 4);
			this.txtEvaluationMethod_P_W.MaxLength = 4;
			this.txtEvaluationMethod_P_W.Name = "txtEvaluationMethod_P_W";
			this.txtEvaluationMethod_P_W.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtEvaluationMethod_P_W.Size = new System.Drawing.Size(61, 20);
			this.txtEvaluationMethod_P_W.TabIndex = 3;
			this.txtEvaluationMethod_P_W.Text = "";
			this.txtEvaluationMethod_P_W.UseValidity = true;
			this.txtEvaluationMethod_P_W.ValidationVariableName = "";
			this.txtEvaluationMethod_P_W.ValidCharacters = "";
			this.txtEvaluationMethod_P_W.VariableName = "";
			// 
			// txtEvaluationMethod_P_D
			// 
			this.txtEvaluationMethod_P_D.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEvaluationMethod_P_D.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEvaluationMethod_P_D.Location = new System.Drawing.Point(124, 28);
			this.txtEvaluationMethod_P_D.MaxLength = 3;
			this.txtEvaluationMethod_P_D.Name = "txtEvaluationMethod_P_D";
			this.txtEvaluationMethod_P_D.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtEvaluationMethod_P_D.Size = new System.Drawing.Size(61, 20);
			this.txtEvaluationMethod_P_D.TabIndex = 4;
			this.txtEvaluationMethod_P_D.Text = "";
			this.txtEvaluationMethod_P_D.UseValidity = true;
			this.txtEvaluationMethod_P_D.ValidationVariableName = "";
			this.txtEvaluationMethod_P_D.ValidCharacters = "";
			this.txtEvaluationMethod_P_D.VariableName = "";
			// 
			// txtEvaluationMethod_P_C
			// 
			this.txtEvaluationMethod_P_C.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtEvaluationMethod_P_C.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtEvaluationMethod_P_C.Location = new System.Drawing.Point(124, 52);
			this.txtEvaluationMethod_P_C.MaxLength = 3;
			this.txtEvaluationMethod_P_C.Name = "txtEvaluationMethod_P_C";
			this.txtEvaluationMethod_P_C.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.txtEvaluationMethod_P_C.Size = new System.Drawing.Size(61, 20);
			this.txtEvaluationMethod_P_C.TabIndex = 5;
			this.txtEvaluationMethod_P_C.Text = "";
			this.txtEvaluationMethod_P_C.UseValidity = true;
			this.txtEvaluationMethod_P_C.ValidationVariableName = "";
			this.txtEvaluationMethod_P_C.ValidCharacters = "";
			this.txtEvaluationMethod_P_C.VariableName = "";
			// 
			// lblCEvaluationMethod_P_C
			// 
			this.lblCEvaluationMethod_P_C.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_C.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_P_C.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_C.Location = new System.Drawing.Point(4, 52);
			this.lblCEvaluationMethod_P_C.Name = "lblCEvaluationMethod_P_C";
			this.lblCEvaluationMethod_P_C.Size = new System.Drawing.Size(116, 20);
			this.lblCEvaluationMethod_P_C.Supplement = "";
			this.lblCEvaluationMethod_P_C.TabIndex = 40;
			this.lblCEvaluationMethod_P_C.Text = "#EvaluationMethod_P_Z#";
			this.lblCEvaluationMethod_P_C.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_P_C.UseValidity = true;
			this.lblCEvaluationMethod_P_C.VariableName = "";
			this.lblCEvaluationMethod_P_C.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEvaluationMethod_P_D
			// 
			this.lblCEvaluationMethod_P_D.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_D.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_P_D.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_D.Location = new System.Drawing.Point(4, 28);
			this.lblCEvaluationMethod_P_D.Name = "lblCEvaluationMethod_P_D";
			this.lblCEvaluationMethod_P_D.Size = new System.Drawing.Size(116, 20);
			this.lblCEvaluationMethod_P_D.Supplement = "";
			this.lblCEvaluationMethod_P_D.TabIndex = 39;
			this.lblCEvaluationMethod_P_D.Text = "#EvaluationMethod_P_P#";
			this.lblCEvaluationMethod_P_D.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_P_D.UseValidity = true;
			this.lblCEvaluationMethod_P_D.VariableName = "";
			this.lblCEvaluationMethod_P_D.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEvaluationMethod_P_W
			// 
			this.lblCEvaluationMethod_P_W.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_P_W.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_P_W.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_P_W.Location = new System.Drawing.Point(4, 4);
			this.lblCEvaluationMethod_P_W.Name = "lblCEvaluationMethod_P_W";
			this.lblCEvaluationMethod_P_W.Size = new System.Drawing.Size(116, 20);
			this.lblCEvaluationMethod_P_W.Supplement = "";
			this.lblCEvaluationMethod_P_W.TabIndex = 38;
			this.lblCEvaluationMethod_P_W.Text = "#EvaluationMethod_P_G#";
			this.lblCEvaluationMethod_P_W.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_P_W.UseValidity = true;
			this.lblCEvaluationMethod_P_W.VariableName = "";
			this.lblCEvaluationMethod_P_W.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// panelEvalutionMethod1
			// 
			this.panelEvalutionMethod1.Controls.Add(this.cmbEvaluationMethod_M);
			this.panelEvalutionMethod1.Controls.Add(this.lblCEvaluationMethod_M);
			this.panelEvalutionMethod1.Location = new System.Drawing.Point(320, 36);
			this.panelEvalutionMethod1.Name = "panelEvalutionMethod1";
			this.panelEvalutionMethod1.Size = new System.Drawing.Size(224, 76);
			this.panelEvalutionMethod1.TabIndex = 6;
			// 
			// cmbEvaluationMethod_M
			// 
			this.cmbEvaluationMethod_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEvaluationMethod_M.ItemVariable = "";
			this.cmbEvaluationMethod_M.Location = new System.Drawing.Point(124, 8);
			this.cmbEvaluationMethod_M.Name = "cmbEvaluationMethod_M";
			this.cmbEvaluationMethod_M.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbEvaluationMethod_M.Scope = "GLOBAL";
            this.cmbEvaluationMethod_M.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbEvaluationMethod_M.Size = new System.Drawing.Size(96, 21);
			this.cmbEvaluationMethod_M.TabIndex = 7;
			// 
			// lblCEvaluationMethod_M
			// 
			this.lblCEvaluationMethod_M.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_M.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_M.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_M.Location = new System.Drawing.Point(4, 8);
			this.lblCEvaluationMethod_M.Name = "lblCEvaluationMethod_M";
			this.lblCEvaluationMethod_M.Size = new System.Drawing.Size(116, 28);
			this.lblCEvaluationMethod_M.Supplement = "";
			this.lblCEvaluationMethod_M.TabIndex = 33;
			this.lblCEvaluationMethod_M.Text = "#EvaluationMethod_M_M#";
			this.lblCEvaluationMethod_M.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_M.UseValidity = true;
			this.lblCEvaluationMethod_M.VariableName = "";
			this.lblCEvaluationMethod_M.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// panelEvalutionMethod0
			// 
			this.panelEvalutionMethod0.Location = new System.Drawing.Point(320, 36);
			this.panelEvalutionMethod0.Name = "panelEvalutionMethod0";
			this.panelEvalutionMethod0.Size = new System.Drawing.Size(224, 76);
			this.panelEvalutionMethod0.TabIndex = 1;
			// 
			// panelEvalutionMethod3
			// 
			this.panelEvalutionMethod3.Controls.Add(this.cmbEvaluationMethod_A_S);
			this.panelEvalutionMethod3.Controls.Add(this.cmbEvaluationMethod_A_A);
			this.panelEvalutionMethod3.Controls.Add(this.lblCEvaluationMethod_A_S);
			this.panelEvalutionMethod3.Controls.Add(this.lblCEvaluationMethod_A_A);
			this.panelEvalutionMethod3.Location = new System.Drawing.Point(320, 36);
			this.panelEvalutionMethod3.Name = "panelEvalutionMethod3";
			this.panelEvalutionMethod3.Size = new System.Drawing.Size(224, 76);
			this.panelEvalutionMethod3.TabIndex = 8;
			// 
			// cmbEvaluationMethod_A_S
			// 
			this.cmbEvaluationMethod_A_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEvaluationMethod_A_S.ItemVariable = "";
			this.cmbEvaluationMethod_A_S.Location = new System.Drawing.Point(124, 28);
			this.cmbEvaluationMethod_A_S.Name = "cmbEvaluationMethod_A_S";
			this.cmbEvaluationMethod_A_S.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbEvaluationMethod_A_S.Scope = "GLOBAL";
            this.cmbEvaluationMethod_A_S.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbEvaluationMethod_A_S.Size = new System.Drawing.Size(96, 21);
			this.cmbEvaluationMethod_A_S.TabIndex = 10;
			// 
			// cmbEvaluationMethod_A_A
			// 
			this.cmbEvaluationMethod_A_A.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEvaluationMethod_A_A.ItemVariable = "";
			this.cmbEvaluationMethod_A_A.Location = new System.Drawing.Point(124, 4);
			this.cmbEvaluationMethod_A_A.Name = "cmbEvaluationMethod_A_A";
			this.cmbEvaluationMethod_A_A.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbEvaluationMethod_A_A.Scope = "GLOBAL";
            this.cmbEvaluationMethod_A_A.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
            this.cmbEvaluationMethod_A_A.Size = new System.Drawing.Size(96, 21);
			this.cmbEvaluationMethod_A_A.TabIndex = 9;
			// 
			// lblCEvaluationMethod_A_S
			// 
			this.lblCEvaluationMethod_A_S.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_A_S.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_A_S.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_A_S.Location = new System.Drawing.Point(4, 28);
			this.lblCEvaluationMethod_A_S.Name = "lblCEvaluationMethod_A_S";
			this.lblCEvaluationMethod_A_S.Size = new System.Drawing.Size(116, 20);
			this.lblCEvaluationMethod_A_S.Supplement = "";
			this.lblCEvaluationMethod_A_S.TabIndex = 34;
			this.lblCEvaluationMethod_A_S.Text = "#EvaluationMethod_A_S#";
			this.lblCEvaluationMethod_A_S.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_A_S.UseValidity = true;
			this.lblCEvaluationMethod_A_S.VariableName = "";
			this.lblCEvaluationMethod_A_S.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCEvaluationMethod_A_A
			// 
			this.lblCEvaluationMethod_A_A.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCEvaluationMethod_A_A.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCEvaluationMethod_A_A.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCEvaluationMethod_A_A.Location = new System.Drawing.Point(4, 4);
			this.lblCEvaluationMethod_A_A.Name = "lblCEvaluationMethod_A_A";
			this.lblCEvaluationMethod_A_A.Size = new System.Drawing.Size(116, 20);
			this.lblCEvaluationMethod_A_A.Supplement = "";
			this.lblCEvaluationMethod_A_A.TabIndex = 33;
			this.lblCEvaluationMethod_A_A.Text = "#EvaluationMethod_A_A#";
			this.lblCEvaluationMethod_A_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCEvaluationMethod_A_A.UseValidity = true;
			this.lblCEvaluationMethod_A_A.VariableName = "";
			this.lblCEvaluationMethod_A_A.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayEvaluation
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panelEvalutionMethod1);
			this.Controls.Add(this.panelEvalutionMethod2);
			this.Controls.Add(this.cmbNoEchoMode);
			this.Controls.Add(this.lblHeadlineNoEchoBehavior);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblCNoEchoOffDelayUnit);
			this.Controls.Add(this.lblCNoEchoOnDelayUnit);
			this.Controls.Add(this.txtNoEchoOffDelay);
			this.Controls.Add(this.txtNoEchoOnDelay);
			this.Controls.Add(this.lblCNoEchoOffDelay);
			this.Controls.Add(this.lblCNoEchoOnDelay);
			this.Controls.Add(this.lblCNoEchoMode);
			this.Controls.Add(this.cmbEvaluationMethod);
			this.Controls.Add(this.lblCEvaluationMethod);
			this.Controls.Add(this.lblHeadlineEvaluation);
			this.Controls.Add(this.panelEvalutionMethod0);
			this.Controls.Add(this.panelEvalutionMethod3);
			this.Name = "ctrlDisplayEvaluation";
			this.Size = new System.Drawing.Size(564, 252);
			this.panelEvalutionMethod2.ResumeLayout(false);
			this.panelEvalutionMethod1.ResumeLayout(false);
			this.panelEvalutionMethod3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each case sets all four panels, so exactly one is visible afterwards and no earlier
		/// panel stays showing.
		/// </summary>
		private void cmbEvaluationMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch ( cmbEvaluationMethod.SelectedIndex )
			{
				// Index 1 shows panelEvalutionMethod1, which holds the single M combo.
				case 1:
					panelEvalutionMethod0.Visible = false;
					panelEvalutionMethod1.Visible = true;
					panelEvalutionMethod2.Visible = false;
					panelEvalutionMethod3.Visible = false;
					break;
				// Index 2 shows panelEvalutionMethod2, which holds the W, D and C text boxes with
				// their labels and units.
				case 2:
					panelEvalutionMethod0.Visible = false;
					panelEvalutionMethod1.Visible = false;
					panelEvalutionMethod2.Visible = true;
					panelEvalutionMethod3.Visible = false;
					break;
				case 3:
					panelEvalutionMethod0.Visible = false;
					panelEvalutionMethod1.Visible = false;
					panelEvalutionMethod2.Visible = false;
					panelEvalutionMethod3.Visible = true;
					break;
				// Index 0 and -1 (no selection) both land here and show the empty panel0, so no
				// sub-parameters are offered.
				default:
					panelEvalutionMethod0.Visible = true;
					panelEvalutionMethod1.Visible = false;
					panelEvalutionMethod2.Visible = false;
					panelEvalutionMethod3.Visible = false;
					break;
			}
		}

		private void cmbNoEchoMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			// Any index above zero unlocks both delay boxes. For example, index 1 gives ReadWrite,
			// while index 0 or -1 (no selection) gives ReadOnly, matching the constructor's start
			// state.
			LanmeVik.enumHandling HandlingMode = ( cmbNoEchoMode.SelectedIndex ) > 0 ? LanmeVik.enumHandling.ReadWrite : LanmeVik.enumHandling.ReadOnly;
			txtNoEchoOffDelay.Handling				= HandlingMode;
			txtNoEchoOnDelay.Handling				= HandlingMode;
		}
	}
}
