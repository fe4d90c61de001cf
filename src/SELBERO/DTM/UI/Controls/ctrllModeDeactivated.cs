using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.UI.Controls
{
  /// -----------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Implementing control for ModeDeactivated setting.
  /// </summary>
  /// -----------------------------------------------------------------------------------------------------------
  [ComVisible(false)]
  public class ctrllModeDeactivated : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.PictureBox picData1;
    private System.Windows.Forms.PictureBox picData0;
    private System.ComponentModel.Container components = null;
    bool m_Inverted = false;
    bool m_SwitchNegativ = false;

    /// <summary>
    /// Until Inverted or SwitchNegativ is set, the picture shown follows the z-order left by
    /// InitializeComponent.
    /// </summary>
    public ctrllModeDeactivated()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component-Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources =
        new System.Resources.ResourceManager(typeof(ctrllModeDeactivated));

      this.picData1 = new System.Windows.Forms.PictureBox();
      this.picData0 = new System.Windows.Forms.PictureBox();
      this.SuspendLayout();
      // 
      // picData1
      // 
      this.picData1.BackColor = System.Drawing.Color.Transparent;
      this.picData1.Image = ((System.Drawing.Image)(resources.GetObject("picData1.Image")));
      this.picData1.Location = new System.Drawing.Point(0, 0);
      this.picData1.Name = "picData1";
      this.picData1.Size = new System.Drawing.Size(300, 90);
      this.picData1.TabIndex = 1;
      this.picData1.TabStop = false;
      // 
      // picData0
      // 
      this.picData0.BackColor = System.Drawing.Color.Transparent;
      this.picData0.Image = ((System.Drawing.Image)(resources.GetObject("picData0.Image")));
      this.picData0.Location = new System.Drawing.Point(0, 0);
      this.picData0.Name = "picData0";
      this.picData0.Size = new System.Drawing.Size(300, 90);
      this.picData0.TabIndex = 2;
      this.picData0.TabStop = false;
      // 
      // ctrllModeDeactivated
      // 
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.picData0);
      this.Controls.Add(this.picData1);
      this.Name = "ctrllModeDeactivated";
      this.Size = new System.Drawing.Size(300, 90);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Brings the picture matching the current flags to the front.
    /// </summary>
    private void UpdatePicture()
    {
      bool bInverted = m_Inverted;

      // The effective flag is Inverted XOR SwitchNegativ. For example, true/true shows picData0
      // and true/false shows picData1.
      if (m_SwitchNegativ)
        bInverted = !bInverted;

      // Both picture boxes sit at (0,0) with the same 300x90 size, so only the one brought to the
      // front is visible. The other is hidden behind it rather than removed.
      if (bInverted)
        picData1.BringToFront();
      else
        picData0.BringToFront();
    }

    #region Properties

    #region public
    /// <summary>
    /// Gets/Sets the Inverted Flag for the picture.
    /// </summary>
    public bool Inverted
    {
      get { return m_Inverted; }
      set
      {
        m_Inverted = value;
        // This redraws on every set, even when the value is unchanged.
        UpdatePicture();
      }
    }

    /// <summary>
    /// Gets/Sets the SwitchNegativ Flag for the picture. This value is false by defaul, just set it
    /// to true from outside if you need it.
    /// </summary>
    public bool SwitchNegativ
    {
      get { return m_SwitchNegativ; }
      set
      {
        m_SwitchNegativ = value;
        UpdatePicture();
      }
    }
    #endregion

    #endregion //Properties
  }
}
