/*
 * Shows a diagnosis page as a COM-visible container: a header strip docked at the top and a
 * diagnosis display filling the rest. The constructor builds both children through
 * InitializeComponent before it binds the header to three VAR members, so that call must come
 * first or the header field is still null. The display is moved to child index 0 last, which makes
 * WinForms dock the header first and lets the fill control take only the space left below it. COM
 * registration is passed to static helpers on the container base, and OnLoad shows both children.
 */
using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Drawing;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.UI.Display;

namespace SELBERO.DTM.UI.Container
{
    /// <summary>
    /// Summary description for ctrlDiagnosis.
    /// </summary>
    [ProgId("BririNor.DiagnosisControl"), Guid("3E089733-709C-4de3-BA86-BED355F25938"), ComVisible(true)]
    public class ctrlDiagnosis : LanmeVik.Container.CWFDTGuiControlContainer
    {
        #region Attributes

        /// <summary>
        /// Top-docked header whose three variable bindings are set in the constructor.
        /// </summary>
        private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
        /// <summary>
        /// Fills the client area left below the header.
        /// </summary>
        private SELBERO.DTM.UI.Display.ctrlDisplayDiagnosis ctrlDisplayDiagnosis;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Registry Handler

        /// <summary>
        /// Runs during COM registration of the assembly and hands the type to the container base's
        /// GUI registration helper.
        /// </summary>
        [ComRegisterFunctionAttribute]
        private static void ComRegister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComRegisterGui(t); }

        /// <summary>
        /// Counterpart of ComRegister, run when the assembly is unregistered.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        private static void ComUnregister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComUnregisterGui(t); }

        #endregion

        #region Constructor & Destructor

        public ctrlDiagnosis()
            : base(false)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            //dtm
            this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // InitializeComponent set description and name to empty strings, and these lines
            // replace them with each VAR member's string form; the logo binding is set only here.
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
            // The components container is released only on explicit disposal, not from a
            // finalizer, while the base call runs in both cases.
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
            this.ctrlDisplayDiagnosis = new SELBERO.DTM.UI.Display.ctrlDisplayDiagnosis();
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
            // ctrlDisplayDiagnosis
            // 
            this.ctrlDisplayDiagnosis.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayDiagnosis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayDiagnosis.Location = new System.Drawing.Point(0, 100);
            this.ctrlDisplayDiagnosis.Name = "ctrlDisplayDiagnosis";
            this.ctrlDisplayDiagnosis.Size = new System.Drawing.Size(766, 386);
            this.ctrlDisplayDiagnosis.TabIndex = 3;
            this.ctrlDisplayDiagnosis.TabStop = false;
            // 
            // ctrlDiagnosis
            // 
            this.Controls.Add(this.ctrlDisplayDiagnosis);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(766, 506);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayDiagnosis, 0);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs before the two children are made visible.
            base.OnLoad(e);
            //when the DTM is loaded: show the header control and the diagnosis page
            ctrlHeaderControl.Visible = true;
            ctrlDisplayDiagnosis.Visible = true;
       }

    }
}
