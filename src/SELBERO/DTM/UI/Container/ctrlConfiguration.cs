/*
 * Hosts a set of device display panels inside a tree-navigated container that COM can register and
 * create. The constructor binds the displays to their variable names and routes the change events
 * of most of them to one handler. After initialization, two read observers report the device's
 * digital output count and analog output type. Their callbacks are marshalled onto the UI thread.
 * Once both values have arrived, the selection tree is built a single time, and which output menus
 * it contains depends on those two values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELBERO.DTM.General;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.UI.Display;

namespace SELBERO.DTM.UI.Container
{
	/// <summary>
	/// Ein Control stellt den User-Dialog der DTM dar.
	/// <para>Das Control wird von der DTM-Anwendung oder vom Frame in einem Dialog
	/// angezeigt. Der Dialog wird an die Groesse des Controls angepasst.</para>
	/// <para>Bei Verwendung in einem Frame kommen zusaetzlich die Methoden
	/// GetDialogSize() und SetBounds() zum Einsatz.</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("BririNor.ConfigurationControl")]
	[System.Runtime.InteropServices.Guid("08F727E0-331D-422F-9FF4-E42DC4CECEFE")]
	public class ctrlConfiguration : SELBERO.DTM.UI.Controls.ctrlBaseContainerWithTree, CWGenericSDKModule.IXPObserverCallback
	{

#region * * * * * *   C O M m o n   * * * * * *
		/// <summary>
		/// Runs during COM registration of this type. The work is passed to the GUI container's
		/// registration helper, and ComUnregister below mirrors it.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunction]
		private static void ComRegister(Type t)
		{
			LanmeVik.Container.CWFDTGuiContainer.ComRegisterGui(t);
		}

		[System.Runtime.InteropServices.ComUnregisterFunction]
		private static void ComUnregister(Type t)
		{
			LanmeVik.Container.CWFDTGuiContainer.ComUnregisterGui(t);
		}

#endregion




		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each display is docked to fill pnlMain. All of them except ctrlDisplayAbout start
		/// hidden, and ShowDisplay is called with a menu name to pick the visible one.
		/// </summary>
		private UI.Display.ctrlDisplayAbout ctrlDisplayAbout;
		private UI.Display.ctrlDisplayDeviceInfo ctrlDisplayDeviceInfo;
		private UI.Display.ctrlDisplayTemperature ctrlDisplayTemperature;
		private UI.Display.ctrlDisplayEvaluation ctrlDisplayEvaluation;
		private UI.Display.ctrlDisplayMeasurement ctrlDisplayMeasurement;
		private UI.Display.ctrlDisplayOutput ctrlDisplayOutput1;
		private UI.Display.ctrlDisplayOutput ctrlDisplayOutput2;
		private UI.Display.ctrlDisplayOutputAnalog ctrlDisplayOutputAnalog;
		private UI.Display.ctrlDisplaySynchronisation ctrlDisplaySynchronisation;
		private UI.Display.ctrlDisplayError ctrlDisplayError;
		private UI.Display.ctrlDisplayUserInterface ctrlDisplayUserInterface;
		private UI.Display.ctrlDisplayDistance ctrlDisplayDistance;
		private UI.Display.ctrlDisplayProcessDataContent ctrlDisplayProcessDataContent;
		private UI.Display.ctrlDisplayDiagnosis ctrlDisplayDiagnosis;
		private UI.Display.ctrlDisplayService ctrlDisplayService;
		private UI.Display.ctrlDisplayTrend ctrlDisplayTrend;

		/// <summary>
		/// Observer ids are assigned in OnInitialized. DoOnUpdate compares the incoming variable id
		/// against them, and they stay 0 until OnInitialized runs.
		/// </summary>
		private int m_NumDigitalOutputsId = 0;
		private int m_AnalogOutputTypeId = 0;
		/// <summary>
		/// -1 stands for "not yet received". Only the first received value is stored, and the
		/// matching Set flag records that it has arrived.
		/// </summary>
		private int m_NumDigitalOutputs = -1;
		private bool m_NumDigitalOutputsSet = false;
		/// <summary>
		/// An empty type keeps the analog output menu out of the tree.
		/// </summary>
		private string m_AnalogOutputType = "";
		private bool m_AnalogOutputTypeSet = false;
		/// <summary>
		/// Guards FillSelectionTree so that repeated updates cannot add the tree items again.
		/// </summary>
		private bool m_TreeFilled = false;


		public ctrlConfiguration()
		{
			// This call is required by the Windows.Forms Designer.
			components = null;
			InitializeComponent();

			BackColor = DtmConsts.CCOLOR_DEFBACKCOLOR;
            DefaultWriteValueMode = LanmeVik.enumWriteValueMode.ExplicitTrigger;

			// The About display gets variable names, taken from the VAR members' ToString, rather
			// than values.
			ctrlDisplayAbout.SetDisplayName(VAR.MenuAbout.ToString());
            ctrlDisplayAbout.VariableHeadline = VAR.LabelDisplayInformation.ToString();
            ctrlDisplayAbout.VariableDevice = VAR.VarDeviceName.ToString();
            ctrlDisplayAbout.VariableVersion = VAR.VarDtmVersion.ToString();
            ctrlDisplayAbout.VariableBuildDate = VAR.VarDtmBuildDate.ToString(); 

            SetHeaderVariables(VAR.VarDeviceName.ToString(), VAR.LabelDeviceDescription.ToString(), VAR.VarDevicePicture.ToString());
            SetButttonVariables(VAR.ButtonClose.ToString(), VAR.ButtonApply.ToString(), VAR.ButtonDiscard.ToString(), VAR.ButtonDefault.ToString());

			// Both digital output panels are the same control type and differ only in the index
			// passed here.
			ctrlDisplayOutput1.InitializeDisplay(1);
			ctrlDisplayOutput2.InitializeDisplay(2);


			// Device info, measurement, error, evaluation, user interface, both digital outputs,
			// analog output, synchronisation, temperature and process data content report changes
			// to OnDisplayChanged. About, distance, diagnosis, service and trend are not
			// subscribed.
			ctrlDisplayDeviceInfo.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayMeasurement.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayError.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);

			ctrlDisplayEvaluation.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayUserInterface.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayOutput1.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayOutput2.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayOutputAnalog.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplaySynchronisation.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayTemperature.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
			ctrlDisplayProcessDataContent.OnChanged += new LanmeVik.DelegateOnChanged(OnDisplayChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is set to null in the constructor and not assigned in
			// InitializeComponent, so only base.Dispose does work here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region * * * * *   Component Designer generated code    * * * * *
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
	    private void InitializeComponent()
		{
			this.ctrlDisplayAbout = new SELBERO.DTM.UI.Display.ctrlDisplayAbout();
			this.ctrlDisplayDeviceInfo = new SELBERO.DTM.UI.Display.ctrlDisplayDeviceInfo();
			this.ctrlDisplayMeasurement = new SELBERO.DTM.UI.Display.ctrlDisplayMeasurement();
			this.ctrlDisplayTemperature = new SELBERO.DTM.UI.Display.ctrlDisplayTemperature();
			this.ctrlDisplayEvaluation = new SELBERO.DTM.UI.Display.ctrlDisplayEvaluation();
			this.ctrlDisplayOutput1 = new SELBERO.DTM.UI.Display.ctrlDisplayOutput();
			this.ctrlDisplayOutput2 = new SELBERO.DTM.UI.Display.ctrlDisplayOutput();
			this.ctrlDisplayOutputAnalog = new SELBERO.DTM.UI.Display.ctrlDisplayOutputAnalog();
			this.ctrlDisplaySynchronisation = new SELBERO.DTM.UI.Display.ctrlDisplaySynchronisation();
			this.ctrlDisplayError = new SELBERO.DTM.UI.Display.ctrlDisplayError();
			this.ctrlDisplayUserInterface = new SELBERO.DTM.UI.Display.ctrlDisplayUserInterface();
			this.ctrlDisplayDistance = new SELBERO.DTM.UI.Display.ctrlDisplayDistance();
			this.ctrlDisplayProcessDataContent = new SELBERO.DTM.UI.Display.ctrlDisplayProcessDataContent();
			this.ctrlDisplayDiagnosis = new SELBERO.DTM.UI.Display.ctrlDisplayDiagnosis();
			this.ctrlDisplayService = new SELBERO.DTM.UI.Display.ctrlDisplayService();
			this.ctrlDisplayTrend = new SELBERO.DTM.UI.Display.ctrlDisplayTrend();
			this.pnlMain.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.ctrlDisplayTrend);
			this.pnlMain.Controls.Add(this.ctrlDisplayService);
			this.pnlMain.Controls.Add(this.ctrlDisplayDiagnosis);
			this.pnlMain.Controls.Add(this.ctrlDisplayDistance);
			this.pnlMain.Controls.Add(this.ctrlDisplayProcessDataContent);
			this.pnlMain.Controls.Add(this.ctrlDisplayUserInterface);
			this.pnlMain.Controls.Add(this.ctrlDisplayError);
			this.pnlMain.Controls.Add(this.ctrlDisplaySynchronisation);
			this.pnlMain.Controls.Add(this.ctrlDisplayOutputAnalog);
			this.pnlMain.Controls.Add(this.ctrlDisplayOutput2);
			this.pnlMain.Controls.Add(this.ctrlDisplayOutput1);
			this.pnlMain.Controls.Add(this.ctrlDisplayEvaluation);
			this.pnlMain.Controls.Add(this.ctrlDisplayTemperature);
			this.pnlMain.Controls.Add(this.ctrlDisplayMeasurement);
			this.pnlMain.Controls.Add(this.ctrlDisplayDeviceInfo);
			this.pnlMain.Controls.Add(this.ctrlDisplayAbout);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(664, 292);
			// 
			// ctrlDisplayAbout
			// 
			this.ctrlDisplayAbout.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayAbout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayAbout.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayAbout.Name = "ctrlDisplayAbout";
			this.ctrlDisplayAbout.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayAbout.TabIndex = 1;
			this.ctrlDisplayAbout.VariableBuildDate = "";
			this.ctrlDisplayAbout.VariableDevice = "";
			this.ctrlDisplayAbout.VariableHeadline = "";
			this.ctrlDisplayAbout.VariableVersion = "";
			// 
			// ctrlDisplayDeviceInfo
			// 
			this.ctrlDisplayDeviceInfo.AutoScroll = true;
			this.ctrlDisplayDeviceInfo.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayDeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayDeviceInfo.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayDeviceInfo.Name = "ctrlDisplayDeviceInfo";
			this.ctrlDisplayDeviceInfo.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayDeviceInfo.TabIndex = 2;
			// 
			// ctrlDisplayMeasurement
			// 
			this.ctrlDisplayMeasurement.AutoScroll = true;
			this.ctrlDisplayMeasurement.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayMeasurement.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayMeasurement.Name = "ctrlDisplayMeasurement";
			this.ctrlDisplayMeasurement.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayMeasurement.TabIndex = 3;
			this.ctrlDisplayMeasurement.Visible = false;
			// 
			// ctrlDisplayTemperature
			// 
			this.ctrlDisplayTemperature.AutoScroll = true;
			this.ctrlDisplayTemperature.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayTemperature.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayTemperature.Name = "ctrlDisplayTemperature";
			this.ctrlDisplayTemperature.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayTemperature.TabIndex = 4;
			this.ctrlDisplayTemperature.Visible = false;
			// 
			// ctrlDisplayEvaluation
			// 
			this.ctrlDisplayEvaluation.AutoScroll = true;
			this.ctrlDisplayEvaluation.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayEvaluation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayEvaluation.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayEvaluation.Name = "ctrlDisplayEvaluation";
			this.ctrlDisplayEvaluation.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayEvaluation.TabIndex = 5;
			this.ctrlDisplayEvaluation.Visible = false;
			// 
			// ctrlDisplayOutput1
			// 
			this.ctrlDisplayOutput1.AutoScroll = true;
			this.ctrlDisplayOutput1.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayOutput1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayOutput1.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayOutput1.Name = "ctrlDisplayOutput1";
			this.ctrlDisplayOutput1.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayOutput1.TabIndex = 6;
			this.ctrlDisplayOutput1.Visible = false;
			// 
			// ctrlDisplayOutput2
			// 
			this.ctrlDisplayOutput2.AutoScroll = true;
			this.ctrlDisplayOutput2.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayOutput2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayOutput2.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayOutput2.Name = "ctrlDisplayOutput2";
			this.ctrlDisplayOutput2.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayOutput2.TabIndex = 7;
			this.ctrlDisplayOutput2.Visible = false;
			// 
			// ctrlDisplayOutputAnalog
			// 
			this.ctrlDisplayOutputAnalog.AutoScroll = true;
			this.ctrlDisplayOutputAnalog.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayOutputAnalog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayOutputAnalog.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayOutputAnalog.Name = "ctrlDisplayOutputAnalog";
			this.ctrlDisplayOutputAnalog.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayOutputAnalog.TabIndex = 8;
			this.ctrlDisplayOutputAnalog.Visible = false;
			// 
			// ctrlDisplaySynchronisation
			// 
			this.ctrlDisplaySynchronisation.AutoScroll = true;
			this.ctrlDisplaySynchronisation.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplaySynchronisation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplaySynchronisation.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplaySynchronisation.Name = "ctrlDisplaySynchronisation";
			this.ctrlDisplaySynchronisation.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplaySynchronisation.TabIndex = 9;
			this.ctrlDisplaySynchronisation.Visible = false;
			// 
			// ctrlDisplayError
			// 
			this.ctrlDisplayError.AutoScroll = true;
			this.ctrlDisplayError.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayError.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayError.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayError.Name = "ctrlDisplayError";
			this.ctrlDisplayError.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayError.TabIndex = 10;
			this.ctrlDisplayError.Visible = false;
			// 
			// ctrlDisplayUserInterface
			// 
			this.ctrlDisplayUserInterface.AutoScroll = true;
			this.ctrlDisplayUserInterface.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayUserInterface.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayUserInterface.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayUserInterface.Name = "ctrlDisplayUserInterface";
			this.ctrlDisplayUserInterface.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayUserInterface.TabIndex = 11;
			this.ctrlDisplayUserInterface.Visible = false;
			// 
			// ctrlDisplayDistance
			// 
			this.ctrlDisplayDistance.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayDistance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayDistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrlDisplayDistance.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayDistance.Name = "ctrlDisplayDistance";
			this.ctrlDisplayDistance.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayDistance.TabIndex = 12;
			this.ctrlDisplayDistance.Visible = false;
			// 
			// ctrlDisplayProcessDataContent
			// 
			this.ctrlDisplayProcessDataContent.AutoScroll = true;
			this.ctrlDisplayProcessDataContent.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayProcessDataContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayProcessDataContent.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayProcessDataContent.Name = "ctrlDisplayProcessDataContent";
			this.ctrlDisplayProcessDataContent.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayProcessDataContent.TabIndex = 13;
			this.ctrlDisplayProcessDataContent.Visible = false;
			// 
			// ctrlDisplayDiagnosis
			// 
			this.ctrlDisplayDiagnosis.AutoScroll = true;
			this.ctrlDisplayDiagnosis.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayDiagnosis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayDiagnosis.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayDiagnosis.Name = "ctrlDisplayDiagnosis";
			this.ctrlDisplayDiagnosis.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayDiagnosis.TabIndex = 14;
			this.ctrlDisplayDiagnosis.Visible = false;
			// 
			// ctrlDisplayService
			// 
			this.ctrlDisplayService.AutoScroll = true;
			this.ctrlDisplayService.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayService.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayService.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayService.Name = "ctrlDisplayService";
			this.ctrlDisplayService.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayService.TabIndex = 15;
			this.ctrlDisplayService.Visible = false;
			// 
			// ctrlDisplayTrend
			// 
			this.ctrlDisplayTrend.ClipRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.ctrlDisplayTrend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlDisplayTrend.Location = new System.Drawing.Point(0, 0);
			this.ctrlDisplayTrend.Name = "ctrlDisplayTrend";
			this.ctrlDisplayTrend.Size = new System.Drawing.Size(664, 292);
			this.ctrlDisplayTrend.TabIndex = 16;
			this.ctrlDisplayTrend.Visible = false;
			// 
			// ctrlConfiguration
			// 
			this.Name = "ctrlConfiguration";
			this.Size = new System.Drawing.Size(832, 448);
			this.pnlMain.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Output menus follow the observed values. For example, with m_NumDigitalOutputs = 1 and
		/// m_AnalogOutputType = "", only Output1 is added. Output2 and the analog output menu are
		/// left out.
		/// </summary>
		private void FillSelectionTree()
		{
			if (m_TreeFilled)
				return;
			m_TreeFilled = true;

			AddTreeItem(VAR.MenuOverview.ToString(), (int) TreeItemType.tigGroup);

			// For this group entry and the later measurement group, the third argument is the name
			// of the menu item added directly after it.
			AddTreeItem(VAR.LabelParameter.ToString(), (int)TreeItemType.tigGroup, VAR.MenuMeasurement.ToString());
			AddTreeItem(VAR.MenuMeasurement.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuTemperature.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuEvaluation.ToString(), (int)TreeItemType.tigMenu);
			if (m_NumDigitalOutputs > 0)
			{
				AddTreeItem(VAR.MenuOutput1.ToString(), (int)TreeItemType.tigMenu);
				if (m_NumDigitalOutputs > 1)
					AddTreeItem(VAR.MenuOutput2.ToString(), (int)TreeItemType.tigMenu);
			}
			if (m_AnalogOutputType != "")
				AddTreeItem(VAR.MenuOutputAnalog.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuSynchronisation.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuError.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuProcessDataContent.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuUserInterface.ToString(), (int)TreeItemType.tigMenu);

			AddTreeItem(VAR.LabelMeasurement.ToString(), (int)TreeItemType.tigGroup, VAR.MenuDistance.ToString());
			AddTreeItem(VAR.MenuDistance.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuTrend.ToString(), (int)TreeItemType.tigMenu);
			AddTreeItem(VAR.MenuDiagnosis.ToString(), (int)TreeItemType.tigGroup);
			AddTreeItem(VAR.MenuService.ToString(), (int)TreeItemType.tigGroup);
			AddTreeItem(VAR.MenuAbout.ToString(), (int)TreeItemType.tigGroup);

			// Selects the overview page once the tree is complete.
			ShowDisplay(VAR.MenuOverview.ToString());
		}

		/// <summary>
		/// base.OnInitialized runs first, then the observers are created. Each observer gets a
		/// fresh id, reads one device variable and watches only its value attribute. It is
		/// registered under its id as a string and calls back into this control through
		/// IXPObserverCallback.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();

			// create observer
			m_NumDigitalOutputsId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
			ComponentManager.AddComponent(m_NumDigitalOutputsId.ToString(), new CWGenericSDKModule.CWSingleObserver(
				SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarDeviceNumOutputDigital.ToString(), this, m_NumDigitalOutputsId,
				new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
			m_AnalogOutputTypeId = LanmeVik.GenericControl.SDKComponentObserverDesc.GetNextId();
            ComponentManager.AddComponent(m_AnalogOutputTypeId.ToString(), new CWGenericSDKModule.CWSingleObserver(
				SDKTYPELIBLib.enumSDKAccessType.SDKAT_READ, VAR.VarDeviceAnalogOutputType.ToString(), this,	m_AnalogOutputTypeId,
                new SDKTYPELIBLib.enumSDKStdAttributeObserver[] { SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE }));
		}

		// eigentliche Arbeit (mit ggf. Aufruf aus fremdem Thread)
		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);
		/// <summary>
		/// Runs on the UI thread. A notification other than a value change stores nothing, but the
		/// fill check at the end still runs.
		/// </summary>
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (enObserver == SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALUE)
			{
				// Any value after the first for the same variable is ignored, so a later change of
				// output count does not reshape an already built tree.
				if (iVariable == m_NumDigitalOutputsId)
				{
					if (!m_NumDigitalOutputsSet)
					{
						m_NumDigitalOutputs = CToolFunctions.ToInt(newValue);
						m_NumDigitalOutputsSet = true;
					}
				}
				else if (iVariable == m_AnalogOutputTypeId)
				{
					if (!m_AnalogOutputTypeSet)
					{
						m_AnalogOutputType = newValue.ToString();
						m_AnalogOutputTypeSet = true;
					}
				}
			}
			// Requires both values. The tree is not built while either observer is still silent,
			// and later calls return early inside FillSelectionTree.
			if (m_AnalogOutputTypeSet && m_NumDigitalOutputsSet)
				FillSelectionTree();
		}

		// ggf. a fremdem Thread aufrufen (cross thread)
		void CWGenericSDKModule.IXPObserverCallback.OnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// A notification that arrives after disposal is dropped, because the control can no
			// longer be invoked.
			if (!IsDisposed)
			{
				// BeginInvoke posts DoOnUpdate to the UI thread without waiting. The observer
				// thread is not blocked, and the fields and the tree are touched only on the UI
				// thread.
				if (InvokeRequired)
				{
					DoOnUpdateDelegate d = new DoOnUpdateDelegate(DoOnUpdate);
					BeginInvoke(d, new object[] { iVariable, enObserver, newValue });
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}
	}
}
