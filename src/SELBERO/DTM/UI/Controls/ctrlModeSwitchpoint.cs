/*
 * Shows a switch-point mode image by overlaying two same-sized picture boxes and raising the one
 * chosen by Inverted XOR SwitchNegativ. UpdatePicture raises picData1 when exactly one flag is
 * true, and picData0 when neither or both are true. Each property setter stores its flag and then
 * calls UpdatePicture, so the order of assignments does not matter. Images are looked up through a
 * ResourceManager keyed on the runtime type, not the declared type. Although picData1 is created
 * first, picData0 is added to Controls first and starts on top, which matches the default flags.
 */
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Summary description for ctrlModeSwitchpoint.
	/// </summary>
    [ComVisible(false)]
    public class ctrlModeSwitchpoint : System.Windows.Forms.UserControl
    {
        #region Private members

        /// <summary>
        /// Image shown when exactly one of the two flags is set.
        /// </summary>
        private System.Windows.Forms.PictureBox picData1;
        /// <summary>
        /// Image shown when both flags are equal.
        /// </summary>
        private System.Windows.Forms.PictureBox picData0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private bool m_Inverted = false;
        /// <summary>
        /// When true, it reverses the effect of Inverted.
        /// </summary>
        private bool m_SwitchNegativ = false;

        #endregion

        #region Constructors & Destructors

        public ctrlModeSwitchpoint()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region Clean up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(GetType());
            this.picData1 = new System.Windows.Forms.PictureBox();
            this.picData0 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picData1
            // 
            this.picData1.BackColor = System.Drawing.Color.Transparent;
            this.picData1.Image = ((System.Drawing.Image)(resources.GetObject("picData1.Image")));
            this.picData1.Location = new System.Drawing.Point(0, 0);
            this.picData1.Name = "picData1";
            this.picData1.Size = new System.Drawing.Size(300, 90);
            this.picData1.TabIndex = 1;
            this.picData1.TabStop = false;
            // 
            // picData0
            // 
            this.picData0.BackColor = System.Drawing.Color.Transparent;
            this.picData0.Image = ((System.Drawing.Image)(resources.GetObject("picData0.Image")));
            this.picData0.Location = new System.Drawing.Point(0, 0);
            this.picData0.Name = "picData0";
            this.picData0.Size = new System.Drawing.Size(300, 90);
            this.picData0.TabIndex = 2;
            this.picData0.TabStop = false;
            // 
            // ctrlModeSwitchpoint
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.picData0);
            this.Controls.Add(this.picData1);
            this.Name = "ctrlModeSwitchpoint";
            this.Size = new System.Drawing.Size(300, 90);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private members

        private void UpdatePicture()
        {
            // For example, Inverted false with SwitchNegativ true gives true, so picData1 is
            // raised.
            bool bInverted = this.m_Inverted;

            if (this.m_SwitchNegativ)
            {
                bInverted = !bInverted;
            }

            if (bInverted)
            {
                    // The other box stays underneath, hidden because both occupy the same area.
                    this.picData1.BringToFront();
            }
            else
            {
                    this.picData0.BringToFront();
            }
        }
        #endregion

        #region Public members
        public bool Inverted
        {
            get
            {
                return m_Inverted;
            }
            set
            {
                // Setting the flag always triggers a redraw choice, whether or not its value
                // changed.
                m_Inverted = value;
                UpdatePicture();
            }
        }

        public bool SwitchNegativ
        {
            get
            {
                return m_SwitchNegativ;
            }
            set
            {
                // With Inverted fixed, toggling this flag alone switches between the two images.
                m_SwitchNegativ = value;
                UpdatePicture();
            }
        }
        #endregion
    }
}
