/*
 * Tests of the configuration screen against the simulated sensor. Each test passes its body to
 * Run, which runs it on the UI thread with a new DtmTests in m_Dtm and afterwards releases the
 * screen and disposes its window. Inside the body, any setup of DTM or sensor values comes first,
 * then Open builds the screen, hosts it in a form and initialises it. The checks then reach the
 * screen's private controls through Field, by a dotted path of field names, and its frame controls
 * through Part, by control name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CWBaseDefinitions;
using Jigfdt.Fdt100;
using LanmeVik.GenericControl;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Container;
using SELBERO.DTM.UI.Controls;
using Xunit;

namespace Tests
{
	/// <summary>The configuration screen, opened as the frame opens it, against the simulated sensor.</summary>
	public class ConfigurationTests
	{
		/// <summary>A frame that notes which screen the DTM closes.</summary>
		private class ClosingFrame : IDtmEvents
		{
			/// <summary>
			/// Holds the invoke id of the last OnCloseFunction call and stays null until one
			/// arrives.
			/// </summary>
			public string Closed;

			public void OnErrorMessage(string text) { }
			public void OnInvokedFunctionFinished(string invokeId, bool success) { }
			/// <summary>
			/// Every dialog is answered with its default button, so no question waits for a user.
			/// </summary>
			public MSGBOXBTN OnUserDialog(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton) { return defaultButton; }
			public void OnCloseFunction(string invokeId) { Closed = invokeId; }
		}

		private DtmTests m_Dtm;
		/// <summary>
		/// Stays null until Open runs, so Run's cleanup skips a test that fails before opening the
		/// screen.
		/// </summary>
		private ctrlConfiguration m_Screen;

		/// <summary>Runs a test on the UI thread with a new DTM, and closes the screen afterwards.</summary>
		private void Run(Action body)
		{
			Ui.Run(() =>
			{
				m_Dtm = new DtmTests();
				try
				{
					body();
				}
				finally
				{
					// This is in a finally block, so the screen is released and its window
					// disposed even when an assertion throws; PrepareToRelease is called before
					// the form is disposed.
					if (m_Screen != null)
					{
						((IDtmActiveXControl)m_Screen).PrepareToRelease();
						m_Screen.FindForm().Dispose();
					}
				}
			});
		}

		/// <summary>Shows the screen in a window of its size and initialises it through IDtmActiveXControl.</summary>
		private void Open()
		{
			m_Screen = new ctrlConfiguration();
			Form f = new Form { ClientSize = m_Screen.Size };
			m_Screen.Dock = DockStyle.Fill;
			f.Controls.Add(m_Screen);
			f.Show();
			// "cfg" is the invoke id that ClosingFrame later expects from OnCloseFunction. The
			// test fails at once if Init returns false.
			Assert.True(((IDtmActiveXControl)m_Screen).Init("cfg", "100", m_Dtm.Dtm));
			// Polls until the tree has at least one node and fails with "tree not filled"
			// otherwise.
			Assert.True(Ui.WaitFor(() => Tree.Nodes.Count > 0), "tree not filled");
		}

		/// <summary>A private field of the screen, or a field of a field for a dotted path.</summary>
		private T Field<T>(string path)
		{
			// Each dot-separated name is looked up as a non-public instance field on the runtime
			// type of the object reached so far. For "ctrlDisplayOutput1.txtSwitchPoint1" it reads
			// the screen's ctrlDisplayOutput1 and then that page's txtSwitchPoint1. An unknown
			// name makes GetField return null, so the following GetValue throws.
			object o = m_Screen;
			foreach (string name in path.Split('.'))
				o = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
			return (T)o;
		}

		/// <summary>A control of the screen's frame (tree, buttons) by name.</summary>
		private T Part<T>(string name) where T : Control
		{
			// Searches all nested children, and Single throws unless exactly one control has the
			// name.
			return (T)m_Screen.Controls.Find(name, true).Single();
		}

		private TreeView Tree
		{
			get { return Part<TreeView>("tvSelection"); }
		}

		private string[] TreeItems()
		{
			// Flattens two levels: each root node is followed by its direct children, in tree
			// order. Deeper nodes are not listed.
			return Tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Select(n => n.Text).ToArray();
		}

		private bool Changed
		{
			// The screen counts as changed only while Apply and Discard are both enabled.
			get { return Part<Button>("btApply").Enabled && Part<Button>("btDiscard").Enabled; }
		}

		[Fact]
		public void TreeListsThePagesOfTheDeviceAndShowsTheChosenOne()
		{
			Run(() =>
			{
				Open();
				Assert.Equal(new[] { "Overview", "Parameter", "Measurement", "Temperature", "Evaluation", "Output 1", "Output 2", "Analog output",
					"Synchronisation", "Error behaviour", "Process data content", "User interface", "Measured values", "Distance", "Trend",
					"Diagnosis", "Service", "About" }, TreeItems());
				Assert.True(Field<Control>("ctrlDisplayDeviceInfo").Visible);

				// Selecting the second child of the second root shows the temperature page and
				// hides the overview page. Selecting that root node itself shows the measurement
				// page.
				Tree.SelectedNode = Tree.Nodes[1].Nodes[1];
				Assert.True(Field<Control>("ctrlDisplayTemperature").Visible);
				Assert.False(Field<Control>("ctrlDisplayDeviceInfo").Visible);
				Tree.SelectedNode = Tree.Nodes[1];
				Assert.True(Field<Control>("ctrlDisplayMeasurement").Visible);
			});
		}

		[Fact]
		public void TreeLeavesOutThePagesOfAbsentOutputs()
		{
			Run(() =>
			{
				// Set before Open so that they are in place when the screen fills its tree: one
				// digital output and an empty analog output type.
				m_Dtm.Obj(VAR.VarDeviceNumOutputDigital).Value = 1;
				m_Dtm.Obj(VAR.VarDeviceAnalogOutputType).Value = "";
				Open();
				Assert.Contains("Output 1", TreeItems());
				Assert.DoesNotContain("Output 2", TreeItems());
				Assert.DoesNotContain("Analog output", TreeItems());
			});
		}

		[Fact]
		public void FieldsShowTheDtmValuesAndAnEditMarksTheScreenChanged()
		{
			Run(() =>
			{
				Open();
				TextBox switchPoint = Field<TextBox>("ctrlDisplayOutput1.txtSwitchPoint1");
				// A value written to the DTM object reaches the text box later, so the test polls
				// for it.
				m_Dtm.Obj(VAR.VarSwitchDistance11).Value = 123;
				Assert.True(Ui.WaitFor(() => switchPoint.Text == "123"));
				Assert.Equal("Hysteresis", Field<ComboBox>("ctrlDisplayOutput2.cmbOutputFunction").Items.Cast<object>().ElementAt(2).ToString());
				Assert.False(Changed);
				// Sequence: a combo change marks the screen changed and Discard clears that. A
				// text edit marks it changed again, and a new DTM value then overwrites the edit
				// and clears the changed state.
				Field<ComboBox>("ctrlDisplayError.cmbOutputAnalogErrorState").SelectedIndex = 1;
				Assert.True(Changed);
				Part<Button>("btDiscard").PerformClick();
				Assert.False(Changed);
				switchPoint.Text = "150";
				Assert.True(Changed);
				m_Dtm.Obj(VAR.VarSwitchDistance11).Value = 124;
				Assert.True(Ui.WaitFor(() => switchPoint.Text == "124"));
				Assert.False(Changed);
			});
		}

		[Fact]
		public void AWrongEntryIsRefusedWithItsMessage()
		{
			Run(() =>
			{
				Open();
				m_Screen.ShowDisplay(VAR.MenuTemperature.ToString());
				TextBox working = Field<TextBox>("ctrlDisplayTemperature.txtWorkingTemperature");
				// The entry 12.5 is refused on Apply. The single reported error must contain the
				// entered text, and both the field and the DTM value are expected to stay 25.
				working.Text = "12.5";
				Part<Button>("btApply").PerformClick();
				Assert.Contains("12.5", m_Dtm.Frame.Errors.Single());
				Assert.Equal("25", working.Text);
				Assert.Equal(25, m_Dtm.Obj(VAR.VarWorkingTemperature).Int);
			});
		}

		[Fact]
		public void ApplyWritesTheEditsAndADownloadBringsThemToTheSensor()
		{
			Run(() =>
			{
				// Connect comes before Open so that Download and Upload have a sensor to talk to.
				m_Dtm.Connect();
				Open();
				m_Screen.ShowDisplay(VAR.MenuOutput1.ToString());
				TextBox switchPoint = Field<TextBox>("ctrlDisplayOutput1.txtSwitchPoint1");
				switchPoint.Text = "140";
				Part<Button>("btApply").PerformClick();
				Assert.Equal(140, m_Dtm.Obj(VAR.VarSwitchDistance11).Int);
				Assert.False(Changed);

				// After Download the sensor's raw data must show 140. Writing 99 to the DTM object
				// and then uploading must bring 140 back into the field, with no error reported.
				Assert.True(m_Dtm.Dtm.Download());
				Assert.True(Ui.WaitFor(() => m_Dtm.Sensor.ReadRaw(60, 0)[1] == 140));
				m_Dtm.Obj(VAR.VarSwitchDistance11).Value = 99;
				Assert.True(m_Dtm.Dtm.Upload());
				Assert.True(Ui.WaitFor(() => switchPoint.Text == "140"), switchPoint.Text);
				Assert.Empty(m_Dtm.Frame.Errors);
			});
		}

		[Fact]
		public void DiscardRestoresTheValues()
		{
			Run(() =>
			{
				Open();
				m_Screen.ShowDisplay(VAR.MenuMeasurement.ToString());
				TextBox blindRange = Field<TextBox>("ctrlDisplayMeasurement.txtBlindRange");
				string before = blindRange.Text;
				blindRange.Text = "77";
				Field<ComboBox>("ctrlDisplayMeasurement.cmbBeamWidth").SelectedIndex = 2;
				Assert.True(Changed);
				Part<Button>("btDiscard").PerformClick();
				Assert.Equal(before, blindRange.Text);
				Assert.Equal(m_Dtm.Obj(VAR.VarBeamWidth).Int, Field<ComboBox>("ctrlDisplayMeasurement.cmbBeamWidth").SelectedIndex);
				Assert.False(Changed);
			});
		}

		[Fact]
		public void ALetterInADigitsOnlyFieldIsRefused()
		{
			Run(() =>
			{
				Open();
				m_Screen.ShowDisplay(VAR.MenuOutput1.ToString());
				TextBox switchPoint = Field<TextBox>("ctrlDisplayOutput1.txtSwitchPoint1");
				switchPoint.Text = "140";
				// Assigning "140a" must leave the field at "140", and Apply must then write 140.
				switchPoint.Text = "140a";
				Assert.Equal("140", switchPoint.Text);
				Part<Button>("btApply").PerformClick();
				Assert.Equal(140, m_Dtm.Obj(VAR.VarSwitchDistance11).Int);
			});
		}

		[Fact]
		public void CloseClosesTheScreen()
		{
			Run(() =>
			{
				ClosingFrame frame = new ClosingFrame();
				m_Dtm.Dtm.SetFrame(frame);
				Open();
				Part<Button>("btClose").PerformClick();
				Assert.True(Ui.WaitFor(() => frame.Closed == "cfg"));
			});
		}

		[Fact]
		public void DefaultResetsTheDtmValues()
		{
			Run(() =>
			{
				Open();
				TextBox switchPoint = Field<TextBox>("ctrlDisplayOutput1.txtSwitchPoint1");
				m_Dtm.Obj(VAR.VarSwitchDistance11).Value = 200;
				Assert.True(Ui.WaitFor(() => switchPoint.Text == "200"));
				// Default must ask a question first; the DTM value is then reset to 0 and the
				// field follows.
				Part<Button>("btDefault").PerformClick();
				Assert.NotNull(m_Dtm.Frame.LastQuestion);
				Assert.Equal(0, m_Dtm.Obj(VAR.VarSwitchDistance11).Int);
				Assert.True(Ui.WaitFor(() => switchPoint.Text == "0"));
			});
		}

		[Fact]
		public void ModePictureFollowsOutputFunctionAndPolarity()
		{
			Run(() =>
			{
				Open();
				Assert.Equal("picData0", new ctrlModeAnalog().Controls[0].Name);
				Assert.Equal("picData0", new ctrllModeDeactivated().Controls[0].Name);
				Control page = Field<Control>("ctrlDisplayOutput1");
				Control window = Field<Control>("ctrlDisplayOutput1.ctrlModeWindow");
				Field<ComboBox>("ctrlDisplayOutput1.cmbOutputFunction").SelectedIndex = 1;
				// A lower child index is nearer the front in the Windows Forms z-order. After the
				// output function is set to index 1, the window picture must sit in front of every
				// other mode picture.
				foreach (string other in new[] { "ctrlModeSwitchpoint", "ctrlModeHysteresis", "ctrlModeBarrier", "ctrllModeDeactivated" })
					Assert.True(page.Controls.GetChildIndex(window) < page.Controls.GetChildIndex(Field<Control>("ctrlDisplayOutput1." + other)), other);
				Field<ComboBox>("ctrlDisplayOutput1.cmbSignalPolarity").SelectedIndex = 1;
				Assert.True(((ctrlModeWindow)window).Inverted);

				Field<ComboBox>("ctrlDisplayOutputAnalog.cmbOutputFunction").SelectedIndex = 1;
				Assert.Equal(1, Field<ctrlModeAnalog>("ctrlDisplayOutputAnalog.ctrlModeAnalog").Mode);
			});
		}

		[Fact]
		public void TeachInButtonsTakeTheLiveDistance()
		{
			Run(() =>
			{
				m_Dtm.Sensor.TargetDistance = 170;
				m_Dtm.Connect();
				Assert.True(Ui.WaitFor(() => m_Dtm.Obj(VAR.VarDistanceInt).Int == 170));
				Open();
				m_Screen.ShowDisplay(VAR.MenuOutput1.ToString());
				Field<Button>("ctrlDisplayOutput1.btSwitchPoint1").PerformClick();
				Assert.True(Ui.WaitFor(() => Field<TextBox>("ctrlDisplayOutput1.txtSwitchPoint1").Text == "170"));
				Assert.True(Changed);

				m_Screen.ShowDisplay(VAR.MenuOutputAnalog.ToString());
				Field<Button>("ctrlDisplayOutputAnalog.btSwitchPoint2").PerformClick();
				Assert.True(Ui.WaitFor(() => Field<TextBox>("ctrlDisplayOutputAnalog.txtSwitchPoint2").Text == "170"));
			});
		}

		[Fact]
		public void SetAmbientTemperatureWritesTheOffset()
		{
			Run(() =>
			{
				m_Dtm.Sensor.InternalTemperature = 30;
				m_Dtm.Connect();
				Assert.True(Ui.WaitFor(() => m_Dtm.Obj(VAR.VarTemperature).Int == 30));
				Open();
				m_Screen.ShowDisplay(VAR.MenuTemperature.ToString());
				// The handler is registered before the button is clicked because the click opens
				// the dialog. The handler enters 25 and presses OK.
				Ui.OnDialog("frmSetAmbientTemperature", f =>
				{
					((TextBox)f.Controls.Find("txtAmbientTemperature", true).Single()).Text = "25";
					((Button)f.Controls.Find("btOK", true).Single()).PerformClick();
				});
				Field<Button>("ctrlDisplayTemperature.btUpdateAmbientTemperature").PerformClick();
				// Worked number: with an internal temperature of 30 and an entered ambient
				// temperature of 25, the sensor's raw byte is expected to become 5, that is 30 −
				// 25.
				Assert.True(Ui.WaitFor(() => m_Dtm.Sensor.ReadRaw(100, 2)[0] == 5), m_Dtm.Sensor.ReadRaw(100, 2)[0].ToString());
			});
		}

		[Fact]
		public void CompensationModeEnablesTheWorkingTemperature()
		{
			Run(() =>
			{
				Open();
				ComboBox mode = Field<ComboBox>("ctrlDisplayTemperature.cmbTemperatureCompensation");
				TextBox working = Field<TextBox>("ctrlDisplayTemperature.txtWorkingTemperature");
				// In compensation mode 0 the working temperature is editable, and in mode 1 it is
				// read-only.
				Assert.Equal(0, mode.SelectedIndex);
				Assert.False(working.ReadOnly);
				mode.SelectedIndex = 1;
				Assert.True(working.ReadOnly);
				mode.SelectedIndex = 0;
				Assert.False(working.ReadOnly);
			});
		}

		[Fact]
		public void EvaluationPanelFollowsTheMethodAndDelaysFollowTheNoEchoMode()
		{
			Run(() =>
			{
				Open();
				m_Screen.ShowDisplay(VAR.MenuEvaluation.ToString());
				Field<ComboBox>("ctrlDisplayEvaluation.cmbEvaluationMethod").SelectedIndex = 2;
				// Only the panel whose index equals the selected evaluation method is visible; the
				// field names are used as they stand.
				Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => Field<Control>("ctrlDisplayEvaluation.panelEvalutionMethod" + i).Visible));
				Field<ComboBox>("ctrlDisplayEvaluation.cmbEvaluationMethod").SelectedIndex = 3;
				Assert.True(Field<Control>("ctrlDisplayEvaluation.panelEvalutionMethod3").Visible);

				TextBox onDelay = Field<TextBox>("ctrlDisplayEvaluation.txtNoEchoOnDelay");
				// With the no-echo mode at 0 the on-delay is read-only. Mode 1 makes both the
				// on-delay and the off-delay editable.
				Assert.True(onDelay.ReadOnly);
				Field<ComboBox>("ctrlDisplayEvaluation.cmbNoEchoMode").SelectedIndex = 1;
				Assert.False(onDelay.ReadOnly);
				Assert.False(Field<TextBox>("ctrlDisplayEvaluation.txtNoEchoOffDelay").ReadOnly);
				Field<ComboBox>("ctrlDisplayEvaluation.cmbNoEchoMode").SelectedIndex = 0;
				Assert.True(onDelay.ReadOnly);
			});
		}
	}
}
