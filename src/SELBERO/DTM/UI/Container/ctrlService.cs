using System;
using System.Runtime.InteropServices;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.UI.Display;

namespace SELBERO.DTM.UI.Container
{
    /// <summary>
    /// Summary description for ctrlService.
    /// </summary>
    [ProgId("BririNor.ServiceControl"), Guid("8A263C0F-B4C6-402c-9DF9-097AAFD51C2F"), ComVisible(true)]
    public class ctrlService : LanmeVik.Container.CWFDTGuiControlContainer
    {
        #region Attributes

        private SELBERO.DTM.UI.Controls.ctrlHeaderControl ctrlHeaderControl;
        /// <summary>
        /// Docked Fill at child index 0. Docking is laid out from the highest index down, so the
        /// header docks to the top first and this page fills what is left.
        /// </summary>
        private SELBERO.DTM.UI.Display.ctrlDisplayService ctrlDisplayService;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Registry Handler

        /// <summary>
        /// Run when the assembly is registered for COM. Registration of this ProgId and Guid goes
        /// through the shared container helper.
        /// </summary>
        [ComRegisterFunctionAttribute]
        private static void ComRegister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComRegisterGui(t); }

        /// <summary>
        /// Counterpart run on unregistration. COM register functions must stay static and keep this
        /// attribute.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        private static void ComUnregister(Type t) { LanmeVik.Container.CWFDTGuiContainer.ComUnregisterGui(t); }

        #endregion

        #region Constructor & Destructor

        public ctrlService()
            : base(false)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            //dtm
            this.BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            // Must follow InitializeComponent, which creates the header and blanks these fields.
            // Run earlier, the header field is still null.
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Outside the disposing check, so the base class cleans up on both the Dispose and the
            // finalizer path.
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
            this.ctrlDisplayService = new SELBERO.DTM.UI.Display.ctrlDisplayService();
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
            // ctrlDisplayService
            // 
            this.ctrlDisplayService.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.ctrlDisplayService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDisplayService.Location = new System.Drawing.Point(0, 100);
            this.ctrlDisplayService.Name = "ctrlDisplayService";
            this.ctrlDisplayService.Size = new System.Drawing.Size(546, 350);
            this.ctrlDisplayService.TabIndex = 3;
            this.ctrlDisplayService.TabStop = false;
            // 
            // ctrlService
            // 
            this.Controls.Add(this.ctrlDisplayService);
            this.Controls.Add(this.ctrlHeaderControl);
            this.Name = "ctrlAbout";
            this.Size = new System.Drawing.Size(546, 470);
            this.Controls.SetChildIndex(this.ctrlHeaderControl, 0);
            this.Controls.SetChildIndex(this.ctrlDisplayService, 0);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //when the DTM is loaded: show the header control and the service page
            ctrlHeaderControl.Visible = true;
            // Unlike the diagnosis and measurement panels, the page is selected through the
            // inherited ShowDisplay by its menu key, not by setting ctrlDisplayService visible.
            ShowDisplay(VAR.MenuService.ToString());
       }

        /// <summary>
        /// The service window has no Apply button: an edit that its control keeps for an
        /// explicit write (the locator indication) is written as soon as it is made.
        /// </summary>
        public override void OnChanged(object sender, bool changed)
        {
            base.OnChanged(sender, changed);
            if (changed && sender is LanmeVik.IBaseVariable)
            {
                ((LanmeVik.IBaseVariable)sender).WriteValue();
            }
        }

    }
}
