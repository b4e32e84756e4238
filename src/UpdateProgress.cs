/*
 * A small fixed-border dialog with a label and a progress bar, which Form1 shows modally during an
 * update, setting the bar through ProgressValue and the label through ChangeMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ServerUpdate
{
    public class UpdateProgress : Form
    {
        private IContainer components;
        private ProgressBar progressBar1;
        private Label lblProgress;

        public UpdateProgress()
        {
            InitializeComponent();
        }

        public void ChangeMessage(string messageText)
        {
            lblProgress.Text = messageText;
        }

        public int ProgressValue
        {
            get { return progressBar1.Value; }
            // Assigning a value outside the bar's default 0 to 100 range throws.
            set { progressBar1.Value = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 35);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(312, 23);
            this.progressBar1.TabIndex = 7;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(12, 9);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(258, 17);
            this.lblProgress.TabIndex = 8;
            this.lblProgress.Text = "Updating Sentinel RMS License Service";
            // 
            // UpdateProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 70);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UpdateProgress";
            this.Text = "Update Progress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
