/*
 * Translates IO-Link command byte arrays to and from variables in the local data set of a business
 * object. Each class maps fixed byte positions to variable ids handed to IoLinkBaseCmd, and its
 * CVARIND constants follow the order in which those ids are passed to the base constructor.
 * SetCmdData unpacks received bytes, decoding signed bytes, bit flags and 16-bit words. It returns
 * false when the input was too short and a zero-filled buffer was used instead. GetCmdData packs
 * the variables back into bytes for the writable commands. IoLinkCmdProcessData only decodes, and
 * also writes timestamped entries to a trend variable.
 */
using System;
using System.Runtime.InteropServices;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;

namespace SELBERO.DTM.Cmds {
	/// <summary>
	/// Single-byte command that carries only the analog-data variable.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdProcessControl : IoLinkBaseCmd {
		const int CVARIND_ANALOGDATA=0;

		public IoLinkCmdProcessControl(BaseBo bo,ushort iolinkindex,int varanalogdata):
			base(bo,iolinkindex,varanalogdata) {
		}

		/// <summary>
		/// Copies byte 0 into the analog-data variable. A zero-length array is replaced by one zero
		/// byte, so the variable is set to 0 and false is returned. Any non-empty array returns
		/// true, even when the value did not change.
		/// </summary>
		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;

			if(data.Length<1) {
				data=new byte[1];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_ANALOGDATA]);
			if(genericdatatype!=null) {
				genericdatatype.Value=data[0];
			}

			return(changed);
		}

		/// <summary>
		/// Builds a one-byte array from the variable's Byte value; the byte stays 0 when the
		/// variable is not found.
		/// </summary>
		override protected byte[] GetCmdData() {
			byte[] data=null;
			CWGenericDataType genericdatatype=null;

			data=new byte[1];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_ANALOGDATA]);
			if(genericdatatype!=null) {
				data[0]=genericdatatype.Byte;
			}

			return(data);
		}
	}

	/// <summary>
	/// Decodes a process-data frame of at least 13 bytes into distance, temperature, switch,
	/// status, button, event and analog-output variables, and writes trend entries while doing so.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdProcessData : IoLinkBaseCmd {
		const int CVARIND_DISTANCE=0;
		const int CVARIND_TEMPERATURE=1;
		const int CVARIND_SWITCH1=2;
		const int CVARIND_SWITCH2=3;
		const int CVARIND_ECHORECEIVED=4;
		const int CVARIND_RESULTVALID=5;
		const int CVARIND_NOECHOERROR=6;
		const int CVARIND_DEVICEERROR=7;
		const int CVARIND_PARAMETERCHANGED=8;
		const int CVARIND_BUTTON1STATE=9;
		const int CVARIND_BUTTON2STATE=10;
		const int CVARIND_EVENTINSTANCE=11;
		const int CVARIND_EVENTMODE=12;
		const int CVARIND_EVENTCATEGORY=13;
		const int CVARIND_EVENTCODE=14;
		const int CVARIND_LOCALCONTROLSMODE=15;
		const int CVARIND_LOCALCONTROLSMODESERVICE=16;
		const int CVARIND_ACCESSCONTROL=17;
		const int CVARIND_OUTPUTMODEANALOG=18;
		const int CVARIND_ANALOGOUT=19;

		/// <summary>
		/// Trend variable, resolved once in the constructor because its id is not part of VarList.
		/// </summary>
		CWGenericDataType m_TrendData=null;
		/// <summary>
		/// Distance written to the trend in place of raw readings of 16382 or more.
		/// </summary>
		int               m_OutOfRangeDistance=0;


		public IoLinkCmdProcessData(
			BaseBo bo,ushort iolinkindex,
			int outofrangedistance,
			int vardistance,
			int vartemperature,
			int varswitch1,
			int varswitch2,
			int vartrenddata,
			int varechoreceived,
			int varresultvalid,
			int varnoechoerror,
			int vardeviceerror,
			int varparameterchanged,
			int varbutton1state,
			int varbutton2state,
			int eventinstance,
			int eventmode,
			int eventcategory,
			int eventcode,
			int varlocalcontrolsmode,
			int varlocalcontrolsmodeservice,
			int varaccesscontrol,
			int varoutputmodeanalog,
			int varanalogout
			):
			base(bo,iolinkindex,vardistance,
			     vartemperature,
			     varswitch1,
			     varswitch2,
			     varechoreceived,
			     varresultvalid,
			     varnoechoerror,
			     vardeviceerror,
			     varparameterchanged,
			     varbutton1state,
			     varbutton2state,
			     eventinstance,
			     eventmode,
			     eventcategory,
			     eventcode,
			     varlocalcontrolsmode,
			     varlocalcontrolsmodeservice,
			     varaccesscontrol,
			     varoutputmodeanalog,
			     varanalogout) {
			m_OutOfRangeDistance=outofrangedistance;

			// vartrenddata is not handed to the base, so the ids that are keep the positions the
			// CVARIND constants expect. A null result here turns trend output off.
			m_TrendData=Bo.GetObject(DATASET.DS_LOCAL,vartrenddata);
		}


		/// <summary>
		/// Drops the trend reference only when the base reports that it carried out the disposal.
		/// </summary>
		protected override bool Dispose(bool disposing) {
			bool ret=base.Dispose(disposing);

			if(ret) {
				m_TrendData=null;
			}

			return ret;
		}


		/// <summary>
		/// Writes one entry in the form "datestr: cmd=data", for example "…: TEM=-5". Each call
		/// assigns a new string, and nothing happens when the trend variable was not found.
		/// </summary>
		void SetTrendData(string datestr,string cmd,string data) {
			if(m_TrendData!=null) {
				m_TrendData.Value=datestr+": "+cmd+"="+data;
			}
		}


		override protected bool SetCmdData(byte[] data) {
			bool         changed=false;
			CWGenericDataType genericdatatype=null;
			DateTime     datetime=DateTime.Now;
			int          tmp=0;
			byte         b=0;
			float        outputvalue=0.0F;
			// Timestamp formatted as yyyy/MM/dd HH:mm:ss.fff from one captured DateTime, so every
			// trend entry for this frame carries the same time.
			string       datestr=datetime.ToString("yyyy")+"/"+datetime.ToString("MM")+"/"+datetime.ToString("dd")+" "+datetime.ToString("HH")+":"+datetime.ToString("mm")+":"+datetime.ToString("ss")+"."+datetime.ToString("fff");
			bool         mlerr;
			int          outputmode;

			// A shorter frame is replaced by 13 zero bytes, which covers indices 0 to 12 read
			// below, and the method returns false.
			if(data.Length<CVARIND_EVENTCATEGORY) {
				data=new byte[CVARIND_EVENTCATEGORY];
			} else changed=true;

			// Distance
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_DISTANCE]);
			// Bytes 0 and 1 form the distance. A reading of 16382 or more is flagged invalid but
			// still stored raw, and the trend then shows m_OutOfRangeDistance, as it also does
			// when the distance variable is missing. Example: 16383 is stored as 16383 with
			// Validity false.
			tmp=Bit.MakeWord(data[0],data[1]);
			if(genericdatatype!=null) {
				genericdatatype.Validity=tmp<16382;
				genericdatatype.Value=tmp;
			}
			else {
				tmp=m_OutOfRangeDistance;
			}
			if(tmp>=16382) {
				tmp=m_OutOfRangeDistance;
			}
			SetTrendData(datestr,"AD",tmp.ToString());

			// Temperature
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPERATURE]);
			// Byte 7 is a signed temperature: 200 becomes 200-256 = -56.
			tmp=data[7];
			if(tmp>127) {
				tmp-=256;
			}
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			SetTrendData(datestr,"TEM",tmp.ToString());

			// Switch state override
			b=data[3];
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_SWITCH1]);
			// Bits 0 and 1 of byte 3 are the two switch states, each 0 or 1.
			tmp=Bit.GetBit(b,0);
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			SetTrendData(datestr,"SS1",tmp.ToString());
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_SWITCH2]);
			tmp=Bit.GetBit(b,1);
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			SetTrendData(datestr,"SS2",tmp.ToString());

			// Status Flags
			b=data[9];
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_ECHORECEIVED]);
			// Byte 9 holds the status flags. The echo-received variable stores the inverse of bit
			// 1, so a set bit gives 0.
			tmp=Bit.GetBit(b,1);
			if(genericdatatype!=null) {
				genericdatatype.Value=(tmp==1 ? 0 : 1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_RESULTVALID]);
			tmp=Bit.GetBit(b,0);
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			// mlerr folds the no-echo flag (bit 2) and the device-error flag (bit 3) into the
			// single ERR trend entry.
			mlerr=false;
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_NOECHOERROR]);
			tmp=Bit.GetBit(b,2);
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			mlerr|=tmp==1;
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_DEVICEERROR]);
			tmp=Bit.GetBit(b,3);
			if(genericdatatype!=null) {
				genericdatatype.Value=tmp;
			}
			mlerr|=tmp==1;
			SetTrendData(datestr,"ERR",mlerr ? "1" : "0");

			b=data[8];
			// Bit 6 of byte 8 only ever sets the parameter-changed variable to 1; this method
			// never resets it to 0.
			tmp=Bit.GetBit(b,6);
			if(tmp!=0) {
				genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_PARAMETERCHANGED]);
				if(genericdatatype!=null) {
					genericdatatype.Value=tmp;
				}
			}

			// Local Controls
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_LOCALCONTROLSMODE]);
			if(genericdatatype!=null) {
				tmp=genericdatatype.Int;
			} else {
				tmp=0;
			}
			// The service mode is derived from the configured mode. Mode 2 becomes 3 plus bit 0 of
			// byte 8 (so 3 or 4), access control 1 overrides this to 5, and the stored value is
			// one higher. Example: mode 2 with bit 0 set gives 4, stored as 5; mode 0 without
			// access control is stored as 1.
			if(tmp==2) {
				tmp++;
				tmp+=Bit.GetBit(b,0);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_ACCESSCONTROL]);
			if(genericdatatype!=null && genericdatatype.Int==1) {
				tmp=5;
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_LOCALCONTROLSMODESERVICE]);
			if(genericdatatype!=null) {
				genericdatatype.Value=(tmp+1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_BUTTON1STATE]);
			// Bits 1 and 2 of byte 8 give the button states, stored as 1 when the bit is clear and
			// 2 when it is set.
			tmp=Bit.GetBit(b,1);
			if(genericdatatype!=null) {
				genericdatatype.Value=(tmp+1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_BUTTON2STATE]);
			tmp=Bit.GetBit(b,2);
			if(genericdatatype!=null) {
				genericdatatype.Value=(tmp+1);
			}

			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_EVENTINSTANCE]);
			if(genericdatatype!=null) {
				// Byte 10 packs the event. The instance is bits 0-2 plus one (1 to 8). Mode and
				// category come from Bit.GetBitRange over bits 6-7 and 4-5, each also stored plus
				// one.
				genericdatatype.Value=((data[10]&0x07)+1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_EVENTMODE]);
			if(genericdatatype!=null) {
				genericdatatype.Value=(Bit.GetBitRange(data[10],6,7)+1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_EVENTCATEGORY]);
			if(genericdatatype!=null) {
				genericdatatype.Value=(Bit.GetBitRange(data[10],4,5)+1);
			}
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_EVENTCODE]);
			if(genericdatatype!=null) {
				// Bytes 11 and 12 form the event code, shown as "0x" followed by four uppercase
				// hex digits, for example 0x1A2B.
				genericdatatype.Value="0x"+Bit.MakeWord(data[11],data[12]).ToString("X4");
			}

			// Process data
			tmp=Bit.MakeWord(data[4],data[5]);
			// Bytes 4 and 5 are the analog process value, scaled according to the output mode read
			// from the local data set.
			SetTrendData(datestr,"PD",tmp.ToString());
			genericdatatype=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_ANALOGOUT]);
			outputmode=Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_OUTPUTMODEANALOG]).Int;
			switch(outputmode) {
				case 0: //mA
					// 0 to 16000 maps to 4-20 mA: 8000 gives 4+16*0.5 = 12.00 mA.
					outputvalue=(float) (4+16*tmp/16000.0);
					genericdatatype.Value=outputvalue.ToString("0.00")+" mA";
					break;
				case 1: //V
					// 0 to 16000 maps to 0-10 V: 8000 gives 5.00 V.
					outputvalue=(float) (10*tmp/16000.0);
					genericdatatype.Value=outputvalue.ToString("0.00")+" V";
					break;
				default: //None
					genericdatatype.Value="-/-";
					break;
			}

			// Device status
			b=data[6];
			// Bytes 6 and 2 only feed the trend, as EC and AMP.
			SetTrendData(datestr,"EC",b.ToString());
			b=data[2];
			SetTrendData(datestr,"AMP",b.ToString());

			return(changed);
		}
	}

	/// <summary>
	/// Two-byte command: byte 0 is the mode and byte 1 the device count.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdSynchronisation : IoLinkBaseCmd {
		const int CVARIND_MODE=0;
		const int CVARIND_NUMDEVICES=1;

		public IoLinkCmdSynchronisation(BaseBo bo,ushort iolinkindex,int varmode,int varnumdevices):
			base(bo,iolinkindex,varmode,varnumdevices) {
		}

		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;

			// Shorter input is replaced by two zero bytes and false is returned; any bytes beyond
			// the first two are ignored.
			if(data.Length<2) {
				data=new byte[2];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_MODE]);
			if(genericdatatype!=null) {
				genericdatatype.Value=data[0];
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_NUMDEVICES]);
			if(genericdatatype!=null) {
				genericdatatype.Value=data[1];
			}

			return(changed);
		}

		override protected byte[] GetCmdData() {
			byte[] data=null;
			CWGenericDataType genericdatatype=null;

			// A variable that is not found leaves its byte at 0.
			data=new byte[2];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_MODE]);
			if(genericdatatype!=null) {
				data[0]=genericdatatype.Byte;
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_NUMDEVICES]);
			if(genericdatatype!=null) {
				data[1]=genericdatatype.Byte;
			}

			return(data);
		}
	}

	/// <summary>
	/// Three-byte command combining compensation, offset and fixed temperature; each Sub class
	/// below carries one of these fields alone.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdTemperature : IoLinkBaseCmd {
		const int CVARIND_TEMPCOMPENSATION=0;
		const int CVARIND_TEMPOFFSET=1;
		const int CVARIND_TEMPFIXED=2;

		public IoLinkCmdTemperature(BaseBo bo,ushort iolinkindex,int vartempcompensation,int vartempcompoffset,int vartempfixed):
			base(bo,iolinkindex,vartempcompensation,vartempcompoffset,vartempfixed) {
		}

		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;
			int tmp=0;

			if(data.Length<3) {
				data=new byte[3];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPCOMPENSATION]);
			if(genericdatatype!=null) {
				genericdatatype.Value=data[0];
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPOFFSET]);
			if(genericdatatype!=null) {
				tmp=data[1];
				// Offset and fixed temperature are signed bytes, so 250 reads as -6.
				if(tmp>127) {
					tmp-=256;
				}
				genericdatatype.Value=tmp;
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPFIXED]);
			if(genericdatatype!=null) {
				tmp=data[2];
				if(tmp>127) {
					tmp-=256;
				}
				genericdatatype.Value=tmp;
			}

			return(changed);
		}

		override protected byte[] GetCmdData() {
			byte[] data=null;
			CWGenericDataType genericdatatype=null;
			int tmp=0;

			data=new byte[3];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPCOMPENSATION]);
			if(genericdatatype!=null) {
				data[0]=genericdatatype.Byte;
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPOFFSET]);
			if(genericdatatype!=null) {
				tmp=genericdatatype.Int;
				// A negative value is stored in two's complement, so -6 becomes 250.
				if(tmp<0) {
					tmp+=256;
				}
				data[1]=(byte) tmp;
			}
			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPFIXED]);
			if(genericdatatype!=null) {
				tmp=genericdatatype.Int;
				if(tmp<0) {
					tmp+=256;
				}
				data[2]=(byte) tmp;
			}

			return(data);
		}
	}

	/// <summary>
	/// Single-byte variant carrying only the compensation setting. The base receives 1 ahead of the
	/// variable id, where Sub2 and Sub3 pass 2 and 3.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdTemperatureSub1 : IoLinkBaseCmd {
		const int CVARIND_TEMPCOMPENSATION=0;

		public IoLinkCmdTemperatureSub1(BaseBo bo,ushort iolinkindex,int vartempcompensation):
			base(bo,iolinkindex,(byte) 1,vartempcompensation) {
		}

		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;

			if(data.Length<1) {
				data=new byte[1];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPCOMPENSATION]);
			if(genericdatatype!=null) {
				genericdatatype.Value=data[0];
			}

			return(changed);
		}

		override protected byte[] GetCmdData() {
			byte[] data=null;
			CWGenericDataType genericdatatype=null;

			data=new byte[1];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPCOMPENSATION]);
			if(genericdatatype!=null) {
				data[0]=genericdatatype.Byte;
			}

			return(data);
		}
	}

	/// <summary>
	/// Single-byte variant for the signed offset, with the same two's-complement handling as byte 1
	/// of IoLinkCmdTemperature.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdTemperatureSub2 : IoLinkBaseCmd {
		const int CVARIND_TEMPOFFSET=0;

		public IoLinkCmdTemperatureSub2(BaseBo bo,ushort iolinkindex,int vartempcompoffset):
			base(bo,iolinkindex,(byte) 2,vartempcompoffset) {
		}

		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;
			int tmp=0;

			if(data.Length<1) {
				data=new byte[1];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPOFFSET]);
			if(genericdatatype!=null) {
				tmp=data[0];
				if(tmp>127) {
					tmp-=256;
				}
				genericdatatype.Value=tmp;
			}

			return(changed);
		}

		override protected byte[] GetCmdData() {
			byte[] data=null;

			CWGenericDataType genericdatatype=null;
			int tmp=0;

			data=new byte[1];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPOFFSET]);
			if(genericdatatype!=null) {
				tmp=genericdatatype.Int;
				if(tmp<0) {
					tmp+=256;
				}
				data[0]=(byte) tmp;
			}

			return(data);
		}
	}

	/// <summary>
	/// Single-byte variant for the signed fixed temperature, mirroring byte 2 of
	/// IoLinkCmdTemperature.
	/// </summary>
	[ComVisible(false)]
	public class IoLinkCmdTemperatureSub3 : IoLinkBaseCmd {
		const int CVARIND_TEMPFIXED=0;

		public IoLinkCmdTemperatureSub3(BaseBo bo,ushort iolinkindex,int vartempfixed):
			base(bo,iolinkindex,(byte) 3,vartempfixed) {
		}

		override protected bool SetCmdData(byte[] data) {
			bool changed=false;
			CWGenericDataType genericdatatype=null;
			int tmp=0;

			if(data.Length<1) {
				data=new byte[1];
			} else changed=true;

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPFIXED]);
			if(genericdatatype!=null) {
				tmp=data[0];
				if(tmp>127) {
					tmp-=256;
				}
				genericdatatype.Value=tmp;
			}

			return(changed);
		}

		override protected byte[] GetCmdData() {
			byte[] data=null;
			CWGenericDataType genericdatatype=null;
			int tmp=0;

			data=new byte[1];

			genericdatatype=this.Bo.GetObject(DATASET.DS_LOCAL,VarList[CVARIND_TEMPFIXED]);
			if(genericdatatype!=null) {
				tmp=genericdatatype.Int;
				if(tmp<0) {
					tmp+=256;
				}
				data[0]=(byte) tmp;
			}

			return(data);
		}
	}
}
