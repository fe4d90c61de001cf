/*
 * Shows the ambient temperature dialog as a queued job and writes the entered value back to the
 * device. StartJobExecuter is the delegate handed to the base job, and it reaches the DTM and the
 * command through the Dtm and Cmd properties set in the constructor. The ISDKAsyncStatus members
 * only store and return whatever is assigned to them.
 */
using CWGenericBase;
using System.Runtime.InteropServices;
using CodeWrights.JobManager;
using SDKTYPELIBLib;

using SELBERO.DTM.UI.Forms;
using SELBERO.DTM.General;
using SELBERO.DTM.Cmds;


namespace SELBERO.DTM.GMIOL
{
    /// <summary>
    /// JobShowSetAmbientTemperatureWindow
    /// </summary>
    [ComVisible(false)]
    public class JobShowSetAmbientTemperatureWindow : clsAsyncJob, ISDKAsyncStatus
    {
        #region static job executer

        public static bool StartJobExecuter(clsAsyncJob job, bool bSynchronous)
        {
            bool rtn = false;
            // Any other job type returns false and does nothing. For this type the result is true
            // whether or not the dialog is confirmed or the write succeeds.
            if (job is JobShowSetAmbientTemperatureWindow)
            {
                //initialize
                CWGenericDataType obj = null;
                JobShowSetAmbientTemperatureWindow oJob = job as JobShowSetAmbientTemperatureWindow;
                int iTemperatureOffset = 0;
                int iTemperature = 0;

                rtn = true;

                // The temperature comes from the module temperature control parameter and is
                // passed to the dialog.
                obj = oJob.Dtm.BOModule.GetObject(CWBaseDefinitions.DATASET.DS_ACTIVE, (int)PAR.ParamModuleTemperatureControl);
                iTemperature = obj.Int;
                // obj is reused, so from here on it refers to the ParameterCurrentAmbientValue
                // object, which is the one updated after the dialog.
                obj = oJob.Dtm.BOModule.GetObject(CWBaseDefinitions.DATASET.DS_ACTIVE, (int)PAR.ParameterCurrentAmbientValue);
                iTemperatureOffset = obj.Int;

                // The offset is passed by reference. Only when the dialog returns true is the
                // edited value stored in the active dataset and the command's write transaction
                // sent, and the transaction's result is not checked.
                if (frmSetAmbientTemperature.ShowDialog(iTemperature, ref iTemperatureOffset, oJob.Dtm)) 
                {
                    obj.Value = iTemperatureOffset;
                    oJob.Dtm.CommModule.TransactionRequest(oJob.Cmd.GetWriteTransaction(oJob.Dtm.CommModule.CommunicationReference), (DtmBo)oJob.Dtm.BOModule);
                }
            }
            return rtn;
        }
        #endregion

        #region members
        DtmMain m_Dtm = null;
        IoLinkBaseCmd m_Cmd = null;

        /// <summary>
        /// Backing fields for the ISDKAsyncStatus properties; Status starts as notStarted and
        /// nothing in this class changes it.
        /// </summary>
        object m_WorkerData = null;
        object m_Result = null;
        object m_OwnerData = null;

        string m_ErrorInformation = "";
        enumSDKAsyncStatus m_Status = enumSDKAsyncStatus.enumSDKAsyncStatus_notStarted;
        #endregion

        #region ctor

        /// <summary>
        /// Keeps the DTM and command for StartJobExecuter; the executor delegate goes to the base
        /// job, which calls it with this job.
        /// </summary>
        public JobShowSetAmbientTemperatureWindow(DtmMain dtm, IoLinkBaseCmd cmd, delAsyncJobExecute delExecutor) : base(0, "CJobDestroyModule", delExecutor)
        {
            m_Dtm = dtm;
            m_Cmd = cmd;
        }

        #endregion

        #region internal methods

        internal IoLinkBaseCmd Cmd
        {
            get { return  m_Cmd; }
        }

        internal DtmMain Dtm
        {
            get { return m_Dtm; }
        }

        #endregion

        #region ISDKAsyncStatus Members

        object ISDKAsyncStatus.WorkerData
        {
            get { return m_WorkerData; }
            set { m_WorkerData = value; }
        }

        object ISDKAsyncStatus.Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        object ISDKAsyncStatus.OwnerData
        {
            get { return m_OwnerData; }
            set { m_OwnerData = value; }
        }

        string ISDKAsyncStatus.ErrorInformation
        {
            get { return m_ErrorInformation; }
            set { m_ErrorInformation = value; }
        }

        enumSDKAsyncStatus ISDKAsyncStatus.Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        #endregion
    }
}
