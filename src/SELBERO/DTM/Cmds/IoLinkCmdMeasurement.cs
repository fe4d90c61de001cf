/*
 * Exchanges six measurement parameters with a nine-byte IO-Link payload. Beam width, burst time
 * and measurement mode take one byte each, at offsets 0, 1 and 4. Cycle time, blind range and
 * range reduction are two-byte words at 2–3, 5–6 and 7–8. SetCmdData stores a received payload
 * into the parameter dataset, and GetCmdData builds one with the same layout.
 */
using System;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdMeasurement : IoLinkBaseCmd
	{
		/// <summary>
		/// These are positions in VarList in constructor order, varbeamwidth first; they differ
		/// from payload offsets because three entries take two bytes.
		/// </summary>
		private const int CVARIND_BEAMWIDTH         = 0;
		private const int CVARIND_BURSTTIME         = 1;
		private const int CVARIND_CYCLETIME         = 2;
		private const int CVARIND_MEASUREMENTMODE   = 3;
		private const int CVARIND_BLINDRANGE        = 4;
		private const int CVARIND_RANGEREDUCTION    = 5;

		public IoLinkCmdMeasurement(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,int varbeamwidth,
			int varbursttime,int varcycletime, int varmeasurementmode, int varblindrange,
			int varrangereduction)
			:base(bo, iolinkindex, varbeamwidth,
			new int[]{varbursttime,varcycletime,varmeasurementmode,varblindrange,varrangereduction})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// Six parameters need nine bytes (3 × 1 + 3 × 2). Shorter input is replaced by nine
			// zero bytes, which zeroes each parameter found and returns false.
			if(data.Length < 9)
			{
				data = new byte[9];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BEAMWIDTH]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BURSTTIME]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_CYCLETIME]);
			if(cgdt != null)
			{
				// Words are rebuilt by MakeWord from consecutive byte pairs, with the earlier byte
				// as the first argument, matching GetCmdData's HighByte-then-LowByte order.
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[2],data[3]);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MEASUREMENTMODE]);
			if(cgdt != null)
			{
				cgdt.Value = data[4];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BLINDRANGE]);
			if(cgdt != null)
			{
				// The measurement mode at byte 4 pushes the blind range to bytes 5 and 6.
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[5],data[6]);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_RANGEREDUCTION]);
			if(cgdt != null)
			{
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[7],data[8]);
			}
			return ret;
		}
		protected override byte[] GetCmdData()
		{	
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			int tmp=0;
			// The buffer is zero-filled, so an absent parameter is sent as zero.
			data = new byte[9];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BEAMWIDTH]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BURSTTIME]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_CYCLETIME]);
			if(cgdt != null)
			{
				tmp = cgdt.Int;
				data[2]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[3] = SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MEASUREMENTMODE]);
			if(cgdt != null)
			{
				data[4] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BLINDRANGE]);
			if(cgdt != null)
			{
				tmp = cgdt.Int;
				data[5]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[6]= SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_RANGEREDUCTION]);
			if(cgdt != null)
			{
				// The last word fills bytes 7 and 8, the final two of the nine.
				tmp = cgdt.Int;
				data[7]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[8]= SELBERO.DTM.General.Bit.LowByte(tmp);
			}
			return data;
		}
	}
}
