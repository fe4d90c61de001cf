using System;
using System.Runtime.InteropServices;
using System.Threading;

using CWBaseDefinitions;
using CWGenericBase;

using SELBERO.DTM.Cmds;

namespace SELBERO.DTM.GMIOL
{
	/// <summary>
	/// Reads the process data periodically while the device is connected; the responses go to
	/// the business object, which decodes them through the command.
	/// </summary>
	[ComVisible(false)]
	public class DtmCyclicDataReader
	{
		/// <summary>
		/// Read period in milliseconds.
		/// </summary>
		public const int CPERIOD = 500;

		private readonly CWBaseDTM m_Dtm;
		private readonly IoLinkBaseCmd m_Cmd;
		private Timer m_Timer;

		public DtmCyclicDataReader(CWBaseDTM dtm, IoLinkBaseCmd cmd)
		{
			m_Dtm = dtm;
			m_Cmd = cmd;
			m_Dtm.Delegates.DelegateStateChanged += new DelegateStateChanged(OnStateChanged);
		}

		private void OnStateChanged(FDT_STATE oldState, FDT_STATE newState)
		{
			lock (this)
			{
				if (newState == FDT_STATE.DS_CONNECTED && m_Timer == null)
				{
					m_Timer = new Timer(OnTimer, null, 0, CPERIOD);
				}
				else if (newState != FDT_STATE.DS_CONNECTED && m_Timer != null)
				{
					m_Timer.Dispose();
					m_Timer = null;
				}
			}
		}

		private void OnTimer(object state)
		{
			CWBaseComm comm = m_Dtm.CommModule;
			if (comm.IsConnected)
				comm.TransactionRequest(m_Cmd.GetReadTransaction(comm.CommunicationReference), (ITransactionCallback)m_Dtm.BOModule);
		}
	}
}
