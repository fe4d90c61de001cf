/*
 * Opens the About, Measurement, Diagnosis and Service screens as a frame would, through the ProgId
 * and function id that GetFunctions lists. It checks what their inner pages show by reading
 * private fields through reflection. Each test builds a fresh DtmTests fixture, opens one or more
 * screens, then connects or changes the simulated sensor, and releases every screen with Close.
 * Text, Lit and Status read a control's text, an LED's m_On flag and the first panel of the
 * screen's status bar.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using LanmeVik.GenericControl;
using SELBERO.DTM.GMIOL;
using Xunit;

namespace Tests
{
	/// <summary>The screens About, Measurement, Diagnosis and Service, opened as the frame opens them.</summary>
	public class ScreenTests
	{
		/// <summary>
		/// Creates the screen by the ProgId that the DTM's function list names, shows it in a window
		/// of its size and initialises it through IDtmActiveXControl.
		/// </summary>
		private static Control Open(DtmTests t, string screen)
		{
			// The matching Function element supplies the id passed to Init. The screen type is the
			// one class in the DTM assembly whose ProgIdAttribute equals this ProgId, and Single
			// throws if there are none or several.
			string progId = "BririNor." + screen + "Control";
			XmlDocument functions = new XmlDocument();
			functions.LoadXml(t.Dtm.GetFunctions(""));
			XmlElement function = (XmlElement)functions.SelectSingleNode("//Function[@progId='" + progId + "']");
			Type type = typeof(DtmMain).Assembly.GetTypes().Single(x => x.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
			Control c = (Control)Activator.CreateInstance(type);
			// The form takes the control's own size before the control is docked, so the screen is
			// laid out at that size. The analog label check in the Measurement test depends on
			// this.
			Form f = new Form { ClientSize = c.Size };
			c.Dock = DockStyle.Fill;
			f.Controls.Add(c);
			f.Show();
			Assert.True(((IDtmActiveXControl)c).Init(screen, function.GetAttribute("id"), t.Dtm));
			return c;
		}

		private static void Close(Control screen)
		{
			((IDtmActiveXControl)screen).PrepareToRelease();
			screen.FindForm().Dispose();
		}

		/// <summary>A private field, or a field of a field for a dotted path.</summary>
		private static T Field<T>(object o, string path)
		{
			// Each dotted part is looked up on the runtime type of the current object, so
			// "ctrlHeaderControl.lblDeviceName" reads the header's label. A missing name makes
			// GetField return null, and the next call throws.
			foreach (string name in path.Split('.'))
				o = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
			return (T)o;
		}

		private static string Text(object page, string label)
		{
			return Field<Control>(page, label).Text;
		}

		private static bool Lit(object page, string led)
		{
			return Field<bool>(page, led + ".m_On");
		}

		private static string Status(Control screen)
		{
			// Single throws unless exactly one StatusBar is a direct child of the screen.
			return screen.Controls.OfType<StatusBar>().Single().Panels[0].Text;
		}

		[Fact]
		public void AboutShowsDeviceNameVersionAndBuildDate()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				Control c = Open(t, "About");
				object page = Field<object>(c, "ctrlDisplayAbout");
				Assert.True(Ui.WaitFor(() => Text(page, "txtDevice") == "UC-30GM-IO"), Text(page, "txtDevice"));
				Assert.Equal("1.1.0.0", Text(page, "txtVersion"));
				// The expected build date uses the current culture's short date form.
				Assert.Equal(DtmConsts.CDEV_DATE.ToShortDateString(), Text(page, "txtBuildDate"));
				Assert.Equal("DTM version", Text(page, "lblCVersion"));
				Assert.Equal("UC-30GM-IO", Text(c, "ctrlHeaderControl.lblDeviceName"));
				Assert.Equal("No connection", Status(c));
				Close(c);
			});
		}

		[Fact]
		public void MeasurementFollowsTheSensorAndShowsNoEcho()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				// The distance is set before the screen opens and before Connect. At 150 switch 1
				// is lit and at 330 it is off, while NaN gives "No echo" with m_Valid false.
				t.Sensor.TargetDistance = 150;
				Control c = Open(t, "Measurement");
				t.Connect();
				object page = Field<object>(c, "ctrlDisplayDistance");
				Assert.True(Ui.WaitFor(() => Field<string>(page, "m_Value") == "150mm" && Lit(page, "ctrlSwitch1")), Field<string>(page, "m_Value"));
				BaseLabel analog = Field<BaseLabel>(page, "lblAnalogValue");
				// The analog label must be visible and fit within the page's height.
				Assert.True(analog.Visible && analog.Bottom <= ((Control)page).Height, analog.Bounds.ToString());
				// The current text is kept to prove that it changes when the distance moves to
				// 330.
				string current = analog.Text;
				Assert.EndsWith(" mA", current);

				t.Sensor.TargetDistance = 330;
				Assert.True(Ui.WaitFor(() => Field<string>(page, "m_Value") == "330mm" && !Lit(page, "ctrlSwitch1") && analog.Text != current));

				t.Sensor.TargetDistance = double.NaN;
				Assert.True(Ui.WaitFor(() => Field<string>(page, "m_Value") == "No echo" && !Field<bool>(page, "m_Valid")));
				Close(c);
			});
		}

		[Fact]
		public void DiagnosisShowsRevisionsParametersEventProcessDataAndStatus()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Sensor.TargetDistance = 150;
				Control c = Open(t, "Diagnosis");
				t.Connect();
				object page = Field<object>(c, "ctrlDisplayDiagnosis");
				Assert.True(Ui.WaitFor(() => Text(page, "txtDistanceValue") == "150 mm"), Text(page, "txtDistanceValue"));
				Assert.Equal("FW 1.0.3", Text(page, "txtFirmware"));
				Assert.Equal("HW 01", Text(page, "txtHardware"));
				Assert.Equal("IO-Link communication parameters", Text(page, "lblIOLink"));
				Assert.Equal("1.1", Text(page, "txtProtocolRevision"));
				Assert.Equal("0x0000", Text(page, "txtEventCode"));
				Assert.Equal("Unknown", Text(page, "txtEventInstance"));
				// 0x0096 is 150, the same distance as the "150 mm" text.
				Assert.Equal("0x0096", Text(page, "txtHexValue"));
				Assert.True(Lit(page, "ctrlLEDQ1") && Lit(page, "ctrlLEDEchoReceived") && Lit(page, "ctrlLEDResultValid"));
				Assert.False(Lit(page, "ctrlLEDNoEchoErrorActive"));

				t.Sensor.TargetDistance = double.NaN;
				Assert.True(Ui.WaitFor(() => Lit(page, "ctrlLEDNoEchoErrorActive") && Text(page, "txtDistanceValue") == "No echo"));
				Assert.False(Lit(page, "ctrlLEDEchoReceived"));
				Close(c);
			});
		}

		[Fact]
		public void ServiceWritesTheChosenLocatorIndication()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Connect();
				Control c = Open(t, "Service");
				BaseComboBox locator = Field<BaseComboBox>(c, "ctrlDisplayService.cmbLocatorIndication");
				Assert.True(Ui.WaitFor(() => locator.Text == "Off" && locator.Enabled));
				locator.SelectedIndex = 1;
				// Choosing index 1 must reach sensor index 127 as 1, as in
				// LocatorIndicationIsWrittenToTheSensor.
				Assert.True(Ui.WaitFor(() => t.Sensor.ReadRaw(127, 0)[0] == 1));
				Close(c);
			});
		}

		[Fact]
		public void ServiceFactorySettingsResetsTheSensorAndRereads()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Connect();
				string error;
				// Index 24 is changed before the screen opens, so the check for "***" only passes
				// after the reset and a fresh read.
				Assert.True(t.Sensor.TryWrite(24, 0, new byte[] { (byte)'X' }, out error));
				Control c = Open(t, "Service");
				Button reset = Field<Button>(c, "ctrlDisplayService.btFactorySettings");
				Assert.True(Ui.WaitFor(() => reset.Text == "Reset to factory settings..."));
				Ui.OnDialog("frmFactorySettings", f => Field<Button>(f, "btYes").PerformClick());
				reset.PerformClick();
				Assert.True(Ui.WaitFor(() => t.Sensor.LastSystemCommand == 0x82));
				Assert.True(Ui.WaitFor(() => t.Obj(VAR.VarTag).String == "***"), t.Obj(VAR.VarTag).String);
				Close(c);
			});
		}

		[Fact]
		public void ServiceOverridesAndDisablesTheLocalControls()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Connect();
				Control c = Open(t, "Service");
				Control page = Field<Control>(c, "ctrlDisplayService");
				Button enable = Field<Button>(page, "btLocalControlsOverride");
				Button disable = Field<Button>(page, "btLocalControlsDisable");
				Assert.True(Ui.WaitFor(() => Text(page, "txtLocalControlsMode") == "Enabled" && Text(page, "txtButton1State") == "Released"));
				Assert.NotNull(Field<BasePictureBox>(page, "ctrlSensor.picSensor").Image);
				// In WinForms a lower child index is nearer the front. The enable button is in
				// front until the override is active, the disable button is in front while it is
				// active, and the order swaps back after disable.
				Assert.True(page.Controls.GetChildIndex(enable) < page.Controls.GetChildIndex(disable));

				// With VarParameterChanged at 1, NO leaves index 103 at 0. YES writes 1 and
				// changes the mode text.
				t.Obj(VAR.VarParameterChanged).Value = 1;
				t.Frame.Answer = MSGBOXBTN.MSGBOXBTN_NO;
				enable.PerformClick();
				Assert.NotNull(t.Frame.LastQuestion);
				Assert.Equal(0, t.Sensor.ReadRaw(103, 0)[0]);
				t.Frame.Answer = MSGBOXBTN.MSGBOXBTN_YES;
				enable.PerformClick();
				Assert.True(Ui.WaitFor(() => t.Sensor.ReadRaw(103, 0)[0] == 1 && Text(page, "txtLocalControlsMode") == "Enabled temporarily by the DTM"));
				Assert.True(page.Controls.GetChildIndex(disable) < page.Controls.GetChildIndex(enable));

				disable.PerformClick();
				Assert.True(Ui.WaitFor(() => t.Sensor.ReadRaw(103, 0)[0] == 0 && Text(page, "txtLocalControlsMode") == "Enabled"));
				Assert.True(page.Controls.GetChildIndex(enable) < page.Controls.GetChildIndex(disable));
				Close(c);
			});
		}

		[Fact]
		public void ScreensFollowADisconnect()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				// All four screens share one DTM. Each must reach "Connected", and then "No
				// connection" after Disconnect.
				Control[] screens = new[] { "About", "Measurement", "Diagnosis", "Service" }.Select(s => Open(t, s)).ToArray();
				t.Connect();
				Assert.True(Ui.WaitFor(() => screens.All(s => Status(s) == "Connected")));
				t.Dtm.Disconnect();
				Assert.True(Ui.WaitFor(() => screens.All(s => Status(s) == "No connection")));
				foreach (Control s in screens)
					Close(s);
			});
		}
	}
}
