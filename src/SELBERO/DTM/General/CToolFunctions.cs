/*
 * Conversion and text helpers shared by the DTM code: byte and string conversion, number parsing
 * that falls back to 0 instead of throwing, formatting of two-decimal values, resource labels with
 * placeholder filling, and launching a file through the shell. NextString is the tokenizer behind
 * both the decimal parsing and the "|"-separated fill data.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

using CWGenericBase;

namespace SELBERO.DTM.General
{
	#region internal class CToolFunctions
	internal class CToolFunctions
	{
		public static byte[] StringToByte(string data) {
			return System.Text.Encoding.ASCII.GetBytes(data);
		}


		/// <summary>
		/// Decoding stops at the first zero byte, so a fixed-size buffer yields just its text; null
		/// gives an empty string.
		/// </summary>
		public static string ByteToString(byte[] data) {
			string result = "";
			int stringEnd = -1;

			if (data != null) {
				result = System.Text.Encoding.ASCII.GetString(data);
				stringEnd = result.IndexOf("\0");
				if (stringEnd >= 0) {
					result = result.Substring(0, stringEnd);
				}
			}
			return result;
		}


		/// <summary>
		/// Parses base 16, so "1F" gives 31; anything that does not parse gives 0.
		/// </summary>
		internal static int HexStringToInt(string data) {
			int result = 0;

			try {
				result = Convert.ToInt32(data, 16);
			}
			catch {
				result = 0;
			}
			return result;
		}


		internal static int ToInt(Object data) {
			int result = 0;

			if (data is string) {
				// Strings must be plain digits with an optional minus sign; spaces or decimals give
				// 0 instead of a parsed value.
				if (Regex.IsMatch((string)data, "^-?[0-9]+$")) {
					try {
						result = Convert.ToInt32(data);
					}
					catch {
						result = 0;
					}
				}
			}
			else {
				try {
					result = Convert.ToInt32(data);
				}
				catch {
					result = 0;
				}
			}
			return result;
		}


		internal static float ToFloat(Object data) {
			float result = 0;

			try {
				result = Convert.ToSingle(data);
			}
			catch {
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Only the first two fraction digits are kept: "3.5" gives 3.50 and "3.456" gives 3.45. A
		/// minus sign applies to the fraction too: "-3.25" gives -3.25.
		/// </summary>
		internal static float ToUltraFloat(string data) {
			float result = 0;
			int integerpart = 0;
			int hundredths = 0;

			try {
				bool negative = data.Trim().StartsWith("-");
				// The text before the first dot is the integer part, and the trimmed rest is left
				// in data for the fraction.
				integerpart = ToInt(NextString(ref data, "."));
				if (data != "") {
					if (data.Length > 1) {
						data = data.Substring(0, 2);
					}
					else {
						data += "0";
					}
					hundredths = ToInt(data);
				}
				result = integerpart + (negative ? -1 : 1) * (float)hundredths / 100;
			}
			catch {
				result = 0;
			}
			return result;
		}

		internal static string FloatToUltraString(float data) {
			string result = "";
			int integerpart = 0;
			int hundredths = 0;

			try {
				// The value is rounded to hundredths, which are always given as two digits, so 3.05
				// gives "3.05" and 3.1f gives "3.10"; a zero fraction is omitted, so 3.0 gives "3".
				data = (float)Math.Round(data, 2);
				integerpart = (int)data;
				hundredths = (int)Math.Round((data - integerpart) * 100);
				result = hundredths.ToString("00");
				if (result.Length > 1) {
					result = result.Substring(0, 2);
				}
				if (ToInt(result) == 0) {
					result = "";
				}
				else {
					result = "." + result;
				}
				result = integerpart.ToString() + result;
			}
			catch {
				result = "";
			}
			return result;
		}

		internal static string FloatToUltraFailureAmpString(float data) {
			string result = "";
			int integerpart = 0;
			int hundredths = 0;

			try {
				// The first digit of the hundredths, so 2.05 gives "2.0" and 2.25 gives "2.2".
				data = (float)Math.Round(data, 2);
				integerpart = (int)data;
				hundredths = (int)Math.Round((data - integerpart) * 100);
				result = hundredths.ToString("00");
				result = result.Substring(0, 1);
				result = "." + result;
				result = integerpart.ToString() + result;
			}
			catch {
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Splits off the text before the first sign and leaves the rest in txt, both trimmed: "a |
		/// b|c" with "|" returns "a" and leaves "b|c". Without a sign it returns all of txt and
		/// empties it, which ends the callers' loops.
		/// </summary>
		internal static string NextString(ref string txt, string sign) {
			int i;
			string part = "";

			i = txt.IndexOf(sign);
			if (i >= 0) {
				part = txt.Substring(0, i);
				txt = txt.Substring(i + sign.Length);
			}
			else {
				part = txt;
				txt = "";
			}
			txt = txt.Trim();
			return part.Trim();
		}


		/// <summary>
		/// A null or empty label falls back to defvalue. Literal backslash-n pairs become line
		/// breaks, quotes become &amp;quot; when XML tagging is on, and each "|"-separated piece of
		/// filldata replaces %s1, %s2 and so on in order.
		/// </summary>
		internal static string GetLabel(PacResource resource, string scope, string entryname, string defvalue, string filldata, bool doxmltagging) {
			string result = "";
			int i = 1;

			result = resource.GetResourceLabel(scope, entryname);
			if (result == null) {
				result = defvalue;
			}
			else if (result == "") {
				result = defvalue;
			}
			result = result.Replace("\\n", "\n");
			if (doxmltagging) {
				result = result.Replace("\"", "&quot;");
			}
			while (filldata != "") {
				result = result.Replace("%s" + i.ToString(), NextString(ref filldata, "|"));
				i++;
			}
			return result;
		}


		internal static string GetLabel(PacResource resource, string entryname, string defvalue, bool doxmltagging) {
			string result = "";

			result = resource.GetResourceLabel(entryname);
			if (result == null) {
				result = defvalue;
			}
			else if (result == "") {
				result = defvalue;
			}
			result = result.Replace("\\n", "\n");
			if (doxmltagging) {
				result = result.Replace("\"", "&quot;");
			}
			return result;
		}


		/// <summary>
		/// The fallback wraps the key in # signs, so a missing "Open" label shows as "#Open#".
		/// </summary>
		internal static string GetLabel(PacResource resource, string menustr) {
			return GetLabel(resource, menustr, "#" + menustr + "#", true);
		}


		/// <summary>
		/// Fills placeholders as GetLabel does, then hands the text to the DTM's error event
		/// instead of returning it.
		/// </summary>
		internal static void ShowErrorMessage(CWBaseDTM dtm, string entryname, string filldata) {
			string stringmessage = "";
			int i = 1;

			stringmessage = GetLabel(dtm.Resource, entryname, "#" + entryname + "#", false);
			while (filldata != "") {
				stringmessage = stringmessage.Replace("%s" + i.ToString(), NextString(ref filldata, "|"));
				i++;
			}
			dtm.Events.OnErrorMessage(stringmessage);
		}


		/// <summary>
		/// True only means Start did not throw; the process is not waited for, and disposing the
		/// Process object releases it without stopping the started program. ErrorDialog lets the
		/// shell show its own error dialog.
		/// </summary>
		internal static bool RunShellExecute(string file) {
			bool result = false;
			Process process = new Process();

			process.StartInfo.ErrorDialog = true;
			process.StartInfo.FileName = file;
			process.StartInfo.UseShellExecute = true;
			try {
				process.Start();
				result = true;
			}
			catch {
			}
			process.Dispose();
			return result;
		}
	}
	#endregion
}
