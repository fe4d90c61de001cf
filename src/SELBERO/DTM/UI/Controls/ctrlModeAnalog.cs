/*
 * Shows one of three images for an analog mode by stacking three picture boxes of the same size at
 * the same origin and bringing the selected one to the front. The Mode setter stores the value and
 * reorders the stack in one step. Because picData0 is added first, it starts at the top of the
 * z-order, which matches the default mode of 0 before Mode is ever set.
 */
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Summary description for ctrlModeAnalog.
	/// </summary>
    [ComVisible(false)]
    public class ctrlModeAnalog : System.Windows.Forms.UserControl
    {
        #region Private members

        /// <summary>
        /// Image for mode 0 and for any value other than 1 or 2.
        /// </summary>
        private System.Windows.Forms.PictureBox picData0;
        private System.Windows.Forms.PictureBox picData1;
        private System.Windows.Forms.PictureBox picData2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the raw value given to Mode, even when it selects no image of its own.
        /// </summary>
        private int m_Mode = 0;

        #endregion

        #region Constructors & Destructors

        public ctrlModeAnalog()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctrlModeAnalog));
            this.picData0 = new System.Windows.Forms.PictureBox();
            this.picData1 = new System.Windows.Forms.PictureBox();
            this.picData2 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // picData0
            // 
            this.picData0.BackColor = System.Drawing.Color.Transparent;
            this.picData0.Image = ((System.Drawing.Image)(resources.GetObject("picData0.Image")));
            this.picData0.Location = new System.Drawing.Point(0, 0);
            this.picData0.Name = "picData0";
            this.picData0.Size = new System.Drawing.Size(300, 90);
            this.picData0.TabIndex = 1;
            this.picData0.TabStop = false;
            // 
            // picData1
            // 
            this.picData1.BackColor = System.Drawing.Color.Transparent;
            this.picData1.Image = ((System.Drawing.Image)(resources.GetObject("picData1.Image")));
            this.picData1.Location = new System.Drawing.Point(0, 0);
            this.picData1.Name = "picData1";
            this.picData1.Size = new System.Drawing.Size(300, 90);
            this.picData1.TabIndex = 3;
            this.picData1.TabStop = false;
            // 
            // picData2
            // 
            this.picData2.BackColor = System.Drawing.Color.Transparent;
            this.picData2.Image = ((System.Drawing.Image)(resources.GetObject("picData2.Image")));
            this.picData2.Location = new System.Drawing.Point(0, 0);
            this.picData2.Name = "picData2";
            this.picData2.Size = new System.Drawing.Size(300, 90);
            this.picData2.TabIndex = 4;
            this.picData2.TabStop = false;
            // 
            // ctrlModeAnalog
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.picData0);
            this.Controls.Add(this.picData1);
            this.Controls.Add(this.picData2);
            this.Name = "ctrlModeAnalog";
            this.Size = new System.Drawing.Size(300, 90);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public members

        /// <summary>
        /// With the designer default at 0, a mode of 0 is not written into designer code.
        /// </summary>
        [DefaultValue(0)]
        public int Mode
        {
            get
            {
                return m_Mode;
            }
            set
            {
                // The value is stored unchanged, so Mode = 5 reads back as 5 while picData0 is
                // shown.
                m_Mode = value;
                switch (m_Mode)
                {
                    case 1:
                            // BringToFront only raises the chosen box; the others stay behind it,
                            // hidden because they cover the same 300x90 area.
                            this.picData1.BringToFront();
                        break;

                    case 2:
                            this.picData2.BringToFront();
                        break;

                    case 0:
                    // Every value outside 1 and 2, including negatives, falls back to the first
                    // image.
                    default:
                            this.picData0.BringToFront();
                        break;
                }
            }
        }

        #endregion
    }
}
