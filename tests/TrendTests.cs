/*
 * End-to-end tests of the trend screen: each test builds the screen inside a window on the shared
 * UI thread, drives the simulated sensor or the screen's own controls, and polls the chart until
 * the expected change appears. Open must run first, because it fills the four fields that the
 * helpers and Close read. Close disconnects the DTM, releases the screen and disposes the window.
 * The tests read samples through the chart's per-curve data count and index accessors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxTRVIEWERLib;
using CWBaseDefinitions;
using CWGenericBase;
using Jigfdt.Fdt100;
using LanmeVik.GenericControl;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Display;
using TRVIEWERLib;
using Xunit;

namespace Tests
{
	/// <summary>The trend screen, opened as the frame opens it, against the simulated sensor.</summary>
	public class TrendTests
	{
		/// <summary>
		/// Each test gets a fresh instance under xUnit, so these fields hold only that test's
		/// screen.
		/// </summary>
		private DtmTests m_Dtm;
		private Form m_Window;
		private ctrlDisplayTrend m_Page;
		private AxTrend m_Chart;

		/// <summary>
		/// Creates the screen by the ProgId of the DTM's trend function, as the frame does, shows it
		/// in a window and initialises it through IDtmActiveXControl.
		/// </summary>
		private void Open()
		{
			const string progId = "BririNor.TrendControl";
			m_Dtm = new DtmTests();
			Assert.Contains("progId=\"" + progId + "\"", m_Dtm.Dtm.GetFunctions(""));
			// Single fails the test unless exactly one type in the DTM assembly carries the ProgId
			// that GetFunctions advertised.
			Type type = typeof(DtmMain).Assembly.GetTypes().Single(x => x.GetCustomAttribute<ProgIdAttribute>()?.Value == progId);
			Control screen = (Control)Activator.CreateInstance(type);
			m_Window = new Form { ClientSize = new System.Drawing.Size(800, 560) };
			screen.Dock = DockStyle.Fill;
			m_Window.Controls.Add(screen);
			// The window is shown before Init, so the screen is initialised already placed in a
			// visible form.
			m_Window.Show();
			Assert.True(((IDtmActiveXControl)screen).Init("trend", "130", m_Dtm.Dtm));
			// Single throws unless the screen holds exactly one trend page and the page exactly
			// one chart.
			m_Page = Find<ctrlDisplayTrend>(screen).Single();
			m_Chart = Find<AxTrend>(m_Page).Single();
		}

		private void Close()
		{
			m_Dtm.Dtm.Disconnect();
			((IDtmActiveXControl)m_Window.Controls[0]).PrepareToRelease();
			m_Window.Dispose();
		}

		/// <summary>
		/// Yields matching descendants depth-first, each control before its own children; the
		/// parent itself is never yielded.
		/// </summary>
		private static IEnumerable<T> Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T t)
					yield return t;
				foreach (T inner in Find<T>(c))
					yield return inner;
			}
		}

		private BaseCheckBox CheckBox(string name)
		{
			return (BaseCheckBox)m_Page.Controls.Find(name, true).Single();
		}

		private double[] Y(enumCurveNumbers curve)
		{
			return Enumerable.Range(0, m_Chart.GetDataCount(curve)).Select(i => m_Chart.GetYData(curve, i)).ToArray();
		}

		/// <summary>
		/// X values are OLE Automation dates, as the tests convert them with FromOADate.
		/// </summary>
		private double[] X(enumCurveNumbers curve)
		{
			return Enumerable.Range(0, m_Chart.GetDataCount(curve)).Select(i => m_Chart.GetXData(curve, i)).ToArray();
		}

		[Fact]
		public void CurvesFollowTheSensorWhileConnected()
		{
			Ui.Run(() =>
			{
				Open();
				m_Dtm.Sensor.TargetDistance = 150;
				m_Dtm.Sensor.InternalTemperature = -5;
				m_Dtm.Connect();
				// LastOrDefault gives 0 while the curve is empty; the message lists the AD samples
				// received so far.
				Assert.True(Ui.WaitFor(() => Y(enumCurveNumbers.AD).LastOrDefault() == 150), string.Join(",", Y(enumCurveNumbers.AD)));
				Assert.True(Ui.WaitFor(() => Y(enumCurveNumbers.TEM).LastOrDefault() == -5), string.Join(",", Y(enumCurveNumbers.TEM)));
				// Integer division: 150 / 4 is 37, so the amplitude curve must reach 218.
				Assert.True(Ui.WaitFor(() => Y(enumCurveNumbers.AMP).LastOrDefault() == 255 - 150 / 4));
				m_Dtm.Sensor.TargetDistance = 220;
				Assert.True(Ui.WaitFor(() => Y(enumCurveNumbers.AD).LastOrDefault() == 220));
				Close();
			});
		}

		[Fact]
		public void ACurveIsShownAndHidden()
		{
			Ui.Run(() =>
			{
				Open();
				BaseCheckBox chk = CheckBox("chkTrendAD");
				// The AD curve starts hidden; ticking its box must show it and set VarTrendAD to
				// 1.
				Assert.True(Ui.WaitFor(() => !m_Chart.get_CurveVisible(enumCurveNumbers.AD)));
				chk.Checked = true;
				Assert.True(Ui.WaitFor(() => m_Chart.get_CurveVisible(enumCurveNumbers.AD)));
				Assert.Equal(1, m_Dtm.Obj(VAR.VarTrendAD).Int);
				chk.Checked = false;
				Assert.True(Ui.WaitFor(() => !m_Chart.get_CurveVisible(enumCurveNumbers.AD)));
				Close();
			});
		}

		[Fact]
		public void MeasureCycleSpacesTheSamples()
		{
			Ui.Run(() =>
			{
				Open();
				BaseComboBox cmb = (BaseComboBox)m_Page.Controls.Find("cmbMeasureCyle", true).Single();
				Assert.True(Ui.WaitFor(() => cmb.Items.Count == 9));
				// Index 2 must set VarTrendCycleTime to 2, and every later gap between AD samples
				// must then be at least one second.
				cmb.SelectedIndex = 2;
				Assert.True(Ui.WaitFor(() => m_Dtm.Obj(VAR.VarTrendCycleTime).Int == 2));
				m_Dtm.Connect();
				// Three spaced samples need more time, so the wait is raised to 6 s.
				Assert.True(Ui.WaitFor(() => m_Chart.GetDataCount(enumCurveNumbers.AD) >= 3, 6000));
				double[] x = X(enumCurveNumbers.AD);
				for (int i = 1; i < x.Length; i++)
					Assert.True(DateTime.FromOADate(x[i]) - DateTime.FromOADate(x[i - 1]) >= TimeSpan.FromMilliseconds(1000));
				Close();
			});
		}

		[Fact]
		public void FollowModeKeepsTheNewestSampleInView()
		{
			Ui.Run(() =>
			{
				Open();
				m_Dtm.Connect();
				Assert.True(Ui.WaitFor(() => m_Chart.GetDataCount(enumCurveNumbers.AD) > 0));
				double past = DateTime.Now.AddMinutes(-10).ToOADate();
				m_Chart.XScActualRangeMin = past;
				// 1.0 / 24 / 60 of a day is one minute, so the view is one minute wide, ten
				// minutes in the past.
				m_Chart.XScActualRangeMax = past + 1.0 / 24 / 60;
				CheckBox("chkFollowMode").Checked = true;
				Assert.True(m_Chart.FollowMode);
				double newest = X(enumCurveNumbers.AD).Last();
				// Enabling follow mode must move the view to the newest sample at once, without
				// waiting for a new one.
				Assert.True(m_Chart.XScActualRangeMax >= newest);
				Assert.True(Ui.WaitFor(() => X(enumCurveNumbers.AD).Last() > newest));
				Assert.Equal(X(enumCurveNumbers.AD).Last(), m_Chart.XScActualRangeMax, 9);
				Assert.Equal(1.0 / 24 / 60, m_Chart.XScActualRangeMax - m_Chart.XScActualRangeMin, 9);
				CheckBox("chkFollowMode").Checked = false;
				double end = m_Chart.XScActualRangeMax;
				newest = X(enumCurveNumbers.AD).Last();
				Assert.True(Ui.WaitFor(() => X(enumCurveNumbers.AD).Last() > newest));
				// With follow mode off, new samples arrive but the view's end must stay where it
				// was.
				Assert.Equal(end, m_Chart.XScActualRangeMax);
				Close();
			});
		}

		[Fact]
		public void ASavedTrendLoadsBackWithTheSameSamples()
		{
			Ui.Run(() =>
			{
				Open();
				m_Dtm.Sensor.TargetDistance = 180;
				m_Dtm.Connect();
				Assert.True(Ui.WaitFor(() => m_Chart.GetDataCount(enumCurveNumbers.AD) >= 3));
				// Disconnecting and pumping pending messages stops new samples, so the snapshot
				// taken below matches what is saved.
				m_Dtm.Dtm.Disconnect();
				Assert.True(Ui.WaitFor(() => m_Dtm.Dtm.State != FDT_STATE.DS_CONNECTED));
				Application.DoEvents();
				enumCurveNumbers[] curves = (enumCurveNumbers[])Enum.GetValues(typeof(enumCurveNumbers));
				double[][] xs = curves.Select(X).ToArray();
				double[][] ys = curves.Select(Y).ToArray();
				// A unique temp name keeps runs apart; the finally block removes the file even if
				// saving or loading throws.
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".utrend");
				try
				{
					m_Page.SaveTrend(File.Create(file));
					foreach (enumCurveNumbers c in curves)
						m_Chart.DeleteData(c);
					m_Page.LoadTrend(File.OpenRead(file));
				}
				finally
				{
					File.Delete(file);
				}
				for (int i = 0; i < curves.Length; i++)
				{
					Assert.Equal(xs[i], X(curves[i]));
					Assert.Equal(ys[i], Y(curves[i]));
				}
				// After loading, the view must span from the earliest to the latest X over all
				// curves.
				Assert.Equal(xs.SelectMany(x => x).Min(), m_Chart.XScActualRangeMin);
				Assert.Equal(xs.SelectMany(x => x).Max(), m_Chart.XScActualRangeMax);
				Close();
			});
		}
	}
}
