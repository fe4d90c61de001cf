/*
 * A composite row that shows one SDK variable as a caption, a state indicator and a value, built
 * from two BaseLabel children and a BaseStateInfo. VariableName and AccessType are passed on to
 * all three children, which do the observing themselves, while Text and LabelUsage each go to a
 * single child. OnResize lays the children out left to right as caption, indicator, value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;

namespace LanmeVik.GenericControl;

[ComVisible(false)]
public class BaseParameterControl : BaseControl, IBaseVariable
{
    private BaseLabel lblVarValue;

    private BaseLabel lblVarLabel;

    private BaseStateInfo stateInfo;

    private System.ComponentModel.Container components = null;

    private string m_SDKVariable = "";

    private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.SDKAT_READ;

    private enumSDKAccessType m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ;

    private EnumBaseLabelType m_SDKLabelType = EnumBaseLabelType.Label;

    private bool m_UseValidity = true;

    public EnumBaseLabelType LabelType
    {
        get
        {
            return m_SDKLabelType;
        }
        set
        {
            m_SDKLabelType = value;
        }
    }

    /// <summary>
    /// Text reads and writes the caption label's text rather than this control's own.
    /// </summary>
    public override string Text
    {
        get
        {
            return lblVarLabel.Text;
        }
        set
        {
            lblVarLabel.Text = value;
        }
    }

    /// <summary>
    /// These lines run after InitializeComponent and so override its settings: the caption gets ":"
    /// appended, and the value label becomes a Value type, so it observes the variable's value
    /// instead of its caption.
    /// </summary>
    public BaseParameterControl()
    {
        InitializeComponent();
        lblVarLabel.LabelType = EnumBaseLabelType.Label;
        lblVarLabel.Supplement = ":";
        lblVarValue.LabelType = EnumBaseLabelType.Value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        lblVarLabel = new BaseLabel();
        lblVarValue = new BaseLabel();
        stateInfo = new BaseStateInfo();
        SuspendLayout();
        lblVarLabel.AccessType = enumSDKAccessType.SDKAT_READ;
        lblVarLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        lblVarLabel.LabelType = EnumBaseLabelType.Label;
        lblVarLabel.LabelUsage = enumSDKLabelUsage.Text;
        lblVarLabel.Location = new Point(8, 0);
        lblVarLabel.Name = "lblVarLabel";
        lblVarLabel.Size = new Size(192, 24);
        lblVarLabel.Supplement = "";
        lblVarLabel.TabIndex = 0;
        lblVarLabel.Text = "TEST";
        lblVarLabel.TextAlign = ContentAlignment.MiddleRight;
        lblVarLabel.UseValidity = true;
        lblVarLabel.VariableName = "";
        lblVarValue.AccessType = enumSDKAccessType.SDKAT_READ;
        lblVarValue.LabelType = EnumBaseLabelType.Label;
        lblVarValue.LabelUsage = enumSDKLabelUsage.Text;
        lblVarValue.Location = new Point(260, 0);
        lblVarValue.Name = "lblVarValue";
        lblVarValue.Size = new Size(136, 24);
        lblVarValue.Supplement = "";
        lblVarValue.TabIndex = 1;
        lblVarValue.TextAlign = ContentAlignment.MiddleLeft;
        lblVarValue.UseValidity = true;
        lblVarValue.VariableName = "";
        stateInfo.AccessType = enumSDKAccessType.SDKAT_READ;
        stateInfo.LabelUsage = enumSDKLabelUsage.Text;
        stateInfo.Location = new Point(216, 0);
        stateInfo.Name = "stateInfo";
        stateInfo.Size = new Size(24, 24);
        stateInfo.TabIndex = 2;
        stateInfo.UseValidity = true;
        stateInfo.VariableName = "";
        Controls.Add(stateInfo);
        Controls.Add(lblVarValue);
        Controls.Add(lblVarLabel);
        Name = "BaseParameterControl";
        Size = new Size(400, 24);
        ResumeLayout(false);
    }

    [DefaultValue(true)]
    bool IBaseVariable.UseHandling
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    [DefaultValue(enumHandling.ReadWrite)]
    enumHandling IBaseVariable.Handling
    {
        get
        {
            return enumHandling.ReadWrite;
        }
        set
        {
        }
    }

    event DelegateOnChanged IBaseVariable.OnChanged
    {
        add
        {
        }
        remove
        {
        }
    }

    public bool ValidateVariable()
    {
        return false;
    }

    /// <summary>
    /// Each BaseLabel creates its observers only in InitializeControl, from the name it holds at
    /// that moment, so the name has to be set before the children are initialized.
    /// </summary>
    public string VariableName
    {
        get
        {
            return m_SDKVariable;
        }
        set
        {
            m_SDKVariable = value;
            lblVarLabel.VariableName = value;
            lblVarValue.VariableName = value;
            stateInfo.VariableName = value;
        }
    }

    public enumSDKAccessType AccessType
    {
        get
        {
            return m_SDKAccessType;
        }
        // Also sets the children's access; on each BaseLabel this also replaces any access type
        // inherited from the container.
        set
        {
            m_SDKAccessType = value;
            m_UsedSDKAccessType = value;
            lblVarLabel.AccessType = value;
            lblVarValue.AccessType = value;
            stateInfo.AccessType = value;
        }
    }

    [DefaultValue(true)]
    public bool ShowToBeWrittenState
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    public enumSDKLabelUsage LabelUsage
    {
        get
        {
            return lblVarValue.LabelUsage;
        }
        set
        {
            lblVarValue.LabelUsage = value;
        }
    }

    [DefaultValue(enumWriteValueMode.UseContainerSetting)]
    public enumWriteValueMode WriteValueMode
    {
        get
        {
            return enumWriteValueMode.AutoWrite;
        }
        set
        {
        }
    }

    public bool WriteValue()
    {
        return true;
    }

    public bool UseValidity
    {
        get
        {
            return m_UseValidity;
        }
        set
        {
            m_UseValidity = value;
        }
    }

    public bool DiscardUnsavedChanges()
    {
        return false;
    }

    /// <summary>
    /// Returns the value label's current text.
    /// </summary>
    public bool GetValue(ref object value)
    {
        value = lblVarValue.Text;
        return true;
    }

    /// <summary>
    /// Writes the value label's Text directly rather than through BaseLabel.SetValue, so no enum
    /// translation or Supplement is applied, and the next observer update replaces it.
    /// </summary>
    public bool SetValue(object value)
    {
        lblVarValue.Text = value.ToString();
        return true;
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Skips layout while the children do not exist yet.
        if (stateInfo != null)
        {
            // Width left after the state indicator is split 3:7 between caption and value, e.g.
            // width 400 with a 24-pixel indicator gives tenth 37, caption 111 and value 259 wide.
            // Integer division can leave up to 9 pixels unused on the right.
            int tenth = (Width - stateInfo.Width) / 10;
            // Every child takes the full height of the row.
            stateInfo.Height = Height;
            lblVarLabel.Height = Height;
            lblVarValue.Height = Height;
            lblVarLabel.Left = 0;
            lblVarLabel.Width = 3 * tenth;
            lblVarValue.Width = 7 * tenth;
            // The indicator sits right after the caption, and the value starts right after the
            // indicator.
            stateInfo.Left = lblVarLabel.Width;
            lblVarValue.Left = stateInfo.Left + stateInfo.Width;
        }
    }
}
