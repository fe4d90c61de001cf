/*
 * A modal Yes/No dialog that asks whether to reset to factory settings and, through a check box,
 * whether parameters should be reloaded afterwards. The static ShowDialog builds, shows and
 * disposes the form and returns true only for Yes. The check box state is copied into m_UploadData
 * by its CheckedChanged handler and read back after the dialog closes.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SDKTYPELIBLib;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.General;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;

#endregion

namespace SELBERO.DTM.UI.Forms 
{
	/// <summary>
	/// Summary description for frmFactorySettings.
	/// </summary>
	[ComVisible(false)]
	internal class frmFactorySettings : System.Windows.Forms.Form
	{
		private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeader;
		private System.Windows.Forms.Label lblReset;
		private System.Windows.Forms.Button btNo;
		private System.Windows.Forms.Button btYes;
		private System.Windows.Forms.CheckBox chkLoadSensorData;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts true to match the check box's designer default, because CheckedChanged fires only
		/// on a change and would not set it otherwise.
		/// </summary>
		private bool	m_UploadData = true;
		private frmFactorySettings(DtmMain dtm) 
		{
			string sName;
			string sDeviceName = "";

			PacResource oResource = dtm.Resource;
			DtmBo oBo = dtm.BOModule as DtmBo;		


			InitializeComponent();
			BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;

			// If BOModule is not a DtmBo, the header keeps its designer state and sDeviceName
			// stays empty when it is passed to the title lookup.
			if (oBo != null)
			{
				ctrlHeader.SetDeviceLogo(oBo.GetObject(DATASET.DS1_VARIABLEDEVICEPROPERTIES, (int)VAR.VarDevicePicture).String);
				sDeviceName = oBo.GetObject(DATASET.DS1_VARIABLEDEVICEPROPERTIES, (int)VAR.VarDeviceName).String;
				ctrlHeader.SetDeviceName(sDeviceName);
				ctrlHeader.SetDeviceDescription(CToolFunctions.GetLabel(oResource, VAR.LabelDeviceDescription.ToString(), "", false));
			}
				
			// set texts
			sName = Name;
			Text = CToolFunctions.GetLabel(oResource, sName, sName, "", sDeviceName, false);
			btYes.Text = CToolFunctions.GetLabel(oResource, sName, btYes.Name, btYes.Text, "", false);
			btNo.Text = CToolFunctions.GetLabel(oResource, sName, btNo.Name, btNo.Text, "", false);

			lblReset.Text = CToolFunctions.GetLabel(oResource, sName, lblReset.Name, lblReset.Text, "", false);
			chkLoadSensorData.Text = CToolFunctions.GetLabel(oResource, sName, chkLoadSensorData.Name, chkLoadSensorData.Text, "", false);
		}


		public static bool ShowDialog(out bool uploaddata, DtmMain dtm)
		{
			bool bRet = false;
			frmFactorySettings frm = null;

			frm = new frmFactorySettings(dtm);
			// The using block disposes the form once the modal loop returns, because a form shown
			// with ShowDialog is not disposed when it closes.
			using (frm)
			{
				bRet = (frm.ShowDialog(out uploaddata) == DialogResult.Yes);
			}
			
			return bRet;
		}

		private DialogResult ShowDialog(out bool uploaddata)
		{
			DialogResult oRet = DialogResult.Cancel;

			oRet = ShowDialog();
			if (oRet == DialogResult.Yes)
			{
				uploaddata = m_UploadData;
			}
			else
			{
				// Any result other than Yes reports true, whatever the check box shows.
				uploaddata = true;
			}

			return oRet;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// AcceptButton and CancelButton are both btNo, so Enter and Escape each answer No, and
		/// only clicking btYes confirms the reset.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFactorySettings));
			this.ctrlHeader = new SELBERO.DTM.UI.Controls.ctrlHeaderControl();
			this.lblReset = new System.Windows.Forms.Label();
			this.btNo = new System.Windows.Forms.Button();
			this.btYes = new System.Windows.Forms.Button();
			this.chkLoadSensorData = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ctrlHeader
			// 
			this.ctrlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctrlHeader.Location = new System.Drawing.Point(0, 0);
			this.ctrlHeader.Name = "ctrlHeader";
			this.ctrlHeader.Size = new System.Drawing.Size(510, 108);
			this.ctrlHeader.TabIndex = 4;
			this.ctrlHeader.VariableDeviceDescription = "";
			this.ctrlHeader.VariableDeviceLogo = "";
			this.ctrlHeader.VariableDeviceName = "";
			// 
			// lblReset
			// 
			this.lblReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblReset.Location = new System.Drawing.Point(8, 120);
			this.lblReset.Name = "lblReset";
			this.lblReset.Size = new System.Drawing.Size(320, 20);
			this.lblReset.TabIndex = 5;
			this.lblReset.Text = "#Reset sensor to factory settings?#";
			this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btNo
			// 
			this.btNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btNo.Location = new System.Drawing.Point(416, 176);
			this.btNo.Name = "btNo";
			this.btNo.Size = new System.Drawing.Size(84, 20);
			this.btNo.TabIndex = 6;
			this.btNo.Text = "#No#";
			// 
			// btYes
			// 
			this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btYes.Location = new System.Drawing.Point(320, 176);
			this.btYes.Name = "btYes";
			this.btYes.Size = new System.Drawing.Size(84, 20);
			this.btYes.TabIndex = 7;
			this.btYes.Text = "#Yes#";
			// 
			// chkLoadSensorData
			// 
			this.chkLoadSensorData.Checked = true;
			this.chkLoadSensorData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLoadSensorData.Location = new System.Drawing.Point(16, 152);
			this.chkLoadSensorData.Name = "chkLoadSensorData";
			this.chkLoadSensorData.Size = new System.Drawing.Size(396, 16);
			this.chkLoadSensorData.TabIndex = 8;
			this.chkLoadSensorData.Text = "#Reload parameter from sensor to DTM after reset.#";
			this.chkLoadSensorData.CheckedChanged += new System.EventHandler(this.chkLoadSensorData_CheckedChanged);
			// 
			// frmFactorySettings
			// 
			this.AcceptButton = this.btNo;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btNo;
			this.ClientSize = new System.Drawing.Size(510, 204);
			this.ControlBox = false;
			this.Controls.Add(this.chkLoadSensorData);
			this.Controls.Add(this.ctrlHeader);
			this.Controls.Add(this.btYes);
			this.Controls.Add(this.btNo);
			this.Controls.Add(this.lblReset);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmFactorySettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "#Factory settings#";
			this.ResumeLayout(false);

		}
		#endregion

		private void chkLoadSensorData_CheckedChanged(object sender, System.EventArgs e)
		{
			m_UploadData = chkLoadSensorData.Checked;
		}
	}
}
