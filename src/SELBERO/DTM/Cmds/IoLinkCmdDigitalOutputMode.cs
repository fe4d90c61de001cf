/*
 * Exchanges output function, signal polarity and switch hysteresis with a four-byte IO-Link
 * payload. The payload puts polarity in byte 0 ahead of the output function in byte 1, unlike the
 * order of the constants, and the hysteresis word in bytes 2–3. The output function is shifted
 * between its payload code and its stored value in both directions.
 */
using System;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdDigitalOutputMode : IoLinkBaseCmd
	{
		private const int CVARIND_OUTPUTFUNCTION    = 0;
		private const int CVARIND_SIGNALPOLARITY    = 1;
		private const int CVARIND_SWITCHHYS         = 2;

		public IoLinkCmdDigitalOutputMode(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varoutputfunction, int varsignalpolarity, int varswitchhys)
			:base(bo, iolinkindex, varoutputfunction,
			new int[]{varsignalpolarity,varswitchhys})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			if(data.Length < 4)
			{
				data = new byte[4];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SIGNALPOLARITY]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTFUNCTION]);
			if(cgdt != null)
			{
				// Payload code 0x80 is stored as 3, any other nonzero code one lower, and 0 stays
				// 0, so codes 1, 2 and 3 give 0, 1 and 2. The result is written back into data[1],
				// which changes a caller's buffer of four or more bytes.
				if(data[1]==128/*0x80*/)
				{
					data[1]=3;
				}
				else if(data[1]>0)
				{
					data[1]--;
				}
				cgdt.Value =  data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHHYS]);
			if(cgdt != null)
			{
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[2],data[3]);
			}

			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			int tmp = 0;
			data = new byte[4];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SIGNALPOLARITY]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTFUNCTION]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
				// This is the inverse mapping: a stored 3 goes out as 128, and other values below
				// 255 go out one higher, so 0, 1 and 2 become 1, 2 and 3; 255 is sent unchanged.
				if(data[1]==3)
				{
					data[1]=128;
				}
				else if(data[1] < 255)
				{
					data[1]++;
				}
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHHYS]);
			if(cgdt != null)
			{
				tmp = cgdt.Int;
				data[2]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[3] = SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			return data;
		}
	}
}
