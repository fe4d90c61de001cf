/*
 * Drives two DTM jobs that open modal forms, and answers those forms from the test by reaching
 * their private controls through reflection. Each test builds a connected DtmTests fixture. It
 * then hands Ui.OnDialog a form name and an action that fills the form's text box or presses its
 * buttons. Next it writes the job's button object into the visual dataset. Finally it checks the
 * simulated sensor and the active dataset for the expected effect.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using SELBERO.DTM.GMIOL;
using Xunit;

namespace Tests
{
	/// <summary>The DTM's jobs that ask the user in a dialog.</summary>
	public class DtmDialogTests
	{
		/// <summary>
		/// Reads a private instance field of the form by name. A misspelt name makes GetField
		/// return null, and the GetValue call on it then throws.
		/// </summary>
		private static T Field<T>(Form f, string name)
		{
			return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		[Fact]
		public void FactoryResetSendsTheSystemCommandAndRereads()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Connect();
				t.Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.VarTag, "OLD");
				string error;
				// The DTM's tag and the sensor's index 24 are both set to values other than "***",
				// so the final check can only pass once the reset has happened and the tag has
				// been read again.
				t.Sensor.TryWrite(24, 0, new byte[] { (byte)'X' }, out error);
				Ui.OnDialog("frmFactorySettings", f => Field<Button>(f, "btYes").PerformClick());
				t.Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonFactorySettings, 1);
				Assert.True(Ui.WaitFor(() => t.Sensor.LastSystemCommand == 0x82));
				Assert.True(Ui.WaitFor(() => t.Obj(VAR.VarTag).String == "***"), t.Obj(VAR.VarTag).String);
			});
		}

		[Fact]
		public void AmbientTemperatureSetsTheOffsetAndRefusesAnEntryOutOfRange()
		{
			Ui.Run(() =>
			{
				DtmTests t = new DtmTests();
				t.Connect();
				Assert.True(Ui.WaitFor(() => t.Obj(VAR.VarTemperature).Int == 23));
				string message = null;
				Ui.OnDialog("frmSetAmbientTemperature", f =>
				{
					Ui.OnDialog("MessageBoxForm", m =>
					{
						message = (string)m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m);
						m.Close();
					});
					// The first entry, 100, must be refused with a message that quotes it and
					// names the range. The second entry, -5, is accepted.
					Field<TextBox>(f, "txtAmbientTemperature").Text = "100";
					Field<Button>(f, "btOK").PerformClick();
					Field<TextBox>(f, "txtAmbientTemperature").Text = "-5";
					Field<Button>(f, "btOK").PerformClick();
				});
				t.Dtm.BOModule.WriteGUIValue(DATASET.DATASET_VISU, (int)VAR.ButtonSetAmbientTemperature, 1);
				// With the live reading at 23 and -5 entered, index 100 is expected to hold 28,
				// which is 23 minus -5. The quoted range -27 to 73 is likewise 50 either side of
				// 23.
				Assert.True(Ui.WaitFor(() => t.Sensor.ReadRaw(100, 2)[0] == 28), t.Sensor.ReadRaw(100, 2)[0].ToString());
				Assert.True(Ui.WaitFor(() => t.Obj(VAR.VarTemperature).Int == -5));
				Assert.Contains("100", message);
				Assert.Contains("-27 to 73", message);
			});
		}
	}
}
