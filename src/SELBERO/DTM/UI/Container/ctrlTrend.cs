/*
 * Shows a trend page as a COM-visible container: a header docked at the top, with a trend display
 * filling the rest of the area. The constructor runs InitializeComponent and then binds the header
 * to three variables through the string form of VAR members. The display is given child index 0
 * last, so the header docks first and the fill control takes the remaining space. Unlike its
 * sibling pages, OnLoad shows only the header directly and selects the trend page through the base
 * ShowDisplay with a menu variable's name.
 */
using System;
using System.Runtime.InteropServices;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.UI.Display;

namespace SELBERO.DTM.UI.Container
{
    /// <summary>
    /// Summary description for ctrlTrend.
    /// </summary>
    [ProgId("BririNor.TrendControl"), Guid("0C39905C-4570-498B-8B6C-7B985D6652B4"), ComVisible(true)]
    public class ctrlTrend : LanmeVik.Container.CWFDTGuiControlContainer
    {
        #region Attributes

        /// <summary>
        /// Top-docked header whose bindings are filled in by the constructor.
        /// </summary>
        private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
        /// <summary>
        /// Fill-docked trend display below the header.
        /// </summary>
        private SELBERO.DTM.UI.Display.ctrlDisplayTrend ctrlDisplayTrend;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Registry Handler

        /// <summary>
        /// Runs on COM registration and forwards the type to the container base's helper.
        /// </summary>
        [ComRegisterFunctionAttribute]
        private static void ComRegister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComRegisterGui(t); }

        /// <summary>
        /// Runs on COM unregistration, the reverse of ComRegister.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        private static void ComUnregister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComUnregisterGui(t); }

        #endregion

        #region Constructor & Destructor

        public ctrlTrend()
            : base(false)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            //dtm
            this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // The header exists only after InitializeComponent, which left description and name
            // empty; each VAR member's string form is assigned here, and the logo only here.
            this.ctrlHeaderControl.VariableDeviceDescription = VAR.LabelDeviceDescription.ToString();
            this.ctrlHeaderControl.VariableDeviceName = VAR.VarDeviceName.ToString();
            this.ctrlHeaderControl.VariableDeviceLogo = VAR.VarDevicePicture.ToString();
        }
        #endregion

        #region Clean up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on explicit disposal; the base call runs regardless.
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

        #region WindowsFormDesigner

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlHeaderControl = new SELBERO.DTM.UI.Controls.ctrlHeaderControl();
            this.ctrlDisplayTrend = new SELBERO.DTM.UI.Display.ctrlDisplayTrend();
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
            // ctrlDisplayTrend
            // 
            this.ctrlDisplayTrend.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayTrend.Location = new System.Drawing.Point(0, 100);
            this.ctrlDisplayTrend.Name = "ctrlDisplayTrend";
            this.ctrlDisplayTrend.Size = new System.Drawing.Size(456, 268);
            this.ctrlDisplayTrend.TabIndex = 3;
            this.ctrlDisplayTrend.TabStop = false;
            // 
            // ctrlTrend
            // 
            this.Controls.Add(this.ctrlDisplayTrend);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(456, 372);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayTrend, 0);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //when the DTM is loaded: show the header control and the trend page
            ctrlHeaderControl.Visible = true;
            // The trend display is not set visible here; the page is chosen by passing
            // VAR.MenuTrend's string form to ShowDisplay.
            ShowDisplay(VAR.MenuTrend.ToString());
       }

    }
}
