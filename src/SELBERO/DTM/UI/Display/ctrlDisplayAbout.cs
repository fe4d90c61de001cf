/*
 * Seven BaseLabels built in InitializeComponent form a headline and three rows, and the properties
 * pass variable names straight through to them. Each row's caption (label type Label) and value
 * box (label type Value) get the same name, and each getter reads the name back from the value
 * box.
 */
using System.Runtime.InteropServices;

using LanmeVik.GenericControl;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// About page: a headline and the device name, version and build date of the DTM, each a
	/// caption with the label text of its variable and the variable's value. The container sets
	/// the variable names and the display name.
	/// </summary>
	[ComVisible(false)]
	public class ctrlDisplayAbout : ctrlBaseDisplayControl
	{
		#region members
		private System.ComponentModel.Container components = null;
		private BaseLabel lblHeadline;
		private BaseLabel lblCDevice;
		private BaseLabel txtDevice;
		private BaseLabel lblCVersion;
		private BaseLabel txtVersion;
		private BaseLabel lblCBuildDate;
		private BaseLabel txtBuildDate;
		#endregion

		#region constructor
		/// <summary>
		/// The base gets an empty display name and no frame.
		/// </summary>
		public ctrlDisplayAbout() : base("", false)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region properties
		/// <summary>
		/// Label whose text is the headline.
		/// </summary>
		public string VariableHeadline
		{
			// The headline is only a Label-type label, so its text comes from the label text of
			// the named variable.
			get { return lblHeadline.VariableName; }
			set { lblHeadline.VariableName = value; }
		}

		/// <summary>
		/// Variable holding the device name.
		/// </summary>
		public string VariableDevice
		{
			get { return txtDevice.VariableName; }
			// Setting both labels keeps the caption and the value on one variable. A name set on
			// the caption alone would not be visible through this getter.
			set { lblCDevice.VariableName = value; txtDevice.VariableName = value; }
		}

		/// <summary>
		/// Variable holding the version of the DTM.
		/// </summary>
		public string VariableVersion
		{
			get { return txtVersion.VariableName; }
			set { lblCVersion.VariableName = value; txtVersion.VariableName = value; }
		}

		/// <summary>
		/// Variable holding the build date of the DTM.
		/// </summary>
		public string VariableBuildDate
		{
			get { return txtBuildDate.VariableName; }
			set { lblCBuildDate.VariableName = value; txtBuildDate.VariableName = value; }
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblHeadline = new LanmeVik.GenericControl.BaseLabel();
			this.lblCDevice = new LanmeVik.GenericControl.BaseLabel();
			this.txtDevice = new LanmeVik.GenericControl.BaseLabel();
			this.lblCVersion = new LanmeVik.GenericControl.BaseLabel();
			this.txtVersion = new LanmeVik.GenericControl.BaseLabel();
			this.lblCBuildDate = new LanmeVik.GenericControl.BaseLabel();
			this.txtBuildDate = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblHeadline
			// 
			this.lblHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadline.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadline.Location = new System.Drawing.Point(12, 12);
			this.lblHeadline.Name = "lblHeadline";
			this.lblHeadline.Size = new System.Drawing.Size(344, 23);
			this.lblHeadline.TabIndex = 0;
			this.lblHeadline.Text = "#Information#";
			this.lblHeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCDevice
			// 
			this.lblCDevice.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCDevice.Location = new System.Drawing.Point(0, 48);
			this.lblCDevice.Name = "lblCDevice";
			this.lblCDevice.Size = new System.Drawing.Size(172, 20);
			this.lblCDevice.TabIndex = 1;
			this.lblCDevice.Text = "#Device#";
			this.lblCDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDevice
			// 
			this.txtDevice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtDevice.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtDevice.Location = new System.Drawing.Point(176, 48);
			this.txtDevice.Name = "txtDevice";
			this.txtDevice.Size = new System.Drawing.Size(176, 20);
			this.txtDevice.TabIndex = 2;
			this.txtDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCVersion
			// 
			this.lblCVersion.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCVersion.Location = new System.Drawing.Point(0, 72);
			this.lblCVersion.Name = "lblCVersion";
			this.lblCVersion.Size = new System.Drawing.Size(172, 20);
			this.lblCVersion.TabIndex = 3;
			this.lblCVersion.Text = "#Version#";
			this.lblCVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtVersion
			// 
			this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtVersion.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtVersion.Location = new System.Drawing.Point(176, 72);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Size = new System.Drawing.Size(176, 20);
			this.txtVersion.TabIndex = 4;
			this.txtVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCBuildDate
			// 
			this.lblCBuildDate.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCBuildDate.Location = new System.Drawing.Point(0, 96);
			this.lblCBuildDate.Name = "lblCBuildDate";
			this.lblCBuildDate.Size = new System.Drawing.Size(172, 20);
			this.lblCBuildDate.TabIndex = 5;
			this.lblCBuildDate.Text = "#BuildDate#";
			this.lblCBuildDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBuildDate
			// 
			this.txtBuildDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtBuildDate.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Value;
			this.txtBuildDate.Location = new System.Drawing.Point(176, 96);
			this.txtBuildDate.Name = "txtBuildDate";
			this.txtBuildDate.Size = new System.Drawing.Size(176, 20);
			this.txtBuildDate.TabIndex = 6;
			this.txtBuildDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ctrlDisplayAbout
			// 
			this.Controls.Add(this.txtBuildDate);
			this.Controls.Add(this.lblCBuildDate);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.lblCVersion);
			this.Controls.Add(this.txtDevice);
			this.Controls.Add(this.lblCDevice);
			this.Controls.Add(this.lblHeadline);
			this.Name = "ctrlDisplayAbout";
			this.Size = new System.Drawing.Size(456, 268);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
