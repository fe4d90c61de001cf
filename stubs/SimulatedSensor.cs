// Stand-in for the IO-Link ultrasonic distance sensor (UC-30GM-IO) that the DTM talks to.
// The real device is outside hardware that is not available here. This class keeps the
// sensor's parameter memory per ISDU index and subindex, with the byte layouts the DTM's
// command codecs expect. It computes the process data (index 237) from a simulated target
// distance and the stored switch points. Writes to read-only indexes are refused.

using System;
using System.Collections.Generic;
using System.Text;

namespace Stubs.Device {
	/// <summary>
	/// Simulated IO-Link ultrasonic distance sensor. It answers ISDU reads and writes from its
	/// parameter memory. Multi-byte values are big-endian. Subindex 0 addresses the whole
	/// record, and subindex n &gt; 0 addresses byte n-1 of the record as one byte. All members
	/// are thread-safe.
	/// </summary>
	public class SimulatedSensor {
		#region Constants
		/// <summary>Product name that index 18 reports when no override is set.</summary>
		private const string CDefaultProductName = "UC-30GM-IO";
		/// <summary>Environment variable that gives <see cref="ProductNameOverride"/> its initial value.</summary>
		private const string CProductNameVariable = "SIMSENSOR_PRODUCTNAME";

		/// <summary>Direct parameter page 1 (16 bytes, read-only).</summary>
		private const ushort CIndexDirectParameters = 0;
		/// <summary>System command (1 byte, write-only).</summary>
		private const ushort CIndexSystemCommand = 2;
		/// <summary>Product name (UTF-8, read-only).</summary>
		private const ushort CIndexProductName = 18;
		/// <summary>Serial number (UTF-8, read-only).</summary>
		private const ushort CIndexSerialNumber = 21;
		/// <summary>Hardware revision (UTF-8, read-only).</summary>
		private const ushort CIndexHardwareRevision = 22;
		/// <summary>Firmware revision (UTF-8, read-only).</summary>
		private const ushort CIndexFirmwareRevision = 23;
		/// <summary>Application tag (UTF-8, up to 32 bytes).</summary>
		private const ushort CIndexApplicationTag = 24;
		/// <summary>Switch distances of output 1: [0-1] point 1, [2-3] point 2 (mm).</summary>
		private const ushort CIndexSwitchPoints1 = 60;
		/// <summary>Output 1 mode: [0] polarity, [1] function, [2-3] hysteresis.</summary>
		private const ushort CIndexOutputMode1 = 61;
		/// <summary>Switch distances of output 2: [0-1] point 1, [2-3] point 2 (mm).</summary>
		private const ushort CIndexSwitchPoints2 = 62;
		/// <summary>Output 2 mode: [0] polarity, [1] function, [2-3] hysteresis.</summary>
		private const ushort CIndexOutputMode2 = 63;
		/// <summary>Barrier offsets of output 1 and 2 (1 byte each).</summary>
		private const ushort CIndexBarrierOffsets = 64;
		/// <summary>On/off delays of output 1 and 2 (1 byte each).</summary>
		private const ushort CIndexOutputDelays = 65;
		/// <summary>Analog output distances: [0-1] start, [2-3] end (mm).</summary>
		private const ushort CIndexAnalogPoints = 66;
		/// <summary>Analog output mode: [0] function, [1-2] hysteresis, [3] replacement values.</summary>
		private const ushort CIndexAnalogMode = 67;
		/// <summary>Measurement settings (9 bytes).</summary>
		private const ushort CIndexMeasurement = 97;
		/// <summary>Evaluation settings (11 bytes).</summary>
		private const ushort CIndexEvaluation = 98;
		/// <summary>Process data content (1 byte).</summary>
		private const ushort CIndexProcessDataContent = 99;
		/// <summary>Temperature: [0] compensation, [1] offset (s8 °C), [2] working temperature (s8 °C).</summary>
		private const ushort CIndexTemperature = 100;
		/// <summary>Synchronisation: [0] mode, [1] number of devices.</summary>
		private const ushort CIndexSynchronisation = 101;
		/// <summary>Error behaviour (5 bytes).</summary>
		private const ushort CIndexErrorMode = 102;
		/// <summary>Access control / remote override (1 byte).</summary>
		private const ushort CIndexAccessControl = 103;
		/// <summary>Switch output modes 1 and 2 and analog output mode (1 byte each).</summary>
		private const ushort CIndexOutputModes = 112;
		/// <summary>Local controls mode (1 byte).</summary>
		private const ushort CIndexLocalControls = 113;
		/// <summary>Locator indication (1 byte).</summary>
		private const ushort CIndexLocator = 127;
		/// <summary>User code 1 (u32).</summary>
		private const ushort CIndexUserCode1 = 192;
		/// <summary>User code 2 (u16).</summary>
		private const ushort CIndexUserCode2 = 193;
		/// <summary>Process data (13 bytes, read-only, computed at each read).</summary>
		private const ushort CIndexProcessData = 237;

		/// <summary>Length of the process data record at index 237.</summary>
		private const int CProcessDataLength = 13;
		/// <summary>Length marker for records whose length is not fixed (strings).</summary>
		private const int CVariableLength = -1;
		/// <summary>Largest distance in mm that still gives an echo: the measuring range of the device description.</summary>
		private const double CMaxEchoDistance = 350.0;
		/// <summary>Raw distance the sensor reports when it receives no echo.</summary>
		private const int CNoEchoDistance = 16383;
		/// <summary>Full-scale raw value of the analog output.</summary>
		private const int CAnalogFullScale = 16000;
		/// <summary>System command "restore factory settings".</summary>
		private const byte CCommandRestoreFactorySettings = 0x82;
		#endregion

		#region Parameter table
		/// <summary>How a parameter index can be accessed.</summary>
		private enum ParameterAccess {
			/// <summary>Readable and writable.</summary>
			ReadWrite,
			/// <summary>Readable only; writes are refused.</summary>
			ReadOnly,
			/// <summary>Writable only; reads are refused.</summary>
			WriteOnly
		}

		/// <summary>Describes one parameter index: access, length and factory default.</summary>
		private sealed class ParameterDefinition {
			/// <summary>Creates a parameter description.</summary>
			/// <param name="access">Allowed access.</param>
			/// <param name="length">Fixed record length, or <see cref="CVariableLength"/>.</param>
			/// <param name="maxLength">Largest record length accepted by a write.</param>
			/// <param name="factoryDefault">Factory content, or null when the record is not stored.</param>
			public ParameterDefinition(ParameterAccess access, int length, int maxLength, byte[] factoryDefault) {
				Access = access;
				Length = length;
				MaxLength = maxLength;
				FactoryDefault = factoryDefault;
			}

			/// <summary>Allowed access.</summary>
			public ParameterAccess Access { get; }
			/// <summary>Fixed record length, or <see cref="CVariableLength"/>.</summary>
			public int Length { get; }
			/// <summary>Largest record length accepted by a write.</summary>
			public int MaxLength { get; }
			/// <summary>Factory content; null when the record is computed and not stored.</summary>
			public byte[] FactoryDefault { get; }
		}

		/// <summary>
		/// All indexes the sensor knows, with their factory defaults. A new sensor and the
		/// factory reset (system command 0x82) both take their values from this table.
		/// </summary>
		private static readonly Dictionary<ushort, ParameterDefinition> s_Parameters = BuildParameterTable();

		/// <summary>Builds the parameter table with the factory defaults.</summary>
		private static Dictionary<ushort, ParameterDefinition> BuildParameterTable() {
			Dictionary<ushort, ParameterDefinition> table = new Dictionary<ushort, ParameterDefinition>();

			// Direct parameter page 1.
			AddRecord(table, CIndexDirectParameters, ParameterAccess.ReadOnly, new byte[] {
				0x00,       // [0] master command
				0x00,       // [1] master cycle time (set by the master)
				0x44,       // [2] min cycle time: time base 0x40 (0.4 ms, +6.4 ms), multiplier 4 = 8.0 ms
				0x01,       // [3] M-sequence capability: ISDU supported
				0x11,       // [4] IO-Link revision 1.1
				0xCC,       // [5] PDin: bit 7 byte-oriented, bit 6 SIO supported, bits 4-0 = 12 (13 bytes)
				0x00,       // [6] PDout: none
				0x00, 0x2A, // [7-8] vendor id
				0x03, 0x00, 0x1E, // [9-11] device id
				0x00, 0x00, // [12-13] function id
				0x00,       // [14] reserved
				0x00        // [15] system command
			});
			table.Add(CIndexSystemCommand, new ParameterDefinition(ParameterAccess.WriteOnly, 1, 1, null));

			// Identification. The product name (18) is taken from ProductName at each read.
			table.Add(CIndexProductName, new ParameterDefinition(ParameterAccess.ReadOnly, CVariableLength, 64, null));
			AddString(table, CIndexSerialNumber, ParameterAccess.ReadOnly, 64, "40000012345");
			AddString(table, CIndexHardwareRevision, ParameterAccess.ReadOnly, 64, "HW 01");
			AddString(table, CIndexFirmwareRevision, ParameterAccess.ReadOnly, 64, "FW 1.0.3");
			AddString(table, CIndexApplicationTag, ParameterAccess.ReadWrite, 32, "***");

			// User codes.
			AddRecord(table, CIndexUserCode1, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00, 0x00, 0x00 });
			AddRecord(table, CIndexUserCode2, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00 });

			// Measurement.
			AddRecord(table, CIndexMeasurement, ParameterAccess.ReadWrite, new byte[] {
				0x00,       // [0] beam width
				0x00,       // [1] constant burst time
				0x00, 0x14, // [2-3] sensor cycle time 20 ms
				0x00,       // [4] measurement mode
				0x00, 0x1E, // [5-6] blind range 30 mm
				0x01, 0x5E  // [7-8] range reduction 350 mm
			});

			// Temperature: compensation on, offset 0 °C, working temperature 25 °C.
			AddRecord(table, CIndexTemperature, ParameterAccess.ReadWrite, new byte[] { 0x01, 0x00, 0x19 });

			// Evaluation.
			AddRecord(table, CIndexEvaluation, ParameterAccess.ReadWrite, new byte[] {
				0x00,       // [0] evaluation method
				0x34,       // [1] averaging 52
				0x00, 0x32, // [2-3] weight 50
				0x0A,       // [4] deviation 10 %
				0x02,       // [5] skip count 2
				0x00,       // [6] filter echo
				0x00,       // [7] filter width
				0x00,       // [8] no-echo mode
				0x00,       // [9] no-echo on-delay
				0x00        // [10] no-echo off-delay
			});

			// Output modes: switch output 1 and 2 mode 0, analog output mode 0 (current, mA).
			AddRecord(table, CIndexOutputModes, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00, 0x00 });

			// Output 1: window 100..200 mm, normal polarity, function 2 (window), hysteresis 5.
			AddRecord(table, CIndexSwitchPoints1, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x64, 0x00, 0xC8 });
			AddRecord(table, CIndexOutputMode1, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x02, 0x00, 0x05 });

			// Output 2: window 200..300 mm, normal polarity, function 2 (window), hysteresis 5.
			AddRecord(table, CIndexSwitchPoints2, ParameterAccess.ReadWrite, new byte[] { 0x00, 0xC8, 0x01, 0x2C });
			AddRecord(table, CIndexOutputMode2, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x02, 0x00, 0x05 });

			// Barrier offsets and output delays.
			AddRecord(table, CIndexBarrierOffsets, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00 });
			AddRecord(table, CIndexOutputDelays, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00, 0x00, 0x00 });

			// Analog output: 60..300 mm, function 0, hysteresis 5, replacement values 0.
			AddRecord(table, CIndexAnalogPoints, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x3C, 0x01, 0x2C });
			AddRecord(table, CIndexAnalogMode, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00, 0x05, 0x00 });

			// Synchronisation off, error behaviour 0, process data content 0.
			AddRecord(table, CIndexSynchronisation, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00 });
			AddRecord(table, CIndexErrorMode, ParameterAccess.ReadWrite, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00 });
			AddRecord(table, CIndexProcessDataContent, ParameterAccess.ReadWrite, new byte[] { 0x00 });

			// Local controls enabled (0), remote override off, locator off.
			AddRecord(table, CIndexLocalControls, ParameterAccess.ReadWrite, new byte[] { 0x00 });
			AddRecord(table, CIndexAccessControl, ParameterAccess.ReadWrite, new byte[] { 0x00 });
			AddRecord(table, CIndexLocator, ParameterAccess.ReadWrite, new byte[] { 0x00 });

			// Process data, computed at each read.
			table.Add(CIndexProcessData, new ParameterDefinition(ParameterAccess.ReadOnly, CProcessDataLength, CProcessDataLength, null));

			return table;
		}

		/// <summary>Adds a fixed-length record whose length is that of its factory default.</summary>
		private static void AddRecord(Dictionary<ushort, ParameterDefinition> table, ushort index, ParameterAccess access, byte[] factoryDefault) {
			table.Add(index, new ParameterDefinition(access, factoryDefault.Length, factoryDefault.Length, factoryDefault));
		}

		/// <summary>Adds a variable-length UTF-8 string record.</summary>
		private static void AddString(Dictionary<ushort, ParameterDefinition> table, ushort index, ParameterAccess access, int maxLength, string factoryDefault) {
			table.Add(index, new ParameterDefinition(access, CVariableLength, maxLength, Encoding.UTF8.GetBytes(factoryDefault)));
		}
		#endregion

		#region Fields
		/// <summary>
		/// When not null or empty, the sensor reports this product name at index 18 instead of
		/// "UC-30GM-IO". This lets the DTM's device-mismatch path be tried. The initial value
		/// comes from the environment variable SIMSENSOR_PRODUCTNAME.
		/// </summary>
		public static string ProductNameOverride = Environment.GetEnvironmentVariable(CProductNameVariable);

		/// <summary>Guards all instance state; reads arrive from a background thread.</summary>
		private readonly object m_Lock = new object();
		/// <summary>Stored records per index (everything except the computed ones).</summary>
		private readonly Dictionary<ushort, byte[]> m_Memory = new Dictionary<ushort, byte[]>();
		/// <summary>Simulated target distance in mm; NaN means no echo.</summary>
		private double m_TargetDistance = 250.0;
		/// <summary>Internal temperature in °C.</summary>
		private int m_InternalTemperature = 23;
		/// <summary>Last byte written to the system command index.</summary>
		private byte m_LastSystemCommand = 0;
		#endregion

		#region Construction
		/// <summary>Creates a sensor whose parameter memory holds the factory defaults.</summary>
		public SimulatedSensor() {
			RestoreFactoryDefaults();
		}
		#endregion

		#region Properties
		/// <summary>Product name reported at index 18: the override when set, otherwise "UC-30GM-IO".</summary>
		public string ProductName {
			get {
				string name = ProductNameOverride;
				return string.IsNullOrEmpty(name) ? CDefaultProductName : name;
			}
		}

		/// <summary>
		/// Simulated target distance in mm. <see cref="double.NaN"/>, a negative value or a value
		/// above 350 mm means the sensor receives no echo. The default is 250 mm, inside the factory
		/// window of output 2 and outside that of output 1.
		/// </summary>
		public double TargetDistance {
			get { lock (m_Lock) { return m_TargetDistance; } }
			set { lock (m_Lock) { m_TargetDistance = value; } }
		}

		/// <summary>
		/// Internal temperature in °C. The default is 23 °C. The process data reports it minus the
		/// temperature offset stored at index 100.
		/// </summary>
		public int InternalTemperature {
			get { lock (m_Lock) { return m_InternalTemperature; } }
			set { lock (m_Lock) { m_InternalTemperature = value; } }
		}

		/// <summary>Last byte written to index 2 (system command); 0 until the first command.</summary>
		public byte LastSystemCommand {
			get { lock (m_Lock) { return m_LastSystemCommand; } }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Reads a record (subindex 0) or one byte of it (subindex n gives byte n-1).
		/// </summary>
		/// <param name="index">ISDU index.</param>
		/// <param name="subIndex">ISDU subindex.</param>
		/// <param name="data">The bytes read (a copy), or null on failure.</param>
		/// <param name="error">Error text on failure, otherwise null.</param>
		/// <returns>True when the read succeeded.</returns>
		public bool TryRead(ushort index, byte subIndex, out byte[] data, out string error) {
			data = null;
			error = null;
			lock (m_Lock) {
				ParameterDefinition definition;
				if (!s_Parameters.TryGetValue(index, out definition)) {
					error = "Index " + index + " is not supported.";
					return false;
				}
				if (definition.Access == ParameterAccess.WriteOnly) {
					error = "Index " + index + " is write-only.";
					return false;
				}
				return SelectSubIndex(index, subIndex, GetRecord(index), out data, out error);
			}
		}

		/// <summary>
		/// Writes a record (subindex 0, with the record's exact length) or one byte of it
		/// (subindex n sets byte n-1; the data must be one byte). Writing 0x82 to index 2
		/// restores the factory settings.
		/// </summary>
		/// <param name="index">ISDU index.</param>
		/// <param name="subIndex">ISDU subindex.</param>
		/// <param name="data">Bytes to write.</param>
		/// <param name="error">Error text on failure, otherwise null.</param>
		/// <returns>True when the write succeeded.</returns>
		public bool TryWrite(ushort index, byte subIndex, byte[] data, out string error) {
			error = null;
			lock (m_Lock) {
				ParameterDefinition definition;
				if (!s_Parameters.TryGetValue(index, out definition)) {
					error = "Index " + index + " is not supported.";
					return false;
				}
				if (definition.Access == ParameterAccess.ReadOnly) {
					error = "Index " + index + " is read-only.";
					return false;
				}
				if (data == null) {
					error = "No data to write to index " + index + ".";
					return false;
				}

				if (subIndex == 0) {
					if (definition.Length != CVariableLength && data.Length != definition.Length) {
						error = "Index " + index + " expects " + definition.Length + " bytes, got " + data.Length + ".";
						return false;
					}
					if (data.Length > definition.MaxLength) {
						error = "Index " + index + " accepts at most " + definition.MaxLength + " bytes, got " + data.Length + ".";
						return false;
					}
					if (index == CIndexSystemCommand) {
						ExecuteSystemCommand(data[0]);
					} else {
						m_Memory[index] = (byte[])data.Clone();
					}
					return true;
				}

				if (data.Length != 1) {
					error = "Index " + index + " subindex " + subIndex + " expects 1 byte, got " + data.Length + ".";
					return false;
				}
				if (index == CIndexSystemCommand) {
					if (subIndex != 1) {
						error = "Index " + index + " has no subindex " + subIndex + ".";
						return false;
					}
					ExecuteSystemCommand(data[0]);
					return true;
				}
				byte[] record = m_Memory[index];
				if (subIndex > record.Length) {
					error = "Index " + index + " has no subindex " + subIndex + ".";
					return false;
				}
				record[subIndex - 1] = data[0];
				return true;
			}
		}

		/// <summary>
		/// Returns the content of a record or one byte of it, without access checks. Index 2 gives
		/// the last system command and index 237 the current process data.
		/// </summary>
		/// <param name="index">ISDU index.</param>
		/// <param name="subIndex">ISDU subindex.</param>
		/// <returns>A copy of the bytes, or null when the index or subindex is unknown.</returns>
		public byte[] ReadRaw(ushort index, byte subIndex) {
			lock (m_Lock) {
				if (!s_Parameters.ContainsKey(index)) {
					return null;
				}
				byte[] data;
				string error;
				return SelectSubIndex(index, subIndex, GetRecord(index), out data, out error) ? data : null;
			}
		}
		#endregion

		#region Parameter memory
		/// <summary>Copies every stored record from the factory table into the parameter memory.</summary>
		private void RestoreFactoryDefaults() {
			m_Memory.Clear();
			foreach (KeyValuePair<ushort, ParameterDefinition> entry in s_Parameters) {
				if (entry.Value.FactoryDefault != null) {
					m_Memory[entry.Key] = (byte[])entry.Value.FactoryDefault.Clone();
				}
			}
		}

		/// <summary>Stores the command byte and carries out the factory reset for 0x82.</summary>
		private void ExecuteSystemCommand(byte command) {
			m_LastSystemCommand = command;
			if (command == CCommandRestoreFactorySettings) {
				RestoreFactoryDefaults();
			}
		}

		/// <summary>
		/// Returns the current record of an index. The caller must hold the lock. The result may be
		/// the stored array itself, so it must not be handed out without copying.
		/// </summary>
		private byte[] GetRecord(ushort index) {
			switch (index) {
				case CIndexProductName:
					return Encoding.UTF8.GetBytes(ProductName);
				case CIndexSystemCommand:
					return new byte[] { m_LastSystemCommand };
				case CIndexProcessData:
					return BuildProcessData();
				default:
					return m_Memory[index];
			}
		}

		/// <summary>
		/// Picks the whole record (subindex 0) or byte n-1 (subindex n) and returns it as a copy.
		/// </summary>
		private static bool SelectSubIndex(ushort index, byte subIndex, byte[] record, out byte[] data, out string error) {
			data = null;
			error = null;
			if (subIndex == 0) {
				data = (byte[])record.Clone();
				return true;
			}
			if (subIndex > record.Length) {
				error = "Index " + index + " has no subindex " + subIndex + ".";
				return false;
			}
			data = new byte[] { record[subIndex - 1] };
			return true;
		}
		#endregion

		#region Process data
		/// <summary>
		/// Computes the 13-byte process data record. The caller must hold the lock.
		/// [0-1] distance in mm (16383 = no echo); [2] echo amplitude; [3] bit 0 switch 1,
		/// bit 1 switch 2; [4-5] analog raw value 0..16000; [6] echo count; [7] temperature
		/// (s8 °C); [8] local-control and button flags (0); [9] bit 0 result valid, bit 1 no echo
		/// received, bit 2 no-echo error, bit 3 device error; [10] event qualifier; [11-12] event code.
		/// </summary>
		private byte[] BuildProcessData() {
			byte[] data = new byte[CProcessDataLength];
			int distance;
			bool echo = TryGetEchoDistance(out distance);

			int rawDistance = echo ? distance : CNoEchoDistance;
			data[0] = HighByte(rawDistance);
			data[1] = LowByte(rawDistance);

			data[2] = echo ? GetAmplitude(distance) : (byte)0;

			bool switch1 = EvaluateSwitch(echo, distance, CIndexSwitchPoints1, CIndexOutputMode1);
			bool switch2 = EvaluateSwitch(echo, distance, CIndexSwitchPoints2, CIndexOutputMode2);
			data[3] = (byte)((switch1 ? 0x01 : 0x00) | (switch2 ? 0x02 : 0x00));

			int analog = echo ? GetAnalogRaw(distance) : 0;
			data[4] = HighByte(analog);
			data[5] = LowByte(analog);

			data[6] = echo ? (byte)1 : (byte)0;

			int offset = (sbyte)m_Memory[CIndexTemperature][1];
			int temperature = Math.Max(sbyte.MinValue, Math.Min(sbyte.MaxValue, m_InternalTemperature - offset));
			data[7] = unchecked((byte)(sbyte)temperature);

			data[8] = 0x00;
			data[9] = echo ? (byte)0x01 : (byte)(0x02 | 0x04);
			data[10] = 0x00;
			data[11] = 0x00;
			data[12] = 0x00;
			return data;
		}

		/// <summary>Gives the target distance in whole mm when it produces an echo.</summary>
		private bool TryGetEchoDistance(out int distance) {
			distance = 0;
			double target = m_TargetDistance;
			if (double.IsNaN(target) || target < 0.0 || target > CMaxEchoDistance) {
				return false;
			}
			distance = (int)Math.Round(target);
			return true;
		}

		/// <summary>Echo amplitude: strong close to the sensor, weaker with distance.</summary>
		private static byte GetAmplitude(int distance) {
			return (byte)Math.Max(10, 255 - distance / 4);
		}

		/// <summary>
		/// Switch state of one output: on while the distance lies between the output's two switch
		/// points (in either order), inverted when the polarity byte is not 0. With no echo the
		/// distance counts as outside the window.
		/// </summary>
		private bool EvaluateSwitch(bool echo, int distance, ushort pointsIndex, ushort modeIndex) {
			byte[] points = m_Memory[pointsIndex];
			int point1 = ReadWord(points, 0);
			int point2 = ReadWord(points, 2);
			int low = Math.Min(point1, point2);
			int high = Math.Max(point1, point2);
			bool inWindow = echo && distance >= low && distance <= high;
			bool inverted = m_Memory[modeIndex][0] != 0;
			return inverted ? !inWindow : inWindow;
		}

		/// <summary>
		/// Analog raw value: 0 at the first analog distance, 16000 at the second, linear in
		/// between and clamped outside. When both distances are equal, it steps from 0 to 16000 there.
		/// </summary>
		private int GetAnalogRaw(int distance) {
			byte[] points = m_Memory[CIndexAnalogPoints];
			int start = ReadWord(points, 0);
			int end = ReadWord(points, 2);
			if (start == end) {
				return distance >= start ? CAnalogFullScale : 0;
			}
			double scaled = (double)(distance - start) * CAnalogFullScale / (end - start);
			int raw = (int)Math.Round(scaled);
			return Math.Max(0, Math.Min(CAnalogFullScale, raw));
		}
		#endregion

		#region Byte helpers
		/// <summary>High byte of a 16-bit value.</summary>
		private static byte HighByte(int value) {
			return (byte)((value >> 8) & 0xFF);
		}

		/// <summary>Low byte of a 16-bit value.</summary>
		private static byte LowByte(int value) {
			return (byte)(value & 0xFF);
		}

		/// <summary>Big-endian 16-bit value at the given offset.</summary>
		private static int ReadWord(byte[] data, int offset) {
			return (data[offset] << 8) | data[offset + 1];
		}
		#endregion
	}
}
