/*
 * Shows the service menu page: labels, a locator-indication combo box, a factory-settings button,
 * local-controls mode and button-state readouts and a sensor panel, most of them bound to SDK
 * variables by name. The constructor builds the layout and then assigns the variable names. The
 * host later calls InitializeControl, which registers one observer on the access-control variable
 * with the component manager. Updates from that observer arrive through OnUpdate, are moved onto
 * the UI thread, and DoOnUpdate decides which of two stacked buttons in the local-controls row is
 * on top.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using CWGenericSDKModule;
using SDKTYPELIBLib;

using LanmeVik;
using LanmeVik.GenericControl;
using LanmeVik.Container;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// Display control for the service menu.
	/// </summary>
	[ComVisible(false)]
	public class ctrlDisplayService : ctrlBaseDisplayControl, IBaseVariableManager, IXPObserverCallback
	{
		private System.ComponentModel.Container components = null;
		private LanmeVik.GenericControl.BaseLabel lblMenuService;
		private LanmeVik.GenericControl.BaseComboBox cmbLocatorIndication;
		private LanmeVik.GenericControl.BaseLabel lblCLocatorIndication;
		private LanmeVik.GenericControl.BaseButton btFactorySettings;
		private LanmeVik.GenericControl.BaseLabel lblLocalControls;
		private LanmeVik.GenericControl.BaseLabel lblLocalControlsMode;
		private LanmeVik.GenericControl.BaseLabel txtLocalControlsMode;
		private LanmeVik.GenericControl.BaseLabel lblLocalControlsOverride;
		private LanmeVik.GenericControl.BaseButton btLocalControlsOverride;
		private LanmeVik.GenericControl.BaseLabel lblButton1State;
		private LanmeVik.GenericControl.BaseLabel txtButton2State;
		private LanmeVik.GenericControl.BaseLabel txtButton1State;
		private LanmeVik.GenericControl.BaseLabel lblButton2State;
		private SELBERO.DTM.UI.Controls.ctrlSensor ctrlSensor;
		private LanmeVik.GenericControl.BaseButton btLocalControlsDisable;
		private LanmeVik.GenericControl.BaseLabel lblCFactorySettings;
		
		/// <summary>
		/// Both managers stay null until InitializeControl runs.
		/// </summary>
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private LanmeVik.IBaseDisplayManager m_DisplayManager = null;

		/// <summary>
		/// The observer id from GetNextId, handed to the component manager when the observer is
		/// registered.
		/// </summary>
		private int m_SDKVariableId;
        

		/// <summary>
		/// Variable names are assigned after InitializeComponent because the designer code sets
		/// every VariableName to an empty string, which would overwrite any earlier assignment.
		/// </summary>
		public ctrlDisplayService() : base(VAR.MenuService.ToString(), false)
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			// set the variable names. 
			this.lblMenuService.VariableName = VAR.MenuService.ToString();
			// A caption label and its value control share one variable name, for example
			// lblCLocatorIndication and cmbLocatorIndication both use VarLocatorIndication.
			this.lblCLocatorIndication.VariableName = VAR.VarLocatorIndication.ToString();
			this.cmbLocatorIndication.VariableName = VAR.VarLocatorIndication.ToString();
			this.cmbLocatorIndication.WriteValueMode = enumWriteValueMode.ExplicitTrigger;
			this.cmbLocatorIndication.ShowEnumItems = enumSDKShowEnumItems.AllItems;

			this.lblCFactorySettings.VariableName = VAR.LabelFactorySettings.ToString();
			this.btFactorySettings.VariableName = VAR.ButtonFactorySettings.ToString();

			this.lblLocalControls.VariableName = VAR.LabelLocalControls.ToString();
			this.lblLocalControlsMode.VariableName = VAR.VarLocalControlsModeService.ToString();
			this.txtLocalControlsMode.VariableName = VAR.VarLocalControlsModeService.ToString();
			this.lblLocalControlsOverride.VariableName = VAR.LabelLocalControlsOverride.ToString();
			this.btLocalControlsOverride.VariableName = VAR.ButtonLocalControlsOverride.ToString();
			this.btLocalControlsDisable.VariableName = VAR.ButtonLocalControlsDisable.ToString();
			this.lblButton1State.VariableName = VAR.VarButton1State.ToString(); 
			this.txtButton1State.VariableName = VAR.VarButton1State.ToString();
			this.lblButton2State.VariableName = VAR.VarButton2State.ToString(); 
			this.txtButton2State.VariableName = VAR.VarButton2State.ToString();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			// base.Dispose runs whether or not disposing is true.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for the Windows.Forms Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMenuService = new LanmeVik.GenericControl.BaseLabel();
			this.cmbLocatorIndication = new LanmeVik.GenericControl.BaseComboBox();
			this.lblCLocatorIndication = new LanmeVik.GenericControl.BaseLabel();
			this.btFactorySettings = new LanmeVik.GenericControl.BaseButton();
			this.lblCFactorySettings = new LanmeVik.GenericControl.BaseLabel();
			this.lblLocalControls = new LanmeVik.GenericControl.BaseLabel();
			this.lblLocalControlsMode = new LanmeVik.GenericControl.BaseLabel();
			this.txtButton2State = new LanmeVik.GenericControl.BaseLabel();
			this.txtButton1State = new LanmeVik.GenericControl.BaseLabel();
			this.lblButton2State = new LanmeVik.GenericControl.BaseLabel();
			this.lblButton1State = new LanmeVik.GenericControl.BaseLabel();
			this.txtLocalControlsMode = new LanmeVik.GenericControl.BaseLabel();
			this.lblLocalControlsOverride = new LanmeVik.GenericControl.BaseLabel();
			this.btLocalControlsOverride = new LanmeVik.GenericControl.BaseButton();
			this.ctrlSensor = new SELBERO.DTM.UI.Controls.ctrlSensor();
			this.btLocalControlsDisable = new LanmeVik.GenericControl.BaseButton();
			this.SuspendLayout();
			// 
			// lblMenuService
			// 
			this.lblMenuService.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblMenuService.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMenuService.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblMenuService.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblMenuService.Location = new System.Drawing.Point(8, 8);
			this.lblMenuService.Name = "lblMenuService";
			this.lblMenuService.Size = new System.Drawing.Size(296, 23);
			this.lblMenuService.Supplement = "";
			this.lblMenuService.TabIndex = 6;
			this.lblMenuService.Text = "#MenuService#";
			this.lblMenuService.UseValidity = true;
			this.lblMenuService.VariableName = "";
			this.lblMenuService.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// cmbLocatorIndication
			// 
			this.cmbLocatorIndication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLocatorIndication.ItemVariable = "";
			this.cmbLocatorIndication.Location = new System.Drawing.Point(176, 48);
			this.cmbLocatorIndication.Name = "cmbLocatorIndication";
			this.cmbLocatorIndication.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbLocatorIndication.Scope = "GLOBAL";
			this.cmbLocatorIndication.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbLocatorIndication.Size = new System.Drawing.Size(132, 21);
			this.cmbLocatorIndication.TabIndex = 156;
			// 
			// lblCLocatorIndication
			// 
			this.lblCLocatorIndication.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCLocatorIndication.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCLocatorIndication.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCLocatorIndication.Location = new System.Drawing.Point(20, 48);
			this.lblCLocatorIndication.Name = "lblCLocatorIndication";
			this.lblCLocatorIndication.Size = new System.Drawing.Size(152, 20);
			this.lblCLocatorIndication.Supplement = "";
			this.lblCLocatorIndication.TabIndex = 157;
			this.lblCLocatorIndication.Text = "#LocatorIndication#";
			this.lblCLocatorIndication.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCLocatorIndication.UseValidity = true;
			this.lblCLocatorIndication.VariableName = "";
			this.lblCLocatorIndication.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// btFactorySettings
			// 
			this.btFactorySettings.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btFactorySettings.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btFactorySettings.Location = new System.Drawing.Point(176, 88);
			this.btFactorySettings.Name = "btFactorySettings";
			this.btFactorySettings.Size = new System.Drawing.Size(132, 22);
			this.btFactorySettings.TabIndex = 159;
			this.btFactorySettings.Text = "#FactorySettings#";
			this.btFactorySettings.UseValidity = true;
			this.btFactorySettings.UseValueColor = false;
			this.btFactorySettings.ValueColor = System.Drawing.SystemColors.Control;
			this.btFactorySettings.VariableName = "";
			// 
			// lblCFactorySettings
			// 
			this.lblCFactorySettings.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCFactorySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCFactorySettings.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCFactorySettings.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCFactorySettings.Location = new System.Drawing.Point(20, 88);
			this.lblCFactorySettings.Name = "lblCFactorySettings";
			this.lblCFactorySettings.Size = new System.Drawing.Size(152, 20);
			this.lblCFactorySettings.Supplement = "";
			this.lblCFactorySettings.TabIndex = 158;
			this.lblCFactorySettings.Text = "#FactorySettings#";
			this.lblCFactorySettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCFactorySettings.UseValidity = true;
			this.lblCFactorySettings.VariableName = "";
			this.lblCFactorySettings.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// lblLocalControls
			// 
			this.lblLocalControls.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLocalControls.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocalControls.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLocalControls.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLocalControls.Location = new System.Drawing.Point(8, 124);
			this.lblLocalControls.Name = "lblLocalControls";
			this.lblLocalControls.Size = new System.Drawing.Size(400, 24);
			this.lblLocalControls.Supplement = "";
			this.lblLocalControls.TabIndex = 162;
			this.lblLocalControls.Text = "#LocalControls#";
			this.lblLocalControls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLocalControls.UseValidity = true;
			this.lblLocalControls.VariableName = "";
			this.lblLocalControls.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// lblLocalControlsMode
			// 
			this.lblLocalControlsMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLocalControlsMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLocalControlsMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLocalControlsMode.Location = new System.Drawing.Point(8, 152);
			this.lblLocalControlsMode.Name = "lblLocalControlsMode";
			this.lblLocalControlsMode.Size = new System.Drawing.Size(164, 20);
			this.lblLocalControlsMode.Supplement = "";
			this.lblLocalControlsMode.TabIndex = 161;
			this.lblLocalControlsMode.Text = "#LocalControlsMode#";
			this.lblLocalControlsMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLocalControlsMode.UseValidity = true;
			this.lblLocalControlsMode.VariableName = "";
			this.lblLocalControlsMode.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// txtButton2State
			// 
			this.txtButton2State.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtButton2State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtButton2State.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtButton2State.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtButton2State.Location = new System.Drawing.Point(176, 248);
			this.txtButton2State.Name = "txtButton2State";
			this.txtButton2State.Size = new System.Drawing.Size(132, 20);
			this.txtButton2State.Supplement = "";
			this.txtButton2State.TabIndex = 166;
			this.txtButton2State.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtButton2State.UseValidity = true;
			this.txtButton2State.VariableName = "";
			this.txtButton2State.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// txtButton1State
			// 
			this.txtButton1State.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtButton1State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtButton1State.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtButton1State.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtButton1State.Location = new System.Drawing.Point(176, 224);
			this.txtButton1State.Name = "txtButton1State";
			this.txtButton1State.Size = new System.Drawing.Size(132, 20);
			this.txtButton1State.Supplement = "";
			this.txtButton1State.TabIndex = 164;
			this.txtButton1State.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtButton1State.UseValidity = true;
			this.txtButton1State.VariableName = "";
			this.txtButton1State.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// lblButton2State
			// 
			this.lblButton2State.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblButton2State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblButton2State.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblButton2State.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblButton2State.Location = new System.Drawing.Point(8, 248);
			this.lblButton2State.Name = "lblButton2State";
			this.lblButton2State.Size = new System.Drawing.Size(164, 20);
			this.lblButton2State.Supplement = "";
			this.lblButton2State.TabIndex = 165;
			this.lblButton2State.Text = "#Button2State#";
			this.lblButton2State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblButton2State.UseValidity = true;
			this.lblButton2State.VariableName = "";
			this.lblButton2State.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// lblButton1State
			// 
			this.lblButton1State.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblButton1State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblButton1State.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblButton1State.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblButton1State.Location = new System.Drawing.Point(8, 224);
			this.lblButton1State.Name = "lblButton1State";
			this.lblButton1State.Size = new System.Drawing.Size(164, 20);
			this.lblButton1State.Supplement = "";
			this.lblButton1State.TabIndex = 163;
			this.lblButton1State.Text = "#Button1State#";
			this.lblButton1State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblButton1State.UseValidity = true;
			this.lblButton1State.VariableName = "";
			this.lblButton1State.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// txtLocalControlsMode
			// 
			this.txtLocalControlsMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.txtLocalControlsMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtLocalControlsMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.ValueEnum;
			this.txtLocalControlsMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.txtLocalControlsMode.Location = new System.Drawing.Point(176, 152);
			this.txtLocalControlsMode.Name = "txtLocalControlsMode";
			this.txtLocalControlsMode.Size = new System.Drawing.Size(224, 20);
			this.txtLocalControlsMode.Supplement = "";
			this.txtLocalControlsMode.TabIndex = 167;
			this.txtLocalControlsMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtLocalControlsMode.UseValidity = true;
			this.txtLocalControlsMode.VariableName = "";
			this.txtLocalControlsMode.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// lblLocalControlsOverride
			// 
			this.lblLocalControlsOverride.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLocalControlsOverride.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLocalControlsOverride.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLocalControlsOverride.Location = new System.Drawing.Point(8, 180);
			this.lblLocalControlsOverride.Name = "lblLocalControlsOverride";
			this.lblLocalControlsOverride.Size = new System.Drawing.Size(164, 20);
			this.lblLocalControlsOverride.Supplement = "";
			this.lblLocalControlsOverride.TabIndex = 168;
			this.lblLocalControlsOverride.Text = "#LocalControlsOverride#";
			this.lblLocalControlsOverride.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLocalControlsOverride.UseValidity = true;
			this.lblLocalControlsOverride.VariableName = "";
			this.lblLocalControlsOverride.WriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;
			// 
			// btLocalControlsOverride
			// 
			this.btLocalControlsOverride.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btLocalControlsOverride.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btLocalControlsOverride.Location = new System.Drawing.Point(176, 180);
			this.btLocalControlsOverride.Name = "btLocalControlsOverride";
			this.btLocalControlsOverride.Size = new System.Drawing.Size(132, 22);
			this.btLocalControlsOverride.TabIndex = 169;
			this.btLocalControlsOverride.Text = "#EnableTemporarily#";
			this.btLocalControlsOverride.UseValidity = true;
			this.btLocalControlsOverride.UseValueColor = false;
			this.btLocalControlsOverride.ValueColor = System.Drawing.SystemColors.Control;
			this.btLocalControlsOverride.VariableName = "";
			// 
			// ctrlSensor
			// 
			this.ctrlSensor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(205)), ((System.Byte)(227)));
			this.ctrlSensor.Location = new System.Drawing.Point(316, 180);
			this.ctrlSensor.Name = "ctrlSensor";
			this.ctrlSensor.Size = new System.Drawing.Size(220, 156);
			this.ctrlSensor.TabIndex = 170;
			// 
			// btLocalControlsDisable
			// 
			this.btLocalControlsDisable.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btLocalControlsDisable.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.btLocalControlsDisable.Location = new System.Drawing.Point(176, 180);
			this.btLocalControlsDisable.Name = "btLocalControlsDisable";
			this.btLocalControlsDisable.Size = new System.Drawing.Size(132, 22);
			this.btLocalControlsDisable.TabIndex = 171;
			this.btLocalControlsDisable.Text = "#Disable#";
			this.btLocalControlsDisable.UseValidity = true;
			this.btLocalControlsDisable.UseValueColor = false;
			this.btLocalControlsDisable.ValueColor = System.Drawing.SystemColors.Control;
			this.btLocalControlsDisable.VariableName = "";
			// 
			// ctrlDisplayService
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.ctrlSensor);
			this.Controls.Add(this.btLocalControlsOverride);
			this.Controls.Add(this.lblLocalControlsOverride);
			this.Controls.Add(this.txtLocalControlsMode);
			this.Controls.Add(this.txtButton2State);
			this.Controls.Add(this.txtButton1State);
			this.Controls.Add(this.lblButton2State);
			this.Controls.Add(this.lblButton1State);
			this.Controls.Add(this.lblLocalControls);
			this.Controls.Add(this.lblLocalControlsMode);
			this.Controls.Add(this.btFactorySettings);
			this.Controls.Add(this.lblCFactorySettings);
			this.Controls.Add(this.cmbLocatorIndication);
			this.Controls.Add(this.lblCLocatorIndication);
			this.Controls.Add(this.lblMenuService);
			this.Controls.Add(this.btLocalControlsDisable);
			this.Name = "ctrlDisplayService";
			this.Size = new System.Drawing.Size(546, 350);
			this.ResumeLayout(false);

		}

		#endregion

		#region IBaseVariableManager Members

		/// <summary>
		/// Must run before any observer update can arrive, because it stores the component manager
		/// and registers the observer.
		/// </summary>
		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, LanmeVik.IBaseDisplayManager displaymanager, LanmeVik.IBaseVariableWriter variablewriter)
		{
			// Save informations.
			m_ComponentManager = componentmanager;
			m_DisplayManager = displaymanager;

			// Add global observers. 
			m_SDKVariableId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();

			// Only the value attribute of the access-control variable is observed, which is why
			// DoOnUpdate handles only SDK_DDO_VALUE. The fresh id keeps this observer distinct from
			// others.
			m_ComponentManager.AddComponent(VAR.VarAccessControl.ToString(), new CWSingleObserver(enumSDKAccessType.SDKAT_READ, VAR.VarAccessControl.ToString(), this, m_SDKVariableId, enumSDKStdAttributeObserver.SDK_DDO_VALUE));
		}


		#endregion

		#region IXPObserverCallback Members

		/// <summary>
		/// Matches DoOnUpdate's signature so BeginInvoke can call it on the UI thread.
		/// </summary>
		delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

		/// <summary>
		/// Updates can come from a thread other than the control's own thread.
		/// </summary>
		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// A disposed control is skipped, so no marshal call is made on it.
			if(this.IsDisposed == false)
			{
				// BeginInvoke queues DoOnUpdate without waiting. The update may therefore be
				// applied after OnUpdate has returned.
				if(this.InvokeRequired)
					this.BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[] {iVariable, enObserver, newValue});
				else
					DoOnUpdate(iVariable, enObserver, newValue);
			}
		}

		/// <summary>
		/// iVariable is not read. Only the value observer case changes the screen, and any other
		/// attribute falls through the switch with no effect.
		/// </summary>
		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch(enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
					// btLocalControlsDisable and btLocalControlsOverride sit at the same location
					// and size, so bringing one to the front hides the other. A value whose string
					// is "1" shows the disable button. Any other value, such as 0, shows the
					// override button.
					if(newValue.ToString() == "1")
						btLocalControlsDisable.BringToFront();
					else
						btLocalControlsOverride.BringToFront();
					break;
			}
		}
		#endregion
	}
}
