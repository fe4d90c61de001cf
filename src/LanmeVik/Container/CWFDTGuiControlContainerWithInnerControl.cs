/*
 * Holds one inner object that a derived class supplies through SetInnerControl, and passes it to
 * GuiConnector when the ActiveX init hook runs. From then on the inner object is fixed: later
 * SetInnerControl calls are refused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SDKTYPELIBLib;
using CWGenericSDKModule;
using CodeWrights.JobManager;
using LanmeVik.GenericControl;
using LanmeVik.Jobs;
using LanmeVik.Classes;

namespace LanmeVik.Container
{
    /// <summary>
    /// control container to handle all other gui controls
    /// to support loading from file
    /// </summary>
    [ComVisible(true)]
    public class CWFDTGuiControlContainerWithInnerControl : CWFDTGuiContainer
    {
        private System.ComponentModel.Container components = null;
        private object m_InnerCtrl = null;
        private bool m_InnerCtrlInitialized = false;

        public CWFDTGuiControlContainerWithInnerControl() : base()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Release all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Drops the inner object on explicit disposal; the object itself is not disposed
                // here.
                m_InnerCtrl = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Returns false while no inner object has been set, so the handover happens only once one
        /// exists.
        /// </summary>
        protected override bool OnActiveXControlInit()
        {
            bool bRes = false;

            if (m_InnerCtrl != null)
            {
                m_InnerCtrlInitialized = true;
                // The flag is set before the connector call, so any SetInnerControl call after
                // this point is refused.
                this.GuiConnector.OnInnerControlCreated(this.InvokeId, m_InnerCtrl);

                bRes = true;
            }
            return bRes;
        }

        protected bool SetInnerControl(Object innerctrl)
        {
            bool bRes = false;

            // Refused after or during disposal and after the inner object was handed over; false
            // tells the caller it was not stored.
            if (this.IsDisposed == false && this.Disposing == false && m_InnerCtrlInitialized == false)
            {
                m_InnerCtrl = innerctrl;
                bRes = true;
            }

            return bRes;
        }
    }
}
