/*
 * Maps IO-Link index and subindex reads and writes onto variables of a business object. Each
 * command holds the object, an index and subindex, a hash key built from them, and a list of
 * variable ids. It hands out read or write transactions, and when their responses return it
 * decodes the bytes into the variables through SetCmdData and clears their to-be-written state.
 * The subclasses differ only in encoding: one byte, a big-endian 16- or 32-bit number, a UTF-8
 * string, or the multi-field identification block at index 0.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.IOLink;

namespace SELBERO.DTM.Cmds
{
	#region	public class IoLinkBaseCmd
	[ComVisibleAttribute(false)]
	public class IoLinkBaseCmd : SELBERO.DTM.IOLink.IOLinkBaseClass
	{
		
		/// <summary>
		/// Joins index and subindex with an underscore, so index 16 and subindex 2 give "16_2"; the
		/// separator keeps pairs such as (1, 12) and (11, 2) apart as "1_12" and "11_2".
		/// </summary>
		public static string GetHashKey(ushort iolinkindex, byte iolinksubindex) {
			return iolinkindex.ToString() + "_" + iolinksubindex.ToString();
		}


		private BaseBo m_Bo = null;
		private ushort m_IoLinkIndex = 0;
		private byte m_IoLinkSubIndex = 0;
		private string m_Hashkey = "";
		/// <summary>
		/// Variable ids in the order the subclasses index them: VarList[0] is the single value for
		/// the simple commands, and the identification command reads positions 0 to 12.
		/// </summary>
		private ArrayList m_VarList = null;


		/// <summary>
		/// Uses subindex 0.
		/// </summary>
		public IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, int var, params int[] vars) : this (bo, iolinkindex, 0, var, vars) {
		}

		public IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, byte iolinksubindex, int var, params int[] vars) : base(bo.Tracer) {
			m_Bo = bo;
			m_IoLinkIndex = iolinkindex;
			m_IoLinkSubIndex = iolinksubindex;
			m_Hashkey = GetHashKey(iolinkindex, iolinksubindex);
			m_VarList = new ArrayList();
			// A var of zero or less is left out, while every entry of vars is added whatever its
			// value, so a dropped first id shifts all later positions down by one.
			if (var > 0) m_VarList.Add(var);
			if (vars != null) {
				for (int ii=0; ii < vars.Length; ii++) {
					m_VarList.Add(vars[ii]);
				}
			}
		}


		/// <summary>
		/// Returns true for both disposing and finalizing calls, so the base suppresses
		/// finalization after an explicit Dispose.
		/// </summary>
		protected override bool Dispose(bool disposing) {
			m_Bo = null;
			m_VarList = null;
			return true;
		}


		public string Hashkey { get { return m_Hashkey; } }
		public ushort IoLinkIndex { get { return m_IoLinkIndex; } }
		public ushort IoLinkSubIndex { get { return m_IoLinkSubIndex; } }
		public ArrayList VarList { get { return m_VarList; } }


		protected BaseBo Bo { get { return m_Bo; } }


		public event DelegateOnCmdReadResponse OnCmdReadResponse;


		/// <summary>
		/// Reads fetch the whole entry at this index and subindex; the reply comes back through
		/// OnReadTransactionResponse.
		/// </summary>
		public virtual IOLinkReadTransactionInfo GetReadTransaction(string commref) {
			return IOLinkReadTransactionInfo.MakeReadTransaction(commref, m_IoLinkIndex, m_IoLinkSubIndex);
		}


		/// <summary>
		/// The payload is built here, so it reflects the object's value when this is called rather
		/// than when the transaction runs; the base GetCmdData yields null.
		/// </summary>
		public virtual IOLinkWriteTransactionInfo GetWriteTransaction(string commref) {
			return IOLinkWriteTransactionInfo.MakeWriteTransaction(commref, m_IoLinkIndex, m_IoLinkSubIndex, GetCmdData());
		}


		protected virtual byte[] GetCmdData() {
			return null;
		}


		protected virtual bool SetCmdData(byte[] data) {
			return false;
		}


		/// <summary>
		/// Data is decoded only when there is no communication error, and the variables' pending
		/// states are cleared only when SetCmdData accepts it. The event is raised in every case,
		/// with false for a communication error or rejected data, matching the return value.
		/// </summary>
		public bool OnReadTransactionResponse(IOLinkReadTransactionInfo info) {
			bool result = false;

			if (info.CommError == CommErrorState.CESNOERROR) {
				result = SetCmdData(info.DataResponse);
				if (result) {
					for (int icount=0; icount < m_VarList.Count; icount++) {
						m_Bo.ResetBoValueToBeWrittenState((int)m_VarList[icount]);
					}
				}
			}
			if (OnCmdReadResponse != null) OnCmdReadResponse(this, result);
			return result;
		}


		/// <summary>
		/// Success depends only on the communication state, since a write reply carries no data to
		/// decode; every listed variable is then cleared, and unlike reads no event is raised.
		/// </summary>
		public bool OnWriteTransactionResponse(IOLinkWriteTransactionInfo info) {
			bool result = false;

			if (info.CommError == CommErrorState.CESNOERROR) {
				result = true;
				for (int icount=0; icount < m_VarList.Count; icount++) {
					m_Bo.ResetBoValueToBeWrittenState((int)m_VarList[icount]);
				}
			}
			return result;
		}
	}
	#endregion


	#region	public class IoLinkCmdByte
	[ComVisibleAttribute(false)]
	public class IoLinkCmdByte : IoLinkBaseCmd
	{
		/// <summary>
		/// Takes exactly one variable id; the empty array keeps VarList to that single entry.
		/// </summary>
		public IoLinkCmdByte(BaseBo bo, ushort iolinkindex, int var) : base(bo, iolinkindex, var, new int[0]) {
		}

		public IoLinkCmdByte(BaseBo bo, ushort iolinkindex, byte iolinksubindex, int var) : base(bo, iolinkindex, iolinksubindex, var, new int[0]) {
		}
		protected override bool SetCmdData(byte[] data) {
			bool result = false;
			CWGenericBase.CWGenericDataType obj = null;
			int value = 0;

			// Only a response long enough sets the BO value and reports success, so the base class
			// clears the pending state; a null or empty response leaves the value untouched.
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				if (data != null) {
					if (data.Length >= 1) {
						value = data[0];
						obj.Value = value;
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Always returns one byte: the object's byte value, or 0 when the variable is not found.
		/// </summary>
		protected override byte[] GetCmdData() {
			byte[] data = null;
			CWGenericBase.CWGenericDataType obj = null;

			data = new byte[1];
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				data[0] = obj.Byte;
			}
			return data;
		}
	}
	#endregion


	#region	public class IoLinkCmdDWord
	[ComVisibleAttribute(false)]
	public class IoLinkCmdDWord : IoLinkBaseCmd
	{
		public IoLinkCmdDWord(BaseBo bo, ushort iolinkindex, int var) : base(bo, iolinkindex, var, new int[0]) {
		}

		
		/// <summary>
		/// The first four bytes are read big-endian and stored as a decimal string, so 00 00 01 02
		/// gives "258". Extra bytes are ignored; fewer than four leave the value unchanged and
		/// return false.
		/// </summary>
		protected override bool SetCmdData(byte[] data) {
			bool result = false;
			CWGenericBase.CWGenericDataType obj = null;
			long value = 0;

			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				if (data != null) {
					if (data.Length >= 4) {
						value =  General.Bit.MakeDWord(SELBERO.DTM.General.Bit.MakeWord(data[0], data[1]), SELBERO.DTM.General.Bit.MakeWord(data[2], data[3]));
						obj.Value = value.ToString();
						result = true;
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Mirrors SetCmdData: the string value is parsed as a 64-bit number, 0 when it does not
		/// parse, and written high word first, so "258" gives 00 00 01 02. Only the low 32 bits are
		/// sent, and a missing variable yields four zero bytes.
		/// </summary>
		protected override byte[] GetCmdData() {
			byte[] data = null;
			CWGenericBase.CWGenericDataType obj = null;
			int word = 0;
			long value = 0;

			data = new byte[4];
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				try {
					value = Convert.ToInt64(obj.String);
				}
				catch {
					value = 0;
				}
				word = General.Bit.HighWord(value);
				data[0] = General.Bit.HighByte(word);
				data[1] = General.Bit.LowByte(word);
				word = General.Bit.LowWord(value);
				data[2] = General.Bit.HighByte(word);
				data[3] = General.Bit.LowByte(word);
			}
			return data;
		}
	}
	#endregion


	#region	public class IoLinkCmdIolinkInfo
	[ComVisibleAttribute(false)]
	public class IoLinkCmdIolinkInfo : IoLinkBaseCmd
	{
		/// <summary>
		/// Positions in VarList, matching the constructor's argument order; they line up only while
		/// varvendorid is positive, because the base drops a non-positive first id.
		/// </summary>
		private const int CVARIND_VENDOR = 0;
		private const int CVARIND_DEVICEID = 1;
		private const int CVARIND_FUNCTIONID = 2;
		private const int CVARIND_MINCYCLE = 3;
		private const int CVARIND_PROTOCOLVERSION = 4;
		private const int CVARIND_DATAINPUT = 5;
		private const int CVARIND_DATAOUTPUT = 6;
		private const int CVARIND_SIOSUPPORT = 7;
		private const int CVARIND_VENDOR1 = 8;
		private const int CVARIND_VENDOR2 = 9;
		private const int CVARIND_DEVICEID1 = 10;
		private const int CVARIND_DEVICEID2 = 11;
		private const int CVARIND_DEVICEID3 = 12;


		/// <summary>
		/// Always targets index 0 with subindex 0, the block whose bytes SetCmdData splits into
		/// fields.
		/// </summary>
		public IoLinkCmdIolinkInfo(BaseBo bo, int varvendorid, int vardeviceid, int varfunctionid, int varmincycle, int varprotocolversion, int vardatainput, int vardataoutput, int varsiosupport, int varvendorid1, int varvendorid2, int vardeviceid1, int vardeviceid2, int vardeviceid3) : base(bo, IOLinkConsts.CINDEX_STANDARD, varvendorid, vardeviceid, varfunctionid, varmincycle, varprotocolversion, vardatainput, vardataoutput, varsiosupport, varvendorid1, varvendorid2, vardeviceid1, vardeviceid2, vardeviceid3) {
		}


		protected override bool SetCmdData(byte[] data) {
			bool result = false;
			CWGenericBase.CWGenericDataType obj = null;
			byte temp = 0;
			float millis = 0;
			string revnb = "";
			float multi = 0;
			float offset = 0;
			
			// A reply shorter than 16 bytes is replaced by 16 zero bytes, so every field is still
			// written, as zeros, and false is returned, which leaves the variables pending in the
			// base class.
			if (data.Length < 16) {
				byte[] newdata = new byte[16];
				data = newdata;
			}
			else {
				result = true;
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_VENDOR]);
			if (obj != null) {
				// Vendor ID is the bytes at offsets 7 and 8 as a big-endian word; each byte is
				// also stored on its own below.
				obj.Value = General.Bit.MakeWord(data[IOLinkConsts.CSUBINDEX_VENDOR_ID1], data[IOLinkConsts.CSUBINDEX_VENDOR_ID2]);
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_VENDOR1]);
			if (obj != null) {
				obj.Value = data[IOLinkConsts.CSUBINDEX_VENDOR_ID1];
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_VENDOR2]);
			if (obj != null) {
				obj.Value = data[IOLinkConsts.CSUBINDEX_VENDOR_ID2];
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DEVICEID]);
			if (obj != null) {
				// Device ID is the bytes at offsets 9 to 11; MakeWord(0, d1) is just d1, so the
				// result is d1 << 16 + d2 << 8 + d3, and bytes 01 02 03 give 66051.
				obj.Value = General.Bit.MakeDWord(General.Bit.MakeWord(0, data[IOLinkConsts.CSUBINDEX_DEVICE_ID1]), General.Bit.MakeWord(data[IOLinkConsts.CSUBINDEX_DEVICE_ID2], data[IOLinkConsts.CSUBINDEX_DEVICE_ID3]));
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DEVICEID1]);
			if (obj != null) {
				obj.Value = data[IOLinkConsts.CSUBINDEX_DEVICE_ID1];
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DEVICEID2]);
			if (obj != null) {
				obj.Value = data[IOLinkConsts.CSUBINDEX_DEVICE_ID2];
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DEVICEID3]);
			if (obj != null) {
				obj.Value = data[IOLinkConsts.CSUBINDEX_DEVICE_ID3];
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_FUNCTIONID]);
			if (obj != null) {
				// Function ID comes from bytes 12 and 13, high byte first.
				obj.Value = General.Bit.MakeWord(data[12], data[13]);
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_MINCYCLE]);
			if (obj != null) {
				temp = data[2];
				// The top two bits of byte 2 pick the time base and the low six bits the count:
				// 0x4A has 0x40 and 10, giving 10 * 0.4 + 6.4 = 10.4 ms, while 0x0A gives 10 * 0.1
				// = 1.0 ms.
				switch (temp & 0xC0) {
					case 0x40:
						multi = 0.4f;
						offset = 6.4f;
						break;
					case 0x80:
						multi = 1.6f;
						offset = 32.0f;
						break;
					case 0xC0:
						multi = 6.4f;
						offset = 134.4f;
						break;
					default:
						multi = 0.1f;
						offset = 0;
						break;
				}
				millis = (temp & 0x3F) * multi + offset;
				obj.Value = millis.ToString("0.0") + " ms";
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_PROTOCOLVERSION]);
			if (obj != null) {
				temp = data[4];
				// Byte 4 written as two hex digits becomes major.minor, so 0x11 gives "1.1".
				revnb = temp.ToString("X2");
				revnb = revnb.Substring(0, 1) + "." + revnb.Substring(1, 1);
				obj.Value = revnb;
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DATAINPUT]);
			if (obj != null) {
				// Only the low five bits of bytes 5 and 6 give the lengths, so 0x48 gives "8 Bit".
				temp = (byte)(data[5] & 0x1F);
				obj.Value = temp.ToString() + " Bit";
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_DATAOUTPUT]);
			if (obj != null) {
				temp = (byte)(data[6] & 0x1F);
				obj.Value = temp.ToString() + " Bit";
			}
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[CVARIND_SIOSUPPORT]);
			if (obj != null) {
				// Bit 6 of byte 5 maps to 1 when clear and 2 when set.
				temp = (byte)((data[5] & 0x40) == 0 ? 0 : 1);
				obj.Value = (temp + 1);
			}
			return result;
		}
	}
	#endregion


	#region	public class IoLinkCmdString
	[ComVisibleAttribute(false)]
	public class IoLinkCmdString : IoLinkBaseCmd
	{
		public IoLinkCmdString(BaseBo bo, ushort iolinkindex, int var) : base(bo, iolinkindex, var, new int[0]) {
		}

		/// <summary>
		/// The whole reply is decoded as UTF-8, including any trailing zero bytes; a null or empty
		/// reply returns false and leaves the value.
		/// </summary>
		protected override bool SetCmdData(byte[] data) {
			bool result = false;
			CWGenericBase.CWGenericDataType obj = null;
			System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if ((obj != null) && (data != null) && (data.Length > 0)) {
				obj.Value = (encoding.GetString(data));
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns the UTF-8 bytes of the string value with no padding or length limit, or null
		/// when the variable is missing.
		/// </summary>
		protected override byte[] GetCmdData() {
			byte[] data = null;
			CWGenericBase.CWGenericDataType obj = null;
			System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				data = encoding.GetBytes(obj.String);
			}
			return data;
		}
	}
	#endregion


	#region	public class IoLinkCmdWord
	[ComVisibleAttribute(false)]
	public class IoLinkCmdWord : IoLinkBaseCmd
	{
		public IoLinkCmdWord(BaseBo bo, ushort iolinkindex, int var) : base(bo, iolinkindex, var, new int[0]) {
		}

		/// <summary>
		/// First two bytes big-endian, so 01 02 gives 258.
		/// </summary>
		protected override bool SetCmdData(byte[] data) {
			bool result = false;
			CWGenericBase.CWGenericDataType obj = null;
			int value = 0;

			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				if (data != null) {
					if (data.Length >= 2) {
						value = General.Bit.MakeWord(data[0], data[1]);
						obj.Value = value;
						result = true;
					}
				}
			}
			return result;
		}

		protected override byte[] GetCmdData() {
			byte[] data = null;
			CWGenericBase.CWGenericDataType obj = null;
			int value = 0;

			data = new byte[2];
			obj = Bo.GetObject((CWBaseDefinitions.DATASET)SELBERO.DTM.BusinessObject.CBaseBo.DataSet.DEVICE, (int)VarList[0]);
			if (obj != null) {
				// String-typed variables are parsed as decimal, 0 when they do not parse; others
				// use their integer value. Only the low 16 bits are sent, so 70000 (0x11170) goes
				// out as 11 70.
				if(obj.DataType == CWBaseDefinitions.DATATYPES.DATATYPE_STRING)
				{
					try {
						value = Convert.ToInt32(obj.String);
					}
					catch {
						value = 0;
					}
				}
				else
				{
					value = obj.Int;
				}
				data[0] = General.Bit.HighByte(value);
				data[1] = General.Bit.LowByte(value);
			}
			return data;
		}
	}
	#endregion
}
