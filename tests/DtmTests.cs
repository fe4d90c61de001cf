/*
 * Exercises DtmMain through the methods an FDT frame calls, against a simulated IO-Link sensor.
 * The constructor attaches a TestFrame that collects messages and answers questions, plus an
 * IOLinkMaster over a SimulatedSensor, and then initialises the device type. Each test calls a
 * frame-facing method, or writes a button or value object into the visual dataset. It then checks
 * the active dataset through Obj, the sensor's raw indexes, or the frame's collected errors,
 * questions and finished functions. Tests that read or write the sensor call Connect first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CWBaseDefinitions;
using CWGenericBase;
using Jigfdt.Fdt100;
using SELBERO.DTM.GMIOL;
using Stubs.Device;
using Xunit;

namespace Tests
{
	/// <summary>A frame for the tests: keeps messages and answers questions with a set button.</summary>
	internal class TestFrame : IDtmEvents
	{
		/// <summary>
		/// Every error text the DTM reports is kept in order; tests check the first or the single
		/// entry for its wording.
		/// </summary>
		public readonly List<string> Errors = new List<string>();
		/// <summary>
		/// Each entry has the form invokeId:success, for example "e:True".
		/// </summary>
		public readonly List<string> Finished = new List<string>();
		/// <summary>
		/// Returned for every user dialog, so a test sets it before the write that makes the DTM
		/// ask. It starts as YES.
		/// </summary>
		public MSGBOXBTN Answer = MSGBOXBTN.MSGBOXBTN_YES;
		/// <summary>
		/// Stays null until a question is asked, which is how tests prove that the DTM asked.
		/// </summary>
		public string LastQuestion;

		public void OnErrorMessage(string text) { lock (Errors) Errors.Add(text); }
		public void OnInvokedFunctionFinished(string invokeId, bool success) { Finished.Add(invokeId + ":" + success); }
		public MSGBOXBTN OnUserDialog(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton) { LastQuestion = text; return Answer; }
		public void OnCloseFunction(string invokeId) { }
	}

	/// <summary>The DTM's jobs through DtmMain as the frame reaches it, against the simulated sensor.</summary>
	public class DtmTests
	{
		internal readonly DtmMain Dtm = new DtmMain();
		internal readonly TestFrame Frame = new TestFrame();
		internal readonly SimulatedSensor Sensor = new SimulatedSensor();

		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets a fresh DTM, frame and
		/// sensor. Frame and communication are attached before InitNew, and a failing InitNew fails
		/// the test during construction.
		/// </summary>
		public DtmTests()
		{
			Dtm.SetFrame(Frame);
			Dtm.SetCommunication(new IOLinkMaster(Sensor));
			Assert.True(Dtm.InitNew("UC-30GM-IO"));
		}

		/// <summary>
		/// Tests write through DATASET_VISU but read back from DS_ACTIVE, so a check sees what the
		/// DTM stored after handling the write.
		/// </summary>
		internal CWGenericDataType Obj(VAR id)
		{
			return Dtm.BOModule.GetObject(DATASET.DS_ACTIVE, (int)id);
		}

		/// <summary>
		/// Connect must first return true, then the state must reach DS_CONNECTED. If it does not,
		/// the failure message lists the state and every collected error.
		/// </summary>
		internal void Connect()
		{
			Assert.True(Dtm.Connect());
			Assert.True(Ui.WaitFor(() => Dtm.State == FDT_STATE.DS_CONNECTED), Dtm.State + " " + string.Join("; ", Frame.Errors));
		}

		[Fact]
		public void CatalogListsTheDeviceType()
		{
			Assert.Contains("<DeviceType name=\"UC-30GM-IO\"", Dtm.GetInformation());
		}

		[Fact]
		public void ParameterInformationNamesDeviceAndBus()
		{
			string xml = Dtm.GetParameters();
			Assert.Contains("name=\"UC-30GM-IO\"", xml);
			Assert.Contains("name=\"IO-LINK\"", xml);
		}

		[Fact]
		public void FunctionListNamesTheScreensAndCommands()
		{
			string xml = Dtm.GetFunctions("");
			foreach (string progId in new[] { "Configuration", "Measurement", "Trend", "Diagnosis", "Service", "About" })
				Assert.Contains("progId=\"BririNor." + progId + "Control\"", xml);
			Assert.Contains("id=\"190\" name=\"Help...\"", xml);
			Assert.Contains("id=\"200\"", xml);
		}

		[Fact]
		public void ConnectReadsIdentityOfTheDevice()
		{
			Connect();
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarDeviceSerial).String == "40000012345"));
			Assert.Equal("UC-30GM-IO", Obj(VAR.VarDeviceType).String);
			Assert.Empty(Frame.Errors);
		}

		[Fact]
		public void ConnectToAnotherProductIsRefused()
		{
			// ProductNameOverride is static and shared by all sensors, so it is cleared in finally
			// to keep this test from affecting later ones.
			SimulatedSensor.ProductNameOverride = "UC-99XX";
			try
			{
				Assert.True(Dtm.Connect());
				// A product of another name leaves the DTM in DS_CONNECTABLE, with an error saying
				// it is not compatible.
				Assert.True(Ui.WaitFor(() => Frame.Errors.Count > 0 && Dtm.State == FDT_STATE.DS_CONNECTABLE));
				Assert.Contains("not compatible", Frame.Errors[0]);
			}
			finally
			{
				SimulatedSensor.ProductNameOverride = null;
			}
		}

		[Fact]
		public void UploadReadsTheParameters()
		{
			Connect();
			string error;
			// The expected 120 and 240 sit in bytes 1 and 3 of index 60, each with a 0 in the byte
			// before it.
			Assert.True(Sensor.TryWrite(60, 0, new byte[] { 0, 120, 0, 240 }, out error));
			Assert.True(Sensor.TryWrite(193, 0, new byte[] { 0, 77 }, out error));
			// UserCode2 is first edited to 5 in the DTM, so the upload must overwrite it with 77
			// from index 193 and reset its status to unchanged.
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarUserCode2, 5);
			Assert.True(Dtm.Upload());
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarSwitchDistance11).Int == 120 && Obj(VAR.VarSwitchDistance21).Int == 240));
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarUserCode2).Int == 77 && Obj(VAR.VarUserCode2).Status == OBJECT_STATUS.OBJ_STATUS_UNCHANGED));
		}

		[Fact]
		public void DownloadWritesAnEditedValue()
		{
			Connect();
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarSwitchDistance11, 130);
			Assert.True(Dtm.Download());
			// Byte 1 of index 60 is the same byte that held 120 in UploadReadsTheParameters.
			Assert.True(Ui.WaitFor(() => Sensor.ReadRaw(60, 0)[1] == 130));
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarSwitchDistance11).Status == OBJECT_STATUS.OBJ_STATUS_UNCHANGED));
			Assert.Empty(Frame.Errors);
		}

		[Fact]
		public void CyclicProcessDataFollowsTheSensor()
		{
			// The distance is set before Connect so the first cyclic data already carries 150.
			// Switch 1 reads 1 at this distance. NaN later stands for no echo and must clear
			// Validity.
			Sensor.TargetDistance = 150;
			Connect();
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarDistanceInt).Int == 150 && Obj(VAR.VarDistanceInt).Validity));
			Assert.Equal(23, Obj(VAR.VarTemperature).Int);
			Assert.Equal(1, Obj(VAR.VarSwitch1).Int);
			Sensor.TargetDistance = double.NaN;
			Assert.True(Ui.WaitFor(() => !Obj(VAR.VarDistanceInt).Validity));
		}

		[Fact]
		public void TeachInTakesTheLiveDistanceOrReportsNone()
		{
			// Before Connect there is no valid distance, so the teach-in button reports exactly
			// one error and sets nothing.
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonSwitchDistanceDetermine11, 1);
			Assert.Contains("No valid measured value", Frame.Errors.Single());

			Sensor.TargetDistance = 170;
			Connect();
			Assert.True(Ui.WaitFor(() => Obj(VAR.VarDistanceInt).Int == 170));
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonSwitchDistanceDetermine11, 1);
			// Once a live reading of 170 is present, the button copies it into
			// VarSwitchDistanceDetermine11 immediately; this check needs no waiting.
			Assert.Equal(170, Obj(VAR.VarSwitchDistanceDetermine11).Int);
		}

		[Fact]
		public void ResetToDefaultsRestoresTheDtmValues()
		{
			// This test never connects, so the default comes from InitNew alone. Answering NO
			// keeps the edit (default + 4), and answering YES restores the default.
			int def = Obj(VAR.VarEvaluationMethod_M).Int;
			Obj(VAR.VarEvaluationMethod_M).Value = def + 4;
			Frame.Answer = MSGBOXBTN.MSGBOXBTN_NO;
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonDefault, 1);
			Assert.Equal(def + 4, Obj(VAR.VarEvaluationMethod_M).Int);
			Frame.Answer = MSGBOXBTN.MSGBOXBTN_YES;
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonDefault, 1);
			Assert.Equal(def, Obj(VAR.VarEvaluationMethod_M).Int);
		}

		[Fact]
		public void LocatorIndicationIsWrittenToTheSensor()
		{
			Connect();
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarLocatorIndication, 1);
			Assert.True(Ui.WaitFor(() => Sensor.ReadRaw(127, 0)[0] == 1));
		}

		[Fact]
		public void LocalControlsOverrideAsksWhenDataChanged()
		{
			Connect();
			// With VarParameterChanged at 1, the override asks first. NO must leave index 103 at
			// 0, YES writes 1, and the disable button writes 0 back.
			Obj(VAR.VarParameterChanged).Value = 1;
			Frame.Answer = MSGBOXBTN.MSGBOXBTN_NO;
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonLocalControlsOverride, 1);
			Assert.NotNull(Frame.LastQuestion);
			Assert.Equal(0, Sensor.ReadRaw(103, 0)[0]);
			Frame.Answer = MSGBOXBTN.MSGBOXBTN_YES;
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonLocalControlsOverride, 1);
			Assert.True(Ui.WaitFor(() => Sensor.ReadRaw(103, 0)[0] == 1));
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonLocalControlsDisable, 1);
			Assert.True(Ui.WaitFor(() => Sensor.ReadRaw(103, 0)[0] == 0));
		}

		[Fact]
		public void DocumentationListsTheParameters()
		{
			string xml = Dtm.GetDocumentation((int)FKTS.FKT_PARAMETERS);
			Assert.Contains("VarTag", xml);
			// The XPath requires VarFailureOutput1ErrorMode to sit in a submenu of MenuError. An
			// unknown function id such as 999 yields an empty string.
			Assert.NotNull(new System.Xml.XmlDocument { InnerXml = xml }.SelectSingleNode("//Menu[@name='MenuError']/Menu/Variable[@name='VarFailureOutput1ErrorMode']"));
			Assert.Equal("", Dtm.GetDocumentation(999));
		}

		[Fact]
		public void TagFromTheFrameAndPersistentDataSurviveSaveAndLoad()
		{
			// The tag arrives as the fdt:tag attribute of DtmDevice in FDT parameter XML. A second
			// DtmMain without frame or communication must get it back through SaveData and
			// LoadData.
			Assert.True(Dtm.SetParameters("", "<FDT xmlns=\"x-schema:FDTParameterSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"><DtmDevice fdt:tag=\"TANK-7\"/></FDT>"));
			Assert.Equal("TANK-7", Obj(VAR.VarTag).String);
			Assert.Contains("tag=\"TANK-7\"", Dtm.GetParameters());

			DtmMain other = new DtmMain();
			Assert.True(other.LoadData(Dtm.SaveData()));
			Assert.Equal("TANK-7", other.BOModule.GetObject(DATASET.DS_ACTIVE, (int)VAR.VarTag).String);
		}

		[Fact]
		public void EnteredValuesAreValidatedAgainstTheObjectType()
		{
			// The command has the form VALIDATE:name=value. "12x" fails, so the fail marker ends
			// in "-", the variable is answered with UPDATE and the object's current value, and one
			// error quoting 12x is reported. "125" passes with "+".
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarValidateVariable, "VALIDATE:VarSwitchDistance11=12x");
			Assert.Equal("VarSwitchDistance11:-", Obj(VAR.VarLastValidationFail).String);
			Assert.Equal("UPDATE:VarSwitchDistance11=" + Obj(VAR.VarSwitchDistance11).String, Obj(VAR.VarValidateVariable).String);
			Assert.Contains("12x", Frame.Errors.Single());
			Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarValidateVariable, "VALIDATE:VarSwitchDistance11=125");
			Assert.Equal("VarSwitchDistance11:+", Obj(VAR.VarLastValidationFail).String);
		}

		[Fact]
		public void UltraNumbersKeepTheirDecimalsAndSign()
		{
			// The normal form keeps two decimals, so 3.1 becomes 3.10. The failure-current form
			// keeps one decimal, so 2.05f becomes 2.0.
			Assert.Equal("3.05", SELBERO.DTM.General.CToolFunctions.FloatToUltraString(3.05f));
			Assert.Equal("3.10", SELBERO.DTM.General.CToolFunctions.FloatToUltraString(3.1f));
			Assert.Equal("2.0", SELBERO.DTM.General.CToolFunctions.FloatToUltraFailureAmpString(2.05f));
			Assert.Equal(-3.25f, SELBERO.DTM.General.CToolFunctions.ToUltraFloat("-3.25"));
		}

		[Fact]
		public void HelpAndExportFinishTheirFunctions()
		{
			// Help may finish either way, but it must finish exactly once. Export must finish with
			// True and leave exactly one new UC-30GM-IO_*.xml in My Documents. That file is found
			// by comparing the file lists before and after, and is deleted afterwards.
			Dtm.InvokeFunctionRequest("h", (int)FKTS.FKT_SHOW_HELP, "");
			Assert.Single(Frame.Finished, f => f.StartsWith("h:"));
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			string[] before = Directory.GetFiles(folder, "UC-30GM-IO_*.xml");
			Assert.True(Dtm.InvokeFunctionRequest("e", (int)FKTS.FKT_EXPORT_DTMDATA, ""));
			Assert.Contains("e:True", Frame.Finished);
			string file = Directory.GetFiles(folder, "UC-30GM-IO_*.xml").Except(before).Single();
			Assert.Contains("VarTag", File.ReadAllText(file));
			File.Delete(file);
		}
	}
}
