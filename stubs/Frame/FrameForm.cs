// Stand-in for the FDT frame application: its main window, which hosts the DTM, offers the DTM's
// functions and the device commands in menus, opens the DTM's screens and takes the DTM's events.
namespace Stubs.Frame
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Windows.Forms;
	using System.Xml;
	using CWBaseDefinitions;
	using CWGenericBase;
	using Jigfdt.Fdt100;
	using Stubs.Device;

	/// <summary>
	/// Main window of the frame: holds one DTM with the simulated sensor behind an IO-Link master,
	/// shows its device type, connection state and a log, and implements the frame's side of the
	/// DTM's events.
	/// </summary>
	public class FrameForm : Form, IDtmEvents
	{
		#region constants and fields

		/// <summary>ProgId of the DTM class the frame loads.</summary>
		public const string CDtmProgId = "BririNor.DtmMain";

		/// <summary>Function whose documentation Device/Documentation shows (the parameter menu).</summary>
		private const int CDocumentationFunctionId = 100;

		private const string CTitle = "FDT frame (stand-in)";
		private const string CProjectFilter = "DTM project (*.xml)|*.xml|All files (*.*)|*.*";

		/// <summary>Open screens by invoke id.</summary>
		private readonly Dictionary<string, Form> m_Screens = new Dictionary<string, Form>();
		/// <summary>Names of invoked functions by invoke id, until they report finished.</summary>
		private readonly Dictionary<string, string> m_Invocations = new Dictionary<string, string>();
		private readonly ToolStripMenuItem m_FunctionsMenu = new ToolStripMenuItem("F&unctions");
		private readonly Label m_DeviceLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
		private readonly Label m_StateLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
		private readonly ListBox m_Log = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
		private readonly ToolStripStatusLabel m_LastLog = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
		private readonly Timer m_StateTimer = new Timer { Interval = 300 };
		/// <summary>The communication channel to the simulated sensor, handed to every DTM instance.</summary>
		private readonly IOLinkMaster m_Channel = new IOLinkMaster(new SimulatedSensor());
		private CWBaseDTM m_Dtm;

		#endregion

		#region construction and start

		/// <summary>Builds the window and its menus; <see cref="Start"/> loads the DTM.</summary>
		public FrameForm()
		{
			Text = CTitle;
			ClientSize = new Size(640, 400);

			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Save project...", null, (s, e) => SaveProject());
			file.DropDownItems.Add("&Load project...", null, (s, e) => LoadProject());
			file.DropDownItems.Add(new ToolStripSeparator());
			file.DropDownItems.Add("E&xit", null, (s, e) => Close());
			ToolStripMenuItem device = new ToolStripMenuItem("&Device");
			device.DropDownItems.Add("&Connect", null, (s, e) => Run("Connect", () => m_Dtm.Connect()));
			device.DropDownItems.Add("&Disconnect", null, (s, e) => Run("Disconnect", () => { m_Dtm.Disconnect(); return true; }));
			device.DropDownItems.Add("&Upload", null, (s, e) => Run("Upload", () => m_Dtm.Upload()));
			device.DropDownItems.Add("Do&wnload", null, (s, e) => Run("Download", () => m_Dtm.Download()));
			device.DropDownItems.Add(new ToolStripSeparator());
			device.DropDownItems.Add("Set &tag...", null, (s, e) => SetTag());
			device.DropDownItems.Add("D&ocumentation", null, (s, e) => ShowDocumentation());
			MenuStrip menu = new MenuStrip();
			menu.Items.AddRange(new ToolStripItem[] { file, device, m_FunctionsMenu });
			MainMenuStrip = menu;

			StatusStrip status = new StatusStrip();
			status.Items.Add(m_LastLog);
			// Docking runs from the last added control to the first: menu, status, labels, then the log fills the rest.
			Controls.Add(m_Log);
			Controls.Add(m_StateLabel);
			Controls.Add(m_DeviceLabel);
			Controls.Add(status);
			Controls.Add(menu);

			m_StateTimer.Tick += (s, e) => ShowState();
		}

		/// <summary>
		/// Loads the DTM, gives it this frame and the communication channel, lets the user pick the
		/// device type from the catalog (or takes <paramref name="deviceType"/>) and creates it.
		/// </summary>
		/// <returns>false when the DTM could not be started or the user cancelled.</returns>
		public bool Start(string deviceType)
		{
			try
			{
				m_Dtm = CreateDtm();

				XmlDocument catalog = new XmlDocument();
				catalog.LoadXml(m_Dtm.GetInformation());
				XmlElement info = catalog.DocumentElement;
				string dtmName = $"{info.GetAttribute("name")} {info.GetAttribute("version")} ({info.GetAttribute("vendor")})";
				List<string[]> types = info.SelectNodes("DeviceType").Cast<XmlElement>()
					.Select(e => new[] { e.GetAttribute("name"), e.GetAttribute("description") }).ToList();
				if (types.Count == 0)
					throw new InvalidOperationException("The DTM's catalog lists no device type.");
				if (deviceType == null)
				{
					deviceType = ChooseDeviceType(dtmName, types);
					if (deviceType == null)
						return false;
				}
				else if (!types.Any(t => t[0] == deviceType))
					throw new InvalidOperationException($"Device type \"{deviceType}\" is not in the DTM's catalog ({string.Join(", ", types.Select(t => t[0]))}).");

				if (!m_Dtm.InitNew(deviceType))
					throw new InvalidOperationException($"InitNew(\"{deviceType}\") failed.");
				Text = CTitle + " - " + dtmName;
				OnDatasetCreated();
				return true;
			}
			catch (Exception ex)
			{
				Fail("The DTM could not be started", ex);
				return false;
			}
		}

		/// <summary>Creates a DTM instance by its ProgId and gives it this frame and the communication channel.</summary>
		private CWBaseDTM CreateDtm()
		{
			CWBaseDTM dtm = CreateInstance(CDtmProgId) as CWBaseDTM
				?? throw new InvalidOperationException("The class with ProgId " + CDtmProgId + " is not a DTM (no CWBaseDTM).");
			dtm.SetFrame(this);
			dtm.SetCommunication(m_Channel);
			return dtm;
		}

		/// <summary>Shows the new device type and rebuilds the Functions menu.</summary>
		private void OnDatasetCreated()
		{
			m_DeviceLabel.Text = "Device type: " + m_Dtm.DtmDeviceName;
			BuildFunctionMenu();
			ShowState();
			Log("Device type " + m_Dtm.DtmDeviceName + " created");
		}

		/// <summary>Starts polling the connection state.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_StateTimer.Start();
		}

		/// <summary>Closes the screens and releases the DTM.</summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			m_StateTimer.Dispose();
			CloseScreens();
			if (m_Dtm != null)
				Run("DTM released", () => { m_Dtm.ReleaseDtm(); return true; });
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Creates the class that carries <paramref name="progId"/> in its [ProgId] attribute, as COM
		/// would create a registered class: Dtm.dll is loaded from the program's folder, and the
		/// assemblies loaded from that folder are searched.
		/// </summary>
		public static object CreateInstance(string progId)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string dtmFile = Path.Combine(folder, "Dtm.dll");
			if (!File.Exists(dtmFile))
				throw new FileNotFoundException("Dtm.dll is not in " + folder, dtmFile);
			Assembly.LoadFrom(dtmFile);

			List<string> searched = new List<string>();
			string loadError = "";
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic || !string.Equals(Path.GetDirectoryName(a.Location), Path.GetDirectoryName(dtmFile), StringComparison.OrdinalIgnoreCase))
					continue;
				searched.Add(Path.GetFileName(a.Location));
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types;
					loadError += $" {a.GetName().Name}: {ex.LoaderExceptions.FirstOrDefault()?.Message}";
				}
				foreach (Type t in types)
				{
					if (t != null && Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute), false) is ProgIdAttribute attr
						&& string.Equals(attr.Value, progId, StringComparison.OrdinalIgnoreCase))
						return Activator.CreateInstance(t);
				}
			}
			throw new InvalidOperationException($"No class with [ProgId(\"{progId}\")] was found in {string.Join(", ", searched)} ({folder})."
				+ (loadError == "" ? "" : " Types that could not be loaded:" + loadError));
		}

		#endregion

		#region functions and screens

		/// <summary>Fills the Functions menu from the DTM's function list; groups become submenus.</summary>
		private void BuildFunctionMenu()
		{
			m_FunctionsMenu.DropDownItems.Clear();
			string xml = m_Dtm.GetFunctions("");
			XmlDocument doc = new XmlDocument();
			if (string.IsNullOrEmpty(xml))
				Log("GetFunctions returned no function list");
			else
			{
				doc.LoadXml(xml);
				AddFunctions(m_FunctionsMenu, doc.DocumentElement);
			}
		}

		/// <summary>Adds a menu item per Function element and a submenu per Group element.</summary>
		private void AddFunctions(ToolStripMenuItem parent, XmlElement list)
		{
			foreach (XmlElement e in list.ChildNodes.OfType<XmlElement>())
			{
				string application = e.GetAttribute("application");
				if (e.Name == "Group")
				{
					ToolStripMenuItem group = new ToolStripMenuItem(ApplicationText(application));
					AddFunctions(group, e);
					parent.DropDownItems.Add(group);
				}
				else if (e.Name == "Function")
				{
					int id = int.Parse(e.GetAttribute("id"));
					string name = e.GetAttribute("name");
					if (name == "")
						name = ApplicationText(application) + (application == nameof(APPLIDS.APPLICATION_NONE) ? " " + id : "");
					string progId = e.GetAttribute("progId");
					string feature = e.GetAttribute("feature");
					ToolStripMenuItem item = new ToolStripMenuItem(name)
					{
						Enabled = feature != nameof(FEATURE.FEATURE_DISABLED),
						ToolTipText = $"Function {id}, {feature}" + (progId == "" ? "" : ", " + progId),
					};
					if (progId == "")
						item.Click += (s, a) => InvokeFunction(id, name);
					else
						item.Click += (s, a) => OpenScreen(id, name, progId);
					parent.DropDownItems.Add(item);
				}
			}
		}

		/// <summary>Menu text of a function without name (or of a group), from its application.</summary>
		private static string ApplicationText(string application) => application switch
		{
			nameof(APPLIDS.APPLICATION_LINK) => "Parameter",
			nameof(APPLIDS.APPLICATION_PROCESSVALUE) => "Process value",
			nameof(APPLIDS.APPLICATION_DIAGNOSIS) => "Diagnosis",
			_ => "Function",
		};

		/// <summary>
		/// Opens the screen named by <paramref name="progId"/> in its own window and initialises it
		/// through IDtmActiveXControl once it is shown; closing the window releases it.
		/// </summary>
		private void OpenScreen(int id, string name, string progId)
		{
			Form window = null;
			try
			{
				Control control = CreateInstance(progId) as Control;
				if (!(control is IDtmActiveXControl activeX))
					throw new InvalidOperationException($"The class with ProgId {progId} is no control with IDtmActiveXControl.");
				string invokeId = Guid.NewGuid().ToString();
				window = new Form { Text = name + " - " + m_Dtm.DtmDeviceName, ClientSize = control.Size };
				control.Dock = DockStyle.Fill;
				window.Controls.Add(control);
				window.FormClosed += (s, e) =>
				{
					m_Screens.Remove(invokeId);
					Run(name + " closed", () => activeX.PrepareToRelease());
				};
				m_Screens[invokeId] = window;
				window.Show(this);
				if (activeX.Init(invokeId, id.ToString(), m_Dtm))
					Log($"{name} opened ({progId}, invoke id {invokeId})");
				else
				{
					Log($"{name}: Init failed, window closed");
					window.Close();
				}
			}
			catch (Exception ex)
			{
				window?.Close();
				Fail(name + " could not be opened", ex);
			}
		}

		/// <summary>Invokes a function without screen through the DTM.</summary>
		private void InvokeFunction(int id, string name)
		{
			string invokeId = Guid.NewGuid().ToString();
			m_Invocations[invokeId] = name;
			Run($"{name} (function {id}) invoked", () => m_Dtm.InvokeFunctionRequest(invokeId, id, ""));
		}

		/// <summary>Closes all open screens.</summary>
		private void CloseScreens()
		{
			foreach (Form window in m_Screens.Values.ToList())
				window.Close();
		}

		#endregion

		#region device and project commands

		/// <summary>Asks for a tag (the DTM's current one proposed) and hands it to the DTM as FDT parameter document.</summary>
		private void SetTag()
		{
			XmlDocument parameters = new XmlDocument();
			string parametersXml = m_Dtm.GetParameters();
			if (parametersXml != "")
				parameters.LoadXml(parametersXml);
			string tag = AskText("Set tag", "Tag of the device:", parameters.DocumentElement?.GetAttribute("tag") ?? "");
			if (tag == null)
				return;
			string xml = "<FDT xmlns=\"x-schema:FDTParameterSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">"
				+ "<DtmDevice fdt:tag=\"" + SecurityElement.Escape(tag) + "\"/></FDT>";
			Run($"Set tag \"{tag}\"", () => m_Dtm.SetParameters("", xml));
		}

		/// <summary>Shows the DTM's documentation of the parameter function in a text window.</summary>
		private void ShowDocumentation()
		{
			string xml = "";
			Run($"Documentation of function {CDocumentationFunctionId}", () => (xml = m_Dtm.GetDocumentation(CDocumentationFunctionId)) != "");
			if (xml == "")
				return;
			Form window = new Form { Text = "Documentation - " + m_Dtm.DtmDeviceName, ClientSize = new Size(700, 500) };
			TextBox text = new TextBox
			{
				Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9f), Text = xml.Replace("><", ">\r\n<"),
			};
			window.Controls.Add(text);
			window.Shown += (s, e) => text.Select(0, 0);
			window.Show(this);
		}

		/// <summary>Writes the DTM's persistent data to an XML file.</summary>
		private void SaveProject()
		{
			using SaveFileDialog dlg = new SaveFileDialog { Filter = CProjectFilter, FileName = "project.xml" };
			if (dlg.ShowDialog(this) == DialogResult.OK)
				Run("Project saved to " + dlg.FileName, () => { File.WriteAllText(dlg.FileName, m_Dtm.SaveData()); return true; });
		}

		/// <summary>
		/// Loads a project from an XML file into a new DTM instance, which then replaces the current
		/// one (its screens closed, disconnected and released); when loading fails the current DTM stays.
		/// </summary>
		private void LoadProject()
		{
			using OpenFileDialog dlg = new OpenFileDialog { Filter = CProjectFilter };
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			string what = "Project could not be loaded from " + dlg.FileName;
			CWBaseDTM loaded = null;
			bool accepted = false;
			try
			{
				string data = File.ReadAllText(dlg.FileName);
				loaded = CreateDtm();
				accepted = loaded.LoadData(data);
				if (!accepted)
				{
					Log(what + ": the DTM did not accept its data");
					MessageBox.Show(what + ":\nthe DTM did not accept its data. The current DTM stays.", CTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				Fail(what + "; the current DTM stays", ex);
			}
			if (!accepted)
			{
				loaded?.ReleaseDtm();
				return;
			}
			CloseScreens();
			CWBaseDTM old = m_Dtm;
			m_Dtm = loaded;
			Run("Previous DTM released", () => { old.Disconnect(); old.ReleaseDtm(); return true; });
			Log("Project loaded from " + dlg.FileName);
			OnDatasetCreated();
		}

		#endregion

		#region IDtmEvents

		/// <summary>Shows the DTM's error message and logs it.</summary>
		public void OnErrorMessage(string text)
		{
			OnUiThread(() =>
			{
				Log("DTM error: " + text);
				MessageBox.Show(text, "DTM error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			});
		}

		/// <summary>Logs the end of a function invoked through InvokeFunctionRequest.</summary>
		public void OnInvokedFunctionFinished(string invokeId, bool success)
		{
			OnUiThread(() =>
			{
				if (m_Invocations.TryGetValue(invokeId, out string name))
					m_Invocations.Remove(invokeId);
				Log($"{name ?? "Function " + invokeId} finished: {(success ? "success" : "failed")}");
			});
		}

		/// <summary>Asks the user on the DTM's behalf (Yes/No or OK) on the UI thread.</summary>
		public MSGBOXBTN OnUserDialog(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton)
		{
			if (IsHandleCreated && InvokeRequired)
				return (MSGBOXBTN)Invoke(new Func<MSGBOXBTN>(() => OnUserDialog(text, type, buttons, defaultButton)));
			bool yesNo = buttons == MSGBOXBTNGROUP.MSGBOXBTNGROUP_YESNO;
			DialogResult res = MessageBox.Show(text, m_Dtm?.DtmDeviceName ?? CTitle, yesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
				type == MSGBOXTYPE.MSGBOXTYPE_QUESTION ? MessageBoxIcon.Question : MessageBoxIcon.Information,
				yesNo && defaultButton == MSGBOXBTN.MSGBOXBTN_NO ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
			Log($"Dialog \"{text}\": {res}");
			return res == DialogResult.Yes ? MSGBOXBTN.MSGBOXBTN_YES : res == DialogResult.No ? MSGBOXBTN.MSGBOXBTN_NO : MSGBOXBTN.MSGBOXBTN_OK;
		}

		/// <summary>Closes the window of the screen with this invoke id, after the DTM's call returned.</summary>
		public void OnCloseFunction(string invokeId)
		{
			OnUiThread(() =>
			{
				if (m_Screens.TryGetValue(invokeId, out Form window))
					window.Close();
				else
					Log("OnCloseFunction: no open screen with invoke id " + invokeId);
			});
		}

		#endregion

		#region helpers

		/// <summary>Runs an action on the UI thread, queued behind the current call; at once before the window exists.</summary>
		private void OnUiThread(Action action)
		{
			if (IsHandleCreated && !IsDisposed)
				BeginInvoke(action);
			else
				action();
		}

		/// <summary>Runs a DTM call and logs its result, or shows its exception.</summary>
		private void Run(string what, Func<bool> call)
		{
			try
			{
				Log(what + (call() ? "" : ": failed"));
			}
			catch (Exception ex)
			{
				Fail(what + " failed", ex);
			}
		}

		/// <summary>Logs an exception's message and shows it.</summary>
		private void Fail(string what, Exception ex)
		{
			if (ex is TargetInvocationException && ex.InnerException != null)
				ex = ex.InnerException;
			Log($"{what}: {ex.Message}");
			Console.Error.WriteLine(ex);
			MessageBox.Show($"{what}:\n{ex.Message}", CTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>Appends a line to the log and the status line (UI thread only) and to stdout.</summary>
		private void Log(string text)
		{
			string line = DateTime.Now.ToString("HH:mm:ss ") + text;
			Console.WriteLine(line);
			m_Log.Items.Add(line);
			m_Log.TopIndex = m_Log.Items.Count - 1;
			m_LastLog.Text = text;
		}

		/// <summary>Shows the DTM's connection state.</summary>
		private void ShowState()
		{
			if (m_Dtm == null)
				return;
			FDT_STATE state = m_Dtm.State;
			string text = state == FDT_STATE.DS_CONNECTED ? "online" : state == FDT_STATE.DS_CONNECTABLE ? "offline" : "busy";
			m_StateLabel.Text = $"Connection: {text} ({state})";
			m_StateLabel.ForeColor = state == FDT_STATE.DS_CONNECTED ? Color.DarkGreen : SystemColors.ControlText;
		}

		/// <summary>Lets the user pick a device type of the catalog (the first is selected); null when cancelled.</summary>
		private static string ChooseDeviceType(string dtmName, List<string[]> types)
		{
			using Form dlg = NewDialog("Device type", 440, 240);
			ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			foreach (string[] t in types)
				list.Items.Add(t[1] == "" ? t[0] : t[0] + "  -  " + t[1]);
			list.SelectedIndex = 0;
			list.DoubleClick += (s, e) => dlg.DialogResult = DialogResult.OK;
			dlg.Controls.Add(new Label { Dock = DockStyle.Top, Height = 24, Text = "Catalog of " + dtmName + ":", TextAlign = ContentAlignment.MiddleLeft });
			dlg.Controls.Add(list);
			list.BringToFront();
			dlg.ActiveControl = list;
			return dlg.ShowDialog() == DialogResult.OK && list.SelectedIndex >= 0 ? types[list.SelectedIndex][0] : null;
		}

		/// <summary>Asks for a text; null when cancelled.</summary>
		private static string AskText(string title, string prompt, string value)
		{
			using Form dlg = NewDialog(title, 360, 84);
			TextBox box = new TextBox { Dock = DockStyle.Top, Text = value };
			dlg.Controls.Add(box);
			dlg.Controls.Add(new Label { Dock = DockStyle.Top, Height = 22, Text = prompt, TextAlign = ContentAlignment.MiddleLeft });
			dlg.ActiveControl = box;
			return dlg.ShowDialog() == DialogResult.OK ? box.Text : null;
		}

		/// <summary>An empty dialog with OK and Cancel at the bottom.</summary>
		private static Form NewDialog(string title, int width, int height)
		{
			Form dlg = new Form { Text = title, ClientSize = new Size(width, height), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, Padding = new Padding(6) };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			dlg.Controls.Add(buttons);
			dlg.AcceptButton = ok;
			dlg.CancelButton = cancel;
			return dlg;
		}

		#endregion
	}
}
