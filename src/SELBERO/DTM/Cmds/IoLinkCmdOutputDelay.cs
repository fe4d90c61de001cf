/*
 * Exchanges four single-byte output delay values, two on delays and two off delays, with a
 * four-byte IO-Link payload in the same order as the CVARIND constants. SetCmdData stores a
 * received payload in the business object's parameter dataset, and GetCmdData builds one from it.
 */
using System;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdOutputDelay : IoLinkBaseCmd
	{
		/// <summary>
		/// The order follows the constructor: varondelay1 first, then varoffdelay1, varondelay2 and
		/// varoffdelay2 from the array; this is also the byte order in the payload.
		/// </summary>
		private const int CVARIND_ONDELAY1          = 0;
		private const int CVARIND_OFFDELAY1         = 1;
		private const int CVARIND_ONDELAY2          = 2;
		private const int CVARIND_OFFDELAY2         = 3;

		public IoLinkCmdOutputDelay(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,int varondelay1,
			int varoffdelay1, int varondelay2,int varoffdelay2)
			:base(bo, iolinkindex, varondelay1,
			new int[]{varoffdelay1,varondelay2,varoffdelay2})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// With fewer than four bytes, the payload becomes four zeros, all delays found are set
			// to zero and false is returned; four or more bytes give true.
			if(data.Length < 4)
			{
				data = new byte[4];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY1]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFFDELAY1]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY2]);
			if(cgdt != null)
			{
				cgdt.Value = data[2];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFFDELAY2]);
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
			// The buffer starts zeroed, so a delay GetObject cannot find stays zero.
			data = new byte[4];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY1]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFFDELAY1]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY2]);
			if(cgdt != null)
			{
				data[2] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFFDELAY2]);
			if(cgdt != null)
			{
				data[3] = cgdt.Byte;
			}
			
			return data;
		}
	}
}
