// Stand-in for the trend chart ActiveX (TRVIEWERLib / AxTRVIEWERLib) that the trend page hosts.
// The real chart is outside software that is not available here. This is a plain UserControl
// that keeps the curves it is given, with every member the page uses, and draws them: one line
// per visible curve against its Y scale, over a time window that follow mode moves along with
// the newest sample.
namespace TRVIEWERLib
{
	/// <summary>The curves of the chart. The values run from 0 without gaps.</summary>
	public enum enumCurveNumbers
	{
		/// <summary>Distance.</summary>
		AD,
		/// <summary>Raw distance.</summary>
		ADR,
		/// <summary>Echo count.</summary>
		EC,
		/// <summary>Temperature.</summary>
		TEM,
		/// <summary>Switching state 1.</summary>
		SS1,
		/// <summary>Switching state 2.</summary>
		SS2,
		/// <summary>Process data value.</summary>
		DAC,
		/// <summary>Echo amplitude.</summary>
		AMP,
		/// <summary>Error.</summary>
		ERR,
		/// <summary>Current output.</summary>
		IOUT,
		/// <summary>Voltage output.</summary>
		UOUT,
	}

	/// <summary>The Y scales of the chart. Each curve is drawn against one of them.</summary>
	public enum enumDataScaleNumbers
	{
		DISTANCE,
		SWITCH,
		RAW,
		TEMPERATURE,
		AMPLITUDE,
		CURRENT,
	}
}

namespace AxTRVIEWERLib
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using TRVIEWERLib;

	/// <summary>
	/// Trend chart. X values are time values made by <see cref="MakeTimeValue"/> (OLE dates, in
	/// days). A sample is added in two calls, its X value first and then its Y value. The
	/// visible X range is the time window; in follow mode it moves so that the newest sample
	/// stays at its right edge.
	/// </summary>
	public class AxTrend : UserControl, ISupportInitialize
	{
		#region Nested types
		/// <summary>The samples and the look of one curve.</summary>
		private class Curve
		{
			public readonly List<double> X = new List<double>();
			public readonly List<double> Y = new List<double>();
			/// <summary>X values given by AddXData that still wait for their Y value.</summary>
			public readonly Queue<double> PendingX = new Queue<double>();
			public enumDataScaleNumbers Scale;
			public Color Color = Color.Gray;
			public bool Visible = true;
		}

		/// <summary>The range, visible range, caption and text color of one Y scale.</summary>
		private class YScale
		{
			public double RangeMin;
			public double RangeMax;
			public double ActualMin;
			public double ActualMax;
			public string Text;
			public Color ForeColor = Color.Black;

			public YScale(double min, double max, string text)
			{
				RangeMin = ActualMin = min;
				RangeMax = ActualMax = max;
				Text = text;
			}
		}
		#endregion

		#region Constants
		/// <summary>Width of the strip left of the plot that one Y scale takes.</summary>
		private const int CScaleWidth = 56;
		/// <summary>Height of the time labels below the plot.</summary>
		private const int CBottomMargin = 22;
		private const int CTopMargin = 10;
		private const int CRightMargin = 12;
		/// <summary>Number of grid divisions along each axis.</summary>
		private const int CGridDivisions = 5;
		#endregion

		#region Fields
		private readonly Curve[] m_Curves;
		private readonly YScale[] m_Scales;
		private double m_XMin;
		private double m_XMax;
		private bool m_FollowMode;
		private bool m_LockUpdate;
		private bool m_Initializing;
		private AxHost.State m_OcxState;
		#endregion

		#region Constructor
		public AxTrend()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;

			m_Scales = new YScale[Enum.GetValues(typeof(enumDataScaleNumbers)).Length];
			m_Scales[(int)enumDataScaleNumbers.DISTANCE] = new YScale(0, 1000, "Distance [mm]");
			m_Scales[(int)enumDataScaleNumbers.SWITCH] = new YScale(0, 10, "Switching state");
			m_Scales[(int)enumDataScaleNumbers.RAW] = new YScale(0, 16000, "Process data");
			m_Scales[(int)enumDataScaleNumbers.TEMPERATURE] = new YScale(-20, 80, "Temperature [°C]");
			m_Scales[(int)enumDataScaleNumbers.AMPLITUDE] = new YScale(0, 255, "Amplitude");
			m_Scales[(int)enumDataScaleNumbers.CURRENT] = new YScale(0, 21, "Current [mA]");

			m_Curves = new Curve[Enum.GetValues(typeof(enumCurveNumbers)).Length];
			for (int i = 0; i < m_Curves.Length; i++)
			{
				m_Curves[i] = new Curve();
			}
			m_Curves[(int)enumCurveNumbers.AD].Scale = enumDataScaleNumbers.DISTANCE;
			m_Curves[(int)enumCurveNumbers.ADR].Scale = enumDataScaleNumbers.DISTANCE;
			m_Curves[(int)enumCurveNumbers.EC].Scale = enumDataScaleNumbers.AMPLITUDE;
			m_Curves[(int)enumCurveNumbers.TEM].Scale = enumDataScaleNumbers.TEMPERATURE;
			m_Curves[(int)enumCurveNumbers.SS1].Scale = enumDataScaleNumbers.SWITCH;
			m_Curves[(int)enumCurveNumbers.SS2].Scale = enumDataScaleNumbers.SWITCH;
			m_Curves[(int)enumCurveNumbers.DAC].Scale = enumDataScaleNumbers.RAW;
			m_Curves[(int)enumCurveNumbers.AMP].Scale = enumDataScaleNumbers.AMPLITUDE;
			m_Curves[(int)enumCurveNumbers.ERR].Scale = enumDataScaleNumbers.SWITCH;
			m_Curves[(int)enumCurveNumbers.IOUT].Scale = enumDataScaleNumbers.CURRENT;
			m_Curves[(int)enumCurveNumbers.UOUT].Scale = enumDataScaleNumbers.CURRENT;

			DateTime now = DateTime.Now;
			m_XMin = now.ToOADate();
			m_XMax = now.AddMinutes(2).ToOADate();
		}
		#endregion

		#region ISupportInitialize
		public void BeginInit()
		{
			m_Initializing = true;
		}

		public void EndInit()
		{
			m_Initializing = false;
			Redraw();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The chart's saved design-time state. It is kept as given; the chart's settings are the
		/// defaults the constructor sets.
		/// </summary>
		[Browsable(false)]
		public AxHost.State OcxState
		{
			get { return m_OcxState; }
			set { m_OcxState = value; }
		}

		/// <summary>While true, changes are not drawn; setting it back to false draws them.</summary>
		[Browsable(false)]
		public bool LockUpdate
		{
			get { return m_LockUpdate; }
			set
			{
				m_LockUpdate = value;
				Redraw();
			}
		}

		/// <summary>
		/// When on, the time window keeps its width and moves forward whenever a sample lies
		/// beyond its right edge, so that the newest sample stays in view; switching it on
		/// moves the window to the newest sample at once.
		/// </summary>
		[Browsable(false)]
		public bool FollowMode
		{
			get { return m_FollowMode; }
			set
			{
				m_FollowMode = value;
				if (m_FollowMode)
				{
					double newest;
					if (TryGetNewestX(out newest))
					{
						FollowTo(newest);
					}
				}
				Redraw();
			}
		}

		/// <summary>Start of the visible time window.</summary>
		[Browsable(false)]
		public double XScActualRangeMin
		{
			get { return m_XMin; }
			set
			{
				m_XMin = value;
				Redraw();
			}
		}

		/// <summary>End of the visible time window.</summary>
		[Browsable(false)]
		public double XScActualRangeMax
		{
			get { return m_XMax; }
			set
			{
				m_XMax = value;
				Redraw();
			}
		}
		#endregion

		#region Curves
		/// <summary>Time value (OLE date, in days) of the given date and time.</summary>
		public double MakeTimeValue(short year, short month, short day, short hour, short min, short sec, short msec)
		{
			return new DateTime(year, month, day, hour, min, sec, msec).ToOADate();
		}

		/// <summary>Gives the X value of the curve's next sample; its Y value follows with AddYData.</summary>
		public void AddXData(enumCurveNumbers curve, ref double xData, int count)
		{
			CheckCount(count);
			GetCurve(curve).PendingX.Enqueue(xData);
		}

		/// <summary>
		/// Adds a sample of the curve from the X value given before and this Y value.
		/// <paramref name="position"/> gets the index of the new sample; with
		/// <paramref name="redraw"/> the chart is drawn again.
		/// </summary>
		public void AddYData(enumCurveNumbers curve, ref double yData, ref int position, bool redraw, int count)
		{
			CheckCount(count);
			Curve c = GetCurve(curve);
			if (c.PendingX.Count == 0)
			{
				throw new InvalidOperationException("AddYData: no X value was given for curve " + curve + ".");
			}
			double x = c.PendingX.Dequeue();
			c.X.Add(x);
			c.Y.Add(yData);
			position = c.X.Count - 1;
			if (m_FollowMode)
			{
				FollowTo(x);
			}
			if (redraw)
			{
				Redraw();
			}
		}

		/// <summary>Removes every sample of the curve.</summary>
		public void DeleteData(enumCurveNumbers curve)
		{
			Curve c = GetCurve(curve);
			c.X.Clear();
			c.Y.Clear();
			c.PendingX.Clear();
			Redraw();
		}

		/// <summary>Number of samples the curve holds.</summary>
		public int GetDataCount(enumCurveNumbers curve)
		{
			return GetCurve(curve).X.Count;
		}

		/// <summary>X value (time value) of the curve's sample at the index.</summary>
		public double GetXData(enumCurveNumbers curve, int index)
		{
			return GetCurve(curve).X[index];
		}

		/// <summary>Y value of the curve's sample at the index.</summary>
		public double GetYData(enumCurveNumbers curve, int index)
		{
			return GetCurve(curve).Y[index];
		}

		public bool get_CurveVisible(enumCurveNumbers curve)
		{
			return GetCurve(curve).Visible;
		}

		public void set_CurveVisible(enumCurveNumbers curve, bool visible)
		{
			GetCurve(curve).Visible = visible;
			Redraw();
		}

		/// <summary>Sets the curve's line color, an OLE color (red in the low byte).</summary>
		public void set_CurveColor(enumCurveNumbers curve, uint color)
		{
			GetCurve(curve).Color = ColorTranslator.FromOle((int)color);
			Redraw();
		}

		/// <summary>The Y scale the curve is drawn against.</summary>
		public enumDataScaleNumbers get_CurveRelatedScale(enumCurveNumbers curve)
		{
			return GetCurve(curve).Scale;
		}
		#endregion

		#region Scales
		public string get_YScText(enumDataScaleNumbers scale)
		{
			return GetScale(scale).Text;
		}

		public void set_YScText(enumDataScaleNumbers scale, string text)
		{
			GetScale(scale).Text = text ?? "";
			Redraw();
		}

		/// <summary>Sets the color of the scale's caption and labels, an OLE color (red in the low byte).</summary>
		public void set_YScForeColor(enumDataScaleNumbers scale, uint color)
		{
			GetScale(scale).ForeColor = ColorTranslator.FromOle((int)color);
			Redraw();
		}

		/// <summary>Sets the lower end of the scale's range; the visible range becomes the whole range.</summary>
		public void set_YScRangeMin(enumDataScaleNumbers scale, double value)
		{
			YScale s = GetScale(scale);
			s.RangeMin = value;
			s.ActualMin = s.RangeMin;
			s.ActualMax = s.RangeMax;
			Redraw();
		}

		/// <summary>Sets the upper end of the scale's range; the visible range becomes the whole range.</summary>
		public void set_YScRangeMax(enumDataScaleNumbers scale, double value)
		{
			YScale s = GetScale(scale);
			s.RangeMax = value;
			s.ActualMin = s.RangeMin;
			s.ActualMax = s.RangeMax;
			Redraw();
		}

		/// <summary>Sets the lower end of the scale's visible range.</summary>
		public void set_YScActualRangeMin(enumDataScaleNumbers scale, double value)
		{
			GetScale(scale).ActualMin = value;
			Redraw();
		}

		/// <summary>Sets the upper end of the scale's visible range.</summary>
		public void set_YScActualRangeMax(enumDataScaleNumbers scale, double value)
		{
			GetScale(scale).ActualMax = value;
			Redraw();
		}
		#endregion

		#region Helpers
		private Curve GetCurve(enumCurveNumbers curve)
		{
			if ((int)curve < 0 || (int)curve >= m_Curves.Length)
			{
				throw new ArgumentOutOfRangeException("curve", curve, "No such curve.");
			}
			return m_Curves[(int)curve];
		}

		private YScale GetScale(enumDataScaleNumbers scale)
		{
			if ((int)scale < 0 || (int)scale >= m_Scales.Length)
			{
				throw new ArgumentOutOfRangeException("scale", scale, "No such scale.");
			}
			return m_Scales[(int)scale];
		}

		/// <summary>The chart takes one value per call: a single ref value is one sample.</summary>
		private static void CheckCount(int count)
		{
			if (count != 1)
			{
				throw new ArgumentOutOfRangeException("count", count, "One value per call.");
			}
		}

		private bool TryGetNewestX(out double newest)
		{
			bool found = false;
			newest = 0;
			foreach (Curve c in m_Curves)
			{
				if (c.X.Count > 0 && (!found || c.X[c.X.Count - 1] > newest))
				{
					newest = c.X[c.X.Count - 1];
					found = true;
				}
			}
			return found;
		}

		/// <summary>
		/// Moves the time window forward, keeping its width, so that it ends at x when x lies
		/// beyond its end.
		/// </summary>
		private void FollowTo(double x)
		{
			if (x > m_XMax)
			{
				double width = m_XMax - m_XMin;
				m_XMax = x;
				m_XMin = x - width;
			}
		}

		private void Redraw()
		{
			if (!m_LockUpdate && !m_Initializing)
			{
				Invalidate();
			}
		}
		#endregion

		#region Drawing
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;

			List<enumDataScaleNumbers> scales = new List<enumDataScaleNumbers>();
			foreach (Curve c in m_Curves)
			{
				if (c.Visible && !scales.Contains(c.Scale))
				{
					scales.Add(c.Scale);
				}
			}
			scales.Sort();

			int left = scales.Count * CScaleWidth + 4;
			Rectangle plot = new Rectangle(left, CTopMargin, Width - left - CRightMargin, Height - CTopMargin - CBottomMargin);
			if (plot.Width < 10 || plot.Height < 10)
			{
				return;
			}

			using (Brush back = new SolidBrush(Color.White))
			using (Pen grid = new Pen(Color.Gainsboro))
			using (Pen frame = new Pen(Color.Gray))
			using (Brush text = new SolidBrush(ForeColor))
			{
				g.FillRectangle(back, plot);
				for (int i = 1; i < CGridDivisions; i++)
				{
					int y = plot.Top + plot.Height * i / CGridDivisions;
					int x = plot.Left + plot.Width * i / CGridDivisions;
					g.DrawLine(grid, plot.Left, y, plot.Right, y);
					g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
				}
				g.DrawRectangle(frame, plot);
				DrawTimeLabels(g, plot, text);
			}

			for (int i = 0; i < scales.Count; i++)
			{
				DrawScale(g, GetScale(scales[i]), new Rectangle(i * CScaleWidth, plot.Top, CScaleWidth, plot.Height));
			}

			g.SetClip(plot);
			foreach (Curve c in m_Curves)
			{
				if (c.Visible)
				{
					DrawCurve(g, c, GetScale(c.Scale), plot);
				}
			}
			g.ResetClip();
		}

		/// <summary>Times at the start, the middle and the end of the window, below the plot.</summary>
		private void DrawTimeLabels(Graphics g, Rectangle plot, Brush brush)
		{
			string format = m_XMax - m_XMin < 1.0 ? "HH:mm:ss" : "dd.MM. HH:mm";
			using (StringFormat near = new StringFormat { Alignment = StringAlignment.Near })
			using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
			using (StringFormat far = new StringFormat { Alignment = StringAlignment.Far })
			{
				float y = plot.Bottom + 4;
				g.DrawString(TimeText(m_XMin, format), Font, brush, plot.Left, y, near);
				g.DrawString(TimeText((m_XMin + m_XMax) / 2, format), Font, brush, plot.Left + plot.Width / 2f, y, center);
				g.DrawString(TimeText(m_XMax, format), Font, brush, plot.Right, y, far);
			}
		}

		private static string TimeText(double x, string format)
		{
			try
			{
				return DateTime.FromOADate(x).ToString(format);
			}
			catch (ArgumentException)
			{
				return "";
			}
		}

		/// <summary>A Y scale in its strip: caption turned upright, top, middle and bottom values.</summary>
		private void DrawScale(Graphics g, YScale s, Rectangle strip)
		{
			using (Brush brush = new SolidBrush(s.ForeColor))
			using (Pen pen = new Pen(s.ForeColor))
			using (StringFormat far = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
			using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
			{
				int axis = strip.Right - 2;
				g.DrawLine(pen, axis, strip.Top, axis, strip.Bottom);
				for (int i = 0; i <= 2; i++)
				{
					int y = strip.Bottom - strip.Height * i / 2;
					double value = s.ActualMin + (s.ActualMax - s.ActualMin) * i / 2;
					g.DrawLine(pen, axis - 3, y, axis, y);
					g.DrawString(value.ToString("0.##"), Font, brush, new RectangleF(strip.Left + 14, y - 8, strip.Width - 19, 16), far);
				}
				System.Drawing.Drawing2D.GraphicsState state = g.Save();
				g.TranslateTransform(strip.Left, strip.Top + strip.Height / 2f);
				g.RotateTransform(-90);
				g.DrawString(s.Text, Font, brush, new RectangleF(-strip.Height / 2f, 0, strip.Height, 14), center);
				g.Restore(state);
			}
		}

		/// <summary>
		/// The curve as a line through its samples inside the time window, with the samples just
		/// outside it so that the line runs to the edges.
		/// </summary>
		private void DrawCurve(Graphics g, Curve c, YScale s, Rectangle plot)
		{
			double xRange = m_XMax - m_XMin;
			double yRange = s.ActualMax - s.ActualMin;
			if (c.X.Count == 0 || xRange <= 0 || yRange == 0)
			{
				return;
			}
			List<PointF> points = new List<PointF>();
			for (int i = 0; i < c.X.Count; i++)
			{
				bool inside = c.X[i] >= m_XMin && c.X[i] <= m_XMax;
				bool nextInside = i + 1 < c.X.Count && c.X[i + 1] >= m_XMin;
				bool prevInside = i > 0 && c.X[i - 1] <= m_XMax;
				if (inside || (c.X[i] < m_XMin && nextInside) || (c.X[i] > m_XMax && prevInside))
				{
					float px = (float)(plot.Left + (c.X[i] - m_XMin) / xRange * plot.Width);
					float py = (float)(plot.Bottom - (c.Y[i] - s.ActualMin) / yRange * plot.Height);
					points.Add(new PointF(px, Math.Max(-10000f, Math.Min(10000f, py))));
				}
			}
			using (Pen pen = new Pen(c.Color, 1.5f))
			using (Brush brush = new SolidBrush(c.Color))
			{
				if (points.Count == 1)
				{
					g.FillEllipse(brush, points[0].X - 2, points[0].Y - 2, 4, 4);
				}
				else if (points.Count > 1)
				{
					g.DrawLines(pen, points.ToArray());
				}
			}
		}
		#endregion
	}
}
