using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#region ADDED_DTMCONTAINER_21-08-2013_E0519
using SELBERO.DTM.GMIOL;
#endregion


namespace SELBERO.DTM.UI.Controls
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ctrlSensor : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;

		public ctrlSensor()
		{
			components = null;
			InitializeComponent();
			
			// Set after InitializeComponent so it replaces the designer's SystemColors.Control.
			this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
			picSensor.VariableName = VAR.VarServicePicture.ToString(); // ADDED_DTMCONTAINER_22-08-2013_E0519
		}

		/// <summary>
		/// Prostředek pro zrušení instance třídy. Volá metodu base.Dispose()
		/// </summary>		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picSensor = new LanmeVik.GenericControl.BasePictureBox();
            this.ledEmitter = new ctrlLED();
            this.ledMark = new ctrlLED();
            this.ledConnect = new ctrlLED();
            this.SuspendLayout();
            // 
            // picSensor
            // 
            this.picSensor.BackColor = System.Drawing.Color.Transparent;
            this.picSensor.Location = new System.Drawing.Point(0, 0);
            this.picSensor.Name = "picSensor";
            this.picSensor.Size = new System.Drawing.Size(222, 166);
            this.picSensor.TabIndex = 111;
            this.picSensor.TabStop = false;
            // 
            // ledEmitter
            // 
            this.ledEmitter.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.ledEmitter.BackColor = System.Drawing.SystemColors.Control;
            this.ledEmitter.DrawBorder = true;
            this.ledEmitter.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
            this.ledEmitter.GradientFill = true;
            this.ledEmitter.GrayTransparent = true;
            this.ledEmitter.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.ledEmitter.Location = new System.Drawing.Point(14, 32);
            this.ledEmitter.Name = "ledEmitter";
            this.ledEmitter.Rectangular = false;
            this.ledEmitter.Size = new System.Drawing.Size(22, 22);
            this.ledEmitter.TabIndex = 112;
            this.ledEmitter.UseValidity = true;
            this.ledEmitter.VariableName = "";
            this.ledEmitter.Visible = false;
            // 
            // ledMark
            // 
            this.ledMark.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.ledMark.BackColor = System.Drawing.SystemColors.Control;
            this.ledMark.DrawBorder = true;
            this.ledMark.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
            this.ledMark.GradientFill = true;
            this.ledMark.GrayTransparent = false;
            this.ledMark.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.ledMark.Location = new System.Drawing.Point(11, 0);
            this.ledMark.Name = "ledMark";
            this.ledMark.Rectangular = true;
            this.ledMark.Size = new System.Drawing.Size(13, 12);
            this.ledMark.TabIndex = 113;
            this.ledMark.UseValidity = true;
            this.ledMark.VariableName = "";
            this.ledMark.Visible = false;
            // 
            // ledConnect
            // 
            this.ledConnect.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
            this.ledConnect.BackColor = System.Drawing.SystemColors.Control;
            this.ledConnect.DrawBorder = true;
            this.ledConnect.FixColor = SELBERO.DTM.UI.Controls.ctrlLED.LedColor.Green_Red;
            this.ledConnect.GradientFill = true;
            this.ledConnect.GrayTransparent = false;
            this.ledConnect.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
            this.ledConnect.Location = new System.Drawing.Point(24, 0);
            this.ledConnect.Name = "ledConnect";
            this.ledConnect.Rectangular = true;
            this.ledConnect.Size = new System.Drawing.Size(13, 12);
            this.ledConnect.TabIndex = 114;
            this.ledConnect.UseValidity = true;
            this.ledConnect.VariableName = "";
            this.ledConnect.Visible = false;
            // 
            // ctrlSensor
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.ledMark);
            this.Controls.Add(this.ledConnect);
            this.Controls.Add(this.ledEmitter);
            this.Controls.Add(this.picSensor);
            this.Name = "ctrlSensor";
            this.Size = new System.Drawing.Size(222, 166);
            this.ResumeLayout(false);

		}
		
		/// <summary>
		/// The three lamps start hidden with no variable, and a ctrlLED without a variable
		/// registers no observer to show them.
		/// </summary>
		private ctrlLED ledEmitter;
        private LanmeVik.GenericControl.BasePictureBox picSensor;
        private ctrlLED ledMark;
        private ctrlLED ledConnect;
		#endregion
		
	}
}
