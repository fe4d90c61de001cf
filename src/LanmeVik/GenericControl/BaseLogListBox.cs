/*
 * Appends log messages from one SDK string variable to a list box. InitializeControl registers a
 * single value observer, and its updates are moved to the UI thread and parsed in DoOnUpdate.
 * There the first character is a toggle that marks a new message and the rest is the text. A
 * message is added only when the toggle changes, so delivering the same value again adds nothing.
 * Lock and Unlock disable and enable the list, and reading or writing the value through
 * IBaseVariable reports false.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CWGenericSDKModule;
using LanmeVik.Classes;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;

namespace LanmeVik.GenericControl;

[ComVisible(false)]
public class BaseLogListBox : ListBox, IBaseVariableManager, IBaseVariable
{
    private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

    private System.ComponentModel.Container components = null;

    private string m_SDKVariable = "";

    private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.SDKAT_READ;

    private IXPComponentManager m_ComponentManager = null;

    private IBaseDisplayManager m_DisplayManager = null;

    private IBaseVariableWriter m_VariableWriter = null;

    /// <summary>
    /// Holds the toggle character of the previous update, and "" before any non-empty value has
    /// arrived.
    /// </summary>
    private string m_ToggleString = "";

    /// <summary>
    /// Stays true until the first update, which only primes m_ToggleString so that the message
    /// already present on connect is not logged.
    /// </summary>
    private bool m_FirstCallFlag = true;

    private bool m_UseValidity = true;

    private bool m_UseHandling = true;

    /// <summary>
    /// Holds the ids of registered observers so Dispose can remove them; each InitializeControl
    /// call with a variable name adds one.
    /// </summary>
    private ArrayList m_SdkIdList = null;

    private ObserverCallbackHelper m_ObserverCallbackHelper = null;

    public BaseLogListBox()
    {
        InitializeComponent();
        m_SdkIdList = new ArrayList();
        m_ObserverCallbackHelper = new ObserverCallbackHelper(OnObserverUpdate);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (m_ComponentManager != null && m_SdkIdList != null)
            {
                for (int i = 0; i < m_SdkIdList.Count; i++)
                {
                    m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
                }
            }
            if (m_ObserverCallbackHelper != null)
            {
                m_ObserverCallbackHelper.Dispose();
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
        m_SdkIdList = null;
        m_ObserverCallbackHelper = null;
        m_VariableWriter = null;
        m_ComponentManager = null;
        m_DisplayManager = null;
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
    {
    }

    /// <summary>
    /// With an empty VariableName the managers are still stored but nothing is observed. AccessType
    /// is used as set, with no lookup from the container.
    /// </summary>
    void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
    {
        m_ComponentManager = componentmanager;
        m_DisplayManager = displaymanager;
        m_VariableWriter = variablewriter;
        if (m_SDKVariable == "")
        {
            return;
        }
        int id = SDKComponentObserverDesc.GetNextId();
        AddObserver(id, new CWSingleObserver(m_SDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id, new enumSDKStdAttributeObserver[1] { enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
    }

    void IBaseVariableManager.Lock()
    {
        base.Enabled = false;
    }

    void IBaseVariableManager.Unlock()
    {
        base.Enabled = true;
    }

    /// <summary>
    /// Trace: a first "Astart" stores toggle "A" and adds nothing. "Bdone" changes the toggle, adds
    /// "done" and selects it. A repeated "Bdone" is ignored, and "C" changes the toggle but adds
    /// nothing because the message is empty.
    /// </summary>
    private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
    {
        if (enObserver != enumSDKStdAttributeObserver.SDK_DDO_VALUE)
        {
            return;
        }
        string toggle = "";
        string message = newValue.ToString();
        // An empty value gives toggle "" and message "", which still counts as a toggle change
        // when the previous toggle was not empty.
        if (message.Length > 0)
        {
            toggle = message.Substring(0, 1);
            message = ((message.Length <= 1) ? "" : message.Substring(1));
        }
        if (m_ToggleString != toggle)
        {
            m_ToggleString = toggle;
            // The new toggle is recorded even when nothing is added, so the next value with the
            // same first character is ignored.
            if (!m_FirstCallFlag && message != "")
            {
                // Carriage returns are shown as the text <CR>, and setting SelectedIndex to the
                // index Add returns selects the newest entry.
                SelectedIndex = Items.Add(message.Replace("\r", "<CR>"));
            }
        }
        m_FirstCallFlag = false;
    }

    /// <summary>
    /// Updates are skipped after disposal and queued through BeginInvoke when they come from
    /// another thread, so they are applied after the callback returns.
    /// </summary>
    private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
    {
        if (!base.IsDisposed)
        {
            if (base.InvokeRequired)
            {
                BeginInvoke(new DoOnUpdateDelegate(DoOnUpdate), new object[3] { iVariable, enObserver, newValue });
            }
            else
            {
                DoOnUpdate(iVariable, enObserver, newValue);
            }
        }
    }

    [DefaultValue(true)]
    bool IBaseVariable.UseHandling
    {
        get
        {
            return m_UseHandling;
        }
        set
        {
            m_UseHandling = value;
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

    public string VariableName
    {
        get
        {
            return m_SDKVariable;
        }
        set
        {
            m_SDKVariable = value;
        }
    }

    public enumSDKAccessType AccessType
    {
        get
        {
            return m_SDKAccessType;
        }
        set
        {
            m_SDKAccessType = value;
        }
    }

    [DefaultValue(false)]
    public bool ShowToBeWrittenState
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    public enumSDKLabelUsage LabelUsage
    {
        get
        {
            return enumSDKLabelUsage.Text;
        }
        set
        {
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
    /// The value cannot be read or written through the interface; both calls return false and leave
    /// the list unchanged.
    /// </summary>
    public bool GetValue(ref object value)
    {
        return false;
    }

    public bool SetValue(object value)
    {
        return false;
    }

    private void AddObserver(int id, IXPComponent comp)
    {
        string idstr = id.ToString();
        m_SdkIdList.Add(idstr);
        m_ComponentManager.AddComponent(idstr, comp);
    }
}
