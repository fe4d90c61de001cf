using System;
using System.Drawing;
using System.Runtime.InteropServices;

using CWGenericBase;

using SELBERO.DTM.DeviceDescription;

namespace SELBERO.DTM.GMIOL
{
	/// <summary>
	/// Constants of the DTM.
	/// </summary>
	[ComVisible(false)]
	internal static class DtmConsts
	{
		/// <summary>
		/// Build date of the DTM.
		/// </summary>
		public static readonly DateTime CDEV_DATE = new DateTime(2026, 12, 13);

		/// <summary>
		/// Background colour of the screens.
		/// </summary>
		public static readonly Color CCOLOR_DEFBACKCOLOR = Color.FromArgb(236, 239, 244);

		/// <summary>
		/// The catalog entry of one device type.
		/// </summary>
		public static DeviceTypeInfo GetDTMInfo(string deviceName, DeviceDesription desc, string dtmDataPath)
		{
			return new DeviceTypeInfo(deviceName, desc == null ? "" : desc.DevicePartnumber, "DORDEVEL+QUADALIO GmbH");
		}
	}

	/// <summary>
	/// Parameters addressed by their role; each is the id of a VAR object.
	/// </summary>
	internal enum PAR
	{
		ParamDeviceTag = VAR.VarTag,
		ParamModuleTemperatureControl = VAR.VarTemperature,
		ParameterCurrentAmbientValue = VAR.VarTemperatureOffset
	}

	/// <summary>
	/// Function ids of the DTM's menu entries.
	/// </summary>
	internal enum FKTS
	{
		FKT_PARAMETERS = 100,
		FKT_SHOW_HELP = 190,
		FKT_EXPORT_DTMDATA = 200
	}

	/// <summary>
	/// Evaluation methods as the device codes them (index 98, byte 0).
	/// </summary>
	internal enum EvaluationMethodType
	{
		evmtFrontEdge = 1,
		evmtCenter = 2,
		evmtMarker = 3
	}

	/// <summary>
	/// IO-Link system commands.
	/// </summary>
	internal enum SystemCommandReset : byte
	{
		DeviceSettings = 0x82
	}
}
