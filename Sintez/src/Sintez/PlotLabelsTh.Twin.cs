/*
 * Dialog for editing the x and y axis captions of a plot, kept in the lX_th and lY_th user
 * settings. The constructor fills both boxes from the settings, or from the Time and AccAxis
 * resource strings when a setting is empty. OK copies both boxes back and closes, while Cancel,
 * also bound to Escape, closes without writing. Settings are only changed in memory here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sintez
{
    public class PlotLabelsTh : System.Windows.Forms.Form
    {
 #region
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxY;
        private System.Windows.Forms.TextBox textBoxX;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows
        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotLabelsTh));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxY
            // 
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Name = "textBoxY";
            // 
            // textBoxX
            // 
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Name = "textBoxX";
            // 
            // labelY
            // 
            resources.ApplyResources(this.labelY, "labelY");
            this.labelY.Name = "labelY";
            // 
            // labelX
            // 
            resources.ApplyResources(this.labelX, "labelX");
            this.labelX.Name = "labelX";
            // 
            // PlotLabelsTh
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlotLabelsTh";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public PlotLabelsTh()
        {
            InitializeComponent();
            if (Properties.Settings.Default.lX_th != "")
                this.textBoxX.Text = Properties.Settings.Default.lX_th;
            else 
                this.textBoxX.Text = Properties.Resources.Time;
            if (Properties.Settings.Default.lY_th != "")
                this.textBoxY.Text = Properties.Settings.Default.lY_th;
            else 
                this.textBoxY.Text = Properties.Resources.AccAxis;
        }

        /// <summary>
        /// Clearing a box stores an empty string, so the next opening shows the default caption
        /// again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.lX_th = textBoxX.Text;
            Properties.Settings.Default.lY_th = textBoxY.Text;
            this.Close();
        }
        #endregion
 #endregion
    }
}
