/*
 * Tests the generic bound controls and CWFDTGuiControlContainer against a minimal DTM. Bo holds
 * three objects, names them through GetVariableName and records the last GUI write. Dtm wires Bo
 * to a base communication object and starts a LabelModule in an SDK manager. Open puts the
 * controls into a container on a shown form and calls Init through IDtmActiveXControl. The tests
 * then check that controls show their values and captions, follow later changes and write edits
 * back. They also check that the container initialises pages once, shows displays by name, keeps
 * failed edits and tracks the connection state.
 */
using System.Windows.Forms;
using CWBaseDefinitions;
using CWGenericBase;
using CodeWrights.SDKModule.LabelModule;
using Jigfdt.Fdt100;
using LanmeVik.Container;
using LanmeVik.GenericControl;
using XPComponent.CustomSDK1Manager;
using Xunit;

namespace Tests
{
	/// <summary>The generic controls inside a container initialised as the GUI connector does it.</summary>
	public class LanmeVikTests
	{
		private class Bo : CWBusinessObject
		{
			/// <summary>
			/// Starts at -1, an id no object has, so LastWriteId equal to an object's id proves
			/// that this object was written.
			/// </summary>
			public int LastWriteId = -1;
			public object LastWriteValue;

			public Bo()
			{
				// Object 1 holds a string and objects 2 and 3 hold ints. The controls find them by
				// the names GetVariableName returns for these ids.
				AddObject(new CWGenericDataType(1, "T-1", ""));
				AddObject(new CWGenericDataType(2, 1, ""));
				AddObject(new CWGenericDataType(3, 0, ""));
			}

			protected override string GetVariableName(int id)
			{
				switch (id)
				{
					case 1: return "VarTag";
					case 2: return "VarEvaluationMethod";
					case 3: return "VarLocatorIndication";
					// Any other id falls back to its number as text.
					default: return id.ToString();
				}
			}

			/// <summary>
			/// The write is recorded before the base call, so it is recorded whatever the base
			/// returns.
			/// </summary>
			public override bool WriteGUIValue(DATASET enDataSet, int ObjectId, object Value)
			{
				LastWriteId = ObjectId;
				LastWriteValue = Value;
				return base.WriteGUIValue(enDataSet, ObjectId, Value);
			}

			protected override bool OnInitialize(string deviceType)
			{
				return true;
			}
		}

		private class Dtm : CWDeviceDTM
		{
			public readonly Bo Bo = new Bo();

			public Dtm()
			{
				InitializeComponents(new CWBaseComm(Tracer), Bo);
				// The SDK manager is registered under "SDKManager" and its LabelModule started in
				// the constructor, so each Dtm is complete before Open calls Init.
				Components.AddComponent("SDKManager", new CustomSDK1Manager.XPCustomManager());
				((ICompModuleProvider2)Components.GetComponent("SDKManager")).StartModule("LabelModule", typeof(LabelModuleBase), "", 0);
			}

		}

		private static CWFDTGuiControlContainer Open(Dtm dtm, params Control[] controls)
		{
			CWFDTGuiControlContainer c = new CWFDTGuiControlContainer(false, true);
			foreach (Control ctrl in controls)
				c.Controls.Add(ctrl);
			Form f = new Form();
			f.Controls.Add(c);
			// The form is shown before Init runs, with the ids "1" and "100" and the DTM.
			f.Show();
			Assert.True(((IDtmActiveXControl)c).Init("1", "100", dtm));
			return c;
		}

		[Fact]
		public void BoundControlsShowFollowAndWriteTheirObjects()
		{
			Ui.Run(() =>
			{
				Dtm dtm = new Dtm();
				BaseLabel caption = new BaseLabel { VariableName = "VarTag", LabelType = EnumBaseLabelType.Label };
				BaseTextBox text = new BaseTextBox { VariableName = "VarTag" };
				BaseCheckBox check = new BaseCheckBox { VariableName = "VarLocatorIndication" };
				BaseLabel enumLabel = new BaseLabel { VariableName = "VarEvaluationMethod", LabelType = EnumBaseLabelType.ValueEnum };
				BaseComboBox combo = new BaseComboBox { VariableName = "VarEvaluationMethod" };
				BaseRadioButton radio = new BaseRadioButton { VariableName = "VarEvaluationMethod", LabelType = EnumBaseLabelType.ValueItemsText };
				Open(dtm, caption, text, check, enumLabel, combo, radio);

				// VarEvaluationMethod starts at 1, shown as "Front edge" in both the label and the
				// combo, which lists four choices. Later, 3 shows as "Marker", and selecting combo
				// index 2 writes 2.
				Assert.True(Ui.WaitFor(() => text.Text == "T-1"), text.Text);
				Assert.Equal("Application tag", caption.Text);
				Assert.Equal("Evaluation method", radio.Text);
				Assert.True(Ui.WaitFor(() => enumLabel.Text == "Front edge"), enumLabel.Text);
				Assert.Equal(4, combo.Items.Count);
				Assert.Equal("Front edge", combo.Text);

				// These values are set directly on the active objects, not through WriteGUIValue,
				// and must still reach every bound control.
				dtm.Bo.GetObject(DATASET.DS_ACTIVE, 1).Value = "T-2";
				dtm.Bo.GetObject(DATASET.DS_ACTIVE, 2).Value = 3;
				dtm.Bo.GetObject(DATASET.DS_ACTIVE, 3).Value = 1;
				Assert.True(Ui.WaitFor(() => text.Text == "T-2" && check.Checked && enumLabel.Text == "Marker" && combo.Text == "Marker"));

				// The text edit is followed by a move of focus to another control, as a user
				// leaving the field would do, before its write is checked.
				text.Focus();
				text.Text = "T-3";
				check.Focus();
				Assert.True(Ui.WaitFor(() => dtm.Bo.LastWriteId == 1), "text box edit not written");
				Assert.Equal("T-3", dtm.Bo.GetObject(DATASET.DS_ACTIVE, 1).String);

				// The check box and combo box writes are checked without any change of focus.
				check.Checked = false;
				Assert.True(Ui.WaitFor(() => dtm.Bo.LastWriteId == 3), "check box edit not written");
				Assert.Equal(0, dtm.Bo.GetObject(DATASET.DS_ACTIVE, 3).Int);

				combo.SelectedIndex = 2;
				Assert.True(Ui.WaitFor(() => dtm.Bo.LastWriteId == 2), "combo box choice not written");
				Assert.Equal(2, dtm.Bo.GetObject(DATASET.DS_ACTIVE, 2).Int);
			});
		}

		/// <summary>A page that counts its initialisations.</summary>
		private class Page : BaseDisplayControl
		{
			/// <summary>
			/// Lets the test tell a single initialisation from a repeated one.
			/// </summary>
			public int Initialised;

			public Page(string displayname) : base(displayname) { }

			protected override void OnInitialised() { Initialised++; }
		}

		[Fact]
		public void EachControlIsInitialisedOnceAndEveryMatchingDisplayIsShown()
		{
			Ui.Run(() =>
			{
				// outer and other share display name A. inner, named B, sits inside outer. other
				// is nested in a plain Panel, so it is reached only below a control that is not a
				// page.
				Page outer = new Page("A"), inner = new Page("B"), other = new Page("A");
				outer.Controls.Add(inner);
				Panel panel = new Panel();
				panel.Controls.Add(other);
				CWFDTGuiControlContainer c = Open(new Dtm(), outer, panel);
				Assert.True(Ui.WaitFor(() => inner.Initialised > 0));
				Assert.Equal(1, outer.Initialised);
				Assert.Equal(1, inner.Initialised);

				// Showing A must make both A pages visible, including the one inside the Panel,
				// and hide inner even though its parent is shown.
				c.ShowDisplay("A");
				Assert.True(outer.Visible && other.Visible);
				Assert.False(inner.Visible);
			});
		}

		[Fact]
		public void AFailedWriteKeepsTheEdit()
		{
			Ui.Run(() =>
			{
				Dtm dtm = new Dtm();
				BaseTextBox text = new BaseTextBox { VariableName = "VarTag" };
				BaseCheckBox check = new BaseCheckBox { VariableName = "VarLocatorIndication" };
				CWFDTGuiControlContainer c = Open(dtm, text, check);
				Assert.True(Ui.WaitFor(() => text.Text == "T-1"));
				// With the write menu set to a name that no menu has, the edits are expected to
				// stay bold: the assert requires that neither control loses its bold font.
				c.SetWriteMenu("NoSuchMenu");
				text.Focus();
				text.Text = "T-3";
				check.Focus();
				check.Checked = true;
				Assert.False(Ui.WaitFor(() => !text.Font.Bold || !check.Font.Bold, 1000), "failed write shown as written");
				// Clearing the write menu lets writes through again. Focusing the text box and
				// then leaving it must resend the kept edit and clear its bold font.
				c.SetWriteMenu("");
				text.Focus();
				Assert.True(Ui.WaitFor(() => text.Focused));
				check.Focus();
				Assert.True(Ui.WaitFor(() => dtm.Bo.LastWriteId == 1), "edit not written again");
				Assert.False(text.Font.Bold);
			});
		}

		[Fact]
		public void UltraNumbersKeepTheirDecimalsAndSign()
		{
			// These follow the same rules as SELBERO.DTM.General.CToolFunctions in DtmTests: two
			// decimals in the normal form, one in the failure-current form.
			Assert.Equal("2.05", LanmeVik.CToolFunctions.FloatToUltraString(2.05f));
			Assert.Equal("2.30", LanmeVik.CToolFunctions.FloatToUltraString(2.3f));
			Assert.Equal("1.0", LanmeVik.CToolFunctions.FloatToUltraFailureAmpString(1.05f));
			Assert.Equal(-3.25f, LanmeVik.CToolFunctions.ToUltraFloat("-3.25"));
		}

		[Fact]
		public void StatusBarFollowsConnectionState()
		{
			Ui.Run(() =>
			{
				Dtm dtm = new Dtm();
				CWFDTGuiControlContainer c = Open(dtm);
				StatusBar bar = null;
				// Takes the last StatusBar among the container's direct children; bar stays null
				// if there is none.
				foreach (Control ctrl in ((Control)c).Controls)
					bar = ctrl as StatusBar ?? bar;
				Assert.True(Ui.WaitFor(() => bar.Panels[0].Text == "No connection"));
				// Communication is attached only after Open, so the bar first shows "No
				// connection" and then follows Connect and Disconnect.
				dtm.SetCommunication(new Stubs.Device.IOLinkMaster(new Stubs.Device.SimulatedSensor()));
				Assert.True(dtm.Connect());
				Assert.True(Ui.WaitFor(() => bar.Panels[0].Text == "Connected"), bar.Panels[0].Text);
				dtm.Disconnect();
				Assert.True(Ui.WaitFor(() => bar.Panels[0].Text == "No connection"));
			});
		}
	}
}
