using System;
using System.Drawing;
using System.Windows.Forms;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Helpers for the form's controls.
    /// </summary>
    public static class clsGuiUtil
    {
        private const string DEF_STR = "---";
        private static readonly Color COLOR_ENTER_BACK = Color.LightYellow;

        /// <summary>
        /// Marks the box that has the focus and selects its text.
        /// </summary>
        public static void control_Enter(object sender, EventArgs e)
        {
            Control ctl = (Control)sender;
            ctl.BackColor = COLOR_ENTER_BACK;
            if (ctl is UpDownBase)
            {
                ((UpDownBase)ctl).Select(0, ctl.Text.Length);
            }
        }

        public static void control_Leave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Like control_Leave; a numeric box left blank shows its value again.
        /// </summary>
        public static void ntb_Leave(object sender, EventArgs e)
        {
            control_Leave(sender, e);
            NumericUpDown ntb = (NumericUpDown)sender;
            if (ntb.Text.Trim().Length == 0)
            {
                ntb.Text = ntb.Value.ToString(clsCommonUtil.getFormatToString(ntb.DecimalPlaces));
            }
        }

        /// <summary>
        /// Holds the layout of ctl until EndUpdate.
        /// </summary>
        public static void BeginUpdate(Control ctl)
        {
            ctl.SuspendLayout();
        }

        public static void EndUpdate(Control ctl)
        {
            ctl.ResumeLayout(true);
            ctl.Invalidate(true);
        }

        public static void dgv_Clear(DataGridView dgv)
        {
            dgv.Rows.Clear();
        }

        /// <summary>
        /// No row selected and no current cell, so that a click on any row enters it.
        /// </summary>
        public static void dgv_ClearSelection(DataGridView dgv)
        {
            dgv.ClearSelection();
            dgv.CurrentCell = null;
        }

        public static void lbl_SetTextDouble(Label lbl, double dValue, string sFormat, bool bDef)
        {
            lbl.Text = bDef ? DEF_STR : dValue.ToString(sFormat);
        }

        /// <summary>
        /// File count label, e.g. "File: 3"; the default text until a count is given with bDef
        /// false.
        /// </summary>
        public static void lblFileNum_SetText(Label lbl, int iNum, bool bDef = true)
        {
            lbl.Text = "File: " + (bDef ? DEF_STR : iNum.ToString());
        }

        /// <summary>
        /// As above, with the label's right edge at the grid's.
        /// </summary>
        public static void lblFileNum_SetText(Label lbl, DataGridView dgv, int iNum, bool bDef = true)
        {
            lblFileNum_SetText(lbl, iNum, bDef);
            lbl.Left = dgv.Right - lbl.Width;
        }

        /// <summary>
        /// Asks for a file to save to; "" when cancelled.
        /// </summary>
        public static string getSaveFile(string sFilter, string sExt, string sTitle)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = sFilter;
                dlg.DefaultExt = sExt;
                dlg.AddExtension = true;
                dlg.Title = sTitle;
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }

        /// <summary>
        /// Asks for one or more files; false when cancelled (retErr stays empty) or the dialog
        /// fails (retErr tells why).
        /// </summary>
        public static bool selectFileMulti(string sFilter, string sInitDir, ref string[] retFiles, ref string retErr)
        {
            retErr = "";
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = sFilter;
                    dlg.InitialDirectory = sInitDir;
                    dlg.Multiselect = true;
                    if (dlg.ShowDialog() != DialogResult.OK) return false;
                    retFiles = dlg.FileNames;
                    return true;
                }
            }
            catch (Exception ex)
            {
                retErr = ex.Message;
                return false;
            }
        }
    }
}
