/*
 * A modal dialog that collects the size, font size and file for a plot image. The constructor
 * seeds the boxes from the given size and from the chart's X-axis label font. The caller shows the
 * dialog and, once it returns OK, reads CaptureSize, SaveFile and FontSize. OK closes the dialog
 * only when a file name is entered; Cancel closes it through the form's CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using clsImgAggrPrj;

namespace PointPickViewer
{
    /// <summary>
    /// 画像出力設定画面: the size and font of the plot image and the file to write.
    /// </summary>
    public partial class fmCaptureSetting : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown ntbWidth;
        private System.Windows.Forms.NumericUpDown ntbHeight;
        private System.Windows.Forms.NumericUpDown ntbFontSize;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <param name="pSize">画像サイズ初期値</param>
        /// <param name="cht">出力するチャート（文字サイズ初期値）</param>
        public fmCaptureSetting(Point pSize, Chart cht)
        {
            InitializeComponent();
            // The values must lie within the boxes' ranges (width and height 1 to 10000, font 1 to
            // 72), or the NumericUpDown setter throws.
            ntbWidth.Value = pSize.X;
            ntbHeight.Value = pSize.Y;
            // Rounded to a whole point size, so a font of 8.25 shows as 8.
            ntbFontSize.Value = (decimal)Math.Round(cht.ChartAreas[0].AxisX.LabelStyle.Font.Size);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
        }

        public Point CaptureSize
        {
            get { return new Point((int)ntbWidth.Value, (int)ntbHeight.Value); }
        }

        /// <summary>
        /// Trimmed, so a name made only of blanks counts as none in btnOK_Click.
        /// </summary>
        public string SaveFile
        {
            get { return txtFile.Text.Trim(); }
        }

        public int FontSize
        {
            get { return (int)ntbFontSize.Value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string sFile = clsGuiUtil.getSaveFile("png file(*.png)|*.png|jpg file(*.jpg)|*.jpg|bmp file(*.bmp)|*.bmp", "png", "Save plot image");
            // A cancelled dialog returns "", which keeps the current name.
            if (sFile.Length > 0)
            {
                txtFile.Text = sFile;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveFile.Length == 0)
            {
                clsCommonUtil.showMsg("Please enter a file name.");
                return;
            }
            // Setting DialogResult closes the modal dialog; the early return above keeps it open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ntbWidth = new System.Windows.Forms.NumericUpDown();
            this.ntbHeight = new System.Windows.Forms.NumericUpDown();
            this.ntbFontSize = new System.Windows.Forms.NumericUpDown();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ntbWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Width:";
            // 
            // ntbWidth
            // 
            this.ntbWidth.Location = new System.Drawing.Point(80, 12);
            this.ntbWidth.Maximum = 10000;
            this.ntbWidth.Minimum = 1;
            this.ntbWidth.Name = "ntbWidth";
            this.ntbWidth.Size = new System.Drawing.Size(70, 19);
            this.ntbWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Height:";
            // 
            // ntbHeight
            // 
            this.ntbHeight.Location = new System.Drawing.Point(210, 12);
            this.ntbHeight.Maximum = 10000;
            this.ntbHeight.Minimum = 1;
            this.ntbHeight.Name = "ntbHeight";
            this.ntbHeight.Size = new System.Drawing.Size(70, 19);
            this.ntbHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 43);
            this.label3.Name = "label3";
            this.label3.Text = "Font size:";
            // 
            // ntbFontSize
            // 
            this.ntbFontSize.Location = new System.Drawing.Point(80, 40);
            this.ntbFontSize.Maximum = 72;
            this.ntbFontSize.Minimum = 1;
            this.ntbFontSize.Name = "ntbFontSize";
            this.ntbFontSize.Size = new System.Drawing.Size(70, 19);
            this.ntbFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 71);
            this.label4.Name = "label4";
            this.label4.Text = "File:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(80, 68);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(230, 19);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(316, 66);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.Text = "...";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(190, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(271, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // fmCaptureSetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 135);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ntbWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ntbHeight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ntbFontSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmCaptureSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Output plot image";
            ((System.ComponentModel.ISupportInitialize)(this.ntbWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
