/*
 * Shows a distance reading as large centred text in the gap between the headline and the switch
 * and analog labels. InitializeControl registers one read observer for the distance variable,
 * covering its unit, value and validity. Observer callbacks are marshalled to the UI thread, where
 * DoOnUpdate stores the unit, reading and validity in fields, builds the display text and calls
 * Refresh. OnPaint then fits a font to the free gap and draws that text, black while valid and red
 * otherwise.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// Summary description for DisplayDistance.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ctrlDisplayDistance : ctrlBaseDisplayControl, LanmeVik.IBaseVariableManager, CWGenericSDKModule.IXPObserverCallback
	{
		private System.ComponentModel.Container components = null;
		private LanmeVik.GenericControl.BaseLabel lblHeadline;
		private LanmeVik.GenericControl.BaseLabel lblSwitch2;
		private LanmeVik.GenericControl.BaseLabel lblSwitch1;
		private SELBERO.DTM.UI.Controls.ctrlLED ctrlSwitch1;
		private SELBERO.DTM.UI.Controls.ctrlLED ctrlSwitch2;
		private LanmeVik.GenericControl.BaseLabel lblCAnalogValue;
		private LanmeVik.GenericControl.BaseLabel lblAnalogValue;
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private LanmeVik.IBaseDisplayManager m_DisplayManager = null;
		private int m_SDKVariableId = 0;
		private string m_Unit;
		private bool m_Valid = false;
		private LanmeVik.GenericControl.BaseLabel lblErrorValue;
		private string m_Value;
		private string m_Reading = "";
 
		#region Construtor/Destructor
		public ctrlDisplayDistance():base(GMIOL.VAR.MenuDistance.ToString(),false)
		{
			InitializeComponent();

			// These bindings must follow InitializeComponent, which sets every VariableName to an
			// empty string.
			lblHeadline.VariableName = GMIOL.VAR.MenuDistance.ToString();
			lblSwitch1.VariableName = GMIOL.VAR.VarSwitch1.ToString();
			lblSwitch2.VariableName = GMIOL.VAR.VarSwitch2.ToString();
			ctrlSwitch1.VariableName = GMIOL.VAR.VarSwitch1.ToString();
			ctrlSwitch2.VariableName = GMIOL.VAR.VarSwitch2.ToString();
			lblCAnalogValue.VariableName = GMIOL.VAR.VarAnalogOut.ToString();
			lblAnalogValue.VariableName = GMIOL.VAR.VarAnalogOut.ToString();
			lblAnalogValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			// The error label stays hidden; DoOnUpdate only borrows its text as the shown value
			// while the reading is invalid.
			lblErrorValue.VariableName = GMIOL.VAR.LabelNoEcho.ToString();

			// With ResizeRedraw, any resize repaints the whole control, so OnPaint fits the font
			// again to the new width and gap.
			SetStyle(ControlStyles.ResizeRedraw,true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region InitializeComponent
		private void InitializeComponent()
		{
			this.ctrlSwitch1 = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.ctrlSwitch2 = new SELBERO.DTM.UI.Controls.ctrlLED();
			this.lblHeadline = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitch2 = new LanmeVik.GenericControl.BaseLabel();
			this.lblSwitch1 = new LanmeVik.GenericControl.BaseLabel();
			this.lblCAnalogValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblAnalogValue = new LanmeVik.GenericControl.BaseLabel();
			this.lblErrorValue = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// ctrlSwitch1
			// 
			this.ctrlSwitch1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlSwitch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ctrlSwitch1.BackColor = System.Drawing.Color.Transparent;
			this.ctrlSwitch1.DrawBorder = true;
			this.ctrlSwitch1.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlSwitch1.GradientFill = true;
			this.ctrlSwitch1.GrayTransparent = false;
			this.ctrlSwitch1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlSwitch1.Location = new System.Drawing.Point(176, 212);
			this.ctrlSwitch1.Name = "ctrlSwitch1";
			this.ctrlSwitch1.Rectangular = false;
			this.ctrlSwitch1.Size = new System.Drawing.Size(20, 24);
			this.ctrlSwitch1.TabIndex = 4;
			this.ctrlSwitch1.TabStop = false;
			this.ctrlSwitch1.UseValidity = true;
			this.ctrlSwitch1.VariableName = "";
			// 
			// ctrlSwitch2
			// 
			this.ctrlSwitch2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.ctrlSwitch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ctrlSwitch2.BackColor = System.Drawing.Color.Transparent;
			this.ctrlSwitch2.DrawBorder = true;
			this.ctrlSwitch2.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
			this.ctrlSwitch2.GradientFill = true;
			this.ctrlSwitch2.GrayTransparent = false;
			this.ctrlSwitch2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.ctrlSwitch2.Location = new System.Drawing.Point(176, 240);
			this.ctrlSwitch2.Name = "ctrlSwitch2";
			this.ctrlSwitch2.Rectangular = false;
			this.ctrlSwitch2.Size = new System.Drawing.Size(20, 20);
			this.ctrlSwitch2.TabIndex = 3;
			this.ctrlSwitch2.TabStop = false;
			this.ctrlSwitch2.UseValidity = true;
			this.ctrlSwitch2.VariableName = "";
			// 
			// lblHeadline
			// 
			this.lblHeadline.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadline.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadline.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadline.Location = new System.Drawing.Point(12, 12);
			this.lblHeadline.Name = "lblHeadline";
			this.lblHeadline.Size = new System.Drawing.Size(252, 24);
			this.lblHeadline.Supplement = "";
			this.lblHeadline.TabIndex = 101;
			this.lblHeadline.Text = "#Output#";
			this.lblHeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadline.UseValidity = true;
			this.lblHeadline.VariableName = "";
			this.lblHeadline.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblSwitch2
			// 
			this.lblSwitch2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblSwitch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSwitch2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSwitch2.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblSwitch2.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblSwitch2.Location = new System.Drawing.Point(8, 240);
			this.lblSwitch2.Name = "lblSwitch2";
			this.lblSwitch2.Size = new System.Drawing.Size(164, 20);
			this.lblSwitch2.Supplement = "";
			this.lblSwitch2.TabIndex = 103;
			this.lblSwitch2.Text = "#Switchstate output 2#";
			this.lblSwitch2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSwitch2.UseValidity = true;
			this.lblSwitch2.VariableName = "";
			this.lblSwitch2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblSwitch1
			// 
			this.lblSwitch1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblSwitch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSwitch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSwitch1.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblSwitch1.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblSwitch1.Location = new System.Drawing.Point(8, 210);
			this.lblSwitch1.Name = "lblSwitch1";
			this.lblSwitch1.Size = new System.Drawing.Size(164, 24);
			this.lblSwitch1.Supplement = "";
			this.lblSwitch1.TabIndex = 102;
			this.lblSwitch1.Text = "#Switchstate output 1#";
			this.lblSwitch1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSwitch1.UseValidity = true;
			this.lblSwitch1.VariableName = "";
			this.lblSwitch1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblCAnalogValue
			// 
			this.lblCAnalogValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCAnalogValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCAnalogValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCAnalogValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCAnalogValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCAnalogValue.Location = new System.Drawing.Point(8, 264);
			this.lblCAnalogValue.Name = "lblCAnalogValue";
			this.lblCAnalogValue.Size = new System.Drawing.Size(164, 20);
			this.lblCAnalogValue.Supplement = "";
			this.lblCAnalogValue.TabIndex = 105;
			this.lblCAnalogValue.Text = "#AnalogValue#";
			this.lblCAnalogValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCAnalogValue.UseValidity = true;
			this.lblCAnalogValue.VariableName = "";
			this.lblCAnalogValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblAnalogValue
			// 
			this.lblAnalogValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblAnalogValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblAnalogValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAnalogValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblAnalogValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblAnalogValue.Location = new System.Drawing.Point(176, 264);
			this.lblAnalogValue.Name = "lblAnalogValue";
			this.lblAnalogValue.Size = new System.Drawing.Size(136, 20);
			this.lblAnalogValue.Supplement = "";
			this.lblAnalogValue.TabIndex = 106;
			this.lblAnalogValue.Text = "#AnalogValue#";
			this.lblAnalogValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAnalogValue.UseValidity = true;
			this.lblAnalogValue.VariableName = "";
			this.lblAnalogValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblErrorValue
			// 
			this.lblErrorValue.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblErrorValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblErrorValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblErrorValue.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblErrorValue.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblErrorValue.Location = new System.Drawing.Point(316, 6);
			this.lblErrorValue.Name = "lblErrorValue";
			this.lblErrorValue.Size = new System.Drawing.Size(136, 24);
			this.lblErrorValue.Supplement = "";
			this.lblErrorValue.TabIndex = 107;
			this.lblErrorValue.Text = "#Error#";
			this.lblErrorValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblErrorValue.UseValidity = true;
			this.lblErrorValue.VariableName = "";
			this.lblErrorValue.Visible = false;
			this.lblErrorValue.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayDistance
			// 
			this.Controls.Add(this.lblErrorValue);
			this.Controls.Add(this.lblAnalogValue);
			this.Controls.Add(this.lblCAnalogValue);
			this.Controls.Add(this.lblSwitch2);
			this.Controls.Add(this.lblSwitch1);
			this.Controls.Add(this.lblHeadline);
			this.Controls.Add(this.ctrlSwitch2);
			this.Controls.Add(this.ctrlSwitch1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ctrlDisplayDistance";
			this.Size = new System.Drawing.Size(492, 292);
			this.ResumeLayout(false);

		}
		#endregion

		#region Overrides
		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			// maximale Schriftgroesse ermitteln
			Graphics oGraphics = e.Graphics;
			int iFontSize = 10;
			Font oFont = new Font("ARIAL",iFontSize);
			Brush oBrush;
			StringFormat oFormat = new StringFormat();


			// An empty value skips the font fitting, so only the base control paints, with an
			// empty clip rectangle.
			if (m_Value != "")
			{
				SizeF oSize;
				int iArea;
				// iArea is the free height from the headline's bottom edge to the first switch
				// label. With the designer layout it is 210 - (12 + 24) = 174 pixels; it changes
				// on resize because the lower labels are anchored to the bottom.
				int iTop = lblHeadline.Top + lblHeadline.Height;
				iArea = lblSwitch1.Top - iTop;

				// maximale Schriftgroesse ermitteln
				do
				{
					// Each pass frees the previous font; the loop stops at the first size whose
					// sample is as wide as the control or as tall as the gap, and the size before
					// it, the last that fit, is used.
					oFont.Dispose();
					oFont = new Font("ARIAL",++iFontSize);
					oSize = oGraphics.MeasureString("1000.00mm",oFont);
				} while((oSize.Width < Width) && (oSize.Height < iArea));
				oFont.Dispose();
				oFont = new Font("ARIAL",--iFontSize);
				oSize = oGraphics.MeasureString("1000.00mm",oFont);

				// Clip-Rectangle festlegen
				ClipRectangle = new Rectangle((Width - ((int) oSize.Width))/2,iTop+(iArea-((int)oSize.Height))/2,(int)(0.75 * oSize.Width),(int)(0.75 * oSize.Height));
				// und zeichnen
				base.OnPaint(e);

				if (m_Valid)
				{
					oBrush = new SolidBrush(Color.Black);
				}
				else
				{
					oBrush = new SolidBrush(Color.Red);
				}

				oFormat.Alignment = StringAlignment.Center;
				oFormat.LineAlignment = StringAlignment.Center;
				// The text is centred on the gap's midpoint, not fitted to the sample, so a value
				// shorter than the sample stays centred.
				oGraphics.DrawString(m_Value,oFont,oBrush,Width/2,iTop+iArea/2,oFormat);

				// sauber
				oBrush.Dispose();
				oFont.Dispose();
			}
			else
			{
				ClipRectangle = Rectangle.Empty;
				base.OnPaint(e);
				oFont.Dispose();
			}
			oFormat.Dispose();

			oGraphics = null;
		}
		#endregion
		#endregion

		#region IBaseVariableManager Members
		//
		// IBaseVariableManager Members
		//
		void LanmeVik.IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, LanmeVik.IBaseDisplayManager displaymanager, LanmeVik.IBaseVariableWriter variablewriter) 
		{
			m_ComponentManager = componentmanager;

			m_DisplayManager = displaymanager;

			// Beobachter erstellen
			m_SDKVariableId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();

			// The observer is keyed by the id as a string and receives this control as its
			// callback. It reports the unit, value and validity of the distance variable through
			// OnUpdate.
			componentmanager.AddComponent(m_SDKVariableId.ToString(), 
				new CWGenericSDKModule.CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, 
				GMIOL.VAR.VarDistance.ToString(), 
				this, 
				m_SDKVariableId,  
				SDKTYPELIBLib.enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure,
				SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE,
				SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY));
		}
		#endregion

		#region IXPObserverCallback Members
		//
		// IXPObserverCallback Members
		//
		void CWGenericSDKModule.IXPObserverCallback.OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue) 
		{
			// Updates that arrive after the control is disposed are dropped.
			if(this.IsDisposed) return;

			DoOnUpdateDelegate oDelegate = new DoOnUpdateDelegate(DoOnUpdate);
			// From another thread, BeginInvoke queues DoOnUpdate on the UI thread and returns
			// without waiting for it.
			if(this.InvokeRequired)
				// Aufruf durch Delegierung realisieren
				BeginInvoke( oDelegate, new object[] {iVariable, enObserver, newValue});
			else
				// Aufruf direkt durchführen
				DoOnUpdate( iVariable, enObserver , newValue);
		}
		#endregion

		#region Delegats
		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
		#endregion

		#region OnUpdate
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// neue Werte eintragen
			switch (enObserver)
			{
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure:
					// Only the field changes here. The shown text keeps its old unit until the
					// next value or validity update.
					m_Unit = newValue.ToString();
					Refresh();
					break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE:
					// The reading is kept whatever its validity, so that it can be shown when
					// the validity arrives after it.
					m_Reading = newValue.ToString();
					// validitaet beachten
					if (m_Valid)
					{
						m_Value = ReadingText();
						Refresh();
					}
					break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
					// The cast needs newValue to be a boxed bool; any other type throws an
					// InvalidCastException.
					m_Valid = (bool) newValue;
					if (m_Valid)
					{
						// The business object sets the reading before its validity, so the kept
						// reading is the current one.
						m_Value = ReadingText();
					}
					else
					{
						// While invalid, the error label's text is drawn in red instead of the
						// reading.
						m_Value = lblErrorValue.Text;
					}
					Refresh();
					break;
			}
		}

		/// <summary>
		/// The kept reading with the unit as it stands at this moment; a later unit change does
		/// not rewrite the current text. An empty reading stays empty.
		/// </summary>
		private string ReadingText()
		{
			// For example, a reading "12.5" with unit "mm" gives "12.5mm".
			return m_Reading == "" ? "" : m_Reading + m_Unit;
		}
		#endregion
	}
}
