/*
 * Static helpers that split and join 8-, 16- and 32-bit values high part first, and read or set
 * bit fields inside a byte.
 */
using System.Runtime.InteropServices;

namespace SELBERO.DTM.General
{
	#region public class Bit
	[ComVisibleAttribute(false)]
	public class Bit
	{
		public Bit() {
		}

		public static int HighWord(long dword) {
			return (int)((dword >> 16) & 0xFFFF);
		}

		public static int LowWord(long dword) {
			return (int)(dword & 0xFFFF);
		}

		public static byte HighByte(int word) {
			return (byte)((word >> 8) & 0xFF);
		}

		public static byte LowByte(int word) {
			return (byte)(word & 0xFF);
		}

		public static int MakeWord(byte high, byte low) {
			// MakeWord(0x01, 0x02) gives 0x0102 = 258; callers pass the high byte first.
			return ((high << 8) + low);
		}

		public static long MakeDWord(int high, int low) {
			return (((long)high << 16) + low);
		}

		public static void PutBit(ref byte data, byte bitpos, byte bitvalue) {
			data |= (byte)(bitvalue << bitpos);
		}

		/// <summary>
		/// The mask has bitendpos - bitstartpos + 1 ones, so start 2 and end 4 keeps three bits; as
		/// in PutBit, bits are only ORed in and never cleared.
		/// </summary>
		public static void PutBitRange(ref byte data, byte bitstartpos, byte bitendpos, byte bitvalue) {
			byte onebits = 0;
			for (int icount=0; icount <= bitendpos - bitstartpos; icount++) {
				onebits += (byte)(1 << icount);
			}
			bitvalue &= onebits;
			data |= (byte)(bitvalue << bitstartpos);
		}

		public static byte GetBit(byte data, byte bitpos) {
			return (byte)((data >> bitpos) & 0x1);
		}

		/// <summary>
		/// Example: 0xB4 with start 2 and end 4 shifts to 0x2D and masks with 7, giving 5; an end
		/// below the start gives a zero mask.
		/// </summary>
		public static byte GetBitRange(byte data, byte bitstartpos, byte bitendpos) {
			byte onebits = 0;
			for (int icount=0; icount <= bitendpos - bitstartpos; icount++) {
				onebits += (byte)(1 << icount);
			}
			return (byte)((data >> bitstartpos) & onebits);
		}
	}
	#endregion
}
