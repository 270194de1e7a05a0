using System;
using System.Windows.Forms;

namespace PointPickViewer
{
    /// <summary>
    /// 出力内容選択画面: the plot image, the data, or both.
    /// </summary>
    public partial class fmOutputSetting : Form
    {
        private System.Windows.Forms.CheckBox ckbPlot;
        private System.Windows.Forms.CheckBox ckbData;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public fmOutputSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 1 for the plot image, 2 for the data, 3 for both.
        /// </summary>
        public int OutputMode
        {
            get { return (ckbPlot.Checked ? 1 : 0) + (ckbData.Checked ? 2 : 0); }
        }

        private void InitializeComponent()
        {
            this.ckbPlot = new System.Windows.Forms.CheckBox();
            this.ckbData = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ckbPlot
            // 
            this.ckbPlot.AutoSize = true;
            this.ckbPlot.Checked = true;
            this.ckbPlot.Location = new System.Drawing.Point(15, 12);
            this.ckbPlot.Name = "ckbPlot";
            this.ckbPlot.Text = "Plot image";
            // 
            // ckbData
            // 
            this.ckbData.AutoSize = true;
            this.ckbData.Checked = true;
            this.ckbData.Location = new System.Drawing.Point(15, 36);
            this.ckbData.Name = "ckbData";
            this.ckbData.Text = "Data";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(40, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(121, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // fmOutputSetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(210, 100);
            this.Controls.Add(this.ckbPlot);
            this.Controls.Add(this.ckbData);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmOutputSetting";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
