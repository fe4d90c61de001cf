/*
 * Wraps single ISDU reads and writes as transactions. A factory method fills in the request, and
 * Execute runs it on a communication channel and records the outcome in CommError and ErrorText.
 * The read also keeps the returned bytes in DataResponse. Until Execute runs with a channel,
 * CommError stays CESNOTCONNECTED.
 */
using System.Runtime.InteropServices;

using CWGenericBase;

namespace SELBERO.DTM.IOLink
{
	/// <summary>
	/// Outcome of an IO-Link transaction.
	/// </summary>
	public enum CommErrorState
	{
		CESNOERROR,
		CESNOTCONNECTED,
		CESDEVICEERROR
	}

	public delegate void DelegateIOLinkValidateFinished(bool valid);

	/// <summary>
	/// An ISDU read of one index and subindex.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class IOLinkReadTransactionInfo : BaseTransactionInfo
	{
		public static IOLinkReadTransactionInfo MakeReadTransaction(string commref, ushort index, byte subindex) {
			IOLinkReadTransactionInfo info = new IOLinkReadTransactionInfo();
			info.CommunicationReference = commref;
			info.ReadIndex = index;
			info.ReadSubIndex = subindex;
			return info;
		}

		public string CommunicationReference { get; private set; }
		public ushort ReadIndex { get; private set; }
		public byte ReadSubIndex { get; private set; }
		public byte[] DataResponse { get; private set; }
		/// <summary>
		/// Stays CESNOTCONNECTED when Execute gets a null channel; ErrorText is then "not
		/// connected" and DataResponse is null.
		/// </summary>
		public CommErrorState CommError { get; private set; } = CommErrorState.CESNOTCONNECTED;
		public string ErrorText { get; private set; } = "";

		public override void Execute(ICommunicationChannel channel) {
			byte[] data = null;
			string error = "not connected";
			if (channel != null) {
				// A false return from Read gives CESDEVICEERROR, and whatever data and error text
				// the channel set are still kept below.
				CommError = channel.Read(ReadIndex, ReadSubIndex, out data, out error) ? CommErrorState.CESNOERROR : CommErrorState.CESDEVICEERROR;
			}
			DataResponse = data;
			// A null error text from the channel becomes "", so ErrorText is never null after
			// Execute.
			ErrorText = error ?? "";
		}
	}

	/// <summary>
	/// An ISDU write of one index and subindex.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class IOLinkWriteTransactionInfo : BaseTransactionInfo
	{
		public static IOLinkWriteTransactionInfo MakeWriteTransaction(string commref, ushort index, byte subindex, byte[] data) {
			IOLinkWriteTransactionInfo info = new IOLinkWriteTransactionInfo();
			info.CommunicationReference = commref;
			info.WriteIndex = index;
			info.WriteSubIndex = subindex;
			info.DataRequest = data;
			return info;
		}

		public string CommunicationReference { get; private set; }
		public ushort WriteIndex { get; private set; }
		public byte WriteSubIndex { get; private set; }
		public byte[] DataRequest { get; private set; }
		public CommErrorState CommError { get; private set; } = CommErrorState.CESNOTCONNECTED;
		public string ErrorText { get; private set; } = "";

		public override void Execute(ICommunicationChannel channel) {
			string error = "not connected";
			if (channel != null) {
				// A null DataRequest gives CESDEVICEERROR without calling Write.
				CommError = DataRequest != null && channel.Write(WriteIndex, WriteSubIndex, DataRequest, out error) ? CommErrorState.CESNOERROR : CommErrorState.CESDEVICEERROR;
			}
			ErrorText = error ?? "";
		}
	}
}
