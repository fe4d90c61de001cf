/*
 * Runs a one-shot read through the given IO-Link command and, on success, queues a job that opens
 * the ambient temperature dialog. The constructor subscribes to the command's read response and to
 * the DTM's state changes, and SetAmbientTemperature then sends the read transaction. The object
 * disposes itself after a response arrives, when the request cannot be sent, or when the DTM state
 * becomes DS_CONNECTABLE. Disposal removes both subscriptions and drops the references.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CWGenericBase;

using CodeWrights.JobManager;
using SDKTYPELIBLib;

using SELBERO.DTM.General;
using SELBERO.DTM.IOLink;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.UI.Forms;

namespace SELBERO.DTM.GMIOL
{
    [ComVisible(false)]
    class DtmSetAmbientTemperature : IOLinkBaseClass
    {
        #region members

        private CWBaseDTM m_Dtm = null;
        private IoLinkBaseCmd m_Cmd = null;

        #endregion

        #region ctor

        /// <summary>
        /// dtm must be a DtmMain instance, because the read response casts it to one when queuing
        /// the job.
        /// </summary>
        public DtmSetAmbientTemperature(CWBaseDTM dtm, IoLinkBaseCmd cmd) : base(dtm.Tracer)
        {
            try
            {
                Tracer.TraceIn();

                m_Dtm = dtm;
                m_Cmd = cmd;

                m_Cmd.OnCmdReadResponse += new DelegateOnCmdReadResponse(OnCmdReadResponse);
                m_Dtm.Delegates.DelegateStateChanged += new DelegateStateChanged(OnStateChange);

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }

        protected override bool Dispose(bool disposing)
        {
            bool rtn = false;

            try
            {
                Tracer.TraceIn();

                if (disposing)
                {
                    // Removal works with new delegate instances because delegates compare equal by
                    // target and method.
                    if (m_Cmd != null) m_Cmd.OnCmdReadResponse -= new DelegateOnCmdReadResponse(OnCmdReadResponse);
                    if (m_Dtm != null) m_Dtm.Delegates.DelegateStateChanged -= new DelegateStateChanged(OnStateChange);

                    rtn = true;
                }

                // References are cleared only when disposing is true; a call with false returns
                // false and leaves the handlers attached.
                if (rtn)
                {
                    m_Dtm = null;
                    m_Cmd = null;
                }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return rtn;
        }
        #endregion

        #region public methods

        public bool SetAmbientTemperature()
        {
            // Uses the fields directly, so it must be called before disposal. A false result
            // disposes at once, so the handlers do not stay registered.
            bool retVal = m_Dtm.CommModule.TransactionRequest(m_Cmd.GetReadTransaction(m_Dtm.CommModule.CommunicationReference), (DtmBo)m_Dtm.BOModule);

            if (!retVal)Dispose();

            return retVal;
        }

        private void OnCmdReadResponse(object source, bool success)
        {
            try
            {
                Tracer.TraceIn();
                
                if (success)
                {
                    ((clsInvokeManager)m_Dtm.JobManager).QueueJob(new JobShowSetAmbientTemperatureWindow((DtmMain)m_Dtm, m_Cmd, new delAsyncJobExecute(JobShowSetAmbientTemperatureWindow.StartJobExecuter)));
                }

                // Disposal follows every response, successful or not, so each read queues at most
                // one dialog job.
                Dispose();

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }

        private void OnStateChange(CWBaseDefinitions.FDT_STATE oldState, CWBaseDefinitions.FDT_STATE newState)
        {
            try
            {
                Tracer.TraceIn();
                
                switch (newState)
                {
                    // Only DS_CONNECTABLE releases the object; other states are ignored.
                    case CWBaseDefinitions.FDT_STATE.DS_CONNECTABLE:
                        Dispose();
                        break;
                }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }
        #endregion
    }
}
