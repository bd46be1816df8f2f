/*
 * Builds a form with three side-by-side grids whose cells hold a first name shown through a
 * ListBox: one grid uses the list only for display, one only for editing, and one for both. The
 * constructor lays out the grids, columns, fixed header rows and labels. Init must then be called
 * to give each grid's name column its ListBox, raise the row heights and fill 20 rows per grid
 * with names picked at random from a fixed array of ten.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace grdDemo.frm {
    public class frmCtrlListbox : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private dalneVia.GridRow rowDispFixed;
        private dalneVia.GridRow rowEditFixed;
        private dalneVia.GridRow rowDispEditFixed;
        private dalneVia.GridCol colDispEditNo;
        private dalneVia.GridCol colEditNo;
        private dalneVia.GridCol colDispNo;
        private dalneVia.Grid grdDisp;
        private dalneVia.Grid grdEdit;
        private dalneVia.Grid grdDispEdit;
        private dalneVia.GridCol colDispListbox;
        private dalneVia.GridCol colEditListbox;
        private dalneVia.GridCol colDispEditListbox;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only lays out the controls; the list boxes and row values come from Init.
        /// </summary>
        public frmCtrlListbox() {
            InitializeComponent();
        }

        public void Init() {
            Random rnd = new Random();
            // Every ListBox gets these same items, and every cell value is drawn from this array.
            // As a result, each cell value is always one of the list's entries.
            string[] names = {"Lena", "Jonas", "Mia", "Felix", "Nora", "Lukas", "Emma", "Paul", "Clara", "Max"};
            ListBox ctrl;

            //----- nur anzeigen -----
            ctrl = new ListBox();
            ctrl.Dock = DockStyle.Top;
            ctrl.Items.AddRange(names);
            // Replaces the designer's row height of 24 with 80, giving the embedded list room to
            // show several items.
            grdDisp.PreferredRowHeight = 80;
            grdDisp.AddRows(20);
            grdDisp.Cols["colDispListbox"].ControlDisplayInfo.Control = ctrl;
            // "SelectedItem" is named as the property that carries the cell value, so a cell's
            // name string maps to the matching list entry.
            grdDisp.Cols["colDispListbox"].ControlDisplayInfo.PropertyName = "SelectedItem";

            foreach (dalneVia.GridRow row in grdDisp.Rows) {
                if (!row.Fixed) {
                    // rnd.Next(10) returns 0 to 9. For example, 3 selects "Felix"; the fixed
                    // header row is skipped.
                    row["colDispListbox"].Value = names[rnd.Next(names.Length)];
                }
            }

            //----- nur editieren -----
            ctrl = new ListBox();
            ctrl.Dock = DockStyle.Top;
            ctrl.Items.AddRange(names);
            grdEdit.PreferredRowHeight = 92;
            grdEdit.AddRows(20);
            grdEdit.Cols["colEditListbox"].ControlEditInfo.Control = ctrl;
            grdEdit.Cols["colEditListbox"].ControlEditInfo.PropertyName = "SelectedItem";

            foreach (dalneVia.GridRow row in grdEdit.Rows) {
                if (!row.Fixed) {
                    row["colEditListbox"].Value = names[rnd.Next(names.Length)];
                }
            }

            //----- anzeiegn + editieren -----
            ctrl = new ListBox();
            ctrl.Dock = DockStyle.Top;
            ctrl.Items.AddRange(names);
            grdDispEdit.PreferredRowHeight = 104;
            grdDispEdit.AddRows(20);
            grdDispEdit.Cols["colDispEditListbox"].ControlDisplayInfo.Control = ctrl;
            grdDispEdit.Cols["colDispEditListbox"].ControlDisplayInfo.PropertyName = "SelectedItem";

            // A separate ListBox with the same items serves as the editor, apart from the display
            // instance above.
            ctrl = new ListBox();
            ctrl.Dock = DockStyle.Top;
            ctrl.Items.AddRange(names);
            grdDispEdit.Cols["colDispEditListbox"].ControlEditInfo.Control = ctrl;
            grdDispEdit.Cols["colDispEditListbox"].ControlEditInfo.PropertyName = "SelectedItem";

            foreach (dalneVia.GridRow row in grdDispEdit.Rows)
                if (!row.Fixed)
                    row["colDispEditListbox"].Value = names[rnd.Next(names.Length)];
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose call, before the base form
            // releases its own resources.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates three equally sized grids in a row, each with an auto-numbered fixed column, a
        /// percent-width name column and one fixed header row. Each grid has a label above it. The
        /// form has a fixed border and no minimize or maximize box.
        /// </summary>
        private void InitializeComponent() {
            this.grdDisp = new dalneVia.Grid();
            this.colDispNo = new dalneVia.GridCol();
            this.colDispListbox = new dalneVia.GridCol();
            this.rowDispFixed = new dalneVia.GridRow();
            this.grdEdit = new dalneVia.Grid();
            this.colEditNo = new dalneVia.GridCol();
            this.colEditListbox = new dalneVia.GridCol();
            this.rowEditFixed = new dalneVia.GridRow();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grdDispEdit = new dalneVia.Grid();
            this.colDispEditNo = new dalneVia.GridCol();
            this.colDispEditListbox = new dalneVia.GridCol();
            this.rowDispEditFixed = new dalneVia.GridRow();
            this.SuspendLayout();
            // 
            // grdDisp
            // 
            this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {
                                                                 this.colDispNo,
                                                                 this.colDispListbox});
            this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdDisp.Location = new System.Drawing.Point(8, 24);
            this.grdDisp.Name = "grdDisp";
            this.grdDisp.PreferredRowHeight = 24;
            this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {
                                                                 this.rowDispFixed});
            this.grdDisp.SelectionType = dalneVia.eSelectionType.None;
            this.grdDisp.Size = new System.Drawing.Size(120, 248);
            this.grdDisp.TabIndex = 0;
            // 
            // colDispNo
            // 
            this.colDispNo.AutoNumber = true;
            this.colDispNo.Fixed = true;
            this.colDispNo.Name = "colDispNo";
            this.colDispNo.Width = 25;
            this.colDispNo.WidthPercent = ((System.UInt16)(35));
            // 
            // colDispListbox
            // 
            this.colDispListbox.Name = "colDispListbox";
            this.colDispListbox.WidthPercent = ((System.UInt16)(100));
            this.colDispListbox.WidthType = dalneVia.eWidthType.Percent;
            // 
            // rowDispFixed
            // 
            this.rowDispFixed.Fixed = true;
            this.rowDispFixed.Name = "rowDispFixed";
            // 
            // grdEdit
            // 
            this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {
                                                                 this.colEditNo,
                                                                 this.colEditListbox});
            this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdEdit.Location = new System.Drawing.Point(136, 24);
            this.grdEdit.Name = "grdEdit";
            this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {
                                                                 this.rowEditFixed});
            this.grdEdit.SelectionType = dalneVia.eSelectionType.None;
            this.grdEdit.Size = new System.Drawing.Size(120, 248);
            this.grdEdit.TabIndex = 0;
            // 
            // colEditNo
            // 
            this.colEditNo.AutoNumber = true;
            this.colEditNo.Fixed = true;
            this.colEditNo.Name = "colEditNo";
            this.colEditNo.Width = 25;
            this.colEditNo.WidthPercent = ((System.UInt16)(35));
            // 
            // colEditListbox
            // 
            this.colEditListbox.Name = "colEditListbox";
            this.colEditListbox.WidthPercent = ((System.UInt16)(100));
            this.colEditListbox.WidthType = dalneVia.eWidthType.Percent;
            // 
            // rowEditFixed
            // 
            this.rowEditFixed.Fixed = true;
            this.rowEditFixed.Name = "rowEditFixed";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "nur Anzeige";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(136, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "nur Editieren";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(264, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Anzeige+Editieren";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grdDispEdit
            // 
            this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
                                                                     this.colDispEditNo,
                                                                     this.colDispEditListbox});
            this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdDispEdit.Location = new System.Drawing.Point(264, 24);
            this.grdDispEdit.Name = "grdDispEdit";
            this.grdDispEdit.PreferredRowHeight = 24;
            this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
                                                                     this.rowDispEditFixed});
            this.grdDispEdit.SelectionType = dalneVia.eSelectionType.None;
            this.grdDispEdit.Size = new System.Drawing.Size(120, 248);
            this.grdDispEdit.TabIndex = 3;
            // 
            // colDispEditNo
            // 
            this.colDispEditNo.AutoNumber = true;
            this.colDispEditNo.Fixed = true;
            this.colDispEditNo.Name = "colDispEditNo";
            this.colDispEditNo.Width = 25;
            this.colDispEditNo.WidthPercent = ((System.UInt16)(35));
            // 
            // colDispEditListbox
            // 
            this.colDispEditListbox.Name = "colDispEditListbox";
            this.colDispEditListbox.WidthPercent = ((System.UInt16)(100));
            this.colDispEditListbox.WidthType = dalneVia.eWidthType.Percent;
            // 
            // rowDispEditFixed
            // 
            this.rowDispEditFixed.Fixed = true;
            this.rowDispEditFixed.Name = "rowDispEditFixed";
            // 
            // frmCtrlListboxbox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(398, 275);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.label3,
                                                                           this.grdDispEdit,
                                                                           this.grdDisp,
                                                                           this.grdEdit,
                                                                           this.label2,
                                                                           this.label1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCtrlListboxbox";
            this.Text = "frmCtrlListbox";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
