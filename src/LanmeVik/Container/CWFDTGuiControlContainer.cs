/*
 * Hosts variable-bound WinForms controls and drives them by walking its control tree recursively,
 * depth-first. The walks initialise, lock, unlock, write, validate, discard and read values, and
 * pass on connection state. BaseDisplayControl children are grouped by display name: they can be
 * hidden on load and shown by name through ShowDisplay. SDK observer updates arrive through an
 * ObserverCallbackHelper bound to OnObserverUpdate, which keeps the last-error fields polled by
 * ValidateValues and the Enter tooltip text. Direct writes go through SDKProcessing with menu
 * entry and exit, while closing the UI and starting methods are queued on a job manager created on
 * first use. OnInitialized has to run after the child controls exist, because it initialises them
 * and registers the tooltip observer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using SDKTYPELIBLib;
using CWGenericSDKModule;
using CodeWrights.JobManager;
using LanmeVik.GenericControl;
using LanmeVik.Classes;
using LanmeVik.Jobs;

namespace LanmeVik.Container
{
    /// <summary>
    /// control container to handle all gui controls implicating variables
    /// does not support loading from file
    /// </summary>
    [ComVisible(true)]
    public class CWFDTGuiControlContainer : CWFDTSDKGuiContainer, IBaseDisplayManager, IBaseVariableWriter
    {
        /// <summary>
        /// Owned by components and used only by IBaseDisplayManager.SetTooltip, so all child
        /// controls share this one ToolTip.
        /// </summary>
        private System.Windows.Forms.ToolTip BaseToolTip;
        private System.ComponentModel.Container components = null;

        #region private members

        /// <summary>
        /// Written only by the public ShowDisplay: it is cleared on each call and set again only
        /// when some display with that name was found.
        /// </summary>
        private string m_ActiveDisplay = "";    //active displayname
        private string m_DefaultDisplay = "";   //display to use when NO display is explicit set
        private string m_WriteMenuName = "";    //registered name to use for the write menu
        /// <summary>
        /// Tells "no write menu set" apart from an explicit empty name: SetWriteMenu("") makes
        /// WriteMenuName return "" instead of the active display.
        /// </summary>
        private bool m_WriteMenuNameSet = false;//flags any setting for the write menu
        /// <summary>
        /// Read only in OnLoad, where it decides whether top-level display controls start hidden.
        /// </summary>
        private bool m_HandleDisplays = true;   //hide all containers with 'DisplayID' != ''

        #endregion

        /// <summary>
        /// Used for every GetObjectID lookup and for each observer this container registers.
        /// </summary>
        private SDKTYPELIBLib.enumSDKAccessType m_AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ; //default access type

        /// <summary>
        /// Created on first use of the JobManager property and only dereferenced in Dispose.
        /// </summary>
        private CodeWrights.JobManager.clsJobManager m_JobManager = null;
        private CodeWrights.WinForms.Controls.ToolTipManager m_TooltipManager = null;

        //key-enter-tooltip handling
        private string m_KeyEnterTooltipText = "Press [Enter] to accept the new value."; //new value from fdt
        /// <summary>
        /// Read only in OnInitialized, so setting VariableKeyEnterTooltip after initialisation
        /// registers no observer.
        /// </summary>
        private string m_KeyEnterTooltipVariable = "";  //variable to store
        /// <summary>
        /// Component id of the tooltip observer, compared against incoming ids in OnObserverUpdate.
        /// </summary>
        private int m_KeyEnterTooltipVariableId = 0;        //unique component id for the sdk module to get the value

        //start-/validate-method
        private string m_LastErrorValue = "";
        /// <summary>
        /// Variable name reported by the error observer, which ValidateValues waits to see match
        /// the control it just validated.
        /// </summary>
        private string m_LastErrorVariable = "";
        /// <summary>
        /// Set by a timeout in ValidateValues or by an error text whose remainder is not "+". Once
        /// set, it stops the validation walk.
        /// </summary>
        private bool m_LastErrorFail = false;
        /// <summary>
        /// Non-zero only while a ValidateValues call with an error variable is running; zero
        /// disables the wait in the validation walk.
        /// </summary>
        private int m_LastErrorSDKVariableId = 0;

        //variable-write-value
        private enumWriteValueMode m_DefaultWriteValueMode = enumWriteValueMode.AutoWrite;

        //data-observer callback
        private LanmeVik.Classes.ObserverCallbackHelper m_ObserverCallbackHelper = null;

        /// <summary>
        /// The callback helper is created before InitializeComponent, so observer updates can be
        /// routed as soon as components register.
        /// </summary>
        public CWFDTGuiControlContainer(bool bHandleDisplays, bool bUseLabelModule) : base(bUseLabelModule)
        {
            m_HandleDisplays = bHandleDisplays;
            m_ObserverCallbackHelper = new LanmeVik.Classes.ObserverCallbackHelper(new LanmeVik.Classes.OnObserverUpdateDelegate(OnObserverUpdate));
            InitializeComponent();
        }

        /// <summary>
        /// Shorthand that uses the label module.
        /// </summary>
        public CWFDTGuiControlContainer(bool handledisplays) : this(handledisplays, true)
        {
        }

        /// <summary>
        /// Default form: displays handled and the label module used.
        /// </summary>
        public CWFDTGuiControlContainer() : this(true, true)
        {
        }

        /// <summary>
        /// Release all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are disposed only on an explicit Dispose; the references are dropped
            // in both paths.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (m_TooltipManager != null)
                    m_TooltipManager.Dispose();

                if (m_ObserverCallbackHelper != null) m_ObserverCallbackHelper.Dispose();
            }

            m_ObserverCallbackHelper = null;
            m_JobManager = null;
            m_TooltipManager = null;

            // The base class is disposed last, after this class's own parts.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BaseToolTip = new ToolTip(components);
            // 
            // CWFDTGuiControlContainer
            // 
            this.Name = "CWFDTGuiControlContainer";
            this.Size = new System.Drawing.Size(524, 396);
        }

        #region module update/initialization

        /// <summary>
        /// Order matters: children get the ComponentManager first, then the tooltip observer is
        /// added, and last the current connection state is pushed so each child starts with the
        /// right state.
        /// </summary>
        protected override void OnInitialized()
        {
            this.InitControls(this);

            if (m_KeyEnterTooltipVariable != "")
            {
                // Ids come from the shared SDKComponentObserverDesc counter, so they do not clash
                // with observer ids used by the controls.
                m_KeyEnterTooltipVariableId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
                this.ComponentManager.AddComponent(m_KeyEnterTooltipVariableId.ToString(),
                    new CWSingleObserver(m_AccessType, m_KeyEnterTooltipVariable, m_ObserverCallbackHelper, m_KeyEnterTooltipVariableId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE }));
            }

            //Initial Kommunikationsstatus
            this.OnConnectionStateChange(this.CurrentConnectionState);
        }

        #endregion

        #region lock/unlock helpers for LockManager

        /// <summary>
        /// Locks every IBaseVariableManager at any depth. Recursion also enters managers
        /// themselves, so a manager nested inside another one is locked too.
        /// </summary>
        private void OnLock(System.Windows.Forms.Control ctrlcontainer)
        {
            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                if (ctrl is IBaseVariableManager)
                {
                    ((IBaseVariableManager)ctrl).Lock();
                }

                this.OnLock(ctrl);
            }
        }

        /// <summary>
        /// Children are locked before the base class handles its own lock.
        /// </summary>
        protected override void OnLock()
        {
            this.OnLock(this);
            base.OnLock ();
        }

        /// <summary>
        /// Mirror of OnLock: every IBaseVariableManager at any depth is unlocked.
        /// </summary>
        private void OnUnlock(System.Windows.Forms.Control ctrlcontainer)
        {
            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                if (ctrl is IBaseVariableManager)
                {
                    ((IBaseVariableManager)ctrl).Unlock();
                }

                this.OnUnlock(ctrl);
            }
        }

        /// <summary>
        /// Children are unlocked before the base class handles its own unlock.
        /// </summary>
        protected override void OnUnlock()
        {
            this.OnUnlock(this);
            base.OnUnlock ();
        }
        #endregion

        #region validate values, start method

        /// <summary>
        /// Validates every control and returns false if validation failed. With an error variable,
        /// a temporary observer is added to the component manager for the whole walk and removed
        /// afterwards. With an empty name nothing is waited for, and the result is true unless an
        /// observer update sets the failure flag.
        /// </summary>
        public bool ValidateValues(string errorvariable)
        {
            if (errorvariable != "")
            {
                // Each call gets a new id, and that id is also what makes the private walk wait
                // for observer results.
                m_LastErrorSDKVariableId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
                this.ComponentManager.AddComponent(m_LastErrorSDKVariableId.ToString(),
                    new CWSingleObserver(m_AccessType, errorvariable, m_ObserverCallbackHelper, m_LastErrorSDKVariableId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
            }
            else m_LastErrorSDKVariableId = 0;

            // The previous results are cleared so that a variable name left from an earlier run
            // cannot end a wait early.
            m_LastErrorVariable = "";
            m_LastErrorValue = "";
            m_LastErrorFail = false;

            this.ValidateValues(this);

            if (errorvariable != "")
            {
                // The observer lives only for this call; resetting the id to zero disables the
                // wait branch again.
                this.ComponentManager.RemoveComponent(m_LastErrorSDKVariableId.ToString());
                m_LastErrorSDKVariableId = 0;
            }

            return !m_LastErrorFail;
        }

        #endregion

        #region containerhandling of displays

        //show all displays named 'displayname' below container control 'ctrlcontainer'
        private bool ShowDisplay(System.Windows.Forms.Control ctrlcontainer, string displayname)
        {
            // Returns true if a display named displayname was found anywhere below ctrlcontainer.
            bool bRes = false;

            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                if (ctrl is BaseDisplayControl && ((BaseDisplayControl)ctrl).DisplayName == displayname)
                {
                    ctrl.Visible = true;
                    bRes = true;
                }

                // The recursive call comes before || so it is never short-circuited; every branch
                // is searched even after a match.
                bRes = ShowDisplay(ctrl, displayname) || bRes;
            }

            // Runs at each level of recursion that found a match, so for a display nested two
            // levels deep OnShowDisplay fires twice.
            if (bRes) this.OnShowDisplay(displayname);

            return bRes;
        }


        //make all controls invisible
        private void MakeInvisible(System.Windows.Forms.Control ctrlcontainer)
        {
            // Hides every BaseDisplayControl at any depth, including displays nested inside other
            // displays.
            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                if (ctrl is BaseDisplayControl)
                {
                    ctrl.Visible = false;
                }

                MakeInvisible(ctrl);
            }
        }

        //show display with any control using display 'displayname', if displayname == "" current display is used
        public virtual bool ShowDisplay(string displayname)
        {
            // Hides all displays, then shows every display with the given name. If none matches,
            // the result is false and ActiveDisplay falls back to DefaultDisplay. An empty name
            // leaves all displays hidden, clears the active display and returns true.
            bool bRes = false;

            // Layout is suspended so that the many visibility changes cause only one layout pass
            // at ResumeLayout.
            this.SuspendLayout();

            MakeInvisible(this);

            m_ActiveDisplay = "";

            if (displayname != "")
            {
                bRes = ShowDisplay(this, displayname);

                if (bRes) m_ActiveDisplay = displayname;
            }
            else bRes = true;

            this.ResumeLayout(true);

            return bRes;
        }

        #endregion

        #region explicit write value methode: to use in tool-modules

        /// <summary>
        /// Writes every variable and display control in the tree; false if any single write failed.
        /// </summary>
        public bool WriteValues()
        {
            return this.WriteValues(this);
        }

        #endregion

        #region properties
        //active displayname
        public string ActiveDisplay
        {
            // Falls back to DefaultDisplay while no display has been shown successfully, e.g.
            // before ShowDisplay or after a call with an unknown name.
            get
            {
                if (m_ActiveDisplay != "")
                {
                    return m_ActiveDisplay;
                }
                else
                {
                    return m_DefaultDisplay;
                }
            }
        }

        //access type to use in methods
        public SDKTYPELIBLib.enumSDKAccessType AccessType
        {
            get
            {
                return m_AccessType;
            }

            set
            {
                // Stored first and then corrected, so the field always holds a usable access type.
                m_AccessType = value;
                // SDK_ACCESS_UNDEFINED is never stored; it is turned into SDKAT_READ.
                if (m_AccessType == SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED)
                {
                    m_AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
                }
            }
        }

        //active displayname, if m_ActiveDisplay is empty
        public string DefaultDisplay
        {
            get
            {
                return m_DefaultDisplay;
            }

            set
            {
                m_DefaultDisplay = value;
            }
        }

        //job manager to launch async jobs to use in controls
        public CodeWrights.JobManager.clsJobManager JobManager
        {
            // Lazily creates the job manager. The module name is the text before the first comma
            // of the assembly's full name, so "Abc, Culture=neutral" gives "Abc".
            get
            {
                if (m_JobManager == null)
                {
                    string sModule = this.GetType().Assembly.FullName;
                    m_JobManager = new CodeWrights.JobManager.clsJobManager(false, -1, this.GetType(), sModule.Substring(0, sModule.IndexOf(',')));
                }

                return m_JobManager;
            }
        }

        #endregion

        #region close gui

        //close gui
        public bool CloseUI()
        {
            // True only means the destroy job was queued; the module is destroyed later by
            // CJobDestroyModule on the job manager.
            return this.JobManager.QueueJob(new CJobDestroyModule(this.SDKManager, this.ModuleID, new CodeWrights.JobManager.delAsyncJobExecute(CJobDestroyModule.DestroyModuleJobExecuter)));
        }
        #endregion

        #region start method

        //start fdt-method on device (has to be transmitted to fdt)
        public bool StartMethod(string method)
        {
            // Resolves the method and the active display's menu by name, then queues a
            // CJobStartMethod. False means the method was not found or the job was not queued.
            bool bRes = false;
            ISDKDDObjectID oidMenu = null;
            ISDKDDObjectID oidMethod = null;

            oidMethod = this.SDKManager.GetObjectID(m_AccessType, method);
            bRes = (oidMethod != null);

            //menu context for method
            if (bRes)
            {
                // The menu lookup result is not checked, so the job is queued even when this
                // returns null.
                oidMenu = this.SDKManager.GetObjectID(m_AccessType, this.ActiveDisplay);
            }

            if (bRes)
            {
                bRes = this.JobManager.QueueJob(new CJobStartMethod(this.SDKManager, oidMenu, oidMethod, new CodeWrights.JobManager.delAsyncJobExecute(CJobStartMethod.StartMethodJobExecuter)));
            }

            return bRes;
        }

        #endregion

        #region rollback data values

        //rollback all with unsaved changes
        public bool DiscardUnsavedChanges()
        {
            // True if any control in the tree discarded changes; OnDiscardUnsavedChanges always
            // receives that result.
            bool bRes = false;

            bRes = this.DiscardUnsavedChanges(this);

            this.OnDiscardUnsavedChanges(bRes);

            return bRes;
        }

        #endregion

        #region get current value

        //get current data value; ISDKAsyncStatus is to be used instead of asyncronous return value of function

        public bool GetCurrentValue(string variablename, ref object value)
        {
            // Searches the tree depth-first and stops at the first control that delivers a value.
            return GetCurrentValue(this, variablename, ref value);
        }

        #endregion

        #region IBaseVariableWriter

        public enumWriteValueMode DefaultWriteValueMode
        {
            get
            {
                return m_DefaultWriteValueMode;
            }
            // Any value other than UseContainerSetting is stored.
            set
            {
                // UseContainerSetting is ignored, so the previous mode stays.
                if (value != enumWriteValueMode.UseContainerSetting)
                    m_DefaultWriteValueMode = value;
            }
        }

        #endregion

        #region IBaseDisplayManager Members

        //set tooltip control for all child controls;
        void IBaseDisplayManager.SetTooltip(Control control, string text)
        {
            // Every child control registers its tooltip text on the shared BaseToolTip.
            this.BaseToolTip.SetToolTip(control, text);
        }

        //key-enter tooltip for controls accepting [Enter];
        string IBaseDisplayManager.KeyEnterTooltip
        {
            get
            {
                return this.m_KeyEnterTooltipText;
            }
        }

        //control implementing tooltip features;
        CodeWrights.WinForms.Controls.ToolTipManager IBaseDisplayManager.ToolTipManager
        {
            // Created on first request with balloon style, no initial or reshow delay, a 5000 ms
            // display time and a 400 pixel width.
            get
            {
                if (this.m_TooltipManager == null)
                {
                    this.m_TooltipManager = new CodeWrights.WinForms.Controls.ToolTipManager(this.components);
                    this.m_TooltipManager.AutoPopDelay = 5000;
                    this.m_TooltipManager.InitialDelay = 0;
                    this.m_TooltipManager.IsBalloon = true;
                    this.m_TooltipManager.MaxWidth = 400;
                    this.m_TooltipManager.ReshowDelay = 0;
                }

                return this.m_TooltipManager;
            }
        }

        //menuname to use for write operations
        public string WriteMenuName
        {
            // Falls back to m_ActiveDisplay, not to ActiveDisplay, so DefaultDisplay is never used
            // as the write menu.
            get
            {
                if (m_WriteMenuNameSet == false)
                    return this.m_ActiveDisplay;

                else return this.m_WriteMenuName;
            }
        }

        /// <summary>
        /// A null name returns to following the active display; any other string, even "", is used
        /// as given.
        /// </summary>
        public void SetWriteMenu(string menuname)
        {
            if (menuname != null)
            {
                m_WriteMenuName = menuname;
                m_WriteMenuNameSet = true;
            }
            else
            {
                m_WriteMenuNameSet = false;
            }
        }

        //show error message to user;
        void IBaseDisplayManager.ShowErrorMessage(string text)
        {
            // Uses the SDK's user interaction when SDKManager offers it. Otherwise a MessageBox is
            // shown with the module id as caption.
            SDKTYPELIBLib.ISDKUserInteraction ui = this.SDKManager as SDKTYPELIBLib.ISDKUserInteraction;
            if (ui != null)
            {
                ui.ErrorMessage(this.ModuleID, text);
            }
            else
            {
                MessageBox.Show(text, this.ModuleID);
            }
        }

        #endregion

        #region external variable-writing methods

        //WriteVariable using displaymgc
        public bool WriteVariable(enumSDKAccessType accesstype, string displayname, string variablename, object newvalue)
        {
            // Writes without a status object, so no result is reported back.
            return this.WriteVariable(accesstype, displayname, variablename, newvalue, null);
        }

        //WriteVariable using status from call, if status == null no status gives a information; use displayname == "" if no menu need to be pushed
        public bool WriteVariable(enumSDKAccessType accesstype, string displayname, string variablename, object newvalue, ISDKAsyncStatus status)
        {
            // False when the menu name cannot be resolved or any SDK call throws. bRes stays true
            // when the variable is not found or SDKProcessing is null, so true only means no menu
            // lookup failed and nothing threw.
            bool bRes = false;

            try
            {
                ISDKDDObjectID oidMenu = null;

                bRes = true;

                // An empty display name skips the menu, so ExecuteMenuObject gets a null menu and
                // no start, enter or exit calls are made.
                if (displayname != "")
                {
                    oidMenu = this.SDKManager.GetObjectID(accesstype, displayname);
                    bRes = (oidMenu != null);
                }

                if (bRes)
                {
                    ISDKDDObjectID oidVariable = this.SDKManager.GetObjectID(accesstype, variablename);
                    if (oidVariable != null && this.SDKProcessing != null)
                    {
                        // Menu and object are entered before the write and left in reverse order
                        // after it, also when the write throws.
                        if (oidMenu != null)
                        {
                            this.SDKProcessing.StartMenu(oidMenu, null);
                            this.SDKProcessing.EnterMenuObject(oidMenu, oidVariable, null);
                        }

                        try
                        {
                            // When a status object is given, the outcome of the write is reported
                            // through it, not through the return value.
                            this.SDKProcessing.ExecuteMenuObject(oidMenu, oidVariable, newvalue, status);
                        }
                        finally
                        {
                            if (oidMenu != null)
                            {
                                this.SDKProcessing.ExitMenuObject(oidMenu, oidVariable, null);
                                this.SDKProcessing.ExitMenu(oidMenu, null);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Catches exceptions from the Exit calls in the finally block too.
                bRes = false;
            }

            return bRes;
        }
        #endregion

        #region virtual functions

        //virtual function called on any change
        public virtual void OnChanged(object sender, bool changed)
        {
            //nothing for generic container
        }

        //virtual function called on explicit change of container display
        protected virtual void OnShowDisplay(string displayname)
        {
            //nothing for generic container
        }

        //virtual function called after complete undo operation, and result of this operation; result (true == undo is used)
        protected virtual void OnDiscardUnsavedChanges(bool success)
        {
            //nothing for generic container
        }

        #endregion


        /// <summary>
        /// Hides only the direct children that are BaseDisplayControls; nested displays stay as
        /// they are until ShowDisplay calls MakeInvisible.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            if (this.m_HandleDisplays)
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is BaseDisplayControl)
                    {
                        ctrl.Visible = false;
                    }
                }
            }
        }

        #region communication handling

        //state of connection to device change, newstate = new conection state
        protected override void OnConnectionStateChange(SDKTYPELIBLib.enumSDKConnectionState newstate)
        {
           // Children receive the new state before the base class handles it.
           this.OnConnectionStateChange(this, newstate);
            base.OnConnectionStateChange (newstate);
        }

        #endregion


        #region private functions

        //SDK-write all values started from startpoint 'c', using registered names; result: all values written, or at least partially written
        private bool WriteValues(System.Windows.Forms.Control pctrl)
        {
            // Tries every control even after a failure and returns false if any write failed.
            // Recursion also enters IBaseVariable and display controls, so their own children are
            // written too.
            bool bRes = true;

            foreach (Control ctrl in pctrl.Controls)
            {
                if (ctrl is IBaseVariable)
                {
                    if (!((IBaseVariable)ctrl).WriteValue()) bRes = false;
                }
                else if (ctrl is BaseDisplayControl)
                {
                    if (!((BaseDisplayControl)ctrl).WriteValues()) bRes = false;
                }

                if (!WriteValues(ctrl)) bRes = false;
            }

            return bRes;
        }


        /// <summary>
        /// Stops at the first failure. When an error observer is registered, each control whose
        /// ValidateVariable returns true waits until the observer reports this control's variable
        /// name, for at most 3000 ms. A timeout counts as a failure.
        /// </summary>
        private void ValidateValues(System.Windows.Forms.Control pctrl)
        {
            foreach (Control ctrl in pctrl.Controls)
            {
                if (ctrl is IBaseVariable)
                {
                    if (((IBaseVariable)ctrl).ValidateVariable())
                    {
                        if (m_LastErrorSDKVariableId != 0)
                        {
                            string variableName = ((IBaseVariable)ctrl).VariableName;
                            DateTime start = DateTime.Now;

                            // The wait ends only when OnObserverUpdate stores this variable's
                            // name, e.g. an error text "Temp:+" for a control with VariableName
                            // "Temp".
                            while (m_LastErrorVariable != variableName)
                            {
                                TimeSpan span = DateTime.Now - start;

                                if (span.TotalMilliseconds >= 3000)
                                {
                                    m_LastErrorFail = true;
                                    break;
                                }

                                // Pumping messages lets the SDK observer callback run on this
                                // thread while the loop waits.
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }

                    // Stops the loop as soon as this control's wait or the observer has set the
                    // failure flag.
                    if (m_LastErrorFail) break;
                }

                this.ValidateValues(ctrl);

                // Passes a failure found deeper in the tree upward, so the whole walk ends at the
                // first failure.
                if (m_LastErrorFail) break;
            }
        }

        //SDK-rollback all values started from startpoint 'c'
        private bool DiscardUnsavedChanges(System.Windows.Forms.Control pctrl)
        {
            // Visits every control without stopping and returns true if at least one control
            // discarded something.
            bool bRes = false;

            foreach (Control ctrl in pctrl.Controls)
            {
                if (ctrl is IBaseVariable)
                {
                    if (((IBaseVariable)ctrl).DiscardUnsavedChanges()) bRes = true;
                }
                else if (ctrl is BaseDisplayControl)
                {
                    if (((BaseDisplayControl)ctrl).DiscardUsavedChanges()) bRes = true;
                }

                if (this.DiscardUnsavedChanges(ctrl)) bRes = true;
            }
            return bRes;
        }

        //get current data value; ISDKAsyncStatus is to be used instead of asyncronous return value of function
        private bool GetCurrentValue(System.Windows.Forms.Control pctrl, string variablename, ref object value)
        {
            // Depth-first search. A control whose name matches but whose GetValue fails does not
            // end the search, and later controls may still supply the value.
            bool bRes = false;

            foreach (Control ctrl in pctrl.Controls)
            {
                if (ctrl is IBaseVariable)
                {
                    if (((IBaseVariable)ctrl).VariableName == variablename)
                    {
                        if (((IBaseVariable)ctrl).GetValue(ref value))
                        {
                            bRes = true;
                            break;
                        }
                    }
                }
                else if (ctrl is BaseDisplayControl)
                {
                    if (((BaseDisplayControl)ctrl).GetCurrentValue(variablename, ref value))
                    {
                        bRes = true;
                        break;
                    }
                }

                if (this.GetCurrentValue(ctrl, variablename, ref value))
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Each IBaseVariableManager receives the ComponentManager and this container, once as
        /// display manager and once as variable writer.
        /// </summary>
        private void InitControls(System.Windows.Forms.Control ctrlcontainer)
        {
            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                if (ctrl is IBaseVariableManager)
                {
                    ((IBaseVariableManager)ctrl).InitializeControl(this.ComponentManager, this, this);
                }

                // Descends only where BaseControl.HasInitialisedChildren returns false, so control
                // trees already initialised are not initialised twice.
                if (!BaseControl.HasInitialisedChildren(ctrl))
                    InitControls(ctrl);
            }
        }

        //OnConnectionStateChange for all child controls
        private void OnConnectionStateChange(System.Windows.Forms.Control ctrlcontainer, SDKTYPELIBLib.enumSDKConnectionState newstate)
        {
            //Weitergabe des Verbindungszustands
            foreach (System.Windows.Forms.Control ctrl in ctrlcontainer.Controls)
            {
                // Every IBaseVariableManager at any depth is notified.
                if (ctrl is IBaseVariableManager)
                {
                    ((IBaseVariableManager)ctrl).OnConnectionStatusChange(newstate);
                }

                OnConnectionStateChange(ctrl, newstate);
            }
        }

        #endregion
        #region observer update

        /// <summary>
        /// SDK-Observer callback, if current value changed
        /// </summary>
        /// <param name="iVariable">identifier related to control</param>
        /// <param name="enObserver">observer type, to distinguish if more than one observer connected to variable</param>
        /// <param name="newValue">new value</param>
        private void OnObserverUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
        {
            // The guards are checked in order, so an id equal to both fields is treated as the
            // last-error variable.
            switch (iVariable)
            {
                case int id when id == m_LastErrorSDKVariableId: //last error value
                    {
                        switch (enObserver)
                        {
                            case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE:
                                {
                                    // The observer text is split at the first ':' and both parts
                                    // are trimmed. "Flow : +" gives variable "Flow" and no
                                    // failure. "Flow: 2" gives a failure, and text without ':'
                                    // makes the whole text the name and also a failure.
                                    string sValue = newValue.ToString();

                                    // A repeated, unchanged text is ignored, so the error fields
                                    // change only when the observed value changes.
                                    if (sValue != m_LastErrorValue)
                                    {
                                        m_LastErrorValue = sValue;

                                        //use only visible text of control
                                        m_LastErrorVariable = LanmeVik.CToolFunctions.NextString(ref sValue, ":");

                                        //validate result, failed if any warning
                                        m_LastErrorFail = sValue != "+";
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case int id when id == m_KeyEnterTooltipVariableId:   //tooltip text
                    {
                        switch (enObserver)
                        {
                            case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE:
                                {
                                    // Replaces the text that IBaseDisplayManager.KeyEnterTooltip
                                    // returns to the controls.
                                    this.m_KeyEnterTooltipText = newValue.ToString();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// variablename for variable referencing the text for enter-tooltip
        /// </summary>
        [DefaultValue("")]
        public string VariableKeyEnterTooltip
        {
            // Has effect only when set before OnInitialized, which is where the observer is
            // registered.
            set { m_KeyEnterTooltipVariable = value; }
            get { return m_KeyEnterTooltipVariable; }
        }
   }

}
