/*
 * Exchanges one local controls parameter with a one-byte IO-Link payload; the constructor passes
 * an empty array to the base class, so this is the only variable id.
 */
using System;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdLocalControls : IoLinkBaseCmd
	{
		private const int CVARIND_LOCALCONTROLS = 0;

		public IoLinkCmdLocalControls(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varlocalcontrols)
			:base(bo, iolinkindex, varlocalcontrols, 
			new int[]{})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// An empty payload is replaced by one zero byte, which sets the parameter to zero and
			// returns false.
			if(data.Length < 1)
			{
				data = new byte[1];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_LOCALCONTROLS]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			return ret;
		}
		protected override byte[] GetCmdData()
		{
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			
			// The byte is left at zero if the parameter is absent.
			data = new byte[1];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_LOCALCONTROLS]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			return data;
		}
	}
}
