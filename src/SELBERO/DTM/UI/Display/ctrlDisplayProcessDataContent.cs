/*
 * Builds a display panel with a bold heading label and a labelled drop-down list, binding each to
 * a device variable by name; list changes are routed to OnVarChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;
using LanmeVik;
using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Display
{
  [ComVisible(false)]
  public class ctrlDisplayProcessDataContent : ctrlBaseDisplayControl
  {
    #region Declaration
    private System.ComponentModel.Container components = null;
    private BaseComboBox cmbAnalogData;
    private BaseLabel lblAnalogData;
    private BaseLabel lblMenu;
    #endregion

    #region Constructor
    public ctrlDisplayProcessDataContent()
      : base(VAR.MenuProcessDataContent.ToString(), false)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Bindings are set after InitializeComponent, because the designer code sets each
      // VariableName to an empty string and would otherwise overwrite them.
      lblMenu.VariableName = VAR.MenuProcessDataContent.ToString();
      lblAnalogData.VariableName = VAR.VarAnalogData.ToString();
      cmbAnalogData.VariableName = VAR.VarAnalogData.ToString();
      cmbAnalogData.ShowEnumItems = enumSDKShowEnumItems.AllItems;
      // Each change made in the list is passed to OnVarChanged.
      cmbAnalogData.OnChanged += new DelegateOnChanged(OnVarChanged);
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    
    {
      // Owned components are released only on an explicit dispose, while the base class is
      // disposed in both cases.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion		
		
    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblMenu = new BaseLabel();
      this.cmbAnalogData = new BaseComboBox();
      this.lblAnalogData = new BaseLabel();
      this.SuspendLayout();
      // 
      // lblMenu
      // 
      this.lblMenu.AccessType = enumSDKAccessType.SDKAT_READ;
      this.lblMenu.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
      this.lblMenu.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
      this.lblMenu.LabelUsage = enumSDKLabelUsage.Text;
      this.lblMenu.Location = new System.Drawing.Point(8, 8);
      this.lblMenu.Name = "lblMenu";
      this.lblMenu.Size = new System.Drawing.Size(296, 23);
      this.lblMenu.Supplement = "";
      this.lblMenu.TabIndex = 6;
      this.lblMenu.Text = "#MenuService#";
      this.lblMenu.UseValidity = true;
      this.lblMenu.VariableName = "";
      this.lblMenu.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
      // 
      // cmbAnalogData
      // 
      this.cmbAnalogData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAnalogData.ItemVariable = "";
      this.cmbAnalogData.Location = new System.Drawing.Point(176, 40);
      this.cmbAnalogData.Name = "cmbAnalogData";
      this.cmbAnalogData.ReadOnlyBackColor = System.Drawing.Color.Empty;
      this.cmbAnalogData.Scope = "GLOBAL";
      this.cmbAnalogData.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
      this.cmbAnalogData.Size = new System.Drawing.Size(196, 21);
      this.cmbAnalogData.TabIndex = 158;
      // 
      // lblAnalogData
      // 
      this.lblAnalogData.AccessType = enumSDKAccessType.SDKAT_READ;
      this.lblAnalogData.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
      this.lblAnalogData.LabelUsage = enumSDKLabelUsage.Text;
      this.lblAnalogData.Location = new System.Drawing.Point(20, 40);
      this.lblAnalogData.Name = "lblAnalogData";
      this.lblAnalogData.Size = new System.Drawing.Size(152, 20);
      this.lblAnalogData.Supplement = "";
      this.lblAnalogData.TabIndex = 159;
      this.lblAnalogData.Text = "#AnalogData#";
      this.lblAnalogData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblAnalogData.UseValidity = true;
      this.lblAnalogData.VariableName = "";
      this.lblAnalogData.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
      // 
      // ctrlDisplayProcessDataContent
      // 
      this.AutoScroll = true;
      this.Controls.Add(this.cmbAnalogData);
      this.Controls.Add(this.lblAnalogData);
      this.Controls.Add(this.lblMenu);
      this.Name = "ctrlDisplayProcessDataContent";
      this.Size = new System.Drawing.Size(522, 286);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
