/*
 * Exchanges three single-byte output mode parameters, for two outputs and the analog output, with
 * a three-byte IO-Link payload in CVARIND order. SetCmdData writes a received payload into the
 * parameter dataset, and GetCmdData assembles one from it.
 */
using System;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdOutputMode : IoLinkBaseCmd
	{
		/// <summary>
		/// This is the same order as the ids given to the base constructor: varmode1, then varmode2
		/// and varmodeanalog from the array.
		/// </summary>
		private const int CVARIND_MODE1         = 0;
		private const int CVARIND_MODE2         = 1;
		private const int CVARIND_MODEANLOG     = 2;

		public IoLinkCmdOutputMode(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varmode1,int varmode2, int varmodeanalog)
			:base(bo, iolinkindex, varmode1,
			new int[]{varmode2,varmodeanalog})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// A payload under three bytes is replaced by three zero bytes, so the modes found are
			// set to zero and false is returned.
			if(data.Length < 3)
			{
				data = new byte[3];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODE1]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODE2]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODEANLOG]);
			if(cgdt != null)
			{
				cgdt.Value = data[2];
			}

			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			// Any mode missing from the dataset is sent as zero.
			data = new byte[3];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODE1]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODE2]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_MODEANLOG]);
			if(cgdt != null)
			{
				data[2] = cgdt.Byte;
			}
			
			return data;
		}
	}
}
