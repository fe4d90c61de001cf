/*
 * Exchanges two single-byte barrier offset parameters with a two-byte IO-Link payload, byte 0 for
 * the first offset and byte 1 for the second. SetCmdData copies a received payload into the
 * parameter dataset, and GetCmdData builds one from it.
 */
using System;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdDigitaBarrierOffset : IoLinkBaseCmd
	{
		private const int CVARIND_BARRIEROFFSET1= 0;
		private const int CVARIND_BARRIEROFFSET2= 1;

		public IoLinkCmdDigitaBarrierOffset(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varbarrieroffset1,int varbarrieroffset2)
			:base(bo, iolinkindex, varbarrieroffset1,
			new int[]{varbarrieroffset2})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// Under two bytes, a zero payload takes its place: both offsets found become zero and
			// the method reports false.
			if(data.Length < 2)
			{
				data = new byte[2];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BARRIEROFFSET1]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BARRIEROFFSET2]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			data = new byte[2];

			// A parameter that GetObject cannot find leaves its byte at zero.
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BARRIEROFFSET1]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_BARRIEROFFSET2]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			return data;
		}
	}
}
