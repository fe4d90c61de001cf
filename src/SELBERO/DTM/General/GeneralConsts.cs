/*
 * String constants: identifiers for the error and reset messages, and the character sets allowed
 * when checking numeric input.
 */
using System.Runtime.InteropServices;

namespace SELBERO.DTM.General {
	[ComVisible(false)]
	internal class GeneralConsts {
		public const string CMSG_UPLOADERROR                   ="MsgUploadError";
		public const string CMSG_DOWNLOADERROR                 ="MsgDownloadError";
		public const string CMSG_READFODERROR                  ="MsgReadFODError";
		public const string CMSG_CONNECTERROR                  ="MsgConnectError";
		public const string CMSG_RESETTODEFAULTSSUCCESS        ="MsgResetToDefaultsSuccess";
		public const string CMSG_RESETTODEFAULTSFAIL           ="MsgResetToDefaultsFail";
		public const string CMSG_RESETDTMTODEFAULTS            ="MsgResetDtmToDefaults";
		public const string CMSG_TEMPERATURERANGE              ="MsgOutOfRangeTemperature";

		/// <summary>
		/// Allowed characters for decimal, integer and signed decimal input; the decimal sets
		/// accept both a point and a comma as separator.
		/// </summary>
		public static readonly string CVALIDDECCHARS      ="01234567890.,";
		public static readonly string CVALIDINTCHARS      ="01234567890";
		public static readonly string CVALIDDECCHARSMINUS ="01234567890.,-";
	}
}
