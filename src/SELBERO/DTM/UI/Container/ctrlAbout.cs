/*
 * Provides the About screen as a COM-visible GUI container, registered under the ProgId that
 * DtmMain's about menu entry names. The constructor builds a header control and a display control,
 * then gives them the names of VAR variables to show, such as the device name, version and build
 * date, instead of the values themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using LanmeVik.Container;
using CWGenericBase;

using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.UI.Display;
using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Container
{
    #region class definition about

    /// <summary>
    /// AboutContainer.
    /// </summary>
    /// <module>AboutContainer</module>
    [ComVisible(true)]
    [Guid("34F19731-C3DE-4FCA-AB23-F52E848B1DA7")]
    [ProgId("BririNor.AboutControl")]
    public class ctrlAbout : CWFDTGuiControlContainer
    {
        #region new ComRegister
        /// <summary>
        /// Registration and unregistration are delegated to the CWFDTGuiContainer helpers with the
        /// class type.
        /// </summary>
        [ComRegisterFunction()]
        private static void ComRegister(Type t)
        {
            CWFDTGuiContainer.ComRegisterGui(t);
        }
        [ComUnregisterFunction()]
        private static void ComUnregister(Type t)
        {
            CWFDTGuiContainer.ComUnregisterGui(t);
        }
        #endregion
        #region designcode
        private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
        private SELBERO.DTM.UI.Display.ctrlDisplayAbout ctrlDisplayAbout;
        private System.ComponentModel.Container components;
        #endregion designcode
        #region ctor
        public ctrlAbout() : base(false)
        {
            components = null;

            InitializeComponent();
            this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // The strings assigned here are enum names produced by ToString, for example the name
            // VarDeviceName, not the device's actual name.
            ctrlHeaderControl.VariableDeviceDescription = VAR.LabelDeviceDescription.ToString();
            ctrlHeaderControl.VariableDeviceName = VAR.VarDeviceName.ToString();
            ctrlHeaderControl.VariableDeviceLogo = VAR.VarDevicePicture.ToString();
            //disp screen
            ctrlDisplayAbout.SetDisplayName(VAR.MenuAbout.ToString());
            ctrlDisplayAbout.VariableHeadline = VAR.LabelDisplayInformation.ToString();
            ctrlDisplayAbout.VariableDevice = VAR.VarDeviceName.ToString();
            ctrlDisplayAbout.VariableVersion = VAR.VarDtmVersion.ToString();
            ctrlDisplayAbout.VariableBuildDate = VAR.VarDtmBuildDate.ToString();
        }
        #endregion

        #region Component Designer generated code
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
        /// <summary>
        /// The header is docked to the top at 100 pixels, and the display fills the rest. Both are
        /// set to child index 0 in turn, which leaves the display first. Because WinForms docks
        /// controls in reverse z-order, the header takes its strip before the display fills the
        /// remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlHeaderControl = new SELBERO.DTM.UI.Controls.ctrlHeaderControl();
            this.ctrlDisplayAbout = new SELBERO.DTM.UI.Display.ctrlDisplayAbout();
            this.SuspendLayout();
            // 
            // ctrlHeaderControl
            // 
            this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
            this.ctrlHeaderControl.Name = "ctrlHeaderControl";
            this.ctrlHeaderControl.Size = new System.Drawing.Size(456, 100);
            this.ctrlHeaderControl.TabIndex = 0;
            this.ctrlHeaderControl.TabStop = false;
            this.ctrlHeaderControl.VariableDeviceDescription = "";
            this.ctrlHeaderControl.VariableDeviceName = "";
            // 
            // ctrlDisplayAbout
            // 
            this.ctrlDisplayAbout.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayAbout.Location = new System.Drawing.Point(0, 100);
            this.ctrlDisplayAbout.Name = "ctrlDisplayAbout";
            this.ctrlDisplayAbout.Size = new System.Drawing.Size(456, 268);
            this.ctrlDisplayAbout.TabIndex = 3;
            this.ctrlDisplayAbout.TabStop = false;
            // 
            // About
            // 
            this.Controls.Add(this.ctrlDisplayAbout);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(456, 372);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayAbout, 0);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region overriden methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both child controls are made visible only after the base load handling has run.
            ctrlHeaderControl.Visible = true;
            ctrlDisplayAbout.Visible = true;
        }
        #endregion overriden methods
    }
    #endregion

}
