using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CWGenericSDKModule;
using LanmeVik;
using LanmeVik.Classes;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Indicator lamp bound to one variable: lit while the variable's value is not 0. With
	/// UseValidity it is hidden while the variable is not valid.
	/// </summary>
	[ComVisible(false)]
	public class ctrlLED : UserControl, IBaseVariableManager
	{
		#region enums
		/// <summary>
		/// Colours of the lamp: Green_Red is green when lit and red when not; the others show
		/// their colour when lit and gray when not.
		/// </summary>
		public enum LedColor
		{
			Green_Red = 0,
			Blue,
			Red,
		}
		#endregion

		#region members
		private string m_VariableName = "";
		private enumSDKAccessType m_AccessType = enumSDKAccessType.SDKAT_READ;
		private enumSDKLabelUsage m_LabelUsage = enumSDKLabelUsage.Text;
		private LedColor m_FixColor = LedColor.Green_Red;
		private bool m_DrawBorder = true;
		private bool m_GradientFill = true;
		private bool m_GrayTransparent = false;
		private bool m_Rectangular = false;
		private bool m_UseValidity = true;
		private bool m_On = false;
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		#endregion

		#region constructor
		public ctrlLED()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			Size = new Size(12, 12);
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate));
		}
		#endregion

		#region properties
		/// <summary>
		/// Variable whose value lights the lamp.
		/// </summary>
		public string VariableName
		{
			get { return m_VariableName; }
			set { m_VariableName = value; }
		}

		/// <summary>
		/// Access type under which the variable is observed.
		/// </summary>
		public enumSDKAccessType AccessType
		{
			get { return m_AccessType; }
			set { m_AccessType = value; }
		}

		/// <summary>
		/// Kept for the designer; the lamp shows no label text.
		/// </summary>
		public enumSDKLabelUsage LabelUsage
		{
			get { return m_LabelUsage; }
			set { m_LabelUsage = value; }
		}

		public LedColor FixColor
		{
			get { return m_FixColor; }
			set { m_FixColor = value; Invalidate(); }
		}

		/// <summary>
		/// Whether a dark outline is drawn.
		/// </summary>
		public bool DrawBorder
		{
			get { return m_DrawBorder; }
			set { m_DrawBorder = value; Invalidate(); }
		}

		/// <summary>
		/// Whether the lamp is shaded from a light spot to its colour.
		/// </summary>
		public bool GradientFill
		{
			get { return m_GradientFill; }
			set { m_GradientFill = value; Invalidate(); }
		}

		/// <summary>
		/// Whether an unlit Blue or Red lamp is left unfilled instead of gray.
		/// </summary>
		public bool GrayTransparent
		{
			get { return m_GrayTransparent; }
			set { m_GrayTransparent = value; Invalidate(); }
		}

		/// <summary>
		/// Rectangular lamp instead of a round one.
		/// </summary>
		public bool Rectangular
		{
			get { return m_Rectangular; }
			set { m_Rectangular = value; Invalidate(); }
		}

		/// <summary>
		/// Whether the lamp is hidden while its variable is not valid.
		/// </summary>
		public bool UseValidity
		{
			get { return m_UseValidity; }
			set { m_UseValidity = value; }
		}
		#endregion

		#region IBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			if (m_VariableName == "")
				return;
			int id = SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent(id.ToString(), new CWSingleObserver(m_AccessType, m_VariableName, m_ObserverCallbackHelper, id, enumSDKStdAttributeObserver.SDK_DDO_VALUE, enumSDKStdAttributeObserver.SDK_DDO_VALIDITY));
		}

		void IBaseVariableManager.Lock()
		{
		}

		void IBaseVariableManager.Unlock()
		{
		}
		#endregion

		#region observer callback
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new OnObserverUpdateDelegate(OnObserverUpdate), iVariable, enObserver, newValue);
				return;
			}
			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
					m_On = SELBERO.DTM.General.CToolFunctions.ToInt(newValue) != 0;
					Invalidate();
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
					if (m_UseValidity)
						Visible = Convert.ToBoolean(newValue);
					break;
			}
		}
		#endregion

		#region painting
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int side = Math.Min(ClientSize.Width, ClientSize.Height) - 1;
			if (side < 2)
				return;
			Rectangle lamp = m_Rectangular
				? new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1)
				: new Rectangle((ClientSize.Width - 1 - side) / 2, (ClientSize.Height - 1 - side) / 2, side, side);
			Color color = LampColor();
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = new GraphicsPath())
			{
				if (m_Rectangular)
					path.AddRectangle(lamp);
				else
					path.AddEllipse(lamp);
				if (color != Color.Empty)
				{
					if (m_GradientFill)
					{
						using (PathGradientBrush brush = new PathGradientBrush(path))
						{
							brush.CenterPoint = new PointF(lamp.X + lamp.Width / 3f, lamp.Y + lamp.Height / 3f);
							brush.CenterColor = ControlPaint.LightLight(color);
							brush.SurroundColors = new Color[] { color };
							e.Graphics.FillPath(brush, path);
						}
					}
					else
					{
						using (SolidBrush brush = new SolidBrush(color))
							e.Graphics.FillPath(brush, path);
					}
				}
				if (m_DrawBorder)
					e.Graphics.DrawPath(Pens.DimGray, path);
			}
		}

		/// <summary>
		/// Colour of the lamp in its current state; Color.Empty: not filled.
		/// </summary>
		private Color LampColor()
		{
			switch (m_FixColor)
			{
				case LedColor.Blue:
					return m_On ? Color.Blue : UnlitColor();
				case LedColor.Red:
					return m_On ? Color.Red : UnlitColor();
				default:
					return m_On ? Color.LimeGreen : Color.Red;
			}
		}

		private Color UnlitColor()
		{
			return m_GrayTransparent ? Color.Empty : Color.Gray;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_ObserverCallbackHelper.Dispose();
			base.Dispose(disposing);
		}
	}
}
