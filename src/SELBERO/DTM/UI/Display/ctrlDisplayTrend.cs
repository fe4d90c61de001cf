/*
 * Shows a live trend chart of device values in an ActiveX trend viewer, with a row of toggle
 * buttons for the curves, a cycle-time selector, a follow mode and buttons to save and load trend
 * files. InitializeControl registers one observer per device variable with the component manager.
 * Each update arrives in OnUpdate, is moved to the UI thread and is dispatched by id in
 * DoOnUpdate, which toggles curves, sets scales and the sampling interval, or passes a trend data
 * line to AddDataToTrend. AddDataToTrend parses one text line, drops it when it comes sooner than
 * the chosen interval after the last accepted sample, and appends the point to its curve.
 * SaveTrend writes all chart points back in the same line layout, and LoadTrend replays such a
 * file through AddDataToTrend with throttling off, while m_LastUpdate, m_DataFromFile and
 * m_LastTrendData carry state between live updates and file loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LanmeVik.GenericControl;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.General;
using SELBERO.DTM.UI;


namespace SELBERO.DTM.UI.Display 
{
	[ComVisible(false)]
	public partial class ctrlDisplayTrend : ctrlBaseDisplayControl, LanmeVik.IBaseVariableManager, CWGenericSDKModule.IXPObserverCallback
	{
		private System.ComponentModel.IContainer components;
		private AxTRVIEWERLib.AxTrend trendData;
		private System.Windows.Forms.Panel pnlButtons;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendAD;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendSS2;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendSS1;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendTEM;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendAMP;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendERR;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendIOUT;
		private System.Windows.Forms.Panel pnlTopLeft;
		private LanmeVik.GenericControl.BaseButton btSave;
		private LanmeVik.GenericControl.BaseButton btOpen;
		private System.Windows.Forms.ImageList imgButtonsOpenSave;
		private LanmeVik.GenericControl.BaseComboBox cmbMeasureCyle;
		private LanmeVik.GenericControl.BaseLabel lblCMeasureCyle;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendADR;
		private LanmeVik.GenericControl.BaseCheckBox chkFollowMode;

		private CWGenericSDKModule.IXPComponentManager m_ComponentManager;
		private LanmeVik.IBaseDisplayManager m_DisplayManager;
		private LanmeVik.IBaseVariableWriter m_VariableWriter;
		/// <summary>
		/// Observer ids handed out by GetNextId in InitializeControl. DoOnUpdate tells updates
		/// apart only by comparing the incoming id with these fields, so each one is assigned
		/// before its observer is added.
		/// </summary>
		private int m_TrendADId;
		private int m_TrendADRId;
		private int m_TrendDACId;
		private int m_TrendECId;
		private int m_TrendTEMId;
		private int m_TrendAMPId;
		private int m_TrendSS1Id;
		private int m_TrendSS2Id;
		private int m_TrendERRId;
		private int m_TrendIOUTId;
		private int m_TrendUOUTId;
		private int m_TrendTimeId;
		private int m_AnalogModeId;
		private int m_MeasurementDistanceId;
		private int m_TrendDataId;

		/// <summary>
		/// Curve numbers of the viewer control. ClearTrend and SaveTrend walk the curves by casting
		/// 0 to CANZCURVES-1 to this enum, so they reach these curves only if their values lie in
		/// that range.
		/// </summary>
		private const TRVIEWERLib.enumCurveNumbers CCURVE_AD=TRVIEWERLib.enumCurveNumbers.AD;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_ADR=TRVIEWERLib.enumCurveNumbers.ADR;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_EC=TRVIEWERLib.enumCurveNumbers.EC;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_TEM=TRVIEWERLib.enumCurveNumbers.TEM;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_SS1=TRVIEWERLib.enumCurveNumbers.SS1;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_SS2=TRVIEWERLib.enumCurveNumbers.SS2;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_DAC=TRVIEWERLib.enumCurveNumbers.DAC;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_AMP=TRVIEWERLib.enumCurveNumbers.AMP;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_ERR=TRVIEWERLib.enumCurveNumbers.ERR;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_IOUT = TRVIEWERLib.enumCurveNumbers.IOUT;
		private const TRVIEWERLib.enumCurveNumbers CCURVE_UOUT = TRVIEWERLib.enumCurveNumbers.UOUT;
		//
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_DISTANCE=TRVIEWERLib.enumDataScaleNumbers.DISTANCE;
		/// <summary>
		/// Y scale numbers. Each curve is drawn against the scale the control reports through
		/// get_CurveRelatedScale, and UpdateYAxis sets that scale's caption.
		/// </summary>
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_SWITCH=TRVIEWERLib.enumDataScaleNumbers.SWITCH;
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_RAW=TRVIEWERLib.enumDataScaleNumbers.RAW;
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_TEMPERATURE=TRVIEWERLib.enumDataScaleNumbers.TEMPERATURE;
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_AMPLITUDE=TRVIEWERLib.enumDataScaleNumbers.AMPLITUDE;
		/// <summary>
		/// The current and voltage constants name the same CURRENT scale, so analog output in
		/// either mode is shown on one scale. UpdateYAxis picks its caption from
		/// m_AnalogOutputMode, and DoOnUpdate sets its range for mode U.
		/// </summary>
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_IOUT=TRVIEWERLib.enumDataScaleNumbers.CURRENT;
		private const TRVIEWERLib.enumDataScaleNumbers CYAXIS_UOUT = TRVIEWERLib.enumDataScaleNumbers.CURRENT;

		/// <summary>
		/// Count of curves cleared by ClearTrend and read by SaveTrend; it matches the eleven curve
		/// constants above and the eleven entries of m_TrendCol.
		/// </summary>
		private const int CANZCURVES=11;
		//
		private string m_LastTrendData;
		/// <summary>
		/// Set by LoadTrend. The next live trend line clears the chart first, so file data and live
		/// data are not mixed on one time axis.
		/// </summary>
		private bool m_DataFromFile = false;
		/// <summary>
		/// Minimum spacing in milliseconds between accepted live samples, set from the cycle-time
		/// index. It is 0 until that variable arrives, which lets every sample through.
		/// </summary>
		private int m_TimeIntervall = 0;
		/// <summary>
		/// Time stamp of the last accepted live sample. DateTime.MinValue, the default and the
		/// value several handlers reset it to, makes the next sample pass the interval check
		/// because the gap is then huge.
		/// </summary>
		private DateTime m_LastUpdate;
		/// <summary>
		/// Y scale captions read from the viewer in InitChart, so that UpdateYAxis can put a
		/// scale's text back after it has been changed.
		/// </summary>
		private string m_YAxisDistCaption;
		private string m_YAxisRawCaption;
		private string m_YAxisTemperatureCaption;
		private string m_YAxisAmplitudeCaption;
		private string m_YAxisSwitchCaption;
		private string m_YAxisCurrentCaption;
		private string m_YAxisVoltageCaption;
		/// <summary>
		/// Curve check boxes in the left-to-right order in which UpdateButtonLayout places the
		/// visible ones; this order, not the designer positions, decides the final layout.
		/// </summary>
		private ArrayList m_TrendCol;
		/// <summary>
		/// Analog output mode text as last received. DoOnUpdate compares against it so that it acts
		/// only on changes; it is null until the first update.
		/// </summary>
		private string m_AnalogOutputMode;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendDAC;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendEC;
		private LanmeVik.GenericControl.BaseCheckBox chkTrendUOUT;

		/// <summary>
		/// Measurement distance from the device. 0 means none has been applied yet, and DoOnUpdate
		/// sets the distance scale only while it is 0.
		/// </summary>
		private int m_MeasurementDistance;

		
		/// <summary>
		/// Delegate used to marshal DoOnUpdate onto the UI thread
		/// </summary>
		private delegate void DoOnUpdateDelegate( int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue );


		/// <summary>
		/// Constructor
		/// </summary>
		public ctrlDisplayTrend() : base( VAR.MenuTrend.ToString(), false )
		{
			// Required designer support.
			//
			InitializeComponent();
			 
			// Overrides
			//
			chkTrendAD.VariableName = VAR.VarTrendAD.ToString();
			// The designer leaves every VariableName empty, so binding happens here with the
			// variable enumeration names, the same names that InitializeControl observes.
			chkTrendADR.VariableName = VAR.VarTrendADR.ToString();
			chkTrendEC.VariableName = VAR.VarTrendEC.ToString();
			chkTrendDAC.VariableName = VAR.VarTrendDAC.ToString();
			chkTrendTEM.VariableName = VAR.VarTrendTEM.ToString();
			chkTrendAMP.VariableName = VAR.VarTrendAMP.ToString();
			chkTrendSS1.VariableName = VAR.VarTrendSS1.ToString();
			chkTrendSS2.VariableName = VAR.VarTrendSS2.ToString();
			chkTrendERR.VariableName = VAR.VarTrendERR.ToString();
			chkTrendIOUT.VariableName = VAR.VarTrendIOUT.ToString();
			chkTrendUOUT.VariableName = VAR.VarTrendUOUT.ToString();

			// All toggles and the cycle combo use AutoWrite mode. Curve visibility itself is
			// changed only in DoOnUpdate, when the observed variable reports its value.
			chkTrendAD.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendADR.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendEC.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendDAC.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendTEM.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendAMP.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendSS1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendSS2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendERR.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendIOUT.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			chkTrendUOUT.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			cmbMeasureCyle.WriteValueMode =LanmeVik.enumWriteValueMode.AutoWrite; 
			//
			m_TrendCol = new ArrayList();
			// The order here is the layout order used by UpdateButtonLayout. With all boxes
			// visible and the 44-pixel widths from the designer, AD sits at 0, SS1 at 44, SS2 at
			// 88 and DAC at 132.
			m_TrendCol.Add(chkTrendAD);
			m_TrendCol.Add(chkTrendSS1);
			m_TrendCol.Add(chkTrendSS2);
			m_TrendCol.Add(chkTrendDAC);
			m_TrendCol.Add(chkTrendEC);
			m_TrendCol.Add(chkTrendAMP);
			m_TrendCol.Add(chkTrendTEM);
			m_TrendCol.Add(chkTrendERR);
			m_TrendCol.Add(chkTrendIOUT);
			m_TrendCol.Add(chkTrendUOUT);
			m_TrendCol.Add(chkTrendADR);
			//
			btSave.VariableName = VAR.ButtonTrendSave.ToString();
			btOpen.VariableName = VAR.ButtonTrendLoad.ToString();
			chkFollowMode.VariableName = VAR.ButtonTrendFollowMode.ToString();
			// The label and the combo share the cycle time variable, which is also observed under
			// m_TrendTimeId to set the sampling interval.
			lblCMeasureCyle.VariableName = VAR.VarTrendCycleTime.ToString();
			cmbMeasureCyle.VariableName  = VAR.VarTrendCycleTime.ToString();
			// Set up Chart
			InitChart();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only drops the reference to the check box list. The boxes themselves are children of
			// pnlButtons and are disposed with the control tree in base.Dispose.
			if ( m_TrendCol != null )
			{
				m_TrendCol = null;
			}
			//
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			//
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctrlDisplayTrend));
			this.trendData = new AxTRVIEWERLib.AxTrend();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.chkTrendDAC = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendUOUT = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendIOUT = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendERR = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendAMP = new LanmeVik.GenericControl.BaseCheckBox();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.chkFollowMode = new LanmeVik.GenericControl.BaseCheckBox();
			this.imgButtonsOpenSave = new System.Windows.Forms.ImageList(this.components);
			this.btOpen = new LanmeVik.GenericControl.BaseButton();
			this.btSave = new LanmeVik.GenericControl.BaseButton();
			this.chkTrendSS2 = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendSS1 = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendTEM = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendEC = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendADR = new LanmeVik.GenericControl.BaseCheckBox();
			this.chkTrendAD = new LanmeVik.GenericControl.BaseCheckBox();
			this.lblCMeasureCyle = new LanmeVik.GenericControl.BaseLabel();
			this.cmbMeasureCyle = new LanmeVik.GenericControl.BaseComboBox();
			((System.ComponentModel.ISupportInitialize)(this.trendData)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// trendData
			// 
			this.trendData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trendData.Enabled = true;
			this.trendData.Location = new System.Drawing.Point(0, 20);
			this.trendData.Name = "trendData";
			this.trendData.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("trendData.OcxState")));
			this.trendData.Size = new System.Drawing.Size(684, 404);
			this.trendData.TabIndex = 11;
			this.trendData.TabStop = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.chkTrendDAC);
			this.pnlButtons.Controls.Add(this.chkTrendUOUT);
			this.pnlButtons.Controls.Add(this.chkTrendIOUT);
			this.pnlButtons.Controls.Add(this.chkTrendERR);
			this.pnlButtons.Controls.Add(this.chkTrendAMP);
			this.pnlButtons.Controls.Add(this.pnlTopLeft);
			this.pnlButtons.Controls.Add(this.chkTrendSS2);
			this.pnlButtons.Controls.Add(this.chkTrendSS1);
			this.pnlButtons.Controls.Add(this.chkTrendTEM);
			this.pnlButtons.Controls.Add(this.chkTrendEC);
			this.pnlButtons.Controls.Add(this.chkTrendADR);
			this.pnlButtons.Controls.Add(this.chkTrendAD);
			this.pnlButtons.Controls.Add(this.lblCMeasureCyle);
			this.pnlButtons.Controls.Add(this.cmbMeasureCyle);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(684, 20);
			this.pnlButtons.TabIndex = 1;
			// 
			// chkTrendDAC
			// 
			this.chkTrendDAC.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendDAC.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendDAC.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendDAC.Image")));
			this.chkTrendDAC.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendDAC.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendDAC.Location = new System.Drawing.Point(132, 0);
			this.chkTrendDAC.Name = "chkTrendDAC";
			this.chkTrendDAC.Size = new System.Drawing.Size(44, 20);
			this.chkTrendDAC.TabIndex = 4;
			this.chkTrendDAC.Text = "PD";
			this.chkTrendDAC.UseValidity = true;
			this.chkTrendDAC.VariableName = "";
			this.chkTrendDAC.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// chkTrendUOUT
			// 
			this.chkTrendUOUT.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendUOUT.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendUOUT.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendUOUT.Image")));
			this.chkTrendUOUT.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendUOUT.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendUOUT.Location = new System.Drawing.Point(404, 0);
			this.chkTrendUOUT.Name = "chkTrendUOUT";
			this.chkTrendUOUT.Size = new System.Drawing.Size(52, 20);
			this.chkTrendUOUT.TabIndex = 10;
			this.chkTrendUOUT.Text = "U-OUT";
			this.chkTrendUOUT.UseValidity = true;
			this.chkTrendUOUT.VariableName = "";
			this.chkTrendUOUT.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			this.chkTrendUOUT.VisibleChanged += new System.EventHandler(this.chkTrend_VisibleChanged);
			// 
			// chkTrendIOUT
			// 
			this.chkTrendIOUT.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendIOUT.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendIOUT.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendIOUT.Image")));
			this.chkTrendIOUT.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendIOUT.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendIOUT.Location = new System.Drawing.Point(352, 0);
			this.chkTrendIOUT.Name = "chkTrendIOUT";
			this.chkTrendIOUT.Size = new System.Drawing.Size(52, 20);
			this.chkTrendIOUT.TabIndex = 9;
			this.chkTrendIOUT.Text = "I-OUT";
			this.chkTrendIOUT.UseValidity = true;
			this.chkTrendIOUT.VariableName = "";
			this.chkTrendIOUT.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			this.chkTrendIOUT.VisibleChanged += new System.EventHandler(this.chkTrend_VisibleChanged);
			// 
			// chkTrendERR
			// 
			this.chkTrendERR.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendERR.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendERR.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendERR.Image")));
			this.chkTrendERR.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendERR.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendERR.Location = new System.Drawing.Point(304, 0);
			this.chkTrendERR.Name = "chkTrendERR";
			this.chkTrendERR.Size = new System.Drawing.Size(44, 20);
			this.chkTrendERR.TabIndex = 8;
			this.chkTrendERR.Text = "ERR";
			this.chkTrendERR.UseValidity = true;
			this.chkTrendERR.VariableName = "";
			// 
			// chkTrendAMP
			// 
			this.chkTrendAMP.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendAMP.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendAMP.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendAMP.Image")));
			this.chkTrendAMP.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendAMP.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendAMP.Location = new System.Drawing.Point(220, 0);
			this.chkTrendAMP.Name = "chkTrendAMP";
			this.chkTrendAMP.Size = new System.Drawing.Size(44, 20);
			this.chkTrendAMP.TabIndex = 6;
			this.chkTrendAMP.Text = "AMP";
			this.chkTrendAMP.UseValidity = true;
			this.chkTrendAMP.VariableName = "";
			this.chkTrendAMP.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// pnlTopLeft
			// 
			this.pnlTopLeft.Controls.Add(this.chkFollowMode);
			this.pnlTopLeft.Controls.Add(this.btOpen);
			this.pnlTopLeft.Controls.Add(this.btSave);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTopLeft.Location = new System.Drawing.Point(624, 0);
			this.pnlTopLeft.Name = "pnlTopLeft";
			this.pnlTopLeft.Size = new System.Drawing.Size(60, 20);
			this.pnlTopLeft.TabIndex = 8;
			// 
			// chkFollowMode
			// 
			this.chkFollowMode.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkFollowMode.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkFollowMode.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkFollowMode.ImageIndex = 2;
			this.chkFollowMode.ImageList = this.imgButtonsOpenSave;
			this.chkFollowMode.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkFollowMode.Location = new System.Drawing.Point(40, 0);
			this.chkFollowMode.Name = "chkFollowMode";
			this.chkFollowMode.Size = new System.Drawing.Size(20, 20);
			this.chkFollowMode.TabIndex = 4;
			this.chkFollowMode.TabStop = false;
			this.chkFollowMode.UseValidity = true;
			this.chkFollowMode.VariableName = "";
			this.chkFollowMode.CheckedChanged += new System.EventHandler(this.chkFollowMode_CheckedChanged);
			// 
			// imgButtonsOpenSave
			// 
			this.imgButtonsOpenSave.ImageSize = new System.Drawing.Size(14, 14);
			this.imgButtonsOpenSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButtonsOpenSave.ImageStream")));
			this.imgButtonsOpenSave.TransparentColor = System.Drawing.Color.White;
			// 
			// btOpen
			// 
			this.btOpen.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btOpen.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btOpen.ImageIndex = 0;
			this.btOpen.ImageList = this.imgButtonsOpenSave;
			this.btOpen.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.btOpen.Location = new System.Drawing.Point(20, 0);
			this.btOpen.Name = "btOpen";
			this.btOpen.Size = new System.Drawing.Size(20, 20);
			this.btOpen.TabIndex = 1;
			this.btOpen.TabStop = false;
			this.btOpen.UseValidity = true;
			this.btOpen.UseValueColor = false;
			this.btOpen.ValueColor = System.Drawing.Color.Empty;
			this.btOpen.VariableName = "";
			this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
			// 
			// btSave
			// 
			this.btSave.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.btSave.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btSave.ImageIndex = 1;
			this.btSave.ImageList = this.imgButtonsOpenSave;
			this.btSave.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.btSave.Location = new System.Drawing.Point(0, 0);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(20, 20);
			this.btSave.TabIndex = 0;
			this.btSave.TabStop = false;
			this.btSave.UseValidity = true;
			this.btSave.UseValueColor = false;
			this.btSave.ValueColor = System.Drawing.Color.Empty;
			this.btSave.VariableName = "";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// chkTrendSS2
			// 
			this.chkTrendSS2.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendSS2.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendSS2.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendSS2.Image")));
			this.chkTrendSS2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendSS2.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendSS2.Location = new System.Drawing.Point(88, 0);
			this.chkTrendSS2.Name = "chkTrendSS2";
			this.chkTrendSS2.Size = new System.Drawing.Size(44, 20);
			this.chkTrendSS2.TabIndex = 3;
			this.chkTrendSS2.Text = "SS2";
			this.chkTrendSS2.UseValidity = true;
			this.chkTrendSS2.VariableName = "";
			this.chkTrendSS2.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			this.chkTrendSS2.VisibleChanged += new System.EventHandler(this.chkTrend_VisibleChanged);
			// 
			// chkTrendSS1
			// 
			this.chkTrendSS1.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendSS1.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendSS1.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendSS1.Image")));
			this.chkTrendSS1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendSS1.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendSS1.Location = new System.Drawing.Point(44, 0);
			this.chkTrendSS1.Name = "chkTrendSS1";
			this.chkTrendSS1.Size = new System.Drawing.Size(44, 20);
			this.chkTrendSS1.TabIndex = 2;
			this.chkTrendSS1.Text = "SS1";
			this.chkTrendSS1.UseValidity = true;
			this.chkTrendSS1.VariableName = "";
			this.chkTrendSS1.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			this.chkTrendSS1.VisibleChanged += new System.EventHandler(this.chkTrend_VisibleChanged);
			// 
			// chkTrendTEM
			// 
			this.chkTrendTEM.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendTEM.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendTEM.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendTEM.Image")));
			this.chkTrendTEM.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendTEM.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendTEM.Location = new System.Drawing.Point(264, 0);
			this.chkTrendTEM.Name = "chkTrendTEM";
			this.chkTrendTEM.Size = new System.Drawing.Size(44, 20);
			this.chkTrendTEM.TabIndex = 7;
			this.chkTrendTEM.Text = "TEM";
			this.chkTrendTEM.UseValidity = true;
			this.chkTrendTEM.VariableName = "";
			this.chkTrendTEM.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// chkTrendEC
			// 
			this.chkTrendEC.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendEC.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendEC.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendEC.Image")));
			this.chkTrendEC.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendEC.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendEC.Location = new System.Drawing.Point(176, 0);
			this.chkTrendEC.Name = "chkTrendEC";
			this.chkTrendEC.Size = new System.Drawing.Size(44, 20);
			this.chkTrendEC.TabIndex = 5;
			this.chkTrendEC.Text = "EC";
			this.chkTrendEC.UseValidity = true;
			this.chkTrendEC.VariableName = "";
			this.chkTrendEC.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// chkTrendADR
			// 
			this.chkTrendADR.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendADR.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendADR.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendADR.Image")));
			this.chkTrendADR.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendADR.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendADR.Location = new System.Drawing.Point(452, 0);
			this.chkTrendADR.Name = "chkTrendADR";
			this.chkTrendADR.Size = new System.Drawing.Size(44, 20);
			this.chkTrendADR.TabIndex = 11;
			this.chkTrendADR.Text = "ADR";
			this.chkTrendADR.UseValidity = true;
			this.chkTrendADR.VariableName = "";
			this.chkTrendADR.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// chkTrendAD
			// 
			this.chkTrendAD.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.chkTrendAD.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkTrendAD.Image = ((System.Drawing.Image)(resources.GetObject("chkTrendAD.Image")));
			this.chkTrendAD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTrendAD.LabelUsage = LanmeVik.enumSDKLabelUsage.Tooltip;
			this.chkTrendAD.Location = new System.Drawing.Point(0, 0);
			this.chkTrendAD.Name = "chkTrendAD";
			this.chkTrendAD.Size = new System.Drawing.Size(44, 20);
			this.chkTrendAD.TabIndex = 1;
			this.chkTrendAD.Text = "AD";
			this.chkTrendAD.UseValidity = true;
			this.chkTrendAD.VariableName = "";
			// 
			// lblCMeasureCyle
			// 
			this.lblCMeasureCyle.AccessType = SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ;
			this.lblCMeasureCyle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblCMeasureCyle.LabelType = LanmeVik.GenericControl.EnumBaseLabelType.Label;
			this.lblCMeasureCyle.LabelUsage = LanmeVik.enumSDKLabelUsage.Text;
			this.lblCMeasureCyle.Location = new System.Drawing.Point(430, 0);
			this.lblCMeasureCyle.Name = "lblCMeasureCyle";
			this.lblCMeasureCyle.Size = new System.Drawing.Size(96, 20);
			this.lblCMeasureCyle.Supplement = "";
			this.lblCMeasureCyle.TabIndex = 148;
			this.lblCMeasureCyle.Text = "#MeasureCycle#";
			this.lblCMeasureCyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCMeasureCyle.UseValidity = true;
			this.lblCMeasureCyle.VariableName = "";
			this.lblCMeasureCyle.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// cmbMeasureCyle
			// 
			this.cmbMeasureCyle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmbMeasureCyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMeasureCyle.ItemHeight = 13;
			this.cmbMeasureCyle.ItemVariable = "";
			this.cmbMeasureCyle.Location = new System.Drawing.Point(526, 0);
			this.cmbMeasureCyle.Name = "cmbMeasureCyle";
			this.cmbMeasureCyle.ReadOnlyBackColor = System.Drawing.Color.Empty;
			this.cmbMeasureCyle.Scope = "GLOBAL";
			this.cmbMeasureCyle.ShowEnumItems = LanmeVik.GenericControl.enumSDKShowEnumItems.AllItems;
			this.cmbMeasureCyle.ShowToBeWrittenState = false;
			this.cmbMeasureCyle.Size = new System.Drawing.Size(96, 21);
			this.cmbMeasureCyle.TabIndex = 11;
			this.cmbMeasureCyle.TabStop = false;
			this.cmbMeasureCyle.WriteValueMode = LanmeVik.enumWriteValueMode.AutoWrite;
			// 
			// ctrlDisplayTrend
			// 
			this.Controls.Add(this.trendData);
			this.Controls.Add(this.pnlButtons);
			this.Name = "ctrlDisplayTrend";
			this.Size = new System.Drawing.Size(684, 424);
			((System.ComponentModel.ISupportInitialize)(this.trendData)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlTopLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IBaseVariableManager Members

		/// <summary>
		/// Stores the managers and registers one read observer per device variable. Each observer
		/// gets a fresh id from GetNextId, which serves both as the component key and as the id
		/// passed back to OnUpdate. Each observer watches only the value attribute, so every
		/// callback carries the new value of the variable with that id.
		/// </summary>
		void LanmeVik.IBaseVariableManager.InitializeControl( CWGenericSDKModule.IXPComponentManager componentmanager, LanmeVik.IBaseDisplayManager displaymanager, LanmeVik.IBaseVariableWriter variablewriter )
		{
			m_ComponentManager=componentmanager;
			m_DisplayManager=displaymanager;
			m_VariableWriter=variablewriter;
			// 
			m_TrendADId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendADId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendAD.ToString(), this, m_TrendADId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendADRId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendADRId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendADR.ToString(), this, m_TrendADRId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );

			m_TrendDACId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendDACId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendDAC.ToString(), this, m_TrendDACId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendECId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendECId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendEC.ToString(), this, m_TrendECId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendAMPId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendAMPId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendAMP.ToString(), this, m_TrendAMPId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendTEMId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendTEMId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendTEM.ToString(), this, m_TrendTEMId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendSS1Id=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendSS1Id.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendSS1.ToString(), this, m_TrendSS1Id, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendSS2Id=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendSS2Id.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendSS2.ToString(), this, m_TrendSS2Id, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendERRId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendERRId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendERR.ToString(), this, m_TrendERRId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendIOUTId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent(m_TrendIOUTId.ToString(), new CWGenericSDKModule.CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendIOUT.ToString(), this, m_TrendIOUTId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
			//
			m_TrendUOUTId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent(m_TrendUOUTId.ToString(), new CWGenericSDKModule.CWSingleObserver(SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendUOUT.ToString(), this, m_TrendUOUTId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
			//
			m_TrendDataId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			// The trend data variable carries one text line per update, which DoOnUpdate hands to
			// AddDataToTrend.
			componentmanager.AddComponent( m_TrendDataId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendData.ToString(), this, m_TrendDataId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_TrendTimeId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_TrendTimeId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarTrendCycleTime.ToString(), this, m_TrendTimeId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_AnalogModeId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			// The analog output type and the measurement distance affect scale captions and
			// ranges, not curves.
			componentmanager.AddComponent( m_AnalogModeId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarDeviceAnalogOutputType.ToString(), this, m_AnalogModeId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
			//
			m_MeasurementDistanceId=LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			componentmanager.AddComponent( m_MeasurementDistanceId.ToString(), new CWGenericSDKModule.CWSingleObserver( SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarDeviceMeasurementDistance.ToString(), this, m_MeasurementDistanceId, new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE } ) );
		}

		#endregion

		#region IXPObserverCallback Members
		/// <summary>
		/// Observer callback that may run on a non-UI thread. In that case it is posted to the
		/// control's thread with BeginInvoke, which returns at once and runs DoOnUpdate later in
		/// queue order. Updates that arrive after disposal are dropped.
		/// </summary>
		void CWGenericSDKModule.IXPObserverCallback.OnUpdate( int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue )
		{
			if ( !IsDisposed )
			{
				if ( InvokeRequired==true ) 
				{
					// make a call through the correct thread for the processing
					DoOnUpdateDelegate d = new DoOnUpdateDelegate( DoOnUpdate );
					this.BeginInvoke(d, new object[] { iVariable, enObserver, newValue } );
				}
				else
				{
					DoOnUpdate( iVariable, enObserver, newValue );
				}
			}
		}

		/// <summary>
		/// Dispatches one variable update by its observer id. Each branch casts newValue to the
		/// type its variable delivers: int for the toggles, the cycle index and the distance, and
		/// string for trend data. A value of any other type throws at the cast.
		/// </summary>
		private void DoOnUpdate( int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue )
		{
			if( iVariable == m_MeasurementDistanceId )
			{
				// Only the first nonzero distance is applied, and later changes leave the scale as
				// it is. If the first value is 0, the field stays 0 and the next value is tried
				// again. LockUpdate brackets the range change.
				if ( m_MeasurementDistance==0)
				{
					m_MeasurementDistance=(int)newValue;
					trendData.LockUpdate=true;
					trendData.set_YScRangeMax(TRVIEWERLib.enumDataScaleNumbers.DISTANCE,m_MeasurementDistance);
					trendData.LockUpdate=false;
				}
			}
			else if( iVariable == m_AnalogModeId )
			{
				// Acts only when the mode text changes. For U, the shared current scale gets a
				// fixed range of 0 to 11, both allowed and shown, and its caption becomes the
				// voltage text. Other modes change nothing here, and the caption follows on the
				// next UpdateYAxis call for that scale.
				if (newValue.ToString()!=m_AnalogOutputMode)
				{
					m_AnalogOutputMode=newValue.ToString();
					if (m_AnalogOutputMode=="U")
					{
						trendData.set_YScRangeMin(CYAXIS_UOUT, 0d);
						trendData.set_YScRangeMax(CYAXIS_UOUT, 11d);
						trendData.set_YScActualRangeMin(CYAXIS_UOUT, 0d);
						trendData.set_YScActualRangeMax(CYAXIS_UOUT, 11d);
						//
						UpdateYAxis(CYAXIS_UOUT);
					}
				}
			}
			else if( iVariable == m_TrendADId )
			{
				// A value of 0 hides the curve and any other value shows it, then the caption of
				// the scale that curve uses is refreshed. Only the value 1 resets m_LastUpdate, so
				// the next live sample is accepted at once instead of waiting out the interval.
				// The branches below follow the same rule.
				trendData.set_CurveVisible(CCURVE_AD,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_AD));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendADRId )
			{
				trendData.set_CurveVisible(CCURVE_ADR,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_ADR));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendECId )
			{
				trendData.set_CurveVisible(CCURVE_EC,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_EC));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendDACId )
			{
				trendData.set_CurveVisible(CCURVE_DAC,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_DAC));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendTEMId )
			{
				trendData.set_CurveVisible(CCURVE_TEM,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_TEM));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendAMPId )
			{
				trendData.set_CurveVisible(CCURVE_AMP,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_AMP));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendSS1Id )
			{
				trendData.set_CurveVisible(CCURVE_SS1,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_SS1));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendSS2Id )
			{
				trendData.set_CurveVisible(CCURVE_SS2,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_SS2));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendERRId )
			{
				trendData.set_CurveVisible(CCURVE_ERR,((int)newValue==0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_ERR));
				if ((int)newValue==1)
				{
					m_LastUpdate=DateTime.MinValue;
				}
			}
			else if (iVariable == m_TrendIOUTId)
			{
				trendData.set_CurveVisible(CCURVE_IOUT, ((int)newValue == 0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_IOUT));
				if ((int)newValue == 1)
				{
					m_LastUpdate = DateTime.MinValue;
				}
			}
			else if (iVariable == m_TrendUOUTId)
			{
				trendData.set_CurveVisible(CCURVE_UOUT, ((int)newValue == 0 ? false : true));
				UpdateYAxis(trendData.get_CurveRelatedScale(CCURVE_UOUT));
				if ((int)newValue == 1)
				{
					m_LastUpdate = DateTime.MinValue;
				}
			}
			else if( iVariable == m_TrendTimeId )
			{
				// Maps the cycle index to milliseconds; for example, index 2 gives 1000 and index
				// 6 gives 600000. Any other index gives 0, which disables throttling. Resetting
				// m_LastUpdate afterwards lets the first sample after a change pass at once.
				switch ((int)newValue)
				{
					case 0:
						m_TimeIntervall = 250;
						break;
					case 1:
						m_TimeIntervall = 500;
						break;
					case 2:
						m_TimeIntervall = 1000;
						break;
					case 3:
						m_TimeIntervall = 10000;
						break;
					case 4:
						m_TimeIntervall = 20000;
						break;
					case 5:
						m_TimeIntervall = 60000;
						break;
					case 6:
						m_TimeIntervall = 600000;
						break;
					case 7:
						m_TimeIntervall = 1800000;
						break;
					case 8:
						m_TimeIntervall = 3600000;
						break;
					default:
						m_TimeIntervall = 0;
						break;
				}
				m_LastUpdate=DateTime.MinValue;
			}
			else if( iVariable == m_TrendDataId )
			{
				// After a file load, the chart is cleared before live data resumes. A line
				// identical to the previous one is skipped, so a repeated value adds no point.
				string trenddata=(string)newValue;
				if ( m_DataFromFile==true )
				{
					m_DataFromFile=false;
					ClearTrend();
				}
				if ( trenddata!=m_LastTrendData ) 
				{
					m_LastTrendData=trenddata;
					AddDataToTrend(trenddata, false);
				}
			}
		}
		#endregion
	
		#region Usage
		private void UpdateButtonLayout()
		{
			// Places the visible boxes side by side from x=0 in m_TrendCol order, so hidden curves
			// leave no gaps; hidden boxes keep their old position. For example, if SS1 is hidden,
			// SS2 moves to 44, right after AD. The list is null after Dispose.
			if (m_TrendCol!=null)
			{
				int iLeft=0;
				foreach(BaseCheckBox b in m_TrendCol) 
				{
					if ( b.Visible==true )
					{
						b.Left=iLeft;
						iLeft+=b.Width;
					}
				}	
			}
		}

		private void InitChart()
		{
			// Captions are read from the viewer before anything changes them, so UpdateYAxis can
			// restore them. The voltage caption has no scale of its own and is set in code. This
			// must run after InitializeComponent has created trendData, as the constructor
			// ensures.
			m_YAxisDistCaption = trendData.get_YScText(CYAXIS_DISTANCE);
			m_YAxisRawCaption = trendData.get_YScText(CYAXIS_RAW);
			m_YAxisSwitchCaption = trendData.get_YScText(CYAXIS_SWITCH);
			m_YAxisTemperatureCaption = trendData.get_YScText(CYAXIS_TEMPERATURE);
			m_YAxisAmplitudeCaption = trendData.get_YScText(CYAXIS_AMPLITUDE);
			m_YAxisCurrentCaption = trendData.get_YScText(CYAXIS_IOUT);
			m_YAxisVoltageCaption = "Voltage [V]";
			// Colors each curve and paints the same color into its toggle's image, so the button
			// and the line match.
			SetCurveColor(CCURVE_AD,0,0,255,chkTrendAD);
			SetCurveColor(CCURVE_SS1,0,204,00,chkTrendSS1);
			SetCurveColor(CCURVE_SS2,0,102,0,chkTrendSS2);
			SetCurveColor(CCURVE_DAC,0,153,255,chkTrendDAC);
			SetCurveColor(CCURVE_EC,255,153,0,chkTrendEC);
			SetCurveColor(CCURVE_AMP,0,0,0,chkTrendAMP);
			SetCurveColor(CCURVE_TEM,255,0,255,chkTrendTEM);
			SetCurveColor(CCURVE_ERR,255,0,0,chkTrendERR);
			trendData.set_YScForeColor(TRVIEWERLib.enumDataScaleNumbers.SWITCH, 0x0000C800);
			trendData.BackColor=SELBERO.DTM.GMIOL.DtmConsts.CCOLOR_DEFBACKCOLOR;
			// Starts with empty curves and a two-minute window from now.
			ClearTrend();
		}

		//
		private void SetCurveColor(TRVIEWERLib.enumCurveNumbers curve, int red, int green, int blue, LanmeVik.GenericControl.BaseCheckBox chk)
		{
			// Packs the color with red in the low byte, then green, then blue; for 255,153,0 that
			// is 255 + 256*153 = 39423. The toggle's image is copied and recolored, so the image
			// must not be null, which holds for every box the designer gives an image.
			Bitmap bmp=null;
			Color col=Color.FromArgb(red,green,blue);
			uint rgb=(uint)(red + (256 * (green + (256 * blue))));
			bmp = new Bitmap(chk.Image);
			// Starting at 1 and stopping one short of each edge fills the inside and keeps a
			// one-pixel border of the original image.
			for(int h=1; h<bmp.Height-1; h++)
			{
				for(int w=1; w<bmp.Width-1; w++)
				{
					bmp.SetPixel(w,h,col);
				}
			}
			trendData.set_CurveColor(curve, rgb);
			chk.Image=bmp;
		}
		
		private void UpdateYAxis(TRVIEWERLib.enumDataScaleNumbers axis)
		{
			// Picks the caption for the given scale and writes it back; scales not listed get an
			// empty caption. The CYAXIS_UOUT case is the shared current scale and shows the
			// current caption only in mode I, otherwise the voltage caption, including before any
			// mode has arrived.
			string cap="";
			switch( axis )
			{
				case CYAXIS_DISTANCE:
					cap=m_YAxisDistCaption;
					break;
				case CYAXIS_RAW:
					cap=m_YAxisRawCaption;
					break;
				case CYAXIS_SWITCH:
					cap=m_YAxisSwitchCaption;
					break;
				case CYAXIS_TEMPERATURE:
					cap=m_YAxisTemperatureCaption;
					break;
				case CYAXIS_AMPLITUDE:
					cap=m_YAxisAmplitudeCaption;
					break;
				case CYAXIS_UOUT:
					if (m_AnalogOutputMode=="I")
					{
						cap=m_YAxisCurrentCaption;
					}
					else
					{
						cap=m_YAxisVoltageCaption;
					}
					break;
			}
			trendData.set_YScText(axis, cap);
		}

		/// <summary>
		/// Parses one line of the form year/month/day hour:min:sec.msec: TAG=value and returns the
		/// viewer time value of the added point, or 0 when nothing was added. An empty curve tag
		/// marks the line as rejected, and every later step checks it, so once one step fails the
		/// rest are skipped.
		/// </summary>
		private double AddDataToTrend(string data, bool fromfile)
		{
			double iRet=0;
			DateTime timeofdata=DateTime.Now;
			string year,month,day,hour,min,sec,msec;
			string curve="";
			float yvalue=0;
			TRVIEWERLib.enumCurveNumbers chart=TRVIEWERLib.enumCurveNumbers.AD;
			// Each field is split off at its own separator in turn, consuming data, so after the
			// tag only the value text remains in data.
			year=CToolFunctions.NextString(ref data,"/");	//Year
			month=CToolFunctions.NextString(ref data,"/");	//Month
			day=CToolFunctions.NextString(ref data," ");	//Day
			hour=CToolFunctions.NextString(ref data,":");	//Hour
			min=CToolFunctions.NextString(ref data,":");	//Min
			sec=CToolFunctions.NextString(ref data,".");	//Sec
			msec=CToolFunctions.NextString(ref data,":");	//mSec
			curve=CToolFunctions.NextString(ref data,"=").ToUpper();	//Curve type
			if (curve!="")
			{
				// A missing or out-of-range date part, such as month 13, throws and rejects the
				// line; the time then stays DateTime.Now.
				try
				{
					timeofdata=new DateTime(Convert.ToInt32(year),Convert.ToInt32(month),Convert.ToInt32(day),Convert.ToInt32(hour),Convert.ToInt32(min),Convert.ToInt32(sec),Convert.ToInt32(msec));
				}
				catch
				{
					curve="";
				}
			}
			// For live lines only, a sample closer than m_TimeIntervall to the last accepted one
			// is dropped. With 1000 ms and the last sample at 10:00:00.000, a line at 10:00:00.400
			// gives 400 and is dropped, while one at 10:00:01.000 gives 1000 and is kept as the
			// new reference. A line with exactly the last time stamp skips the check, so several
			// curves sent for one instant all pass. This check runs before the tag is looked up.
			if (fromfile==false)
			{
				if (m_LastUpdate!=timeofdata)
				{
					if (timeofdata.Subtract(m_LastUpdate).TotalMilliseconds<m_TimeIntervall)
					{
						curve="";
					}
					else
					{
						m_LastUpdate=timeofdata;
					}
				}
			}
			if (curve!="")
			{
				// Maps the tag to a curve. PD is the tag of the DAC curve, as CurveTag writes it,
				// and an unknown tag rejects the line.
				switch( curve )
				{
					case "AD":
						chart=TRVIEWERLib.enumCurveNumbers.AD;
						break;
					case "ADR":
						chart=TRVIEWERLib.enumCurveNumbers.ADR;
						break;
					case "EC":
						chart=TRVIEWERLib.enumCurveNumbers.EC;
						break;
					case "PD":
						chart=TRVIEWERLib.enumCurveNumbers.DAC;
						break;
					case "TEM":
						chart=TRVIEWERLib.enumCurveNumbers.TEM;
						break;
					case "AMP":
						chart=TRVIEWERLib.enumCurveNumbers.AMP;
						break;
					case "SS1":
						chart=TRVIEWERLib.enumCurveNumbers.SS1;
						break;
					case "SS2":
						chart=TRVIEWERLib.enumCurveNumbers.SS2;
						break;
					case "ERR":
						chart=TRVIEWERLib.enumCurveNumbers.ERR;
						break;
					case "IOUT":
						chart = TRVIEWERLib.enumCurveNumbers.IOUT;
						break;
					case "UOUT":
						chart = TRVIEWERLib.enumCurveNumbers.UOUT;
						break;
					default:
						curve="";
						break;
				}
			}
			if (curve!="")
			{
				// The value after "=" is the remainder of the line, a signed number with a
				// decimal point. If it fails to parse, the sample is dropped rather than plotted
				// as 0.
				if (!float.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out yvalue))
				{
					curve="";
				}
			}
			if (curve!="")
			{
				int p=0;
				double x=trendData.MakeTimeValue(((short)timeofdata.Year),((short)timeofdata.Month),((short)timeofdata.Day),((short)timeofdata.Hour),((short)timeofdata.Minute),((short)timeofdata.Second),((short)timeofdata.Millisecond));
				double y;
				//
				switch(chart)
				{
					// Switch and error curves are drawn as steps at fixed heights of 5, 6 and 8,
					// so the three do not overlap, and any nonzero input counts as on. Other
					// curves plot the parsed value as it is.
					case TRVIEWERLib.enumCurveNumbers.SS1:
					y=yvalue != 0 ? 5 : 0;
					break;
					case TRVIEWERLib.enumCurveNumbers.SS2:
					y=yvalue != 0 ? 6 : 0;
					break;
					case TRVIEWERLib.enumCurveNumbers.ERR:
					y=yvalue != 0 ? 8 : 0;
					break;
					default:
					y=yvalue;
					break;
				}
				// The point is appended to its curve as an X value and a Y value; the returned x
				// lets LoadTrend track the time span.
				trendData.AddXData(chart, ref x,1);
				trendData.AddYData(chart, ref y, ref p,true,1);
				//
				iRet=x;
			}
			return (iRet);
		}
		
		private void ClearTrend()
		{
			// Deletes all points of every curve, then sets the visible time range to the two
			// minutes starting now.
			DateTime dat=DateTime.Now;
			int i;
			//
			for(i=0; i<CANZCURVES; i++ )
			{
				trendData.DeleteData((TRVIEWERLib.enumCurveNumbers)i);
			}
			//
			trendData.XScActualRangeMin=trendData.MakeTimeValue((short)dat.Year,(short)dat.Month,(short)dat.Day,(short)dat.Hour,(short)dat.Minute,(short)dat.Second,(short)dat.Millisecond);
			dat=dat.AddMinutes(2);
			trendData.XScActualRangeMax=trendData.MakeTimeValue((short)dat.Year, (short)dat.Month, (short)dat.Day, (short)dat.Hour, (short)dat.Minute, (short)dat.Second, (short)dat.Millisecond);
		}

		internal void OnConnectionStateChange( SDKTYPELIBLib.enumSDKConnectionState newstate )
		{
			// In the static connection state, the chart is cleared, the throttle is reset and the
			// open button is disabled; any other state enables the button.
			bool state = newstate != SDKTYPELIBLib.enumSDKConnectionState.eSDKConnectionDHStatic;
			if( newstate == SDKTYPELIBLib.enumSDKConnectionState.eSDKConnectionDHStatic )
			{
				m_LastUpdate=DateTime.MinValue;
				ClearTrend();
			}
			btOpen.Enabled=state;
		}

		private void btOpen_Click( object sender, EventArgs e )
		{
			// The chosen file is opened by the dialog and handed to LoadTrend, which closes it.
			OpenFileDialog FileDialog=new OpenFileDialog();
			//
			FileDialog.Filter = "Ultra Trend Files (*.utrend)|*.utrend";
			FileDialog.FilterIndex = 1;
			FileDialog.DefaultExt = "utrend";
			FileDialog.CheckFileExists = true;
			FileDialog.CheckPathExists = true;
			FileDialog.RestoreDirectory = true;
			if ( FileDialog.ShowDialog() == DialogResult.OK)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				LoadTrend(FileDialog.OpenFile());
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Replaces the curves with the lines of a trend file and shows the time they span.
		/// </summary>
		internal void LoadTrend( Stream myStream )
		{
			// Marks the chart as file data so that the next live line clears it, then feeds every
			// line to AddDataToTrend without throttling. iFrom keeps the time of the first added
			// point and iTo that of the last; for a file written by SaveTrend these are the
			// earliest and latest, because it sorts by time. The range changes only if at least
			// one point was added, and an unreadable stream leaves the chart as it was.
			double iRet=0,iFrom=0,iTo=0;
			if ( myStream.CanRead==true )
			{
				StreamReader sr=new StreamReader(myStream);
				string line="";
				m_DataFromFile=true;
				ClearTrend();
				while ( (line=sr.ReadLine()) != null)
				{
					if ( 0 != (iRet=AddDataToTrend(line, true) ))
					{
						if ( 0==iFrom )
						{
							iFrom=iRet;
						}
						iTo=iRet;
					}
				}
				sr.Close();
			}
			myStream.Close();
			if ( 0!=iFrom && 0!=iTo ) 
			{
				trendData.XScActualRangeMin=iFrom;
				trendData.XScActualRangeMax=iTo;
			}
		}

		private void btSave_Click( object sender, EventArgs e )
		{
			// Uses the same file filter as opening; overwriting asks first, and the extension is
			// added if it is missing.
			SaveFileDialog FileDialog=new SaveFileDialog();
			//
			FileDialog.Filter = "Ultra Trend Files (*.utrend)|*.utrend";
			FileDialog.FilterIndex = 1;
			FileDialog.DefaultExt = "utrend";
			FileDialog.AddExtension = true;
			FileDialog.OverwritePrompt = true;
			FileDialog.RestoreDirectory = true;
			if ( FileDialog.ShowDialog() == DialogResult.OK)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				SaveTrend(FileDialog.OpenFile());
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Writes the samples of all curves, one line each in the form AddDataToTrend reads
		/// ("year/month/day hour:min:sec.msec: CURVE=value"), ordered by time so that loading
		/// shows the whole span. Switch and error states are written as 0 or 1, as the device
		/// sends them.
		/// </summary>
		internal void SaveTrend( Stream myStream )
		{
			// Collects every point of every curve into one list and sorts it, so lines come out in
			// time order across curves rather than curve by curve.
			ArrayList samples=new ArrayList();
			int i, n;
			//
			for(i=0; i<CANZCURVES; i++ )
			{
				TRVIEWERLib.enumCurveNumbers curve=(TRVIEWERLib.enumCurveNumbers)i;
				for(n=0; n<trendData.GetDataCount(curve); n++)
				{
					samples.Add(new TrendSample(trendData.GetXData(curve, n), curve, trendData.GetYData(curve, n)));
				}
			}
			samples.Sort();
			//
			StreamWriter sw=new StreamWriter(myStream);
			foreach(TrendSample sample in samples)
			{
				double y=sample.Y;
				switch(sample.Curve)
				{
					case TRVIEWERLib.enumCurveNumbers.SS1:
					case TRVIEWERLib.enumCurveNumbers.SS2:
					case TRVIEWERLib.enumCurveNumbers.ERR:
						// Turns the drawn step heights 5, 6 and 8 back into 1. AddDataToTrend maps
						// any nonzero value to the step height, so a reloaded file draws the same
						// steps.
						y=y != 0 ? 1 : 0;
						break;
				}
				// Both the time stamp and the value are formatted with the invariant culture, so
				// the decimal point matches what AddDataToTrend parses.
				sw.WriteLine(DateTime.FromOADate(sample.X).ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture)+": "+CurveTag(sample.Curve)+"="+y.ToString(CultureInfo.InvariantCulture));
			}
			sw.Close();
		}

		/// <summary>
		/// The tag of a curve in live data and trend files; the reverse of the tags AddDataToTrend
		/// takes.
		/// </summary>
		private static string CurveTag( TRVIEWERLib.enumCurveNumbers curve )
		{
			// DAC is the only curve whose tag differs from its enum name.
			return curve==TRVIEWERLib.enumCurveNumbers.DAC ? "PD" : curve.ToString();
		}

		/// <summary>
		/// One sample of a curve; samples sort by time, then by curve.
		/// </summary>
		private class TrendSample : IComparable
		{
			/// <summary>
			/// X is the viewer time value of the point and Y its plotted value.
			/// </summary>
			public readonly double X;
			public readonly TRVIEWERLib.enumCurveNumbers Curve;
			public readonly double Y;

			public TrendSample( double x, TRVIEWERLib.enumCurveNumbers curve, double y )
			{
				X=x;
				Curve=curve;
				Y=y;
			}

			/// <summary>
			/// Orders by time, and orders points at the same time by curve number, so the same
			/// samples always produce the same line order.
			/// </summary>
			public int CompareTo( object obj )
			{
				TrendSample other=(TrendSample)obj;
				int ret=X.CompareTo(other.X);
				return ret!=0 ? ret : Curve.CompareTo(other.Curve);
			}
		}

		private void chkFollowMode_CheckedChanged( object sender, EventArgs e )
		{
			// Image index 3 shows the on state and 2 the off state in the shared image list, which
			// also holds the open and save icons at 0 and 1.
			chkFollowMode.ImageIndex = chkFollowMode.Checked ? 3 : 2;
			trendData.FollowMode = chkFollowMode.Checked;
		}
		#endregion

 
		#region event handling
		/// <summary>
		/// Only the SS1, SS2, I-OUT and U-OUT boxes raise this event; hiding or showing one of them
		/// repacks the row.
		/// </summary>
		private void chkTrend_VisibleChanged(object sender, EventArgs e)
		{
			UpdateButtonLayout();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Repacks the row each time the control becomes visible.
			base.OnVisibleChanged (e);
			if ( Visible==true )
			{
				UpdateButtonLayout();
			}
		}
		#endregion
}
}
