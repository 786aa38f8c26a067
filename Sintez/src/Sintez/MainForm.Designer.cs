namespace Sintez
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportSintezMMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportSimpleMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem linearMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logXMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logYMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logXYMenuItem;
		private System.Windows.Forms.ToolStripSeparator viewSeparator;
		private System.Windows.Forms.ToolStripMenuItem labelsRSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem labelsTHMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TabControl tabControlTrees;
		private System.Windows.Forms.TabPage tabPageSpecIn;
		private System.Windows.Forms.TabPage tabPageAccel;
		private System.Windows.Forms.TabPage tabPageSpecOut;
		private System.Windows.Forms.TreeView treeSpecIn;
		private System.Windows.Forms.TreeView treeAccel;
		private System.Windows.Forms.TreeView treeSpecOut;
		private System.Windows.Forms.Panel panelPlot;
		private System.Windows.Forms.TextBox textBoxLog;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSintezMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportSimpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.linearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logXMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logYMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logXYMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.labelsRSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelsTHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.tabControlTrees = new System.Windows.Forms.TabControl();
			this.tabPageSpecIn = new System.Windows.Forms.TabPage();
			this.tabPageAccel = new System.Windows.Forms.TabPage();
			this.tabPageSpecOut = new System.Windows.Forms.TabPage();
			this.treeSpecIn = new System.Windows.Forms.TreeView();
			this.treeAccel = new System.Windows.Forms.TreeView();
			this.treeSpecOut = new System.Windows.Forms.TreeView();
			this.panelPlot = new System.Windows.Forms.Panel();
			this.textBoxLog = new System.Windows.Forms.TextBox();
			this.menuStrip.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.tabControlTrees.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileMenuItem,
			this.viewMenuItem,
			this.toolsMenuItem});
			this.menuStrip.Name = "menuStrip";
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openMenuItem,
			this.saveAsMenuItem,
			this.exportMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
			this.openMenuItem.Name = "openMenuItem";
			resources.ApplyResources(this.openMenuItem, "openMenuItem");
			this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
			this.saveAsMenuItem.Name = "saveAsMenuItem";
			resources.ApplyResources(this.saveAsMenuItem, "saveAsMenuItem");
			this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
			this.exportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exportSintezMMenuItem,
			this.exportSimpleMenuItem});
			this.exportMenuItem.Enabled = false;
			this.exportMenuItem.Name = "exportMenuItem";
			resources.ApplyResources(this.exportMenuItem, "exportMenuItem");
			this.exportSintezMMenuItem.Name = "exportSintezMMenuItem";
			resources.ApplyResources(this.exportSintezMMenuItem, "exportSintezMMenuItem");
			this.exportSintezMMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
			this.exportSimpleMenuItem.Name = "exportSimpleMenuItem";
			resources.ApplyResources(this.exportSimpleMenuItem, "exportSimpleMenuItem");
			this.exportSimpleMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.linearMenuItem,
			this.logXMenuItem,
			this.logYMenuItem,
			this.logXYMenuItem,
			this.viewSeparator,
			this.labelsRSMenuItem,
			this.labelsTHMenuItem});
			this.viewMenuItem.Name = "viewMenuItem";
			resources.ApplyResources(this.viewMenuItem, "viewMenuItem");
			this.linearMenuItem.Checked = true;
			this.linearMenuItem.Name = "linearMenuItem";
			resources.ApplyResources(this.linearMenuItem, "linearMenuItem");
			this.linearMenuItem.Click += new System.EventHandler(this.scaleMenuItem_Click);
			this.logXMenuItem.Name = "logXMenuItem";
			resources.ApplyResources(this.logXMenuItem, "logXMenuItem");
			this.logXMenuItem.Click += new System.EventHandler(this.scaleMenuItem_Click);
			this.logYMenuItem.Name = "logYMenuItem";
			resources.ApplyResources(this.logYMenuItem, "logYMenuItem");
			this.logYMenuItem.Click += new System.EventHandler(this.scaleMenuItem_Click);
			this.logXYMenuItem.Name = "logXYMenuItem";
			resources.ApplyResources(this.logXYMenuItem, "logXYMenuItem");
			this.logXYMenuItem.Click += new System.EventHandler(this.scaleMenuItem_Click);
			this.viewSeparator.Name = "viewSeparator";
			this.labelsRSMenuItem.Name = "labelsRSMenuItem";
			resources.ApplyResources(this.labelsRSMenuItem, "labelsRSMenuItem");
			this.labelsRSMenuItem.Click += new System.EventHandler(this.labelsRSMenuItem_Click);
			this.labelsTHMenuItem.Name = "labelsTHMenuItem";
			resources.ApplyResources(this.labelsTHMenuItem, "labelsTHMenuItem");
			this.labelsTHMenuItem.Click += new System.EventHandler(this.labelsTHMenuItem_Click);
			// 
			// toolsMenuItem
			// 
			this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.checkMenuItem});
			this.toolsMenuItem.Name = "toolsMenuItem";
			resources.ApplyResources(this.toolsMenuItem, "toolsMenuItem");
			this.checkMenuItem.Name = "checkMenuItem";
			resources.ApplyResources(this.checkMenuItem, "checkMenuItem");
			this.checkMenuItem.Click += new System.EventHandler(this.checkMenuItem_Click);
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.tabControlTrees);
			this.splitContainer.Panel2.Controls.Add(this.panelPlot);
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Size = new System.Drawing.Size(900, 486);
			this.splitContainer.SplitterDistance = 260;
			// 
			// tabControlTrees
			// 
			this.tabControlTrees.Controls.Add(this.tabPageSpecIn);
			this.tabControlTrees.Controls.Add(this.tabPageAccel);
			this.tabControlTrees.Controls.Add(this.tabPageSpecOut);
			this.tabControlTrees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlTrees.Name = "tabControlTrees";
			this.tabPageSpecIn.Controls.Add(this.treeSpecIn);
			this.tabPageSpecIn.Name = "tabPageSpecIn";
			resources.ApplyResources(this.tabPageSpecIn, "tabPageSpecIn");
			this.tabPageAccel.Controls.Add(this.treeAccel);
			this.tabPageAccel.Name = "tabPageAccel";
			resources.ApplyResources(this.tabPageAccel, "tabPageAccel");
			this.tabPageSpecOut.Controls.Add(this.treeSpecOut);
			this.tabPageSpecOut.Name = "tabPageSpecOut";
			resources.ApplyResources(this.tabPageSpecOut, "tabPageSpecOut");
			// 
			// trees
			// 
			this.treeSpecIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSpecIn.HideSelection = false;
			this.treeSpecIn.Name = "treeSpecIn";
			this.treeSpecIn.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			this.treeAccel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeAccel.HideSelection = false;
			this.treeAccel.Name = "treeAccel";
			this.treeAccel.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			this.treeSpecOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSpecOut.HideSelection = false;
			this.treeSpecOut.Name = "treeSpecOut";
			this.treeSpecOut.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
			// 
			// panelPlot
			// 
			this.panelPlot.BackColor = System.Drawing.Color.White;
			this.panelPlot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPlot.Name = "panelPlot";
			this.panelPlot.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPlot_Paint);
			this.panelPlot.Resize += new System.EventHandler(this.panelPlot_Resize);
			// 
			// textBoxLog
			// 
			this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxLog.Height = 90;
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.ReadOnly = true;
			this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.textBoxLog);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.tabControlTrees.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
