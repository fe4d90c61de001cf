/*
 * Shows a distance measurement page as a COM-visible container, with a header docked on top and a
 * distance display filling the remaining area. InitializeComponent creates both children, and the
 * constructor then binds the header to three variables by passing the string form of VAR members.
 * Because the display is set to child index 0 after the header, the header docks first and the
 * fill control sizes itself to what is left. Registration for COM goes through the container
 * base's static helpers, and OnLoad makes both children visible.
 */
using System;
using System.Runtime.InteropServices;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.UI.Display;

namespace SELBERO.DTM.UI.Container
{
    /// <summary>
    /// Summary description for ctrlMeasurement.
    /// </summary>
    [ProgId("BririNor.MeasurementControl"), Guid("731A50B7-A996-44cb-ACFD-1BC0DD95680D"), ComVisible(true)]
    public class ctrlMeasurement : LanmeVik.Container.CWFDTGuiControlContainer
    {
        #region Attributes

        /// <summary>
        /// Header at the top of the page; its variable bindings are set after construction.
        /// </summary>
        private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
        /// <summary>
        /// Docked to fill, so its designer size is replaced by the space below the header.
        /// </summary>
        private SELBERO.DTM.UI.Display.ctrlDisplayDistance ctrlDisplayDistance;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Registry Handler

        /// <summary>
        /// Called when the assembly is registered for COM and passes the type to the container
        /// base.
        /// </summary>
        [ComRegisterFunctionAttribute]
        private static void ComRegister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComRegisterGui(t); }

        /// <summary>
        /// Called on COM unregistration and undoes what ComRegister set up.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        private static void ComUnregister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComUnregisterGui(t); }

        #endregion

        #region Constructor & Destructor

        public ctrlMeasurement()
            : base(false)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            //dtm
            this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // This must follow InitializeComponent, which creates the header and blanks its
            // description and name; the logo is bound here only.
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
            // Managed components are disposed only when disposing is true, and the base dispose
            // always runs.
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
            this.ctrlDisplayDistance = new SELBERO.DTM.UI.Display.ctrlDisplayDistance();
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
            // ctrlDisplayDistance
            // 
            this.ctrlDisplayDistance.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayDistance.Location = new System.Drawing.Point(0, 100);
            this.ctrlDisplayDistance.Name = "ctrlDisplayDistance";
            this.ctrlDisplayDistance.Size = new System.Drawing.Size(456, 268);
            this.ctrlDisplayDistance.TabIndex = 3;
            this.ctrlDisplayDistance.TabStop = false;
            // 
            // ctrlMeasurement
            // 
            this.Controls.Add(this.ctrlDisplayDistance);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(456, 372);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayDistance, 0);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // The base load completes first, then the header and distance display are shown.
            base.OnLoad(e);
            //when the DTM is loaded: show the header control and the measurement page
            ctrlHeaderControl.Visible = true;
            ctrlDisplayDistance.Visible = true;
       }

    }
}
