/*
 * A settings page that binds a headline, a section caption, and a caption with a drop-down to
 * device variables by name; edits in the drop-down go to the inherited OnVarChanged handler.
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
using LanmeVik;
using LanmeVik.GenericControl;
using SELBERO.DTM.General;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Controls;

#endregion

namespace SELBERO.DTM.UI.Display 
{
	/// <summary>
	/// Summary description for ctrlDisplayUserInterface.
	/// </summary>
	[ComVisible(false)]
	public class ctrlDisplayUserInterface : ctrlBaseDisplayControl
	{
		private LanmeVik.GenericControl.BaseLabel lblHeadline;
		private LanmeVik.GenericControl.BaseComboBox cmbLocalControlsMode;
		private LanmeVik.GenericControl.BaseLabel lblLocalControlsMode;
		private LanmeVik.GenericControl.BaseLabel lblLocalControls;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor.
		/// </summary>
		public ctrlDisplayUserInterface() : base(VAR.MenuUserInterface.ToString(), false)
		{
			// Variable names are set only after InitializeComponent, because the designer code
			// sets each label's VariableName to an empty string and would otherwise overwrite
			// them.
			InitializeComponent();

			lblHeadline.VariableName = VAR.MenuUserInterface.ToString();

		
			lblLocalControls.VariableName = VAR.LabelLocalControls.ToString();
			lblLocalControlsMode.VariableName = VAR.VarLocalControlsMode.ToString();
			// The caption and the drop-down share the VarLocalControlsMode variable, so the
			// caption follows whatever the drop-down selects.
			cmbLocalControlsMode.VariableName = VAR.VarLocalControlsMode.ToString();
			// Only the drop-down is wired for changes; all three labels are created with read
			// access.
			cmbLocalControlsMode.OnChanged += new DelegateOnChanged(OnVarChanged);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeadline = new LanmeVik.GenericControl.BaseLabel();
			this.cmbLocalControlsMode = new LanmeVik.GenericControl.BaseComboBox();
			this.lblLocalControlsMode = new LanmeVik.GenericControl.BaseLabel();
			this.lblLocalControls = new LanmeVik.GenericControl.BaseLabel();
			this.SuspendLayout();
			// 
			// lblHeadline
			// 
			this.lblHeadline.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeadline.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblHeadline.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblHeadline.Location = new System.Drawing.Point(12, 12);
			this.lblHeadline.Name = "lblHeadline";
			this.lblHeadline.Size = new System.Drawing.Size(400, 24);
			this.lblHeadline.Supplement = "";
			this.lblHeadline.TabIndex = 153;
			this.lblHeadline.Text = "#UserInterface#";
			this.lblHeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeadline.UseValidity = true;
			this.lblHeadline.VariableName = "";
			this.lblHeadline.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbLocalControlsMode
			// 
			this.cmbLocalControlsMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLocalControlsMode.ItemVariable = "";
			this.cmbLocalControlsMode.Location = new System.Drawing.Point(168, 72);
			this.cmbLocalControlsMode.Name = "cmbLocalControlsMode";
			this.cmbLocalControlsMode.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbLocalControlsMode.Scope = "GLOBAL";
			this.cmbLocalControlsMode.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbLocalControlsMode.Size = new System.Drawing.Size(236, 21);
			this.cmbLocalControlsMode.TabIndex = 0;
			// 
			// lblLocalControlsMode
			// 
			this.lblLocalControlsMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLocalControlsMode.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLocalControlsMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLocalControlsMode.Location = new System.Drawing.Point(12, 72);
			this.lblLocalControlsMode.Name = "lblLocalControlsMode";
			this.lblLocalControlsMode.Size = new System.Drawing.Size(152, 20);
			this.lblLocalControlsMode.Supplement = "";
			this.lblLocalControlsMode.TabIndex = 155;
			this.lblLocalControlsMode.Text = "#LocalControlsMode#";
			this.lblLocalControlsMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLocalControlsMode.UseValidity = true;
			this.lblLocalControlsMode.VariableName = "";
			this.lblLocalControlsMode.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// lblLocalControls
			// 
			this.lblLocalControls.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblLocalControls.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLocalControls.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblLocalControls.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblLocalControls.Location = new System.Drawing.Point(12, 44);
			this.lblLocalControls.Name = "lblLocalControls";
			this.lblLocalControls.Size = new System.Drawing.Size(400, 24);
			this.lblLocalControls.Supplement = "";
			this.lblLocalControls.TabIndex = 156;
			this.lblLocalControls.Text = "#LocalControls#";
			this.lblLocalControls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLocalControls.UseValidity = true;
			this.lblLocalControls.VariableName = "";
			this.lblLocalControls.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayUserInterface
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lblLocalControls);
			this.Controls.Add(this.cmbLocalControlsMode);
			this.Controls.Add(this.lblLocalControlsMode);
			this.Controls.Add(this.lblHeadline);
			this.Name = "ctrlDisplayUserInterface";
			this.Size = new System.Drawing.Size(424, 112);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
