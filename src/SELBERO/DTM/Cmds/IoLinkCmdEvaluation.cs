/*
 * Exchanges ten evaluation parameters with an eleven-byte IO-Link payload. Nine of them take one
 * byte each; the weight alone spans bytes 2 and 3 as a word. That shifts every later parameter one
 * byte past its CVARIND index, so deviation sits at byte 4 and the off delay at byte 10.
 * SetCmdData writes a received payload into the parameter dataset, and GetCmdData builds one from
 * it, both using the same layout.
 */
using System;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class IoLinkCmdEvaluation : IoLinkBaseCmd
	{
		/// <summary>
		/// These follow the constructor's id order: varevaluation at 0, then the nine array entries
		/// from varaveraging to varoffdelay at 1 through 9. They are positions in VarList, not
		/// payload offsets.
		/// </summary>
		private const int CVARIND_EVALUATION        = 0;
		private const int CVARIND_AVERAGING         = 1;
		private const int CVARIND_WEIGHT            = 2;
		private const int CVARIND_DEVIATION         = 3;
		private const int CVARIND_SKIPCOUNT         = 4;
		private const int CVARIND_FILTERECHO        = 5;
		private const int CVARIND_FITERWIDTH        = 6;
		private const int CVARIND_NOECHO            = 7;
		private const int CVARIND_ONDELAY           = 8;
		private const int CVARIND_OFDELAY           = 9;

		public IoLinkCmdEvaluation(SELBERO.DTM.BusinessObject.BaseBo bo,ushort iolinkindex,int varevaluation,
			int varaveraging,int varweight,int vardeviation,int varskipcount,
			int varfilterecho,int varfilterwidth,int varnoecho,int varondelay,int varoffdelay)
			:base(bo, iolinkindex, varevaluation,
			new int[]{varaveraging,varweight,vardeviation,varskipcount,varfilterecho,
			varfilterwidth,varnoecho,varondelay,varoffdelay})
		{

		}

		protected override bool SetCmdData(byte[] data)
		{
			bool ret = false;

			// Eleven bytes are needed because of the two-byte weight. A shorter payload is
			// exchanged for eleven zero bytes, so each parameter found is zeroed and false is
			// returned; longer payloads return true and their extra bytes go unused.
			if(data.Length < 11)
			{
				data = new byte[11];
			}
			else
			{
				ret = true;
			}

			CWGenericBase.CWGenericDataType cgdt = null;

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_EVALUATION]);
			if(cgdt != null)
			{
				cgdt.Value = data[0];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_AVERAGING]);
			if(cgdt != null)
			{
				cgdt.Value = data[1];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_WEIGHT]);
			if(cgdt != null)
			{
				// MakeWord joins bytes 2 and 3 into the weight; GetCmdData produces this pair from
				// the Int with HighByte, then LowByte.
				cgdt.Value = SELBERO.DTM.General.Bit.MakeWord(data[2],data[3]);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_DEVIATION]);
			if(cgdt != null)
			{
				// From here on, each payload offset is the constant plus one.
				cgdt.Value = data[4];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SKIPCOUNT]);
			if(cgdt != null)
			{
				cgdt.Value = data[5];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_FILTERECHO]);
			if(cgdt != null)
			{
				cgdt.Value = data[6];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_FITERWIDTH]);
			if(cgdt != null)
			{
				cgdt.Value = data[7];
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_NOECHO]);
			if(cgdt != null)
			{
				cgdt.Value = data[8];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY]);
			if(cgdt != null)
			{
				cgdt.Value = data[9];
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFDELAY]);
			if(cgdt != null)
			{
				cgdt.Value = data[10];
			}
			return ret;
		}
		protected override byte[] GetCmdData()
		{
			
			byte[] data = null;
			CWGenericBase.CWGenericDataType cgdt = null;
			int tmp=0;
			// The buffer starts all zero, so a parameter missing from the dataset is sent as zero.
			data = new byte[11];

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_EVALUATION]);
			if(cgdt != null)
			{
				data[0] = cgdt.Byte;
			}

			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_AVERAGING]);
			if(cgdt != null)
			{
				data[1] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_WEIGHT]);
			if(cgdt != null)
			{
				// Only this parameter is read as Int and split across two bytes; all the others
				// use the Byte view.
				tmp = cgdt.Int;
				data[2]= SELBERO.DTM.General.Bit.HighByte(tmp);
				data[3] = SELBERO.DTM.General.Bit.LowByte(tmp);
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_DEVIATION]);
			if(cgdt != null)
			{
				// Byte 4 holds index 3 because the weight word has already taken bytes 2 and 3.
				data[4] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_SKIPCOUNT]);
			if(cgdt != null)
			{
				data[5] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_FILTERECHO]);
			if(cgdt != null)
			{
				data[6] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_FITERWIDTH]);
			if(cgdt != null)
			{
				data[7] = cgdt.Byte;
			}

			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_NOECHO]);
			if(cgdt != null)
			{
				data[8] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_ONDELAY]);
			if(cgdt != null)
			{
				data[9] = cgdt.Byte;
			}
			
			cgdt = Bo.GetObject(CWBaseDefinitions.DATASET.DATASET_PARAMETER, VarList[CVARIND_OFDELAY]);
			if(cgdt != null)
			{
				data[10] = cgdt.Byte;
			}
			
			return data;
		}
	}
}
