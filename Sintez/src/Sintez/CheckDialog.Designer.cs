namespace Sintez
{
	partial class CheckDialog
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton radioButtonDoc;
		private System.Windows.Forms.RadioButton radioButtonCr;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TreeView treeViewCrit;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Button buttonP;
		private System.Windows.Forms.Button buttonN;
		private System.Windows.Forms.TreeView _treeSpecX;
		private System.Windows.Forms.TreeView _treeSpecY;
		private System.Windows.Forms.TreeView _treeSpecZ;
		private System.Windows.Forms.TreeView _treeAccelX;
		private System.Windows.Forms.TreeView _treeAccelY;
		private System.Windows.Forms.TreeView _treeAccelZ;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolTip toolTipP;
		private System.Windows.Forms.ToolTip toolTipN;
		private System.Windows.Forms.ToolTip toolTipRS;
		private System.Windows.Forms.ToolTip toolTipTH;
		private System.Windows.Forms.Button buttonBack;
		private System.Windows.Forms.Label labelDirection;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabControl tabControlRes;
		private System.Windows.Forms.TabPage tabPageRB;
		private System.Windows.Forms.TabPage tabPageMR;
		private System.Windows.Forms.TabPage tabPageASCE;
		private System.Windows.Forms.TabPage tabPageSEI;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckDialog));
			this.radioButtonDoc = new System.Windows.Forms.RadioButton();
			this.radioButtonCr = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.treeViewCrit = new System.Windows.Forms.TreeView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControlRes = new System.Windows.Forms.TabControl();
			this.tabPageASCE = new System.Windows.Forms.TabPage();
			this.tabPageSEI = new System.Windows.Forms.TabPage();
			this.tabPageRB = new System.Windows.Forms.TabPage();
			this.tabPageMR = new System.Windows.Forms.TabPage();
			this.panel0 = new System.Windows.Forms.Panel();
			this.buttonP = new System.Windows.Forms.Button();
			this.buttonN = new System.Windows.Forms.Button();
			this._treeSpecX = new System.Windows.Forms.TreeView();
			this._treeSpecY = new System.Windows.Forms.TreeView();
			this._treeAccelX = new System.Windows.Forms.TreeView();
			this._treeAccelY = new System.Windows.Forms.TreeView();
			this._treeAccelZ = new System.Windows.Forms.TreeView();
			this._treeSpecZ = new System.Windows.Forms.TreeView();
			this.labelDirection = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolTipP = new System.Windows.Forms.ToolTip(this.components);
			this.buttonBack = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.listView1 = new System.Windows.Forms.ListView();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.toolTipN = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipRS = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipTH = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControlRes.SuspendLayout();
			this.panel0.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonDoc
			// 
			resources.ApplyResources(this.radioButtonDoc, "radioButtonDoc");
			this.radioButtonDoc.Checked = true;
			this.radioButtonDoc.Name = "radioButtonDoc";
			this.radioButtonDoc.TabStop = true;
			this.toolTipN.SetToolTip(this.radioButtonDoc, resources.GetString("radioButtonDoc.ToolTip"));
			this.toolTipP.SetToolTip(this.radioButtonDoc, resources.GetString("radioButtonDoc.ToolTip1"));
			this.toolTipRS.SetToolTip(this.radioButtonDoc, resources.GetString("radioButtonDoc.ToolTip2"));
			this.toolTipTH.SetToolTip(this.radioButtonDoc, resources.GetString("radioButtonDoc.ToolTip3"));
			this.radioButtonDoc.UseVisualStyleBackColor = true;
			this.radioButtonDoc.CheckedChanged += new System.EventHandler(this.radioButtonDoc_CheckedChanged);
			// 
			// radioButtonCr
			// 
			resources.ApplyResources(this.radioButtonCr, "radioButtonCr");
			this.radioButtonCr.Name = "radioButtonCr";
			this.toolTipN.SetToolTip(this.radioButtonCr, resources.GetString("radioButtonCr.ToolTip"));
			this.toolTipP.SetToolTip(this.radioButtonCr, resources.GetString("radioButtonCr.ToolTip1"));
			this.toolTipRS.SetToolTip(this.radioButtonCr, resources.GetString("radioButtonCr.ToolTip2"));
			this.toolTipTH.SetToolTip(this.radioButtonCr, resources.GetString("radioButtonCr.ToolTip3"));
			this.radioButtonCr.UseVisualStyleBackColor = true;
			this.radioButtonCr.CheckedChanged += new System.EventHandler(this.radioButtonCr_CheckedChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.radioButtonDoc);
			this.panel1.Controls.Add(this.radioButtonCr);
			this.panel1.Controls.Add(this.treeViewCrit);
			this.panel1.Name = "panel1";
			this.toolTipTH.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTipP.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
			this.toolTipN.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip2"));
			this.toolTipRS.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip3"));
			// 
			// treeViewCrit
			// 
			resources.ApplyResources(this.treeViewCrit, "treeViewCrit");
			this.treeViewCrit.CheckBoxes = true;
			this.treeViewCrit.Name = "treeViewCrit";
			this.toolTipTH.SetToolTip(this.treeViewCrit, resources.GetString("treeViewCrit.ToolTip"));
			this.toolTipN.SetToolTip(this.treeViewCrit, resources.GetString("treeViewCrit.ToolTip1"));
			this.toolTipP.SetToolTip(this.treeViewCrit, resources.GetString("treeViewCrit.ToolTip2"));
			this.toolTipRS.SetToolTip(this.treeViewCrit, resources.GetString("treeViewCrit.ToolTip3"));
			this.treeViewCrit.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewCrit_BeforeCheck);
			this.treeViewCrit.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCrit_AfterCheck);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.tabControlRes);
			this.panel2.Name = "panel2";
			this.toolTipTH.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTipP.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip1"));
			this.toolTipN.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip2"));
			this.toolTipRS.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip3"));
			// 
			// tabControlRes
			// 
			resources.ApplyResources(this.tabControlRes, "tabControlRes");
			this.tabControlRes.Controls.Add(this.tabPageASCE);
			this.tabControlRes.Controls.Add(this.tabPageSEI);
			this.tabControlRes.Controls.Add(this.tabPageRB);
			this.tabControlRes.Controls.Add(this.tabPageMR);
			this.tabControlRes.Name = "tabControlRes";
			this.tabControlRes.SelectedIndex = 0;
			this.toolTipRS.SetToolTip(this.tabControlRes, resources.GetString("tabControlRes.ToolTip"));
			this.toolTipN.SetToolTip(this.tabControlRes, resources.GetString("tabControlRes.ToolTip1"));
			this.toolTipP.SetToolTip(this.tabControlRes, resources.GetString("tabControlRes.ToolTip2"));
			this.toolTipTH.SetToolTip(this.tabControlRes, resources.GetString("tabControlRes.ToolTip3"));
			// 
			// tabPageASCE
			// 
			resources.ApplyResources(this.tabPageASCE, "tabPageASCE");
			this.tabPageASCE.Name = "tabPageASCE";
			this.toolTipTH.SetToolTip(this.tabPageASCE, resources.GetString("tabPageASCE.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPageASCE, resources.GetString("tabPageASCE.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPageASCE, resources.GetString("tabPageASCE.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPageASCE, resources.GetString("tabPageASCE.ToolTip3"));
			this.tabPageASCE.UseVisualStyleBackColor = true;
			// 
			// tabPageSEI
			// 
			resources.ApplyResources(this.tabPageSEI, "tabPageSEI");
			this.tabPageSEI.Name = "tabPageSEI";
			this.toolTipTH.SetToolTip(this.tabPageSEI, resources.GetString("tabPageSEI.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPageSEI, resources.GetString("tabPageSEI.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPageSEI, resources.GetString("tabPageSEI.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPageSEI, resources.GetString("tabPageSEI.ToolTip3"));
			this.tabPageSEI.UseVisualStyleBackColor = true;
			// 
			// tabPageRB
			// 
			resources.ApplyResources(this.tabPageRB, "tabPageRB");
			this.tabPageRB.Name = "tabPageRB";
			this.toolTipTH.SetToolTip(this.tabPageRB, resources.GetString("tabPageRB.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPageRB, resources.GetString("tabPageRB.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPageRB, resources.GetString("tabPageRB.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPageRB, resources.GetString("tabPageRB.ToolTip3"));
			this.tabPageRB.UseVisualStyleBackColor = true;
			// 
			// tabPageMR
			// 
			resources.ApplyResources(this.tabPageMR, "tabPageMR");
			this.tabPageMR.Name = "tabPageMR";
			this.toolTipTH.SetToolTip(this.tabPageMR, resources.GetString("tabPageMR.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPageMR, resources.GetString("tabPageMR.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPageMR, resources.GetString("tabPageMR.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPageMR, resources.GetString("tabPageMR.ToolTip3"));
			this.tabPageMR.UseVisualStyleBackColor = true;
			// 
			// panel0
			// 
			resources.ApplyResources(this.panel0, "panel0");
			this.panel0.Controls.Add(this.buttonP);
			this.panel0.Controls.Add(this.buttonN);
			this.panel0.Controls.Add(this._treeSpecX);
			this.panel0.Controls.Add(this._treeSpecY);
			this.panel0.Controls.Add(this._treeAccelX);
			this.panel0.Controls.Add(this._treeAccelY);
			this.panel0.Controls.Add(this._treeAccelZ);
			this.panel0.Controls.Add(this._treeSpecZ);
			this.panel0.Controls.Add(this.labelDirection);
			this.panel0.Name = "panel0";
			this.toolTipTH.SetToolTip(this.panel0, resources.GetString("panel0.ToolTip"));
			this.toolTipP.SetToolTip(this.panel0, resources.GetString("panel0.ToolTip1"));
			this.toolTipN.SetToolTip(this.panel0, resources.GetString("panel0.ToolTip2"));
			this.toolTipRS.SetToolTip(this.panel0, resources.GetString("panel0.ToolTip3"));
			// 
			// buttonP
			// 
			resources.ApplyResources(this.buttonP, "buttonP");
			this.buttonP.Image = global::Sintez.Properties.Resources.arrowPrevious;
			this.buttonP.Name = "buttonP";
			this.toolTipN.SetToolTip(this.buttonP, resources.GetString("buttonP.ToolTip"));
			this.toolTipP.SetToolTip(this.buttonP, resources.GetString("buttonP.ToolTip1"));
			this.toolTipRS.SetToolTip(this.buttonP, resources.GetString("buttonP.ToolTip2"));
			this.toolTipTH.SetToolTip(this.buttonP, resources.GetString("buttonP.ToolTip3"));
			this.buttonP.UseVisualStyleBackColor = true;
			this.buttonP.Click += new System.EventHandler(this.buttonP_Click);
			// 
			// buttonN
			// 
			resources.ApplyResources(this.buttonN, "buttonN");
			this.buttonN.Image = global::Sintez.Properties.Resources.arrowNext;
			this.buttonN.Name = "buttonN";
			this.toolTipN.SetToolTip(this.buttonN, resources.GetString("buttonN.ToolTip"));
			this.toolTipP.SetToolTip(this.buttonN, resources.GetString("buttonN.ToolTip1"));
			this.toolTipRS.SetToolTip(this.buttonN, resources.GetString("buttonN.ToolTip2"));
			this.toolTipTH.SetToolTip(this.buttonN, resources.GetString("buttonN.ToolTip3"));
			this.buttonN.UseVisualStyleBackColor = true;
			this.buttonN.Click += new System.EventHandler(this.buttonN_Click);
			// 
			// _treeSpecX
			// 
			resources.ApplyResources(this._treeSpecX, "_treeSpecX");
			this._treeSpecX.BackColor = System.Drawing.SystemColors.Window;
			this._treeSpecX.CheckBoxes = true;
			this._treeSpecX.Name = "_treeSpecX";
			this.toolTipTH.SetToolTip(this._treeSpecX, resources.GetString("_treeSpecX.ToolTip"));
			this.toolTipN.SetToolTip(this._treeSpecX, resources.GetString("_treeSpecX.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeSpecX, resources.GetString("_treeSpecX.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeSpecX, resources.GetString("_treeSpecX.ToolTip3"));
			this._treeSpecX.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeSpecXAfterCheck);
			// 
			// _treeSpecY
			// 
			resources.ApplyResources(this._treeSpecY, "_treeSpecY");
			this._treeSpecY.Name = "_treeSpecY";
			this.toolTipTH.SetToolTip(this._treeSpecY, resources.GetString("_treeSpecY.ToolTip"));
			this.toolTipN.SetToolTip(this._treeSpecY, resources.GetString("_treeSpecY.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeSpecY, resources.GetString("_treeSpecY.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeSpecY, resources.GetString("_treeSpecY.ToolTip3"));
			this._treeSpecY.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeSpecYAfterCheck);
			// 
			// _treeAccelX
			// 
			resources.ApplyResources(this._treeAccelX, "_treeAccelX");
			this._treeAccelX.CheckBoxes = true;
			this._treeAccelX.Name = "_treeAccelX";
			this.toolTipTH.SetToolTip(this._treeAccelX, resources.GetString("_treeAccelX.ToolTip"));
			this.toolTipN.SetToolTip(this._treeAccelX, resources.GetString("_treeAccelX.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeAccelX, resources.GetString("_treeAccelX.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeAccelX, resources.GetString("_treeAccelX.ToolTip3"));
			this._treeAccelX.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeAccelXAfterCheck);
			// 
			// _treeAccelY
			// 
			resources.ApplyResources(this._treeAccelY, "_treeAccelY");
			this._treeAccelY.Name = "_treeAccelY";
			this.toolTipTH.SetToolTip(this._treeAccelY, resources.GetString("_treeAccelY.ToolTip"));
			this.toolTipN.SetToolTip(this._treeAccelY, resources.GetString("_treeAccelY.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeAccelY, resources.GetString("_treeAccelY.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeAccelY, resources.GetString("_treeAccelY.ToolTip3"));
			this._treeAccelY.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeAccelYAfterCheck);
			// 
			// _treeAccelZ
			// 
			resources.ApplyResources(this._treeAccelZ, "_treeAccelZ");
			this._treeAccelZ.CheckBoxes = true;
			this._treeAccelZ.Name = "_treeAccelZ";
			this.toolTipTH.SetToolTip(this._treeAccelZ, resources.GetString("_treeAccelZ.ToolTip"));
			this.toolTipN.SetToolTip(this._treeAccelZ, resources.GetString("_treeAccelZ.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeAccelZ, resources.GetString("_treeAccelZ.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeAccelZ, resources.GetString("_treeAccelZ.ToolTip3"));
			this._treeAccelZ.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeAccelZAfterCheck);
			// 
			// _treeSpecZ
			// 
			resources.ApplyResources(this._treeSpecZ, "_treeSpecZ");
			this._treeSpecZ.CheckBoxes = true;
			this._treeSpecZ.Name = "_treeSpecZ";
			this.toolTipTH.SetToolTip(this._treeSpecZ, resources.GetString("_treeSpecZ.ToolTip"));
			this.toolTipN.SetToolTip(this._treeSpecZ, resources.GetString("_treeSpecZ.ToolTip1"));
			this.toolTipP.SetToolTip(this._treeSpecZ, resources.GetString("_treeSpecZ.ToolTip2"));
			this.toolTipRS.SetToolTip(this._treeSpecZ, resources.GetString("_treeSpecZ.ToolTip3"));
			this._treeSpecZ.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeSpecZAfterCheck);
			// 
			// labelDirection
			// 
			resources.ApplyResources(this.labelDirection, "labelDirection");
			this.labelDirection.Name = "labelDirection";
			this.toolTipN.SetToolTip(this.labelDirection, resources.GetString("labelDirection.ToolTip"));
			this.toolTipP.SetToolTip(this.labelDirection, resources.GetString("labelDirection.ToolTip1"));
			this.toolTipRS.SetToolTip(this.labelDirection, resources.GetString("labelDirection.ToolTip2"));
			this.toolTipTH.SetToolTip(this.labelDirection, resources.GetString("labelDirection.ToolTip3"));
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.toolTipN.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
			this.toolTipP.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip1"));
			this.toolTipRS.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip2"));
			this.toolTipTH.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip3"));
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OkClick);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.toolTipN.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			this.toolTipP.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip1"));
			this.toolTipRS.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip2"));
			this.toolTipTH.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip3"));
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.SizingGrip = false;
			this.toolTipN.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
			this.toolTipP.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip1"));
			this.toolTipRS.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip2"));
			this.toolTipTH.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip3"));
			// 
			// toolStripStatusLabel1
			// 
			resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			// 
			// buttonBack
			// 
			resources.ApplyResources(this.buttonBack, "buttonBack");
			this.buttonBack.Name = "buttonBack";
			this.toolTipN.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
			this.toolTipP.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip1"));
			this.toolTipRS.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip2"));
			this.toolTipTH.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip3"));
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Controls.Add(this.listView1);
			this.tabPage1.Name = "tabPage1";
			this.toolTipTH.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip3"));
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Name = "listView1";
			this.toolTipP.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip"));
			this.toolTipN.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip1"));
			this.toolTipRS.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip2"));
			this.toolTipTH.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip3"));
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.List;
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.toolTipTH.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
			this.toolTipP.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip1"));
			this.toolTipN.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip2"));
			this.toolTipRS.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip3"));
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// CheckDialog
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonBack);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel0);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckDialog";
			this.toolTipTH.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTipN.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			this.toolTipRS.SetToolTip(this, resources.GetString("$this.ToolTip2"));
			this.toolTipP.SetToolTip(this, resources.GetString("$this.ToolTip3"));
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.tabControlRes.ResumeLayout(false);
			this.panel0.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
