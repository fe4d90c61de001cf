/*
 * Checks after connecting that the device reports the expected vendor and device ID bytes.
 * GetValidationTransactions queues a read of index 0 plus any extra reads; OnTransactionResponse
 * keeps the five ID bytes from the index 0 reply and forwards other reads to the extra callback.
 * When the transaction block finishes, the bytes are compared, a mismatch disconnects and reports
 * an error, and ValidateFinished tells whether they matched.
 */
using System.Runtime.InteropServices;

using CWGenericBase;

namespace SELBERO.DTM.IOLink
{
	#region public class IOLinkConnectValidator
	[ComVisibleAttribute(false)]
	public class IOLinkConnectValidator : IOLinkBaseClass, ITransactionCallback
	{
		#region	public event DelegateIOLinkValidateFinished ValidateFinished
		public event DelegateIOLinkValidateFinished ValidateFinished;
		#endregion


		#region	private enum CONNECTSTATE
		private enum CONNECTSTATE {
			IDLE,
			START,
			ACTIVE,
			FINISHED
		}
		#endregion


		#region private variables and objects
		private byte m_VendorId1 = 0;
		private byte m_VendorId2 = 0;
		private byte m_DeviceId1 = 0;
		private byte m_DeviceId2 = 0;
		private byte m_DeviceId3 = 0;
		private byte m_ReadVendorId1 = 0;
		private byte m_ReadVendorId2 = 0;
		private byte m_ReadDeviceId1 = 0;
		private byte m_ReadDeviceId2 = 0;
		/// <summary>
		/// Read-back bytes start at 0, so if no usable index 0 reply arrives, the expected bytes
		/// are compared against zeros.
		/// </summary>
		private byte m_ReadDeviceId3 = 0;


		private CWBaseDTM m_Dtm = null;
		private ushort[] m_AdditionalReads = null;
		private ITransactionCallback m_AdditionalReadsCallback = null;
		#endregion


		public IOLinkConnectValidator(CWBaseDTM dtm, byte vendorid1, byte vendorid2, byte deviceid1, byte deviceid2, byte deviceid3, ushort[] additionalreads, ITransactionCallback additionalreadscallback) : base(dtm.Tracer) {
			m_Dtm = dtm;
			m_AdditionalReads = additionalreads;
			m_AdditionalReadsCallback = additionalreadscallback;
			m_VendorId1 = vendorid1;
			m_VendorId2 = vendorid2;
			m_DeviceId1 = deviceid1;
			m_DeviceId2 = deviceid2;
			m_DeviceId3 = deviceid3;
		}


		/// <summary>
		/// Both paths end with result true, so the references are dropped and the base suppresses
		/// finalization.
		/// </summary>
		protected override bool Dispose(bool disposing) {
			bool result = false;

			if (disposing) {
				try {
					result = true;
				}
				catch {
				}
			}
			else {
				result = true;
			}
			if (result) {
				m_Dtm = null;
				m_AdditionalReads = null;
                m_AdditionalReadsCallback = null;
			}
			return result;
		}

		/// <summary>
		/// Index 0 comes first; extra indices are queued only when a callback is there to receive
		/// them. Returns null after disposal.
		/// </summary>
		public TransactionQueue GetValidationTransactions() {
			TransactionQueue result = null;
			string commref = "";

			if (!IsDisposed) {
				commref = m_Dtm.CommModule.CommunicationReference;
				result = new TransactionQueue();
				result.Enqueue(IOLinkReadTransactionInfo.MakeReadTransaction(commref, IOLinkConsts.CINDEX_STANDARD, 0));
				if ((m_AdditionalReadsCallback != null) && (m_AdditionalReads != null) && (m_AdditionalReads.Length > 0)) {
					for (int ii=0; ii < m_AdditionalReads.Length; ii++) {
						result.Enqueue(IOLinkReadTransactionInfo.MakeReadTransaction(commref, m_AdditionalReads[ii], 0));
					}
				}
			}
			return result;
		}


        void ITransactionCallback.OnTransactionBlockStateChange(TransactionBlock TBlock, CWBaseDefinitions.TBLOCK_STATE blockState) {
			string message = "";
			string msgentry = "";

			if (!IsDisposed) {
				if (blockState == CWBaseDefinitions.TBLOCK_STATE.TBLOCK_STATE_FINISHED) {
					// Only the first mismatching byte is reported, vendor bytes checked before
					// device bytes.
					if (m_VendorId1 != m_ReadVendorId1) {
						message = "Vendor ID1(" + m_ReadVendorId1.ToString() + ") invalid";
					}
					else if (m_VendorId2 != m_ReadVendorId2) {
						message = "Vendor ID2(" + m_ReadVendorId2.ToString() + ") invalid";
					}
					else if (m_DeviceId1 != m_ReadDeviceId1) {
						message = "Device ID1(" + m_ReadDeviceId1.ToString() + ") invalid";
					}
					else if (m_DeviceId2 != m_ReadDeviceId2) {
						message = "Device ID2(" + m_ReadDeviceId2.ToString() + ") invalid";
					}
					else if (m_DeviceId3 != m_ReadDeviceId3) {
						message = "Device ID3(" + m_ReadDeviceId3.ToString() + ") invalid";
					}
					if (message != "") {
						// The device name and the message fill %s1 and %s2 of the label; the
						// disconnect is requested before the error is shown.
						msgentry = General.CToolFunctions.GetLabel(m_Dtm.Resource, "GLOBAL", IOLinkConsts.CMSG_DEVICENOTCOMPATIBLE, "", m_Dtm.DtmDeviceName + "|" + message, false);
						m_Dtm.CommModule.DisconnectRequest();
						m_Dtm.Events.OnErrorMessage(msgentry);
					}
					if (ValidateFinished != null) ValidateFinished(message == "");
				}
			}
		}

		void ITransactionCallback.OnTransactionResponse(BaseTransactionInfo TInfo) {
			ushort index = 0;

			if (!IsDisposed) {
				if (TInfo is IOLinkReadTransactionInfo) {
					IOLinkReadTransactionInfo readinfo = (TInfo as IOLinkReadTransactionInfo);
					if (readinfo.DataResponse != null) {
						index = readinfo.ReadIndex;
						if (index == IOLinkConsts.CINDEX_STANDARD) {
							// Replies shorter than 16 bytes are ignored, leaving the stored bytes
							// unchanged.
							if (readinfo.DataResponse.Length >= 16) {
								m_ReadVendorId1 = readinfo.DataResponse[IOLinkConsts.CSUBINDEX_VENDOR_ID1];
								m_ReadVendorId2 = readinfo.DataResponse[IOLinkConsts.CSUBINDEX_VENDOR_ID2];
								m_ReadDeviceId1 = readinfo.DataResponse[IOLinkConsts.CSUBINDEX_DEVICE_ID1];
								m_ReadDeviceId2 = readinfo.DataResponse[IOLinkConsts.CSUBINDEX_DEVICE_ID2];
								m_ReadDeviceId3 = readinfo.DataResponse[IOLinkConsts.CSUBINDEX_DEVICE_ID3];
							}
						}
						else {
							// Every other index goes to the extra callback; replies without data
							// reach neither path.
							if (m_AdditionalReadsCallback != null) {
								m_AdditionalReadsCallback.OnTransactionResponse(TInfo);
							}
						}
					}
				}
			}
		}
	}
	#endregion
}
