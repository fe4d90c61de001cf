using System;
using System.Collections;
using System.Runtime.InteropServices;

using CWBaseDefinitions;
using CWGenericBase;

using SELBERO.DTM.Cmds;
using SELBERO.DTM.General;
using SELBERO.DTM.IOLink;

namespace SELBERO.DTM.GMIOL
{
	/// <summary>
	/// The DTM's communication: connect with the identity check, upload and download of the
	/// business object's command lists.
	/// </summary>
	[ComVisible(false)]
	public class DtmComm : CWBaseComm
	{
		#region block callback

		/// <summary>
		/// Hands a block's responses to the business object and reports a failed transaction
		/// with the block's message when the block ends.
		/// </summary>
		private class BlockCallback : ITransactionCallback
		{
			private readonly DtmComm m_Comm;
			private readonly string m_ErrorKey;
			private bool m_Failed = false;

			internal BlockCallback(DtmComm comm, string errorKey)
			{
				m_Comm = comm;
				m_ErrorKey = errorKey;
			}

			void ITransactionCallback.OnTransactionResponse(BaseTransactionInfo TInfo)
			{
				IOLinkReadTransactionInfo read = TInfo as IOLinkReadTransactionInfo;
				IOLinkWriteTransactionInfo write = TInfo as IOLinkWriteTransactionInfo;
				if ((read != null && read.CommError != CommErrorState.CESNOERROR) || (write != null && write.CommError != CommErrorState.CESNOERROR))
					m_Failed = true;
				m_Comm.Bo.OnTransactionResponse(TInfo);
			}

			void ITransactionCallback.OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
			{
				m_Comm.Bo.OnTransactionBlockStateChange(TBlock, blockState);
				if (blockState == TBLOCK_STATE.TBLOCK_STATE_FINISHED)
					m_Comm.OnBlockFinished(m_ErrorKey, m_Failed);
			}
		}

		#endregion

		public DtmComm(CWTracer tracer) : base(tracer)
		{
		}

		private ITransactionCallback Bo
		{
			get { return (ITransactionCallback)Dtm.BOModule; }
		}

		private DtmBo DtmBo
		{
			get { return (DtmBo)Dtm.BOModule; }
		}

		/// <summary>
		/// The connection is open: the connect commands are read, and the business object checks
		/// the identity; the device counts as connected when it did not disconnect.
		/// </summary>
		protected override void OnConnected()
		{
			try
			{
				Tracer.TraceIn();
				SetState(FDT_STATE.DS_CHECKING_DEVICE);
				RequestBlock(DtmBo.ConnectCmdList, TRANSACTION_TYPE.TRANSACTION_TYPE_READ, GeneralConsts.CMSG_CONNECTERROR, "Connect");
				Tracer.TraceOut();
			}
			catch (Exception ex)
			{
				Tracer.Exception(TRACE_MODULE.TM_COMM, ex);
			}
		}

		/// <summary>
		/// Reads all parameters from the device.
		/// </summary>
		public override bool UploadRequest()
		{
			return IsConnected && RequestBlock(DtmBo.UpDownloadCmdList, TRANSACTION_TYPE.TRANSACTION_TYPE_READ, GeneralConsts.CMSG_UPLOADERROR, "Upload");
		}

		/// <summary>
		/// Writes all parameters to the device; commands whose objects are all read only (the
		/// identification) are not written.
		/// </summary>
		public override bool DownloadRequest()
		{
			if (!IsConnected || !DtmBo.PrepareDownload())
				return false;
			ArrayList cmds = new ArrayList();
			foreach (IoLinkBaseCmd cmd in DtmBo.UpDownloadCmdList)
			{
				foreach (object id in cmd.VarList)
				{
					CWGenericDataType obj = DtmBo.GetObject(DATASET.DS_ACTIVE, id);
					if (obj != null && !obj.ReadOnly)
					{
						cmds.Add(cmd);
						break;
					}
				}
			}
			return RequestBlock(cmds, TRANSACTION_TYPE.TRANSACTION_TYPE_WRITE, GeneralConsts.CMSG_DOWNLOADERROR, "Download");
		}

		private bool RequestBlock(ArrayList cmds, TRANSACTION_TYPE type, string errorKey, string name)
		{
			TransactionQueue tq = new TransactionQueue();
			foreach (IoLinkBaseCmd cmd in cmds)
			{
				if (type == TRANSACTION_TYPE.TRANSACTION_TYPE_READ)
					tq.Enqueue(cmd.GetReadTransaction(CommunicationReference));
				else
					tq.Enqueue(cmd.GetWriteTransaction(CommunicationReference));
			}
			return TransactionRequest(new TransactionBlock(tq, new BlockCallback(this, errorKey), type,
				TRANSACTION_PRIORITY.TRANSACTION_PRIORITY_NORMAL, TBLOCK_ATTRIBUTES.TBLOCK_ATTRIBUTE_NONE, Guid.NewGuid().ToString(), name));
		}

		private void OnBlockFinished(string errorKey, bool failed)
		{
			if (failed)
			{
				Dtm.Events.OnErrorMessage(CToolFunctions.GetLabel(Dtm.Resource, "GLOBAL", errorKey, errorKey, "", false));
				if (errorKey == GeneralConsts.CMSG_CONNECTERROR)
					DisconnectRequest();
			}
			else if (Dtm.State == FDT_STATE.DS_CHECKING_DEVICE)
			{
				SetState(FDT_STATE.DS_CONNECTED);
			}
		}
	}
}
