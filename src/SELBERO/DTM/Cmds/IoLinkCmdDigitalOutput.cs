/*
 * Exchanges two switch distance parameters with a four-byte IO-Link payload, each held as a
 * two-byte word: bytes 0–1 for the first and bytes 2–3 for the second. SetCmdData joins each byte
 * pair with MakeWord into the dataset, and GetCmdData splits each Int back with HighByte and
 * LowByte.
 */
namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdDigitalOutput : IoLinkBaseCmd
	{
		private const int CVARIND_SWITCHDIST1	= 0;
		private const int CVARIND_SWITCHDIST2	= 1;

		public IoLinkCmdDigitalOutput(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,
			int varswitchdist1,int varswitchdist2)
			:base(bo, iolinkindex, varswitchdist1,
			new int[]{varswitchdist2})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// Shorter input is replaced by four zero bytes, so both distances found are set to
			// zero and false is returned.
			if(data.Length < 4)
			{
				data = new byte[4];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHDIST1]);
			if(cgdt != null)
			{
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[0],data[1]);
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHDIST2]);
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

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHDIST1]);
			if(cgdt != null)
			{
				// Each distance fills two bytes; an absent parameter leaves its pair at zero.
				tmp = cgdt.Int;
				data[0]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[1] = SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SWITCHDIST2]);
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
