#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

#endregion

namespace SELBERO.DTM.DeviceDescription
{
	#region public class DeviceDesription
	/// <summary>
	/// Describes one device type the DTM supports: its IO-Link identity, the outputs and inputs it
	/// has, its measuring range and the pictures and help files shown for it. One description is
	/// read from one XML file whose root element is <c>DeviceDescription</c> and whose child
	/// elements carry the property names, for example <c>&lt;DeviceName&gt;</c> or
	/// <c>&lt;IoLinkVendorId1&gt;</c>.
	/// </summary>
	/// <remarks>
	/// Picture and help paths are written relative to the data folder and are turned into full
	/// paths when the file is loaded. A help path may contain the token <c>$(LCID)</c>; it is kept
	/// as it is, because the DTM replaces it with the language id when the help is opened.
	/// Numbers may be written in decimal or, with a leading "0x", in hex. Flags accept true/false,
	/// yes/no and 1/0. A missing element leaves the property at its default (0, false or "").
	/// </remarks>
	[ComVisible(false)]
	public class DeviceDesription
	{
		#region constants

		private const string CROOTELEMENT = "DeviceDescription";
		private const string CHEXPREFIX = "0x";

		#endregion constants

		#region members

		private string m_DeviceName = "";
		private string m_DevicePartnumber = "";
		private byte m_IoLinkVendorId1 = 0;
		private byte m_IoLinkVendorId2 = 0;
		private byte m_IoLinkDeviceId1 = 0;
		private byte m_IoLinkDeviceId2 = 0;
		private byte m_IoLinkDeviceId3 = 0;
		private int m_NumDigitalOutput = 0;
		private string m_AnalogOutputType = "";
		private int m_MeasurementDistance = 0;
		private bool m_NoEchoSwitchPoint = false;
		private bool m_SwitchNegativ = false;
		private bool m_InputKeysAvailable = false;
		private bool m_TeachInputAvailable = false;
		private string m_DevicePicture = "";
		private string m_ServicePicture = "";
		private string m_HelpFilename = "";
		private string m_DefHelpFilename = "";

		#endregion members

		#region constructor

		/// <summary>
		/// Loads the description from an XML file.
		/// </summary>
		/// <param name="fileName">The device description file.</param>
		/// <param name="dataPath">The data folder that the picture and help paths in the file are
		/// relative to.</param>
		/// <exception cref="FormatException">The file is not a device description, names no
		/// device, or holds a value that cannot be read.</exception>
		public DeviceDesription(string fileName, string dataPath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			ReadDocument(doc, dataPath);
		}

		/// <summary>
		/// Creates an empty description; used by <see cref="FromXml"/>.
		/// </summary>
		private DeviceDesription()
		{
		}

		/// <summary>
		/// Reads a description from XML text in the same format as a device description file.
		/// </summary>
		/// <param name="xml">The XML text.</param>
		/// <param name="dataPath">The data folder that the picture and help paths are relative
		/// to.</param>
		/// <exception cref="FormatException">The text is not a device description, names no
		/// device, or holds a value that cannot be read.</exception>
		public static DeviceDesription FromXml(string xml, string dataPath)
		{
			XmlDocument doc = new XmlDocument();
			DeviceDesription desc = new DeviceDesription();

			doc.LoadXml(xml);
			desc.ReadDocument(doc, dataPath);
			return desc;
		}

		#endregion constructor

		#region properties

		/// <summary>
		/// Device type name. It names the device in the catalog and must equal the product name
		/// the device reports.
		/// </summary>
		public string DeviceName
		{
			get { return m_DeviceName; }
		}

		/// <summary>
		/// Order or part number of the device.
		/// </summary>
		public string DevicePartnumber
		{
			get { return m_DevicePartnumber; }
		}

		/// <summary>
		/// First (high) byte of the IO-Link vendor id.
		/// </summary>
		public byte IoLinkVendorId1
		{
			get { return m_IoLinkVendorId1; }
		}

		/// <summary>
		/// Second (low) byte of the IO-Link vendor id.
		/// </summary>
		public byte IoLinkVendorId2
		{
			get { return m_IoLinkVendorId2; }
		}

		/// <summary>
		/// First (high) byte of the three-byte IO-Link device id.
		/// </summary>
		public byte IoLinkDeviceId1
		{
			get { return m_IoLinkDeviceId1; }
		}

		/// <summary>
		/// Second byte of the three-byte IO-Link device id.
		/// </summary>
		public byte IoLinkDeviceId2
		{
			get { return m_IoLinkDeviceId2; }
		}

		/// <summary>
		/// Third (low) byte of the three-byte IO-Link device id.
		/// </summary>
		public byte IoLinkDeviceId3
		{
			get { return m_IoLinkDeviceId3; }
		}

		/// <summary>
		/// Number of digital switching outputs (0, 1 or 2).
		/// </summary>
		public int NumDigitalOutput
		{
			get { return m_NumDigitalOutput; }
		}

		/// <summary>
		/// Kind of analog output: "I" for current, "U" for voltage, "" when the device has none.
		/// </summary>
		public string AnalogOutputType
		{
			get { return m_AnalogOutputType; }
		}

		/// <summary>
		/// Upper end of the measuring range in millimetres. It is also the value used for a reading
		/// without echo.
		/// </summary>
		public int MeasurementDistance
		{
			get { return m_MeasurementDistance; }
		}

		/// <summary>
		/// True when a switch point can be set to "no echo".
		/// </summary>
		public bool NoEchoSwitchPoint
		{
			get { return m_NoEchoSwitchPoint; }
		}

		/// <summary>
		/// True when the switching outputs are negative switching.
		/// </summary>
		public bool SwitchNegativ
		{
			get { return m_SwitchNegativ; }
		}

		/// <summary>
		/// True when the device has push buttons.
		/// </summary>
		public bool InputKeysAvailable
		{
			get { return m_InputKeysAvailable; }
		}

		/// <summary>
		/// True when the device has a teach-in input.
		/// </summary>
		public bool TeachInputAvailable
		{
			get { return m_TeachInputAvailable; }
		}

		/// <summary>
		/// Full path of the device picture shown in the headers; "" when none is given.
		/// </summary>
		public string DevicePicture
		{
			get { return m_DevicePicture; }
		}

		/// <summary>
		/// Full path of the picture shown on the service page; "" when none is given.
		/// </summary>
		public string ServicePicture
		{
			get { return m_ServicePicture; }
		}

		/// <summary>
		/// Full path of the language-specific help file. It may contain <c>$(LCID)</c>, which the
		/// DTM replaces with the language id in hex.
		/// </summary>
		public string HelpFilename
		{
			get { return m_HelpFilename; }
		}

		/// <summary>
		/// Full path of the help file opened when the language-specific one does not exist.
		/// </summary>
		public string DefHelpFilename
		{
			get { return m_DefHelpFilename; }
		}

		#endregion properties

		#region private methods

		/// <summary>
		/// Takes every known element from the document. The root must be a DeviceDescription
		/// element and the device name must not be empty.
		/// </summary>
		private void ReadDocument(XmlDocument doc, string dataPath)
		{
			XmlElement root = doc.DocumentElement;

			if (root == null || root.Name != CROOTELEMENT)
			{
				throw new FormatException("The root element must be <" + CROOTELEMENT + ">.");
			}

			m_DeviceName = ReadString(root, "DeviceName");
			if (m_DeviceName == "")
			{
				throw new FormatException("The device description names no device (<DeviceName>).");
			}
			m_DevicePartnumber = ReadString(root, "DevicePartnumber");

			m_IoLinkVendorId1 = (byte) ReadNumber(root, "IoLinkVendorId1", 0, byte.MaxValue);
			m_IoLinkVendorId2 = (byte) ReadNumber(root, "IoLinkVendorId2", 0, byte.MaxValue);
			m_IoLinkDeviceId1 = (byte) ReadNumber(root, "IoLinkDeviceId1", 0, byte.MaxValue);
			m_IoLinkDeviceId2 = (byte) ReadNumber(root, "IoLinkDeviceId2", 0, byte.MaxValue);
			m_IoLinkDeviceId3 = (byte) ReadNumber(root, "IoLinkDeviceId3", 0, byte.MaxValue);

			m_NumDigitalOutput = (int) ReadNumber(root, "NumDigitalOutput", 0, 2);
			m_AnalogOutputType = ReadString(root, "AnalogOutputType");
			m_MeasurementDistance = (int) ReadNumber(root, "MeasurementDistance", 0, int.MaxValue);

			m_NoEchoSwitchPoint = ReadFlag(root, "NoEchoSwitchPoint");
			m_SwitchNegativ = ReadFlag(root, "SwitchNegativ");
			m_InputKeysAvailable = ReadFlag(root, "InputKeysAvailable");
			m_TeachInputAvailable = ReadFlag(root, "TeachInputAvailable");

			m_DevicePicture = MakeFullPath(dataPath, ReadString(root, "DevicePicture"));
			m_ServicePicture = MakeFullPath(dataPath, ReadString(root, "ServicePicture"));
			m_HelpFilename = MakeFullPath(dataPath, ReadString(root, "HelpFilename"));
			m_DefHelpFilename = MakeFullPath(dataPath, ReadString(root, "DefHelpFilename"));
		}

		/// <summary>
		/// Returns the trimmed text of the first child element of that name, or "" when there is
		/// none.
		/// </summary>
		private static string ReadString(XmlElement root, string name)
		{
			XmlElement element = root[name];

			if (element == null)
			{
				return "";
			}
			return element.InnerText.Trim();
		}

		/// <summary>
		/// Reads a decimal or "0x" hex number and checks it against the allowed range. A missing or
		/// empty element gives 0.
		/// </summary>
		private static long ReadNumber(XmlElement root, string name, long min, long max)
		{
			string text = ReadString(root, name);
			long value = 0;
			bool ok;

			if (text == "")
			{
				return 0;
			}
			if (text.StartsWith(CHEXPREFIX, StringComparison.OrdinalIgnoreCase))
			{
				ok = long.TryParse(text.Substring(CHEXPREFIX.Length), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
			}
			else
			{
				ok = long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			}
			if (!ok || value < min || value > max)
			{
				throw new FormatException("<" + name + "> holds \"" + text + "\", expected a number from " + min.ToString(CultureInfo.InvariantCulture) + " to " + max.ToString(CultureInfo.InvariantCulture) + ".");
			}
			return value;
		}

		/// <summary>
		/// Reads true/false, yes/no or 1/0. A missing or empty element gives false.
		/// </summary>
		private static bool ReadFlag(XmlElement root, string name)
		{
			string text = ReadString(root, name).ToLowerInvariant();

			switch (text)
			{
				case "":
				case "false":
				case "no":
				case "0":
					return false;
				case "true":
				case "yes":
				case "1":
					return true;
				default:
					throw new FormatException("<" + name + "> holds \"" + text + "\", expected true or false.");
			}
		}

		/// <summary>
		/// Turns a path relative to the data folder into a full path. Both "/" and "\" are
		/// accepted as separators. A rooted path is only normalised, and "" stays "" so that a
		/// missing picture or help file is recognisable.
		/// </summary>
		private static string MakeFullPath(string dataPath, string relativePath)
		{
			string path;

			if (relativePath == "")
			{
				return "";
			}
			path = relativePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			if (!Path.IsPathRooted(path) && !string.IsNullOrEmpty(dataPath))
			{
				path = Path.Combine(dataPath, path);
			}
			try
			{
				path = Path.GetFullPath(path);
			}
			catch (Exception)
			{
				// A path the file system cannot normalise is kept as combined; opening it then
				// fails in the same way as for a missing file.
			}
			return path;
		}

		#endregion private methods
	}
	#endregion
}
