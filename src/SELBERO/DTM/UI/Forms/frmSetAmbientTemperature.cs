/*
 * A modal dialog that turns an entered ambient temperature into a temperature offset. The
 * constructor rebuilds the sensor's internal temperature as ambient plus current offset and
 * accepts entries within C_MAX_DIFF degrees either side of it. Pressing OK parses the text box and
 * recomputes the offset as internal minus entered value. OnClosing runs the same step and then
 * cancels the close when the value is out of range. The static ShowDialog returns true and the new
 * offset only when the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SDKTYPELIBLib;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.General;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;

namespace SELBERO.DTM.UI.Forms
{
	/// <summary>
	/// Summary description for frmSetAmbientTemperature.
	/// </summary>
	public class frmSetAmbientTemperature : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label lblAmbientTemperature;
		private System.Windows.Forms.TextBox txtAmbientTemperature;
		private System.Windows.Forms.Button btOK;
		private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeader;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblDescriptionOffset;
		private System.Windows.Forms.Label lblWarning;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Half-width of the accepted range around the internal temperature: with an internal
		/// temperature of 25, the range is -25 to 75.
		/// </summary>
		private const int C_MAX_DIFF = 50;
		private DtmMain	m_Dtm = null;
		private int		m_AmbientTemperature = 0;
		private int		m_TemperatureOffset = 0;
		private int		m_InternalTemperature = 0;
		private int		m_TemperatureLow = 0;
		private int		m_TemperatureHigh = 0;

		/// <summary>
		/// Shows the Dialog
		/// 
		/// </summary>
		/// <param name="ambienttemperature"></param>
		/// <param name="temperatureoffset"></param>
		/// <param name="dtm"></param>
		/// <returns></returns>
		public static bool ShowDialog(int ambienttemperature, ref int temperatureoffset, DtmMain dtm)
		{
			bool bRet = false;
			frmSetAmbientTemperature frm = null;

			frm = new frmSetAmbientTemperature(dtm, ambienttemperature, temperatureoffset);
			using (frm)
			{
				// The caller's temperatureoffset is read by the constructor and then overwritten
				// through out, so after Cancel the caller's variable holds 0, not its earlier
				// value.
				bRet = (frm.ShowDialog(out temperatureoffset) == DialogResult.OK);
			}
			return bRet;
		}

		/// <summary>
		/// wrapper for ShowDialog
		/// 
		/// </summary>
		/// <param name="temperaturepoffset"></param>
		/// <returns></returns>
		private System.Windows.Forms.DialogResult ShowDialog(out int temperaturepoffset)
		{
			DialogResult oRet = DialogResult.Cancel;

			oRet = ShowDialog();
			if (oRet == DialogResult.OK)
			{
				temperaturepoffset = m_TemperatureOffset;
			}
			else
			{
				temperaturepoffset = 0;
			}
			return oRet;
		}

		/// <summary>
		/// Constructor
		/// 
		/// </summary>
		/// <param name="dtm"></param>
		/// <param name="ambienttemperature"></param>
		/// <param name="temperaturepoffset"></param>
		private frmSetAmbientTemperature(DtmMain dtm, int ambienttemperature, int temperaturepoffset) 
		{
			string sName;
			string sDeviceName = "";
			// dtm must not be null, because its Resource is read before anything else.
			PacResource oResource = dtm.Resource;
			DtmBo oBo = dtm.BOModule as DtmBo;		


			InitializeComponent();
			BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;

			if (oBo != null)
			{
				ctrlHeader.SetDeviceLogo(oBo.GetObject(DATASET.DS1_VARIABLEDEVICEPROPERTIES, (int)VAR.VarDevicePicture).String);
				sDeviceName = oBo.GetObject(DATASET.DS1_VARIABLEDEVICEPROPERTIES, (int)VAR.VarDeviceName).String;
				ctrlHeader.SetDeviceName(sDeviceName);
				ctrlHeader.SetDeviceDescription(CToolFunctions.GetLabel(oResource, VAR.LabelDeviceDescription.ToString(), "", false));
			}

			// set texts
			sName				= Name;

			m_AmbientTemperature = ambienttemperature;
			m_TemperatureOffset = temperaturepoffset;
			// Example: an ambient temperature of 20 and an offset of 5 give an internal
			// temperature of 25, a low limit of -25 and a high limit of 75.
			m_InternalTemperature = m_AmbientTemperature + m_TemperatureOffset;
			m_TemperatureLow = m_InternalTemperature - (C_MAX_DIFF);
			m_TemperatureHigh = m_InternalTemperature + (C_MAX_DIFF);

			Text				= CToolFunctions.GetLabel(oResource, sName, sName, "", sDeviceName, false);
			btCancel.Text		= CToolFunctions.GetLabel(oResource, sName, btCancel.Name, btCancel.Text, "", false);
			btOK.Text			= CToolFunctions.GetLabel(oResource, sName, btOK.Name, btOK.Text, "", false);
			lblAmbientTemperature.Text = CToolFunctions.GetLabel(oResource, sName, lblAmbientTemperature.Name, lblAmbientTemperature.Text, "", false);
			lblDescription.Text	= CToolFunctions.GetLabel(oResource, sName, lblDescription.Name, lblDescription.Text, "", false);
			// The internal temperature, the low limit and the high limit are joined with '|' in
			// the same order as the %s1, %s2 and %s3 placeholders in the designer text.
			lblDescriptionOffset.Text = CToolFunctions.GetLabel(oResource, sName, lblDescriptionOffset.Name, lblDescriptionOffset.Text, m_InternalTemperature.ToString() + "|" + m_TemperatureLow.ToString() + "|" + m_TemperatureHigh.ToString(), false);
			lblWarning.Text = CToolFunctions.GetLabel(oResource, sName, lblWarning.Name, lblWarning.Text, "", false);

			// Kept so that OnClosing can look up the out-of-range message; Dispose clears it.
			m_Dtm				= dtm;

			txtAmbientTemperature.Text = m_AmbientTemperature.ToString();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			m_Dtm = null;
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.ctrlHeader = new SELBERO.DTM.UI.Controls.ctrlHeaderControl();
			this.btCancel = new System.Windows.Forms.Button();
			this.lblAmbientTemperature = new System.Windows.Forms.Label();
			this.txtAmbientTemperature = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblDescriptionOffset = new System.Windows.Forms.Label();
			this.lblWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ctrlHeader
			// 
			this.ctrlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctrlHeader.Location = new System.Drawing.Point(0, 0);
			this.ctrlHeader.Name = "ctrlHeader";
			this.ctrlHeader.Size = new System.Drawing.Size(546, 112);
			this.ctrlHeader.TabIndex = 1;
			this.ctrlHeader.TabStop = false;
			this.ctrlHeader.VariableDeviceDescription = "";
			this.ctrlHeader.VariableDeviceLogo = "";
			this.ctrlHeader.VariableDeviceName = "";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(456, 236);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(84, 20);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "#Cancel#";
			// 
			// lblAmbientTemperature
			// 
			this.lblAmbientTemperature.Location = new System.Drawing.Point(76, 212);
			this.lblAmbientTemperature.Name = "lblAmbientTemperature";
			this.lblAmbientTemperature.Size = new System.Drawing.Size(152, 20);
			this.lblAmbientTemperature.TabIndex = 8;
			this.lblAmbientTemperature.Text = "#Ambient Temperature#";
			this.lblAmbientTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAmbientTemperature
			// 
			this.txtAmbientTemperature.Location = new System.Drawing.Point(232, 212);
			this.txtAmbientTemperature.Name = "txtAmbientTemperature";
			this.txtAmbientTemperature.Size = new System.Drawing.Size(72, 20);
			this.txtAmbientTemperature.TabIndex = 0;
			this.txtAmbientTemperature.Text = "";
			this.txtAmbientTemperature.TextChanged += new System.EventHandler(this.txtAmbientTemperature_TextChanged);
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(356, 236);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(84, 20);
			this.btOK.TabIndex = 1;
			this.btOK.Text = "#OK#";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(4, 116);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(536, 36);
			this.lblDescription.TabIndex = 9;
			this.lblDescription.Text = "Bitte geben Sie die aktuelle Temperatur in Grad Celsius ein. Es wird daraus die Ab" +
				"weichung der sensorinternen gemessenen Temperatur zur aktuellen Temperatur errec" +
				"hnet und gespeichert.";
			// 
			// lblDescriptionOffset
			// 
			this.lblDescriptionOffset.Location = new System.Drawing.Point(4, 152);
			this.lblDescriptionOffset.Name = "lblDescriptionOffset";
			this.lblDescriptionOffset.Size = new System.Drawing.Size(536, 36);
			this.lblDescriptionOffset.TabIndex = 10;
			this.lblDescriptionOffset.Text = "Der zulässige Wertebereich dieser Differenz beträgt -50°C bis +50°C. Die aktuell " +
				"sensointern gemessene Temperatur beträgt %s1°C. Daher ist der Wertebereich für d" +
				"ie aktuelle Temperatur %s2°C bis %s3°C.";
			// 
			// lblWarning
			// 
			this.lblWarning.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Location = new System.Drawing.Point(4, 184);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(536, 16);
			this.lblWarning.TabIndex = 11;
			this.lblWarning.Text = "Achtung, der Sensor sollte betriebswarm sein.";
			// 
			// frmSetAmbientTemperature
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(546, 264);
			this.ControlBox = false;
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.lblDescriptionOffset);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.txtAmbientTemperature);
			this.Controls.Add(this.ctrlHeader);
			this.Controls.Add(this.lblAmbientTemperature);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmSetAmbientTemperature";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "#Set ambient temperature#";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// overrided to do check
		/// 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// The entry is taken here, as mono raises OnClosing before the Click of OK.
				btOK_Click(this, EventArgs.Empty);
				// The bounds are inclusive: with a range of -25 to 75, entering 75 closes the
				// dialog and 76 does not.
				if ((m_AmbientTemperature < m_TemperatureLow) || (m_AmbientTemperature > m_TemperatureHigh))
				{
					string sMessage = CToolFunctions.GetLabel(m_Dtm.Resource, "GLOBAL", "MsgOutOfRangeTemperature", "#MsgOutOfRangeTemperature#", m_AmbientTemperature.ToString() + "|" + lblAmbientTemperature.Text + "|" + m_TemperatureLow.ToString() + "|" + m_TemperatureHigh.ToString(), false);
					MessageBox.Show(this, sMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

					// Cancelling the close keeps the modal loop running, so the user can correct
					// the entry and press OK again.
					e.Cancel = true;
				}
			}

			base.OnClosing(e);
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			// OnClosing calls this handler too, so the range check sees the value just parsed
			// from the text box whichever of the two runs first.
			m_AmbientTemperature = CToolFunctions.ToInt(txtAmbientTemperature.Text);
			// Example: an internal temperature of 25 and an entry of 30 give an offset of -5, so
			// ambient plus offset again equals the internal temperature.
			m_TemperatureOffset = m_InternalTemperature - m_AmbientTemperature;
		}


		/// <summary>
		/// Runs on every edit; when ValidateControlText reports that the text fails
		/// CVALIDDECCHARSMINUS, the caret is moved to the end of the text.
		/// </summary>
		private void txtAmbientTemperature_TextChanged(object sender, System.EventArgs e)
		{
			bool bValid = false;

			bValid = LanmeVik.CToolFunctions.ValidateControlText(txtAmbientTemperature, GeneralConsts.CVALIDDECCHARSMINUS);
			if (!bValid)
			{
				// set cursor to end
				txtAmbientTemperature.SelectionStart = txtAmbientTemperature.Text.Length;
			}
		}
	}
}
