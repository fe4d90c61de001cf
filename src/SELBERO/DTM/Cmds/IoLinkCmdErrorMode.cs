/*
 * Exchanges five single-byte error handling parameters with a five-byte IO-Link payload: the
 * reaction, both output states, the analog output state and the open loop setting. The payload's
 * byte order matches the CVARIND constants. SetCmdData stores a received payload into the business
 * object's parameter dataset, and GetCmdData assembles one from it.
 */
using System;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdErrorMode : IoLinkBaseCmd
	{
		/// <summary>
		/// Each index follows the position of its id in the base constructor call: varreaction
		/// first, then the four array entries.
		/// </summary>
		private const int CVARIND_REACTION          = 0;
		private const int CVARIND_OUTPUT1           = 1;
		private const int CVARIND_OUTPUT2           = 2;
		private const int CVARIND_OUTPUTANALOG      = 3;
		private const int CVARIND_OPENLOOP          = 4;

		public IoLinkCmdErrorMode(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varreaction,int varoutput1, int varoutput2, int varoutputanalog, int varopenloop)
			:base(bo, iolinkindex, varreaction,
			new int[]{varoutput1,varoutput2,varoutputanalog,varopenloop})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// With fewer than five bytes the payload becomes five zero bytes, so all five
			// parameters found are set to zero and false comes back. Five or more bytes return
			// true, and bytes past index 4 are ignored.
			if(data.Length < 5)
			{
				data = new byte[5];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_REACTION]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUT1]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUT2]);
			if(cgdt != null)
			{
				cgdt.Value = data[2];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTANALOG]);
			if(cgdt != null)
			{
				cgdt.Value = data[3];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OPENLOOP]);
			if(cgdt != null)
			{
				cgdt.Value = data[4];
			}

			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			// The buffer starts zeroed, so any parameter GetObject does not return keeps its byte
			// at 0.
			data = new byte[5];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_REACTION]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUT1]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUT2]);
			if(cgdt != null)
			{
				data[2] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OUTPUTANALOG]);
			if(cgdt != null)
			{
				data[3] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OPENLOOP]);
			if(cgdt != null)
			{
				data[4] = cgdt.Byte;
			}
			
			return data;
		}
	}
}
