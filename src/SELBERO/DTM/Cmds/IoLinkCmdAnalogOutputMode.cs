/*
 * Converts three parameters of the business object's parameter dataset to and from a four-byte
 * IO-Link payload. Byte 0 holds the output function, bytes 1–2 the switch hysteresis as a word,
 * and byte 3 the replacement values. GetCmdData reads the dataset into a new payload, and
 * SetCmdData writes a received payload back.
 */
using System;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdAnalogOutputMode : IoLinkBaseCmd
	{
		/// <summary>
		/// Numbered in the order the constructor passes variable ids to the base class: the single
		/// id first, then the array entries.
		/// </summary>
		private const int CVARIND_OUTPUTFUNCTION   = 0;
		private const int CVARIND_SWITCHHYS        = 1;
		private const int CVARIND_REPLACEMENTVALUES= 2;

		public IoLinkCmdAnalogOutputMode(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varoutputfunction,int varswitchhys, int varreplacementvalues)
			:base(bo, iolinkindex, varoutputfunction,
			new int[]{varswitchhys,varreplacementvalues})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// A payload shorter than four bytes is replaced by four zero bytes, so each parameter
			// found is set to zero and false is returned.
			if(data.Length < 4)
			{
				data = new byte[4];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTFUNCTION]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHHYS]);
			if(cgdt != null)
			{
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[1],data[2]);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_REPLACEMENTVALUES]);
			if(cgdt != null)
			{
				cgdt.Value = data[3];
			}

			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			int tmp = 0;
			data = new byte[4];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTFUNCTION]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHHYS]);
			if(cgdt != null)
			{
				// The hysteresis Int goes out with the HighByte result at index 1 and the LowByte
				// result at 2, the same pair MakeWord rejoins in SetCmdData.
				tmp = cgdt.Int;
				data[1]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[2] = SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_REPLACEMENTVALUES]);
			if(cgdt != null)
			{
				data[3] = cgdt.Byte;
			}
			
			
			return data;
		}
	}
}
