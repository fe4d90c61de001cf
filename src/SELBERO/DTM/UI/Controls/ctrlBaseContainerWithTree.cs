using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CWGenericSDKModule;
using LanmeVik.Classes;
using LanmeVik.GenericControl;
using SELBERO.DTM.GMIOL;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Screen with a tree of pages: the header on top, the tree on the left, the page area
	/// (pnlMain) beside it and the buttons Default, Apply, Discard and Close below. Choosing a
	/// tree item shows its page. Apply validates and writes the pending edits of the pages,
	/// Discard drops them; both are enabled only while there are pending edits.
	/// </summary>
	[ComVisible(false)]
	public class ctrlBaseContainerWithTree : LanmeVik.Container.CWFDTGuiControlContainer
	{
		#region types
		/// <summary>
		/// Kind of a tree item: a group at the top level, or a menu item below the last group
		/// added before it.
		/// </summary>
		public enum TreeItemType
		{
			tigGroup,
			tigMenu
		}
		#endregion

		#region members
		/// <summary>
		/// Holds the pages; the derived screen adds them.
		/// </summary>
		protected System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.TreeView tvSelection;
		private ctrlHeaderControl ctrlHeaderControl;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.FlowLayoutPanel flpButtons;
		private BaseButton btDefault;
		private BaseButton btApply;
		private BaseButton btDiscard;
		private BaseButton btClose;

		private TreeNode m_LastGroup = null;
		/// <summary>
		/// Tree nodes by the id of the observer of their label text.
		/// </summary>
		private Hashtable m_TreeLabels = new Hashtable();
		/// <summary>
		/// Controls with a pending edit, as reported by OnDisplayChanged.
		/// </summary>
		private ArrayList m_ChangedControls = new ArrayList();
		private bool m_SelectingNode = false;
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		#endregion

		#region constructor
		public ctrlBaseContainerWithTree() : base(false)
		{
			InitializeComponent();
			m_ObserverCallbackHelper = new ObserverCallbackHelper(null, new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && m_ObserverCallbackHelper != null)
			{
				m_ObserverCallbackHelper.Dispose();
				m_ObserverCallbackHelper = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// The header docks on top and the buttons at the bottom across the whole width; the tree
		/// takes the left side between them and the page area the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new System.Windows.Forms.Panel();
			this.tvSelection = new System.Windows.Forms.TreeView();
			this.ctrlHeaderControl = new SELBERO.DTM.UI.Controls.ctrlHeaderControl();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btDefault = new LanmeVik.GenericControl.BaseButton();
			this.btApply = new LanmeVik.GenericControl.BaseButton();
			this.btDiscard = new LanmeVik.GenericControl.BaseButton();
			this.btClose = new LanmeVik.GenericControl.BaseButton();
			this.pnlButtons.SuspendLayout();
			this.flpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(168, 100);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(664, 292);
			this.pnlMain.TabIndex = 1;
			// 
			// tvSelection
			// 
			this.tvSelection.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvSelection.HideSelection = false;
			this.tvSelection.Location = new System.Drawing.Point(0, 100);
			this.tvSelection.Name = "tvSelection";
			this.tvSelection.Size = new System.Drawing.Size(168, 292);
			this.tvSelection.TabIndex = 0;
			this.tvSelection.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSelection_AfterSelect);
			// 
			// ctrlHeaderControl
			// 
			this.ctrlHeaderControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctrlHeaderControl.Location = new System.Drawing.Point(0, 0);
			this.ctrlHeaderControl.Name = "ctrlHeaderControl";
			this.ctrlHeaderControl.Size = new System.Drawing.Size(832, 100);
			this.ctrlHeaderControl.TabIndex = 3;
			this.ctrlHeaderControl.TabStop = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.flpButtons);
			this.pnlButtons.Controls.Add(this.btDefault);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 392);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(8, 6, 5, 6);
			this.pnlButtons.Size = new System.Drawing.Size(832, 36);
			this.pnlButtons.TabIndex = 2;
			// 
			// btDefault
			// 
			this.btDefault.Dock = System.Windows.Forms.DockStyle.Left;
			this.btDefault.Location = new System.Drawing.Point(8, 6);
			this.btDefault.Name = "btDefault";
			this.btDefault.Size = new System.Drawing.Size(90, 24);
			this.btDefault.TabIndex = 0;
			// 
			// flpButtons
			// 
			this.flpButtons.AutoSize = true;
			this.flpButtons.Controls.Add(this.btClose);
			this.flpButtons.Controls.Add(this.btDiscard);
			this.flpButtons.Controls.Add(this.btApply);
			this.flpButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flpButtons.Location = new System.Drawing.Point(539, 6);
			this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
			this.flpButtons.Name = "flpButtons";
			this.flpButtons.Size = new System.Drawing.Size(288, 24);
			this.flpButtons.TabIndex = 1;
			this.flpButtons.WrapContents = false;
			// 
			// btClose
			// 
			this.btClose.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(90, 24);
			this.btClose.TabIndex = 2;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btDiscard
			// 
			this.btDiscard.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btDiscard.Name = "btDiscard";
			this.btDiscard.Size = new System.Drawing.Size(90, 24);
			this.btDiscard.TabIndex = 1;
			this.btDiscard.Click += new System.EventHandler(this.btDiscard_Click);
			// 
			// btApply
			// 
			this.btApply.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.btApply.Name = "btApply";
			this.btApply.Size = new System.Drawing.Size(90, 24);
			this.btApply.TabIndex = 0;
			this.btApply.Click += new System.EventHandler(this.btApply_Click);
			// 
			// ctrlBaseContainerWithTree
			// 
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.tvSelection);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.ctrlHeaderControl);
			this.Name = "ctrlBaseContainerWithTree";
			this.Size = new System.Drawing.Size(832, 448);
			this.flpButtons.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Names the variables whose value (device name, picture file) and label (description)
		/// the header shows.
		/// </summary>
		protected void SetHeaderVariables(string varDeviceName, string varDeviceDescription, string varDeviceLogo)
		{
			ctrlHeaderControl.VariableDeviceName = varDeviceName;
			ctrlHeaderControl.VariableDeviceDescription = varDeviceDescription;
			ctrlHeaderControl.VariableDeviceLogo = varDeviceLogo;
		}

		/// <summary>
		/// Names the variables of the four buttons: their labels are the button texts, and a
		/// click writes 1 to the variable, so the business object handles Default itself.
		/// </summary>
		protected void SetButttonVariables(string varClose, string varApply, string varDiscard, string varDefault)
		{
			btClose.VariableName = varClose;
			btApply.VariableName = varApply;
			btDiscard.VariableName = varDiscard;
			btDefault.VariableName = varDefault;
		}

		/// <summary>
		/// Adds a tree item that shows the page named like the item.
		/// </summary>
		protected void AddTreeItem(string menuName, int itemType)
		{
			AddTreeItem(menuName, itemType, menuName);
		}

		/// <summary>
		/// Adds a tree item whose text is the label of groupName and which shows the page
		/// pageName. A group goes to the top level; a menu item goes below the last group added.
		/// </summary>
		protected void AddTreeItem(string groupName, int itemType, string pageName)
		{
			TreeNode node = new TreeNode(groupName);
			node.Tag = pageName;
			if (itemType == (int)TreeItemType.tigMenu && m_LastGroup != null)
			{
				m_LastGroup.Nodes.Add(node);
				m_LastGroup.Expand();
			}
			else
			{
				tvSelection.Nodes.Add(node);
				m_LastGroup = node;
			}

			if (ComponentManager != null)
			{
				int id = SDKComponentObserverDesc.GetNextId();
				m_TreeLabels[id] = node;
				ComponentManager.AddComponent(id.ToString(), new CWLabelModuleObserver(AccessType, "GLOBAL", groupName, m_ObserverCallbackHelper, id, enumLabelModuleObserverType.eLabelObserverName));
			}
		}

		/// <summary>
		/// Handler of the pages' OnChanged events: keeps track of the controls with a pending
		/// edit and enables Apply and Discard while there are any.
		/// </summary>
		protected void OnDisplayChanged(object sender, bool changed)
		{
			if (changed)
			{
				if (!m_ChangedControls.Contains(sender))
					m_ChangedControls.Add(sender);
			}
			else
			{
				m_ChangedControls.Remove(sender);
			}
			UpdateButtons();
		}
		#endregion

		#region overrides
		/// <summary>
		/// The buttons take their handling from their variables and the lock state; Apply and
		/// Discard are then disabled again while nothing is pending.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			UpdateButtons();
		}

		/// <summary>
		/// Unlocking enables every button; Apply and Discard follow the pending edits again.
		/// </summary>
		protected override void OnUnlock()
		{
			base.OnUnlock();
			UpdateButtons();
		}

		/// <summary>
		/// Selects the tree item of the page shown, when the page was not chosen in the tree.
		/// </summary>
		protected override void OnShowDisplay(string displayname)
		{
			base.OnShowDisplay(displayname);
			if (m_SelectingNode)
				return;
			if (tvSelection.SelectedNode != null && (string)tvSelection.SelectedNode.Tag == displayname)
				return;
			TreeNode node = FindNode(tvSelection.Nodes, displayname);
			if (node != null)
			{
				m_SelectingNode = true;
				tvSelection.SelectedNode = node;
				m_SelectingNode = false;
			}
		}
		#endregion

		#region private methods
		private void UpdateButtons()
		{
			bool changed = m_ChangedControls.Count > 0;
			btApply.Enabled = changed;
			btDiscard.Enabled = changed;
		}

		private TreeNode FindNode(TreeNodeCollection nodes, string pagename)
		{
			foreach (TreeNode node in nodes)
			{
				if ((string)node.Tag == pagename)
					return node;
				TreeNode child = FindNode(node.Nodes, pagename);
				if (child != null)
					return child;
			}
			return null;
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate), iVariable, enObserver, newValue);
				return;
			}
			TreeNode node = m_TreeLabels[iVariable] as TreeNode;
			if (node != null && newValue != null)
				node.Text = newValue.ToString();
		}
		#endregion

		#region event handlers
		private void tvSelection_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (m_SelectingNode || e.Node == null)
				return;
			m_SelectingNode = true;
			ShowDisplay((string)e.Node.Tag);
			m_SelectingNode = false;
		}

		/// <summary>
		/// Checks every entered value with the business object's validation and, when all pass,
		/// writes the pending edits into the DTM's data.
		/// </summary>
		private void btApply_Click(object sender, EventArgs e)
		{
			if (ValidateValues(VAR.VarLastValidationFail.ToString()))
				WriteValues();
			UpdateButtons();
		}

		private void btDiscard_Click(object sender, EventArgs e)
		{
			DiscardUnsavedChanges();
			UpdateButtons();
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			CloseUI();
		}
		#endregion
	}
}
