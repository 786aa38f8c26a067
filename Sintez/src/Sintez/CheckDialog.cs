/*
 * Runs a three-step wizard for checking accelerograms against design documents. On panel0 the user
 * works through up to three directions in turn, choosing one spectrum node and the accelerogram
 * records that go with it. On panel1 the user picks criteria, grouped either by document or by
 * criterion, and panel2 shows the results in one property grid per document. The caller's three
 * trees supply the candidates: the dialog copies nodes into its own trees and, on leaving panel0,
 * collects their tags into a CriteriaCheckData that is handed to Verification. Checked criteria
 * are kept in the bit field _flags, which both criterion views share, and Verification.Check
 * receives it when panel1 is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Sintez.Properties;

namespace Sintez
{
	using Controls;

	internal partial class CheckDialog : SintezForm
	{
		/// <summary>
		/// Number of criterion bits each document takes in _flags, used as offsets: RB bits start
		/// at 0, MR at 4, ASCE at 11 and SEI at 16. SEI needs no count because it is last; its
		/// seven criteria reach bit 22, well inside a long.
		/// </summary>
		const int _nCritRb = 4;
		const int _nCritMr = 7;
		const int _nCritAsce = 5;

		/// <summary>
		/// One bit per (document, criterion) pair, written only by SetFlags and read by
		/// SetCheckForNode. This lets a criterion tree rebuilt in either view restore the same
		/// checks.
		/// </summary>
		long _flags;
		/// <summary>
		/// Scratch value reset to 1 before each shift in SetFlags and SetCheckForNode; it carries
		/// nothing between calls.
		/// </summary>
		long _mask;
		/// <summary>
		/// Per-document OR of the Attr values of checked criteria, rebuilt in panel1_ClickOK and
		/// wrapped in critBrowsableAttribute to choose which result properties each grid shows.
		/// </summary>
		uint RB = 0;
		uint MR = 0;
		uint ASCE = 0;
		uint SEI = 0;

		/// <summary>
		/// The caller's trees. Spectra in _treeSpecIn are offered only if _treeAccel has a node of
		/// the same name, and _treeSpecOut is searched for output spectra matching the checked
		/// records.
		/// </summary>
		readonly TreeView _treeSpecIn;
		readonly TreeView _treeAccel;
		readonly TreeView _treeSpecOut;
			
		/// <summary>
		/// The node whose check last changed in each direction's spectrum tree, whether it ended up
		/// checked or not. panel0_ClickOK reads its Tag as the SpectrumSet for that direction.
		/// </summary>
		TreeNode _nodeSetX = null;
		TreeNode _nodeSetY = null;
		TreeNode _nodeSetZ = null;

		/// <summary>
		/// Created on first use by the Verification property.
		/// </summary>
		Verification _verification;

		/// <summary>
		/// panel0, panel1 and panel2 in that order, so a list index doubles as the wizard step
		/// number in VisiblePanel.
		/// </summary>
		readonly List<Panel> _panelsList = new List<Panel>();
		List<string> _signalNamesX = new List<string>();
		List<string> _signalNamesY = new List<string>();
		List<string> _signalNamesZ = new List<string>();
		/// <summary>
		/// Name pairs such as "a - c" built in panel1_ClickOK for the correlation results, one
		/// entry per record pair across two directions.
		/// </summary>
		readonly List<string> _signalNamesXY = new List<string>();
		readonly List<string> _signalNamesYZ = new List<string>();
		readonly List<string> _signalNamesZX = new List<string>();
		readonly CriteriaCheckData _verData = new CriteriaCheckData();
		readonly PropertyGrid _propGridRB = new PropertyGrid();
		readonly PropertyGrid _propGridMR = new PropertyGrid();
		readonly PropertyGrid _propGridASCE = new PropertyGrid();
		readonly PropertyGrid _propGridSEI = new PropertyGrid();
		readonly ContextMenuStrip treeCritMenu = new ContextMenuStrip();
		readonly ToolStripMenuItem selectAll = new ToolStripMenuItem();
		readonly ToolStripMenuItem deSelectAll = new ToolStripMenuItem();
		readonly ToolStripMenuItem Expand = new ToolStripMenuItem();
		readonly ToolStripMenuItem Collapse = new ToolStripMenuItem();
		readonly ContextMenuStrip propRBmenu = new ContextMenuStrip();
		readonly ContextMenuStrip propMRmenu = new ContextMenuStrip();
		readonly ContextMenuStrip propASCEmenu = new ContextMenuStrip();
		readonly ContextMenuStrip propSEImenu = new ContextMenuStrip();

		/// <summary>
		/// Checked accelerogram nodes per direction. UpdateButtons checks whether these are empty,
		/// and panel0_ClickOK reads their Tags as Accel.
		/// </summary>
		readonly List<TreeNode> _nodeListAccelX = new List<TreeNode>();
		readonly List<TreeNode> _nodeListAccelY = new List<TreeNode>();
		readonly List<TreeNode> _nodeListAccelZ = new List<TreeNode>();
		/// <summary>
		/// Output spectrum nodes from _treeSpecOut whose names match the checked accelerograms,
		/// filled alongside the matching accelerogram list.
		/// </summary>
		readonly List<TreeNode> _nodeListSpecX = new List<TreeNode>();
		readonly List<TreeNode> _nodeListSpecY = new List<TreeNode>();
		readonly List<TreeNode> _nodeListSpecZ = new List<TreeNode>();

		readonly ToolStripMenuItem ExpandRB = new ToolStripMenuItem(Sintez.Properties.Resources.Expand);
		readonly ToolStripMenuItem CollapseRB = new ToolStripMenuItem(Sintez.Properties.Resources.Collapse);
		readonly ToolStripMenuItem ExpandMR = new ToolStripMenuItem(Sintez.Properties.Resources.Expand);
		readonly ToolStripMenuItem CollapseMR = new ToolStripMenuItem(Sintez.Properties.Resources.Collapse);
		readonly ToolStripMenuItem ExpandASCE = new ToolStripMenuItem(Sintez.Properties.Resources.Expand);
		readonly ToolStripMenuItem CollapseASCE = new ToolStripMenuItem(Sintez.Properties.Resources.Collapse);
		readonly ToolStripMenuItem ExpandSEI = new ToolStripMenuItem(Sintez.Properties.Resources.Expand);
		readonly ToolStripMenuItem CollapseSEI = new ToolStripMenuItem(Sintez.Properties.Resources.Collapse);

		Verification Verification
		{
			// Created lazily, so nothing is built until panel0 is confirmed and SetData is called.
			get { return _verification ?? (_verification = new Verification()); }
		}

		public CheckDialog(TreeView treeSpecIn, TreeView treeAccel, TreeView treeSpecOut)
			: base(null)
		{
			// Each property grid gets its own context menu whose two items expand or collapse
			// every grid item.
			InitializeComponent();

			_propGridRB.ContextMenuStrip = propRBmenu;
			propRBmenu.Items.Add(ExpandRB);
			propRBmenu.Items.Add(CollapseRB);
			ExpandRB.Click += (sender, e) => _propGridRB.ExpandAllGridItems();
			CollapseRB.Click += (sender, e) => _propGridRB.CollapseAllGridItems();

			_propGridMR.ContextMenuStrip = propMRmenu;
			propMRmenu.Items.Add(ExpandMR);
			propMRmenu.Items.Add(CollapseMR);
			ExpandMR.Click += (sender, e) => _propGridMR.ExpandAllGridItems();
			CollapseMR.Click += (sender, e) => _propGridMR.CollapseAllGridItems();

			_propGridASCE.ContextMenuStrip = propASCEmenu;
			propASCEmenu.Items.Add(ExpandASCE);
			propASCEmenu.Items.Add(CollapseASCE);
			ExpandASCE.Click += (sender, e) => _propGridASCE.ExpandAllGridItems();
			CollapseASCE.Click += (sender, e) => _propGridASCE.CollapseAllGridItems();

			_propGridSEI.ContextMenuStrip = propSEImenu;
			propSEImenu.Items.Add(ExpandSEI);
			propSEImenu.Items.Add(CollapseSEI);
			ExpandSEI.Click += (sender, e) => _propGridSEI.ExpandAllGridItems();
			CollapseSEI.Click += (sender, e) => _propGridSEI.CollapseAllGridItems();
			
			// The designer leaves radioButtonDoc checked. The handlers are detached while both
			// buttons are cleared so no criterion tree is built now, before any verification data
			// exists. panel0_ClickOK checks the right button later.
			radioButtonCr.CheckedChanged -= radioButtonCr_CheckedChanged;
			radioButtonDoc.CheckedChanged -= radioButtonDoc_CheckedChanged;
			radioButtonCr.Checked = false;
			radioButtonDoc.Checked = false;
			radioButtonCr.CheckedChanged += radioButtonCr_CheckedChanged;
			radioButtonDoc.CheckedChanged += radioButtonDoc_CheckedChanged;

			// Order matters: VisiblePanel and HelpTopic use the index in this list as the step
			// number.
			_panelsList.Add(panel0);
			_panelsList.Add(panel1);
			_panelsList.Add(panel2);

			// The grids fill their tab pages and show neither toolbar nor help pane.
			_propGridRB.Dock = _propGridMR.Dock = _propGridASCE.Dock = _propGridSEI.Dock = DockStyle.Fill;
			_propGridRB.ToolbarVisible = _propGridMR.ToolbarVisible = _propGridASCE.ToolbarVisible = _propGridSEI.ToolbarVisible = false;
			_propGridRB.HelpVisible = _propGridMR.HelpVisible = _propGridASCE.HelpVisible = _propGridSEI.HelpVisible = false;
			// Mono's PropertyGrid keeps a BrowsableAttributes value only once its default has been read.
			foreach (var grid in new[] { _propGridRB, _propGridMR, _propGridASCE, _propGridSEI }) _ = grid.BrowsableAttributes;
			tabPageRB.Text = Sintez.Properties.Resources.RBdoc;
			tabPageMR.Text = Sintez.Properties.Resources.MRdoc;
			tabPageASCE.Text = Sintez.Properties.Resources.ASCEdoc;
			tabPageSEI.Text = Sintez.Properties.Resources.SEIdoc;

			// The four document tabs start out detached. panel1_ClickOK adds back only those whose
			// document has at least one checked criterion, so the results show only the documents
			// that were checked.
			tabControlRes.Controls.Remove(tabPageRB);
			tabControlRes.Controls.Remove(tabPageMR);
			tabControlRes.Controls.Remove(tabPageASCE);
			tabControlRes.Controls.Remove(tabPageSEI);
			tabPageRB.Controls.Add(_propGridRB);
			tabPageMR.Controls.Add(_propGridMR);
			tabPageASCE.Controls.Add(_propGridASCE);
			tabPageSEI.Controls.Add(_propGridSEI);

			// The designer turns on check boxes for four of the six trees; this turns them on for
			// all six, including the Y trees.
			_treeSpecX.CheckBoxes = _treeAccelX.CheckBoxes = _treeSpecY.CheckBoxes = _treeAccelY.CheckBoxes = _treeSpecZ.CheckBoxes = _treeAccelZ.CheckBoxes = true;
			// Only the X pair is shown at first. buttonN_Click and buttonP_Click switch between
			// the X, Y and Z pairs.
			_treeSpecY.Hide();
			_treeAccelY.Hide();
			_treeSpecZ.Hide();
			_treeAccelZ.Hide();

			// Next, Previous and OK stay disabled until UpdateButtons sees at least one checked X
			// accelerogram.
			buttonN.Enabled = buttonP.Enabled = buttonOK.Enabled = false;
			toolTipP.SetToolTip(buttonP, Sintez.Properties.Resources.prevDir);
			toolTipN.SetToolTip(buttonN, Sintez.Properties.Resources.nextDir);
			toolTipRS.SetToolTip(_treeSpecX, Sintez.Properties.Resources.RSs);
			toolTipRS.SetToolTip(_treeSpecY, Sintez.Properties.Resources.RSs);
			toolTipRS.SetToolTip(_treeSpecZ, Sintez.Properties.Resources.RSs);
			toolTipTH.SetToolTip(_treeAccelX, Sintez.Properties.Resources.THs);
			toolTipTH.SetToolTip(_treeAccelY, Sintez.Properties.Resources.THs);
			toolTipTH.SetToolTip(_treeAccelZ, Sintez.Properties.Resources.THs);
			// Each direction's spectrum tree has a single root labelled with the direction. The
			// candidate spectra are added under Nodes[0], and TreeSpectraAfterCheck relies on that
			// layout.
			_treeSpecX.Nodes.Add(Sintez.Properties.Resources.Dir1);
			_treeSpecY.Nodes.Add(Sintez.Properties.Resources.Dir2);
			_treeSpecZ.Nodes.Add(Sintez.Properties.Resources.Dir3);
			_treeSpecX.ExpandAll();
			_treeSpecY.ExpandAll();
			_treeSpecZ.ExpandAll();

			_treeSpecIn = treeSpecIn;
			_treeAccel = treeAccel;
			_treeSpecOut = treeSpecOut;
			
			// X candidates: each spectrum that has a same-named node in the accelerogram tree. Y
			// and Z are filled only once the previous direction has a choice.
			foreach (var node in _treeSpecIn.Nodes.Cast<TreeNode>().Where(node => _treeAccel.Nodes[node.Name] != null))
				_treeSpecX.Nodes[0].Nodes.Add(node.GetCopy());
		}

		void selectAll_Click(object sender, System.EventArgs e)
		{
			// Checking a top node also triggers treeViewCrit_AfterCheck, which carries the state
			// down to its children, and SetFlags, which rebuilds _flags.
			foreach (TreeNode node in treeViewCrit.Nodes) node.Checked = true;
		}

		void deSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeViewCrit.Nodes) node.Checked = false;
		}

		void Collapse_Click(object sender, System.EventArgs e)
		{
			treeViewCrit.CollapseAll();
		}

		void Expand_Click(object sender, System.EventArgs e)
		{
			treeViewCrit.ExpandAll();
		}

		void buttonN_Click(object sender, EventArgs e)
		{
			// Moves forward one direction. The else branch assumes the Y pair is showing, because
			// UpdateButtons disables Next on the Z view.
			if (_treeSpecX.Visible) {
				labelDirection.Text = Sintez.Properties.Resources.Dir2;
				_treeSpecX.Hide();
				_treeAccelX.Hide();
				_treeSpecY.Show();
				_treeAccelY.Show();
			} else {
				labelDirection.Text = Sintez.Properties.Resources.Dir3;
				_treeSpecY.Hide();
				_treeAccelY.Hide();
				_treeSpecZ.Show();
				_treeAccelZ.Show();
			}
			UpdateButtons();
		}

		void buttonP_Click(object sender, EventArgs e)
		{
			// Moves back one direction. The else branch assumes the Y pair is showing, because
			// UpdateButtons disables Previous on the X view.
			if (_treeSpecZ.Visible) {
				labelDirection.Text = Sintez.Properties.Resources.Dir2;
				_treeSpecY.Show();
				_treeAccelY.Show();
				_treeSpecZ.Hide();
				_treeAccelZ.Hide();
			} else {
				labelDirection.Text = Sintez.Properties.Resources.Dir1;
				_treeSpecY.Hide();
				_treeAccelY.Hide();
				_treeSpecX.Show();
				_treeAccelX.Show();
			}
			UpdateButtons();
		}

		/// <summary>
		/// Works out the enabled state of Next, Previous and OK and the status text from the
		/// checked accelerogram lists and whichever direction pair is visible.
		/// </summary>
		void UpdateButtons()
		{
			// Without at least one X record nothing can be checked, so every navigation button is
			// off.
			if (_nodeListAccelX.Count == 0) {
				buttonN.Enabled = buttonP.Enabled = buttonOK.Enabled = false;
				toolStripStatusLabel1.Text = Sintez.Properties.Resources.panel0_status;
			} else {
				toolStripStatusLabel1.Text = Sintez.Properties.Resources.Dir1_forVerif;
				buttonOK.Enabled = true;
				if (_treeSpecX.Visible) {
					// Next needs another accelerogram group for Y. For example, with two groups in
					// _treeAccel, 2 - 1 = 1 > 0 enables it here, while on the Y view 2 - 2 = 0
					// keeps it off.
					buttonN.Enabled = 0 < _treeAccel.Nodes.Count - 1;
					buttonP.Enabled = false;
				} else {
					buttonP.Enabled = true;
					if (_treeSpecY.Visible) {
						if (_nodeListAccelY.Count != 0) {
							toolStripStatusLabel1.Text = Sintez.Properties.Resources.Dir12_forVerif;
							buttonN.Enabled = 0 < _treeAccel.Nodes.Count - 2;
						} else {
							toolStripStatusLabel1.Text = Sintez.Properties.Resources.Dir1_forVerif;
							buttonN.Enabled = false;
						}
					} else {
						// The Z view is the last step, so Next is always off here.
						buttonN.Enabled = false;
						if (_nodeListAccelZ.Count != 0) {
							toolStripStatusLabel1.Text = Sintez.Properties.Resources.Dir123_forVerif;
							if (_treeSpecZ.Visible) buttonN.Enabled = false;
						} else
							toolStripStatusLabel1.Text = Sintez.Properties.Resources.Dir12_forVerif;
					}
				}
			}
		}

		void TreeSpecXAfterCheck(object sender, TreeViewEventArgs e)
		{
			// The handler is detached because TreeSpectraAfterCheck unchecks sibling nodes, and
			// each uncheck would otherwise run this handler again and reset the lists midway.
			_treeSpecX.AfterCheck -= TreeSpecXAfterCheck;
			
			// Changing the X spectrum invalidates every chosen record, including Y and Z, because
			// those directions are rebuilt from the X choice below.
			_nodeListAccelX.Clear();
			_nodeListAccelY.Clear();
			_nodeListAccelZ.Clear();
			_nodeSetX = e.Node;
			TreeSpectraAfterCheck(_treeSpecX, e);
			
			_treeSpecX.AfterCheck += TreeSpecXAfterCheck;
			
			// AddAccel checks every copied record, and the AfterCheck events this raises fill
			// _nodeListAccelX through TreeAccelXAfterCheck.
			if (_nodeSetX.Checked)
				AddAccel(_treeAccelX, e); 
			else
				_treeAccelX.Nodes.Clear();
			
			// The Y candidates are rebuilt without the spectrum chosen for X, so one spectrum
			// cannot be used for two directions.
			_treeSpecY.Nodes[0].Nodes.Clear();
			_treeAccelY.Nodes.Clear();

			foreach (var node in _treeSpecIn.Nodes.Cast<TreeNode>()
				.Where(node => node.Name != _nodeSetX.Name && _treeAccel.Nodes[node.Name] != null)) 
			{
				_treeSpecY.Nodes[0].Nodes.Add(node.GetCopy());
			}
			UpdateButtons();
		}

		void TreeSpecYAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Detached for the same reason as in TreeSpecXAfterCheck: unchecking siblings would
			// re-enter this handler.
			_treeSpecY.AfterCheck -= TreeSpecYAfterCheck;

			_nodeListAccelY.Clear();
			_nodeListAccelZ.Clear();
			_nodeSetY = e.Node;
			TreeSpectraAfterCheck(_treeSpecY, e);
			
			_treeSpecY.AfterCheck += TreeSpecYAfterCheck;
			
			if (_nodeSetY.Checked) 
				AddAccel(_treeAccelY, e);
			else
				_treeAccelY.Nodes.Clear();
			
			_treeSpecZ.Nodes[0].Nodes.Clear();
			_treeAccelZ.Nodes.Clear();

			// Z candidates exclude the spectra chosen for both X and Y.
			foreach (var node in _treeSpecIn.Nodes.Cast<TreeNode>()
				.Where(node => node.Name != _nodeSetX.Name && node.Name != _nodeSetY.Name && _treeAccel.Nodes[node.Name] != null)) 
			{
				_treeSpecZ.Nodes[0].Nodes.Add(node.GetCopy());
			}
			UpdateButtons();
		}

		void TreeSpecZAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Same pattern as X and Y, but Z is the last direction, so no later tree needs
			// rebuilding.
			_treeSpecZ.AfterCheck -= TreeSpecZAfterCheck;

			_nodeListAccelZ.Clear();
			_nodeSetZ = e.Node;
			TreeSpectraAfterCheck(_treeSpecZ, e);
			
			_treeSpecZ.AfterCheck += TreeSpecZAfterCheck;
			
			if (_nodeSetZ.Checked)
				AddAccel(_treeAccelZ, e);
			else
				_treeAccelZ.Nodes.Clear();

			UpdateButtons();
		}

		void TreeAccelXAfterCheck(object sender, TreeViewEventArgs e)
		{
			// The handler is detached because TreeAccelAfterCheck sets checks on parent or child
			// nodes, which would otherwise re-enter it for each one.
			_treeAccelX.AfterCheck -= TreeAccelXAfterCheck;
			TreeAccelAfterCheck(e, _nodeListAccelX, _nodeListSpecX);
			_treeAccelX.AfterCheck += TreeAccelXAfterCheck;
			UpdateButtons();
		}

		void TreeAccelYAfterCheck(object sender, TreeViewEventArgs e)
		{
			_treeAccelY.AfterCheck -= TreeAccelYAfterCheck;
			TreeAccelAfterCheck(e, _nodeListAccelY, _nodeListSpecY);
			_treeAccelY.AfterCheck += TreeAccelYAfterCheck;
			UpdateButtons();
		}

		void TreeAccelZAfterCheck(object sender, TreeViewEventArgs e)
		{
			_treeAccelZ.AfterCheck -= TreeAccelZAfterCheck;
			TreeAccelAfterCheck(e, _nodeListAccelZ, _nodeListSpecZ);
			_treeAccelZ.AfterCheck += TreeAccelZAfterCheck;
			UpdateButtons();
		}

		/// <summary>
		/// Makes the spectrum tree single-choice: clicking the root clears the root's own check,
		/// and checking any child unchecks all the others. The node that raised the event keeps the
		/// state the user gave it.
		/// </summary>
		void TreeSpectraAfterCheck(TreeView treeSpectra, TreeViewEventArgs e)
		{
			// это первый уровень дерева
			TreeNode rootNode = treeSpectra.Nodes[0];

			if (e.Node == rootNode) {
				e.Node.Checked = false;
			}
				// установить только флажок этого узла, остальные - сбросить
			else {
				foreach (var node in rootNode.Nodes.Cast<TreeNode>().Where(node => node != e.Node)) node.Checked = false;
			}
		}

		/// <summary>
		/// Replaces the tree's contents with a clone of the _treeAccel group named like the chosen
		/// spectrum, so checks made here do not touch the caller's tree. Clicking the root (level
		/// 0) leaves the tree unchanged.
		/// </summary>
		void AddAccel(TreeView treeView, TreeViewEventArgs e)
		{
			if (e.Node.Level == 0) return;
			treeView.Nodes.Clear();
			TreeNode parent = _treeAccel.Nodes[e.Node.Name];
			treeView.Nodes.Add((TreeNode) parent.Clone());
			treeView.ExpandAll();
			// Checking each record raises AfterCheck, which is how the direction's record list
			// gets filled.
			foreach (TreeNode node in treeView.Nodes[0].Nodes) node.Checked = true;
		}

		/// <summary>
		/// Keeps a group node and its records consistent, then rebuilds both lists from scratch.
		/// Checking the group sets every record to match it; checking a record checks the group
		/// only when all records are checked.
		/// </summary>
		void TreeAccelAfterCheck(TreeViewEventArgs e, List<TreeNode> listAccels, List<TreeNode> listSpec)
		{
			listAccels.Clear();
			listSpec.Clear();
			
			TreeNode parentNode = e.Node.Level == 0 ? e.Node : e.Node.Parent;
			var nodes = parentNode.Nodes.Cast<TreeNode>();
			if (e.Node.Level == 0) 
				foreach (var node in nodes) node.Checked = parentNode.Checked;
			else
				parentNode.Checked = nodes.All(node => node.Checked);

			// The group is matched by name in _treeSpecOut. If there is no such group, both lists
			// stay empty even though records are checked.
			TreeNode parent = _treeSpecOut.Nodes[parentNode.Name];
			if (parent == null) return;

			// For each checked record named "a1", the record goes into listAccels, and the child
			// "a1" of the matching output group goes into listSpec if it exists.
			foreach (var accel in nodes.Where(node => node.Checked)) {
				listAccels.Add(accel);
				TreeNode specOut = parent.Nodes[accel.Name];
				if (specOut != null) listSpec.Add(specOut);
			}
		}

		void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Leaves panel0 for panel1 and packs the direction choices into _verData for Verification.
		/// It also attaches the criterion tree's context menu.
		/// </summary>
		void panel0_ClickOK()
		{
			panel0.Visible = false;
			panel1.Visible = true;
			Text = Sintez.Properties.Resources.panel1_caption;
			buttonBack.Enabled = true;
			buttonOK.Enabled = false;
			buttonOK.Text = Sintez.Properties.Resources.CheckButton;
			toolStripStatusLabel1.Text = Sintez.Properties.Resources.panel1_status;
			treeViewCrit.ContextMenuStrip = treeCritMenu;
			
			selectAll.Text = Sintez.Properties.Resources.SelectAll;
			deSelectAll.Text = Sintez.Properties.Resources.ClearSelection;
			Collapse.Text = Sintez.Properties.Resources.Collapse;
			Expand.Text = Sintez.Properties.Resources.Expand;
			treeCritMenu.Items.AddRange(new ToolStripItem[] {
			                            	selectAll,
			                            	deSelectAll,
			                            	Expand,
			                            	Collapse
			                            });
			selectAll.Click += selectAll_Click;
			deSelectAll.Click += deSelectAll_Click;
			Collapse.Click += Collapse_Click;
			Expand.Click += Expand_Click;

			// A new empty SpectrumSet stands in for a direction with no chosen spectrum node; an
			// empty list stands in for a direction with no records.
			_verData.specSetX = new SpectrumSet();
			if (_nodeSetX != null) _verData.specSetX = _nodeSetX.Tag as SpectrumSet;
			_verData.specSetY = new SpectrumSet();
			if (_nodeSetY != null) _verData.specSetY = _nodeSetY.Tag as SpectrumSet;
			_verData.specSetZ = new SpectrumSet();
			if (_nodeSetZ != null) _verData.specSetZ = _nodeSetZ.Tag as SpectrumSet;
			
			_verData.listAccelX = new List<Accel>();
			if (_nodeListAccelX.Count != 0)
				_verData.listAccelX.AddRange(_nodeListAccelX.Select(thNode => thNode.Tag as Accel));
			_verData.listAccelY = new List<Accel>();
			if (_nodeListAccelY.Count != 0)
				_verData.listAccelY.AddRange(_nodeListAccelY.Select(thNode => thNode.Tag as Accel));
			_verData.listAccelZ = new List<Accel>();
			if (_nodeListAccelZ.Count != 0)
				_verData.listAccelZ.AddRange(_nodeListAccelZ.Select(thNode => thNode.Tag as Accel));
			
			_verData.listSetXc = new List<SpectrumSet>();
			if (_nodeListSpecX.Count != 0)
				_verData.listSetXc.AddRange(_nodeListSpecX.Select(setNode => setNode.Tag as SpectrumSet));
			_verData.listSetYc = new List<SpectrumSet>();
			if (_nodeListSpecY.Count != 0)
				_verData.listSetYc.AddRange(_nodeListSpecY.Select(setNode => setNode.Tag as SpectrumSet));
			_verData.listSetZc = new List<SpectrumSet>();
			if (_nodeListSpecZ.Count != 0)
				_verData.listSetZc.AddRange(_nodeListSpecZ.Select(setNode => setNode.Tag as SpectrumSet));

			// Data must be set before the criterion tree is built, because GroupByDocuments and
			// GroupByCriteria read _verData.listAccelY to decide whether correlation can be
			// checked.
			Verification.SetData(_verData);
			// Checking a radio button only raises CheckedChanged when its state actually changes,
			// so the grouping is also called directly. This matters when the button was already
			// checked on an earlier visit. Any other stored value builds no tree.
			switch (Settings.Default.CritView) {
				case "doc":
					radioButtonDoc.Checked = true;
					GroupByDocuments();
					break;
				case "crit":
					radioButtonCr.Checked = true;
					GroupByCriteria();
					break;
			}
		}

		/// <summary>
		/// Leaves panel1 for panel2: it collects the checked criteria per document, runs the check,
		/// and fills one result grid per document. Back and OK are hidden, so this runs at most
		/// once per dialog.
		/// </summary>
		void panel1_ClickOK()
		{
			panel1.Visible = false;
			panel2.Visible = true;
			Text = Sintez.Properties.Resources.panel2_caption;
			buttonBack.Visible = false;
			buttonOK.Text = Sintez.Properties.Resources.SaveResults;
			buttonCancel.Text = Sintez.Properties.Resources.FinishButton;
			toolStripStatusLabel1.Text = "";
			buttonOK.Visible = false;

			SEI = RB = MR = ASCE = 0;

			// Only second-level nodes are criterion leaves in both views. Their Doc value 0 to 3
			// selects RB, MR, ASCE or SEI, matching the order of the document nodes in
			// GroupByDocuments.
			foreach (var node in treeViewCrit.Nodes.Cast<TreeNode>().SelectMany(parentNode => 
				parentNode.Nodes.Cast<SintezTreeNode>()).Where(t => t.Checked)) 
			{
				switch(node.Doc) {
					case 0:
						if (!tabControlRes.Controls.Contains(tabPageRB))
							tabControlRes.Controls.Add(tabPageRB);
						RB |= node.Attr;
						break;
					case 1:
						if (!tabControlRes.Controls.Contains(tabPageMR))
							tabControlRes.Controls.Add(tabPageMR);
						MR |= node.Attr;
						break;
					case 2:
						if (!tabControlRes.Controls.Contains(tabPageASCE))
							tabControlRes.Controls.Add(tabPageASCE);
						ASCE |= node.Attr;
						break;
					case 3:
						if (!tabControlRes.Controls.Contains(tabPageSEI))
							tabControlRes.Controls.Add(tabPageSEI);
						SEI |= node.Attr;
						break;
				}
			}

			// The results are computed from _flags, not from the RB/MR/ASCE/SEI masks. The masks
			// only control which properties the grids display.
			var checkResults = Verification.Check(_flags);

			critBrowsableAttribute critRB = new critBrowsableAttribute(RB);
			critBrowsableAttribute critMR = new critBrowsableAttribute(MR);
			critBrowsableAttribute critASCE = new critBrowsableAttribute(ASCE);
			critBrowsableAttribute critSEI = new critBrowsableAttribute(SEI);

			// The direction masks clear the Z bit, or the Y and Z bits. The correlation mask SHOW_XY
			// has bits 0 and 4 set, and its complement has every other bit set.
			dirBrowsableAttribute dirAll = new dirBrowsableAttribute(UInt32.MaxValue);
			dirBrowsableAttribute dirNoZ = new dirBrowsableAttribute(~dirBrowsableAttribute.SHOW_z);
			dirBrowsableAttribute dirNoYZ = new dirBrowsableAttribute(~(dirBrowsableAttribute.SHOW_y | dirBrowsableAttribute.SHOW_z));

			corrBrowsableAttribute corrAll = new corrBrowsableAttribute(UInt32.MaxValue);
			corrBrowsableAttribute corrXYZX = new corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XY);
			corrBrowsableAttribute corrNoXYZX = new corrBrowsableAttribute(~corrBrowsableAttribute.SHOW_XY);

			// Which attribute set applies is chosen by which record lists are non-empty, checking
			// Z first, then Y; X always has records here.
			if (_verData.listAccelZ.Count != 0) {
				_propGridRB.BrowsableAttributes = new AttributeCollection(corrAll, dirAll, critRB);
				_propGridMR.BrowsableAttributes = new AttributeCollection(corrAll, dirAll, critMR);
				_propGridASCE.BrowsableAttributes = new AttributeCollection(corrAll, dirAll, critASCE);
				_propGridSEI.BrowsableAttributes = new AttributeCollection(corrAll, dirAll, critSEI);
			} else if (_verData.listAccelY.Count != 0) {
				_propGridRB.BrowsableAttributes = new AttributeCollection(corrXYZX, dirNoZ, critRB);
				_propGridMR.BrowsableAttributes = new AttributeCollection(corrXYZX, dirNoZ, critMR);
				_propGridASCE.BrowsableAttributes = new AttributeCollection(corrXYZX, dirNoZ, critASCE);
				_propGridSEI.BrowsableAttributes = new AttributeCollection(corrXYZX, dirNoZ, critSEI);
			} else {
				_propGridRB.BrowsableAttributes = new AttributeCollection(corrNoXYZX, dirNoYZ, critRB);
				_propGridMR.BrowsableAttributes = new AttributeCollection(corrNoXYZX, dirNoYZ, critMR);
				_propGridASCE.BrowsableAttributes = new AttributeCollection(corrNoXYZX, dirNoYZ, critASCE);
				_propGridSEI.BrowsableAttributes = new AttributeCollection(corrNoXYZX, dirNoYZ, critSEI);
			}

			// The name lists must be filled before the FillCriterium calls below, because
			// Direction objects are built from them.
			_signalNamesX = _verData.listAccelX.Select(th => th.Name).ToList();
			_signalNamesY = _verData.listAccelY.Select(th => th.Name).ToList();
			_signalNamesZ = _verData.listAccelZ.Select(th => th.Name).ToList();

			// Each pair list is the cross product of two directions. For example, X [a, b] and Y
			// [c] give "a - c" and "b - c".
			foreach (var x in _signalNamesX)
				foreach (var y in _signalNamesY)
					_signalNamesXY.Add(x + " - " + y);
			foreach (var y in _signalNamesY)
				foreach (var z in _signalNamesZ)
					_signalNamesYZ.Add(y + " - " + z);
			foreach (var z in _signalNamesZ)
				foreach (var x in _signalNamesX)
					_signalNamesZX.Add(z + " - " + x);

			// Each document gets a Criterium for every criterion it lists in GroupByDocuments, and
			// one CriteriumCorr for correlation.
			var critTimeStepMR = new Criterium();
			var critTimeStepSEI = new Criterium();
			FillCriterium(critTimeStepMR, checkResults.MR.TimeStep);
			FillCriterium(critTimeStepSEI, checkResults.SEI.TimeStep);
			var critZPAvalueRB = new Criterium();
			var critZPAvalueMR = new Criterium();
			var critZPAvalueASCE = new Criterium();
			FillCriterium(critZPAvalueRB, checkResults.RB.ZPA);
			FillCriterium(critZPAvalueMR, checkResults.MR.ZPA);
			FillCriterium(critZPAvalueASCE, checkResults.ASCE.ZPA);
			var critCorrelationRB = new CriteriumCorr();
			var critCorrelationMR = new CriteriumCorr();
			var critCorrelationASCE = new CriteriumCorr();
			var critCorrelationSEI = new CriteriumCorr();
			FillCorrCriterium(critCorrelationRB, checkResults.RB.Correlation);
			FillCorrCriterium(critCorrelationMR, checkResults.MR.Correlation);
			FillCorrCriterium(critCorrelationASCE, checkResults.ASCE.Correlation);
			FillCorrCriterium(critCorrelationSEI, checkResults.SEI.Correlation);
			var critRSratioRB = new Criterium();
			var critRSratioMR = new Criterium();
			var critRSratioASCE = new Criterium();
			var critRSratioSEI = new Criterium();
			FillCriterium(critRSratioRB, checkResults.RB.RSratio);
			FillCriterium(critRSratioMR, checkResults.MR.RSratio);
			FillCriterium(critRSratioASCE, checkResults.ASCE.RSratio);
			FillCriterium(critRSratioSEI, checkResults.SEI.RSratio);
			var critDurationSEI = new Criterium();
			FillCriterium(critDurationSEI, checkResults.SEI.Duration);
			var critRSdiffRB = new Criterium();
			var critRSdiffMR = new Criterium();
			var critRSdiffASCE = new Criterium();
			var critRSdiffSEI = new Criterium();
			FillCriterium(critRSdiffRB, checkResults.RB.RSdiff);
			FillCriterium(critRSdiffMR, checkResults.MR.RSdiff);
			FillCriterium(critRSdiffASCE, checkResults.ASCE.RSdiff);
			FillCriterium(critRSdiffSEI, checkResults.SEI.RSdiff);
			var critRSdiff_LFW_MR = new Criterium();
			var critRSdiff_LFW_SEI = new Criterium();
			FillCriterium(critRSdiff_LFW_MR, checkResults.MR.RSdiff_LFW);
			FillCriterium(critRSdiff_LFW_SEI, checkResults.SEI.RSdiff_LFW);
			var critPSD_ASCE = new Criterium();
			var critPSD_SEI = new Criterium();
			FillCriterium(critPSD_ASCE, checkResults.ASCE.PSD);
			FillCriterium(critPSD_SEI, checkResults.SEI.PSD);
			var critCentering_MR = new Criterium();
			FillCriterium(critCentering_MR, checkResults.MR.Centering);
			
			// The keys name each document's criteria. Correlation is passed to Results separately.
			var critDictRB = new Dictionary<string, Criterium> {
				{"critZPA", critZPAvalueRB}, 
				{"critRSratio", critRSratioRB}, 
				{"critRSdiff", critRSdiffRB}, 
			};
			var critDictMR = new Dictionary<string, Criterium> {
				{"critTimeStep", critTimeStepMR}, 
				{"critZPA", critZPAvalueMR}, 
				{"critRSratio", critRSratioMR}, 
				{"critRSdiff", critRSdiffMR}, 
				{"critRSdiff_LFW", critRSdiff_LFW_MR}, 
				{"critCentr", critCentering_MR}, 
			};
			var critDictASCE = new Dictionary<string, Criterium> {
				{"critZPA", critZPAvalueASCE}, 
				{"critRSratio", critRSratioASCE}, 
				{"critRSdiff", critRSdiffASCE}, 
				{"critPSD", critPSD_ASCE},
			};
			var critDictSEI = new Dictionary<string, Criterium> {
				{"critTimeStep", critTimeStepSEI}, 
				{"critRSratio", critRSratioSEI}, 
				{"critDuration", critDurationSEI}, 
				{"critRSdiff", critRSdiffSEI}, 
				{"critRSdiff_LFW", critRSdiff_LFW_SEI}, 
				{"critPSD", critPSD_SEI}, 
			};

			// The grids already have their BrowsableAttributes, so each results object is shown
			// already filtered by direction, correlation pair and checked criteria.
			_propGridRB.SelectedObject = new Results(critDictRB, critCorrelationRB);
			_propGridMR.SelectedObject = new Results(critDictMR, critCorrelationMR);
			_propGridASCE.SelectedObject = new Results(critDictASCE, critCorrelationASCE);
			_propGridSEI.SelectedObject = new Results(critDictSEI, critCorrelationSEI);
		}

		/// <summary>
		/// A criterion that was not used leaves crit with whatever values its constructor gave it.
		/// A used one receives the X, Y and Z results, each paired with that direction's record
		/// names.
		/// </summary>
		void FillCriterium(Criterium crit, gcResCheckCrit gcCrit)
		{
			if (gcCrit.used) {
				crit.dirX = new Direction(gcCrit.dirX, _signalNamesX);
				crit.dirY = new Direction(gcCrit.dirY, _signalNamesY);
				crit.dirZ = new Direction(gcCrit.dirZ, _signalNamesZ);
			}
		}

		/// <summary>
		/// The three result slots go to the pairs in order: dirX to XY, dirY to YZ and dirZ to ZX,
		/// each paired with the matching name-pair list.
		/// </summary>
		void FillCorrCriterium(CriteriumCorr crit, gcResCheckCrit gcCrit)
		{
			if (gcCrit.used) {
				crit.dirXY = new Direction(gcCrit.dirX, _signalNamesXY);
				crit.dirYZ = new Direction(gcCrit.dirY, _signalNamesYZ);
				crit.dirZX = new Direction(gcCrit.dirZ, _signalNamesZX);
			}
		}

		int VisiblePanel
		{
			// Single requires exactly one visible panel and throws if none or several are visible.
			// The result is 0, 1 or 2.
			get { return _panelsList.IndexOf(_panelsList.Single(pnl => pnl.Visible)); }
		}

		void OkClick(object sender, EventArgs e)
		{
			// Panel 2 has no case because OK is hidden there.
			switch(VisiblePanel) {
				case 0:
					panel0_ClickOK();
					break;
				case 1:
					panel1_ClickOK();
					break;
			}
		}

		/// <summary>
		/// The help page follows the current wizard step.
		/// </summary>
		protected override string HelpTopic
		{
			get
			{
				switch(VisiblePanel) {
					case 0:
						return "Data_for_Verification.htm";
					case 1:
						return "Criteria_for_Verification.htm";
					case 2:
						return "Results_of_Verification_Dialog.htm";
				}
				
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns from panel1 to panel0. The direction choices and _flags are kept, so going
		/// forward again restores the same checks.
		/// </summary>
		void buttonBack_Click(object sender, EventArgs e)
		{
			panel0.Visible = true;
			panel1.Visible = false;
			buttonBack.Enabled = false;
			buttonOK.Text = Sintez.Properties.Resources.NextButton;
			Text = Sintez.Properties.Resources.panel0_caption;
			UpdateButtons();
		}

		/// <summary>
		/// Acts only on the button that became checked. The uncheck of the other button, which the
		/// grouping method itself performs, raises CheckedChanged but does nothing.
		/// </summary>
		void radioButtonDoc_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonDoc.Checked) GroupByDocuments();
		}

		void radioButtonCr_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonCr.Checked) GroupByCriteria();
		}

		/// <summary>
		/// Rebuilds the criterion tree as documents, each holding its criteria, and saves this view
		/// as the default for later sessions.
		/// </summary>
		void GroupByDocuments()
		{
			Settings.Default.CritView = "doc";
			Settings.Default.Save();
			treeViewCrit.Nodes.Clear();
			radioButtonCr.Checked = false;

			// The index of each document node becomes Doc for its children: 0 RB, 1 MR, 2 ASCE, 3
			// SEI. panel1_ClickOK, SetCheckForNode and SetFlags all depend on this order.
			treeViewCrit.Nodes.Add("РБ 006-98");
			treeViewCrit.Nodes.Add("МР 1.5.2.05.999.0025-2011");
			treeViewCrit.Nodes.Add("ASCE 4-98");
			treeViewCrit.Nodes.Add("ASCE/SEI 43-05");

			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, Sintez.Properties.Resources.critZPA));
			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, Sintez.Properties.Resources.critRSratio));
			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, Sintez.Properties.Resources.critRSdiff));
			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, Sintez.Properties.Resources.critCorr));
			// Correlation results pair records from two directions, so the criterion is disabled
			// when there are no Y records.
			if (_verData.listAccelY.Count == 0) (treeViewCrit.Nodes[0].LastNode as SintezTreeNode).Enabled = false;
			
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_TimeStep, Sintez.Properties.Resources.critTimeStep));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, Sintez.Properties.Resources.critZPA));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, Sintez.Properties.Resources.critRSratio));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, Sintez.Properties.Resources.critRSdiff));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, Sintez.Properties.Resources.critCorr));
			if (_verData.listAccelY.Count == 0) (treeViewCrit.Nodes[1].LastNode as SintezTreeNode).Enabled = false;
			// LFW and Centring criteria are added but disabled in every case, as are the PSD
			// criteria below.
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff_LFW, Sintez.Properties.Resources.critRSdiff_LFW));
			(treeViewCrit.Nodes[1].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Centring, Sintez.Properties.Resources.critCentr));
			(treeViewCrit.Nodes[1].LastNode as SintezTreeNode).Enabled = false;
			
			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, Sintez.Properties.Resources.critZPA));
			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, Sintez.Properties.Resources.critRSratio));
			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, Sintez.Properties.Resources.critRSdiff));
			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, Sintez.Properties.Resources.critCorr));
			if (_verData.listAccelY.Count == 0) (treeViewCrit.Nodes[2].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_PSD, Sintez.Properties.Resources.critPSD));
			(treeViewCrit.Nodes[2].LastNode as SintezTreeNode).Enabled = false;

			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Duration, Sintez.Properties.Resources.critDuration));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_TimeStep, Sintez.Properties.Resources.critTimeStep));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, Sintez.Properties.Resources.critRSratio));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, Sintez.Properties.Resources.critRSdiff));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, Sintez.Properties.Resources.critCorr));
			if (_verData.listAccelY.Count == 0) (treeViewCrit.Nodes[3].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff_LFW, Sintez.Properties.Resources.critRSdiff_LFW));
			(treeViewCrit.Nodes[3].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_PSD, Sintez.Properties.Resources.critPSD));
			(treeViewCrit.Nodes[3].LastNode as SintezTreeNode).Enabled = false;

			// SetFlags is detached while checks are restored. Otherwise the first restored check
			// would rebuild _flags from only the nodes checked so far and erase the remaining bits
			// before they are read.
			treeViewCrit.AfterCheck -= SetFlags;
			foreach(TreeNode parent in treeViewCrit.Nodes) {
				foreach(SintezTreeNode node in parent.Nodes) {
					// A child's position under its document becomes its Crit value. This order
					// must match the (Doc, Crit) pairs given in GroupByCriteria for the bit layout
					// to be shared.
					node.Doc = parent.Index;
					node.Crit = node.Index;
					node.Checked = SetCheckForNode(node.Doc, node.Crit);
				}
			}
			treeViewCrit.AfterCheck += SetFlags;
		}

		/// <summary>
		/// Reads one bit of _flags at the document's offset plus the criterion index. For example,
		/// MR (1) RSratio (2) is bit 4 + 2 = 6, and SEI (3) PSD (6) is bit 4 + 7 + 5 + 6 = 22. A
		/// Doc outside 0 to 3 returns false.
		/// </summary>
		bool SetCheckForNode(int nDoc, int nCrit)
		{
			bool check = false;
			_mask = 1;
			switch (nDoc) {
				case 0:
					check = (_flags & (_mask << nCrit)) != 0;
					break;
				case 1:
					check = (_flags & (_mask << (_nCritRb + nCrit))) != 0;
					break;
				case 2:
					check = (_flags & (_mask << (_nCritRb + _nCritMr + nCrit))) != 0;
					break;
				case 3:
					check = (_flags & (_mask << (_nCritRb + _nCritMr + _nCritAsce + nCrit))) != 0;
					break;
			}
			return check;
		}

		/// <summary>
		/// Rebuilds the criterion tree as criteria, each holding the documents that use it, and
		/// saves this view as the default.
		/// </summary>
		void GroupByCriteria()
		{
			Settings.Default.CritView = "crit";
			Settings.Default.Save();
			treeViewCrit.Nodes.Clear();
			radioButtonDoc.Checked = false;

			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critTimeStep));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critZPA));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critDuration));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critRSratio));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critRSdiff));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critCorr));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critRSdiff_LFW));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critCentr));
			treeViewCrit.Nodes.Add(new SintezTreeNode(Sintez.Properties.Resources.critPSD));

			// The two numbers after the attribute equal the document index and the node's position
			// under that document in GroupByDocuments. For example, MR RSratio is (1, 2), the
			// third child of the MR node, so both views refer to the same _flags bit.
			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_TimeStep, 1, 0, Sintez.Properties.Resources.MRdoc));
			treeViewCrit.Nodes[0].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_TimeStep, 3, 1, Sintez.Properties.Resources.SEIdoc));

			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, 0, 0, Sintez.Properties.Resources.RBdoc));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, 1, 1, Sintez.Properties.Resources.MRdoc));
			treeViewCrit.Nodes[1].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_ZPA, 2, 0, Sintez.Properties.Resources.ASCEdoc));

			treeViewCrit.Nodes[2].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Duration, 3, 0, Sintez.Properties.Resources.SEIdoc));

			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, 0, 1, Sintez.Properties.Resources.RBdoc));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, 1, 2, Sintez.Properties.Resources.MRdoc));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, 2, 1, Sintez.Properties.Resources.ASCEdoc));
			treeViewCrit.Nodes[3].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSratio, 3, 2, Sintez.Properties.Resources.SEIdoc));

			treeViewCrit.Nodes[4].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, 0, 2, Sintez.Properties.Resources.RBdoc));
			treeViewCrit.Nodes[4].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, 1, 3, Sintez.Properties.Resources.MRdoc));
			treeViewCrit.Nodes[4].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, 2, 2, Sintez.Properties.Resources.ASCEdoc));
			treeViewCrit.Nodes[4].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff, 3, 3, Sintez.Properties.Resources.SEIdoc));

			treeViewCrit.Nodes[5].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, 0, 3, Sintez.Properties.Resources.RBdoc));
			treeViewCrit.Nodes[5].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, 1, 4, Sintez.Properties.Resources.MRdoc));
			treeViewCrit.Nodes[5].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, 2, 3, Sintez.Properties.Resources.ASCEdoc));
			treeViewCrit.Nodes[5].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Correlation, 3, 4, Sintez.Properties.Resources.SEIdoc));
			// With no Y records, the whole correlation group, parent included, is disabled, for
			// the same reason as in GroupByDocuments.
			if (_verData.listAccelY.Count == 0) {
				(treeViewCrit.Nodes[5] as SintezTreeNode).Enabled = false;
				foreach (SintezTreeNode node in treeViewCrit.Nodes[5].Nodes) node.Enabled = false;
			}
			(treeViewCrit.Nodes[6] as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[6].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff_LFW, 1, 5, Sintez.Properties.Resources.MRdoc));
			(treeViewCrit.Nodes[6].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[6].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_RSdiff_LFW, 3, 5, Sintez.Properties.Resources.SEIdoc));
			(treeViewCrit.Nodes[6].LastNode as SintezTreeNode).Enabled = false;

			(treeViewCrit.Nodes[7] as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[7].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_Centring, 1, 6, Sintez.Properties.Resources.MRdoc));
			(treeViewCrit.Nodes[7].LastNode as SintezTreeNode).Enabled = false;

			(treeViewCrit.Nodes[8] as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[8].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_PSD, 2, 4, Sintez.Properties.Resources.ASCEdoc));
			(treeViewCrit.Nodes[8].LastNode as SintezTreeNode).Enabled = false;
			treeViewCrit.Nodes[8].Nodes.Add(new SintezTreeNode(critBrowsableAttribute.SHOW_PSD, 3, 6, Sintez.Properties.Resources.SEIdoc));
			(treeViewCrit.Nodes[8].LastNode as SintezTreeNode).Enabled = false;
			
			// As in GroupByDocuments, SetFlags is detached so that restoring checks does not
			// overwrite _flags while it is still being read.
			treeViewCrit.AfterCheck -= SetFlags;
			foreach (SintezTreeNode parent in treeViewCrit.Nodes) {
				foreach (SintezTreeNode node in parent.Nodes) {
					node.Checked = SetCheckForNode(node.Doc, node.Crit);
				}
			}
			treeViewCrit.AfterCheck += SetFlags;
		}

		/// <summary>
		/// Rebuilds _flags from scratch from every checked leaf on each check change. The result
		/// therefore depends only on the current tree and not on the order of clicks. For example,
		/// checking only ASCE (2) RSdiff (2) gives bit 4 + 7 + 2 = 13, so _flags = 8192.
		/// </summary>
		void SetFlags(object sender, TreeViewEventArgs e)
		{
			_flags = 0;
			_mask = 1;

			foreach (var node in treeViewCrit.Nodes.Cast<TreeNode>().SelectMany(parentNode => 
				parentNode.Nodes.Cast<SintezTreeNode>().Where(childNode => childNode.Checked))) 
			{
				int nDoc = node.Doc;
				int nCrit = node.Crit;
				switch (nDoc) {
					case 0:
						_mask <<= nCrit;
						break;
					case 1:
						_mask <<= (_nCritRb + nCrit);
						break;
					case 2:
						_mask <<= (_nCritRb + _nCritMr + nCrit);
						break;
					case 3:
						_mask <<= (_nCritRb + _nCritMr + _nCritAsce + nCrit);
						break;
				}
				_flags |= _mask;
				_mask = 1;
			}
		}

		/// <summary>
		/// OK is enabled as soon as any leaf under any top node is checked. The loop stops at the
		/// first top node that has one.
		/// </summary>
		void ChangeButtonState()
		{
			buttonOK.Enabled = false;
			for (int i = 0; i < treeViewCrit.Nodes.Count && !buttonOK.Enabled; i++) {
				TreeNode parentNode = treeViewCrit.Nodes[i];
				buttonOK.Enabled = parentNode.Nodes.Cast<TreeNode>().Any(node => node.Checked);
			}
		}

		/// <summary>
		/// Keeps top nodes and their children consistent, in the same way as TreeAccelAfterCheck.
		/// Its own handler is detached so these cascaded checks do not re-enter it, while SetFlags
		/// still sees each change.
		/// </summary>
		void treeViewCrit_AfterCheck(object sender, TreeViewEventArgs e)
		{
			buttonOK.Enabled = false;
			treeViewCrit.AfterCheck -= treeViewCrit_AfterCheck;
			if (e.Node.Level == 0) {
				foreach (TreeNode node in e.Node.Nodes) node.Checked = e.Node.Checked;
			} else {
				TreeNode parentNode = e.Node.Parent;
				parentNode.Checked = parentNode.Nodes.Cast<TreeNode>().All(node => node.Checked);
			}
			treeViewCrit.AfterCheck += treeViewCrit_AfterCheck;
			ChangeButtonState();
		}

		void treeViewCrit_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// A node whose ForeColor is GrayText refuses every check change. This applies to user
			// clicks and also to checks set by code: Select All, top-node cascades and the restore
			// loops in the grouping methods all leave such nodes unchanged.
			if (e.Node.ForeColor == SystemColors.GrayText) e.Cancel = true;
		}
	}
}
