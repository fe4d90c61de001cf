/*
 * Shared IO-Link constants: protocol identity, the identification read, the byte offsets of its ID
 * fields, and resource keys for messages.
 */
using System.Runtime.InteropServices;

namespace SELBERO.DTM.IOLink
{
	#region	public class IOLinkConsts
	[ComVisibleAttribute(false)]
	public class IOLinkConsts
	{
		public const string CPROTID_IOLINK = "2C4CD8B8-D509-4ECB-94A7-019F12569C8B";
		public const string CPROTNAME_IOLINK = "IO-LINK";


		public const ushort CINDEX_STANDARD = 0x0;
		/// <summary>
		/// Offsets into the index 0 reply rather than subindices sent with a read: vendor ID at
		/// bytes 7 and 8, device ID at 9 to 11.
		/// </summary>
		public const byte CSUBINDEX_VENDOR_ID1 = 0x7;
		public const byte CSUBINDEX_VENDOR_ID2 = 0x8;
		public const byte CSUBINDEX_DEVICE_ID1 = 0x9;
		public const byte CSUBINDEX_DEVICE_ID2 = 0xa;
		public const byte CSUBINDEX_DEVICE_ID3 = 0xb;


		public const string CMSG_DEVICENOTCOMPATIBLE = "MsgDeviceNotCompatible";
		public const string CMSG_MSGNOMEASUREMENTVALUEAVAILABLE = "MsgNoMeasurementValueAvailable";
	}
	#endregion
}
