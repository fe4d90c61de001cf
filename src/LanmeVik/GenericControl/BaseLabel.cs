/*
 * Shows one SDK variable as label text, and LabelType decides what is watched: the caption, the
 * unit of measure or the value, with the value optionally translated through an enum table of
 * data=label pairs. InitializeControl registers observer components with the component manager and
 * keeps their ids so that Dispose can remove them again. Observer callbacks are moved onto the UI
 * thread when needed and end in SetLabelValue, which stores the raw value, translates it and
 * rebuilds Text as value plus Supplement. Validity updates set Visible when UseValidity is on.
 * Most IBaseVariable members return fixed answers or do nothing.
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
public class BaseLabel : Label, IBaseVariableManager, IBaseVariable
{
    /// <summary>
    /// These signatures match the two observer callbacks and are used to re-post an update to the
    /// UI thread through BeginInvoke.
    /// </summary>
    private delegate void DoOnUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);

    private delegate void DoOnUpdateLabelModuleDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);

    private System.ComponentModel.Container components = null;

    private string m_SDKVariable = "";

    private enumSDKAccessType m_SDKAccessType = enumSDKAccessType.SDKAT_READ;

    /// <summary>
    /// This is the access type actually given to the observers. It equals AccessType unless that is
    /// SDK_ACCESS_UNDEFINED, in which case InitializeControl replaces it with the container's
    /// setting.
    /// </summary>
    private enumSDKAccessType m_UsedSDKAccessType = enumSDKAccessType.SDKAT_READ;

    private IXPComponentManager m_ComponentManager = null;

    private IBaseDisplayManager m_DisplayManager = null;

    private EnumBaseLabelType m_SDKLabelType = EnumBaseLabelType.Label;

    /// <summary>
    /// Parallel arrays filled by the enum observer, where index i pairs a raw data string with the
    /// text shown for it. Both stay null until the first enum list arrives, and until then
    /// SetLabelValue leaves values untranslated.
    /// </summary>
    private string[] m_ItemDataList = null;

    private string[] m_ItemLabelList = null;

    private string m_Scope = "GLOBAL";

    private bool m_UseValidity = true;

    private string m_Supplement = "";

    private string m_Value = "";

    /// <summary>
    /// Holds the last untranslated value, so that a value which arrived before the enum list can
    /// still be translated once the list comes in.
    /// </summary>
    private string m_RawValue = "";

    /// <summary>
    /// When true, the unit, value and validity observers are skipped, and only the caption is
    /// observed (plus the enum list for ValueEnum).
    /// </summary>
    private bool m_OnlyLabelObserver = false;

    /// <summary>
    /// Holds the string ids of every component this label registered, in registration order;
    /// Dispose walks the list to unregister them.
    /// </summary>
    private ArrayList m_SdkIdList = null;

    private ObserverCallbackHelper m_ObserverCallbackHelper = null;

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

    public string Supplement
    {
        get
        {
            return m_Supplement;
        }
        // The setter redraws at once, e.g. value "12" with Supplement ":" shows "12:".
        set
        {
            m_Supplement = value;
            SetText();
        }
    }

    [DefaultValue("GLOBAL")]
    public string Scope
    {
        get
        {
            return m_Scope;
        }
        set
        {
            m_Scope = value;
        }
    }

    [DefaultValue(false)]
    public bool OnlyLabelObserver
    {
        get
        {
            return m_OnlyLabelObserver;
        }
        set
        {
            m_OnlyLabelObserver = value;
        }
    }

    public BaseLabel()
    {
        InitializeComponent();
        m_SdkIdList = new ArrayList();
        // The helper carries both callbacks and is passed to each observer that InitializeControl
        // creates, so it must exist before that call.
        m_ObserverCallbackHelper = new ObserverCallbackHelper(OnObserverUpdate, OnLabelObserverUpdate);
    }

    /// <summary>
    /// Observers are first removed from the manager, and only then is the helper that carries their
    /// callbacks disposed. If InitializeControl never ran, m_ComponentManager is null and nothing
    /// is removed.
    /// </summary>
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
        // References are dropped on both the disposing and the finalizer path.
        m_SdkIdList = null;
        m_ItemDataList = null;
        m_ItemLabelList = null;
        m_ComponentManager = null;
        m_DisplayManager = null;
        m_ObserverCallbackHelper = null;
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
    /// VariableName, LabelType, Scope and OnlyLabelObserver must be set before this call; with an
    /// empty VariableName no observer is registered. Each observer gets a fresh id from GetNextId
    /// and goes through AddObserver, which uses m_ComponentManager, so the manager is stored first.
    /// </summary>
    void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
    {
        int id = 0;
        m_ComponentManager = componentmanager;
        m_DisplayManager = displaymanager;
        // SDK_ACCESS_UNDEFINED means "inherit from the container", so the access type is resolved from
        // the parent once, at initialisation.
        if (m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
        {
            m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(base.Parent);
        }
        if (m_SDKVariable != "")
        {
            switch (m_SDKLabelType)
            {
            // Unit observes the unit of measure and validity together in one observer.
            case EnumBaseLabelType.Unit:
                if (!m_OnlyLabelObserver)
                {
                    id = SDKComponentObserverDesc.GetNextId();
                    AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id, new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure, enumSDKStdAttributeObserver.SDK_DDO_VALIDITY }));
                }
                break;
            // Value and ValueEnum observe the value itself and validity.
            case EnumBaseLabelType.Value:
            case EnumBaseLabelType.ValueEnum:
                if (!m_OnlyLabelObserver)
                {
                    id = SDKComponentObserverDesc.GetNextId();
                    AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id, new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.SDK_DDO_VALUE, enumSDKStdAttributeObserver.SDK_DDO_VALIDITY }));
                }
                break;
            // Label, and any other type, always observes the caption from the label module in the
            // given Scope; validity is added only without OnlyLabelObserver.
            default:
                id = SDKComponentObserverDesc.GetNextId();
                AddObserver(id, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope, m_SDKVariable, m_ObserverCallbackHelper, id, new enumLabelModuleObserverType[] { enumLabelModuleObserverType.eLabelObserverName }));
                if (!m_OnlyLabelObserver)
                {
                    id = SDKComponentObserverDesc.GetNextId();
                    AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable, m_ObserverCallbackHelper, id, new enumSDKStdAttributeObserver[] { enumSDKStdAttributeObserver.SDK_DDO_VALIDITY }));
                }
                break;
            }
            // ValueEnum also receives the enum list, even with OnlyLabelObserver set. No type
            // registers more than two observer components.
            if (m_SDKLabelType == EnumBaseLabelType.ValueEnum)
            {
                id = SDKComponentObserverDesc.GetNextId();
                AddObserver(id, new CWLabelModuleObserver(m_UsedSDKAccessType, m_Scope, m_SDKVariable, m_ObserverCallbackHelper, id, new enumLabelModuleObserverType[] { enumLabelModuleObserverType.eLabelObserverEnum }));
            }
        }
    }

    /// <summary>
    /// Lock and Unlock leave the label as it is.
    /// </summary>
    void IBaseVariableManager.Lock()
    {
    }

    void IBaseVariableManager.Unlock()
    {
    }

    /// <summary>
    /// Runs on the UI thread. Value, unit and caption updates all become the displayed text, and
    /// other attributes are ignored.
    /// </summary>
    private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
    {
        switch (enObserver)
        {
        case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
        case enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure:
        case enumSDKStdAttributeObserver.LabelModule:
            SetLabelValue(newValue.ToString());
            break;
        // Validity hides the label while Convert.ToBoolean of the new value is false; with
        // UseValidity off, visibility is left untouched.
        case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
            if (m_UseValidity)
            {
                base.Visible = Convert.ToBoolean(newValue);
            }
            break;
        }
    }

    /// <summary>
    /// Updates are dropped once the control is disposed. From another thread, BeginInvoke queues
    /// DoOnUpdate without waiting, so the update is applied after the callback has returned; on the
    /// UI thread it runs directly.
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

    /// <summary>
    /// Caption updates reuse the LabelModule branch of DoOnUpdate, while enum updates rebuild the
    /// translation table.
    /// </summary>
    private void DoOnUpdateLabelModule(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
    {
        switch (enObserver)
        {
        case enumLabelModuleObserverType.eLabelObserverName:
            DoOnUpdate(iVariable, enumSDKStdAttributeObserver.LabelModule, newValue);
            break;
        case enumLabelModuleObserverType.eLabelObserverEnum:
        {
            // The "|"-separated list is read twice: the first pass only counts entries so both
            // arrays get their exact size, and the second fills them. The part of each entry
            // before "=" becomes data and the rest the label, so "0=Off|1=On" gives data {"0","1"}
            // and labels {"Off","On"}. An empty list gives zero-length arrays.
            int count = 0;
            string list = (string)newValue;
            while (list != "")
            {
                count++;
                CToolFunctions.NextString(ref list, "|");
            }
            m_ItemLabelList = new string[count];
            m_ItemDataList = new string[count];
            count = 0;
            list = (string)newValue;
            while (list != "")
            {
                string entry = CToolFunctions.NextString(ref list, "|");
                m_ItemDataList[count] = CToolFunctions.NextString(ref entry, "=");
                m_ItemLabelList[count] = entry;
                count++;
            }
            // Re-applies the last raw value so that it is shown through the new table.
            SetLabelValue(m_RawValue);
            break;
        }
        }
    }

    private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
    {
        if (!base.IsDisposed)
        {
            if (base.InvokeRequired)
            {
                BeginInvoke(new DoOnUpdateLabelModuleDelegate(DoOnUpdateLabelModule), new object[3] { iVariable, enObserver, newValue });
            }
            else
            {
                DoOnUpdateLabelModule(iVariable, enObserver, newValue);
            }
        }
    }

    public bool ValidateVariable()
    {
        return false;
    }

    /// <summary>
    /// The id string serves both as the manager key and as the entry Dispose removes later.
    /// </summary>
    private void AddObserver(int id, IXPComponent comp)
    {
        string idstr = id.ToString();
        m_SdkIdList.Add(idstr);
        m_ComponentManager.AddComponent(idstr, comp);
    }

    private void SetText()
    {
        base.Text = m_Value + m_Supplement;
    }

    /// <summary>
    /// The raw value is stored before translation. For ValueEnum, the first data entry equal to the
    /// value supplies the label; with no match or no table yet, the raw text is shown. For example,
    /// data {"0","1"} with labels {"Off","On"} turns value "1" into "On".
    /// </summary>
    private void SetLabelValue(string data)
    {
        m_RawValue = data;
        if (m_SDKLabelType == EnumBaseLabelType.ValueEnum && m_ItemDataList != null)
        {
            for (int i = 0; i < m_ItemDataList.Length; i++)
            {
                if (m_ItemDataList[i] == data)
                {
                    data = m_ItemLabelList[i];
                    break;
                }
            }
        }
        m_Value = data;
        SetText();
    }

    /// <summary>
    /// Handlers are ignored, so this label never raises OnChanged.
    /// </summary>
    event DelegateOnChanged IBaseVariable.OnChanged
    {
        add
        {
        }
        remove
        {
        }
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
        // Also resets the resolved access type, so an explicit value replaces anything inherited
        // from the container. It affects only observers created by a later InitializeControl call.
        set
        {
            m_SDKAccessType = value;
            m_UsedSDKAccessType = value;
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

    /// <summary>
    /// The getter always reports AutoWrite and the setter discards what it is given.
    /// </summary>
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
    /// Returns the displayed value after enum translation, without Supplement.
    /// </summary>
    public bool GetValue(ref object value)
    {
        value = m_Value;
        return true;
    }

    /// <summary>
    /// Goes through SetLabelValue, so m_RawValue, enum translation and Supplement are handled
    /// exactly as for observed values.
    /// </summary>
    public bool SetValue(object value)
    {
        // value must be non-null, as ToString is called on it.
        SetLabelValue(value.ToString());
        return true;
    }
}
