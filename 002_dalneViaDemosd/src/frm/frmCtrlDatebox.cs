/*
 * Builds a form with three side-by-side grids that show date values through a DateTimePicker: one
 * grid uses the picker only for display, one only for editing, and one for both. The constructor
 * creates the grids, columns, fixed header rows and labels. Init must then be called to attach the
 * pickers to each grid's date column and fill 20 rows per grid with random dates from the current
 * year.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace grdDemo.frm {
    public class frmCtrlDatebox : System.Windows.Forms.Form {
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
        private dalneVia.GridCol colDispDate;
        private dalneVia.GridCol colEditDate;
        private dalneVia.GridCol colDispEditDate;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only lays out the controls; the pickers and row data are added by Init, which relies on
        /// the grid fields created here.
        /// </summary>
        public frmCtrlDatebox() {
            InitializeComponent();
        }

        public void Init() {
            Random rnd = new Random();
            // Base date is January 1 of the current year; each row's date is an offset of 0 to 364
            // days from it.
            DateTime dt = new DateTime(System.DateTime.Now.Year, 1, 1);
            DateTimePicker ctrl;

            //----- nur anzeigen -----
            ctrl = new DateTimePicker();
            ctrl.Dock = DockStyle.Top;
            ctrl.Format = DateTimePickerFormat.Short;
            grdDisp.PreferredRowHeight = 24;
            grdDisp.AddRows(20);
            // The picker goes to the column's display info, with "Value" named as the property
            // that carries the cell value.
            grdDisp.Cols["colDispDate"].ControlDisplayInfo.Control = ctrl;
            grdDisp.Cols["colDispDate"].ControlDisplayInfo.PropertyName = "Value";

            foreach (dalneVia.GridRow row in grdDisp.Rows) {
                // Each grid's fixed header row from InitializeComponent is skipped, so only the 20
                // added rows get a date.
                if (!row.Fixed) {
                    // For example, if Next returns 40, the cell gets February 10.
                    row["colDispDate"].Value = dt.AddDays(rnd.Next(365));
                }
            }

            //----- nur editieren -----
            ctrl = new DateTimePicker();
            ctrl.Dock = DockStyle.Top;
            ctrl.Format = DateTimePickerFormat.Custom;
            ctrl.CustomFormat = "dd.MMMM.yyyy";
            grdEdit.PreferredRowHeight = 24;
            grdEdit.AddRows(20);
            // Uses the same pattern as the editing picker's CustomFormat, so the cell text and the
            // editor show the date the same way.
            grdEdit.Cols["colEditDate"].FormatString = "dd.MMMM.yyyy";
            grdEdit.Cols["colEditDate"].ControlEditInfo.Control = ctrl;
            grdEdit.Cols["colEditDate"].ControlEditInfo.PropertyName = "Value";

            foreach (dalneVia.GridRow row in grdEdit.Rows) {
                if (!row.Fixed) {
                    row["colEditDate"].Value = dt.AddDays(rnd.Next(365));
                }
            }

            //----- anzeiegn + editieren -----
            ctrl = new DateTimePicker();
            ctrl.Dock = DockStyle.Top;
            ctrl.Format = DateTimePickerFormat.Long;
            grdDispEdit.PreferredRowHeight = 24;
            grdDispEdit.AddRows(20);
            grdDispEdit.Cols["colDispEditDate"].ControlDisplayInfo.Control = ctrl;
            grdDispEdit.Cols["colDispEditDate"].ControlDisplayInfo.PropertyName = "Value";

            ctrl = new DateTimePicker();
            ctrl.Dock = DockStyle.Top;
            ctrl.Format = DateTimePickerFormat.Long;
            // A second picker instance is used for editing, separate from the one assigned for
            // display above.
            grdDispEdit.Cols["colDispEditDate"].ControlEditInfo.Control = ctrl;
            grdDispEdit.Cols["colDispEditDate"].ControlEditInfo.PropertyName = "Value";

            foreach (dalneVia.GridRow row in grdDispEdit.Rows) {
                if (!row.Fixed) {
                    row["colDispEditDate"].Value = dt.AddDays(rnd.Next(365));
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose call, never from the finalizer
            // path, before the base form cleans up.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Places the three grids side by side. Each has an auto-numbered fixed column, a
        /// percent-width date column and one fixed header row, with a label above it.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlDatebox));
            this.grdDisp = new dalneVia.Grid();
            this.colDispNo = new dalneVia.GridCol();
            this.colDispDate = new dalneVia.GridCol();
            this.rowDispFixed = new dalneVia.GridRow();
            this.grdEdit = new dalneVia.Grid();
            this.colEditNo = new dalneVia.GridCol();
            this.colEditDate = new dalneVia.GridCol();
            this.rowEditFixed = new dalneVia.GridRow();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grdDispEdit = new dalneVia.Grid();
            this.colDispEditNo = new dalneVia.GridCol();
            this.colDispEditDate = new dalneVia.GridCol();
            this.rowDispEditFixed = new dalneVia.GridRow();
            this.SuspendLayout();
            // 
            // grdDisp
            // 
            this.grdDisp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {
                                                                 this.colDispNo,
                                                                 this.colDispDate});
            this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdDisp.Location = new System.Drawing.Point(8, 24);
            this.grdDisp.Name = "grdDisp";
            this.grdDisp.PreferredRowHeight = 24;
            this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {
                                                                 this.rowDispFixed});
            this.grdDisp.SelectionType = dalneVia.eSelectionType.None;
            this.grdDisp.Size = new System.Drawing.Size(152, 280);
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
            // colDispDate
            // 
            this.colDispDate.Name = "colDispDate";
            this.colDispDate.WidthPercent = ((System.UInt16)(100));
            this.colDispDate.WidthType = dalneVia.eWidthType.Percent;
            // 
            // rowDispFixed
            // 
            this.rowDispFixed.Fixed = true;
            this.rowDispFixed.Name = "rowDispFixed";
            // 
            // grdEdit
            // 
            this.grdEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {
                                                                 this.colEditNo,
                                                                 this.colEditDate});
            this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdEdit.Location = new System.Drawing.Point(168, 24);
            this.grdEdit.Name = "grdEdit";
            this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {
                                                                 this.rowEditFixed});
            this.grdEdit.SelectionType = dalneVia.eSelectionType.None;
            this.grdEdit.Size = new System.Drawing.Size(152, 280);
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
            // colEditDate
            // 
            this.colEditDate.Name = "colEditDate";
            this.colEditDate.WidthPercent = ((System.UInt16)(100));
            this.colEditDate.WidthType = dalneVia.eWidthType.Percent;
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
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "nur Anzeige";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(176, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "nur Editieren";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(296, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Anzeige+Editieren";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grdDispEdit
            // 
            this.grdDispEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.grdDispEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDispEdit.CellPadding.All = ((System.UInt16)(0));
            this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
                                                                     this.colDispEditNo,
                                                                     this.colDispEditDate});
            this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grdDispEdit.Location = new System.Drawing.Point(328, 24);
            this.grdDispEdit.Name = "grdDispEdit";
            this.grdDispEdit.PreferredRowHeight = 24;
            this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
                                                                     this.rowDispEditFixed});
            this.grdDispEdit.Scrollbar = ((dalneVia.eScrollbar)((dalneVia.eScrollbar.Vertical | dalneVia.eScrollbar.Horizontal)));
            this.grdDispEdit.ScrollSmooth = -1;
            this.grdDispEdit.SelectionType = dalneVia.eSelectionType.None;
            this.grdDispEdit.Size = new System.Drawing.Size(192, 280);
            this.grdDispEdit.TabIndex = 3;
            // 
            // colDispEditNo
            // 
            this.colDispEditNo.AutoNumber = true;
            this.colDispEditNo.Fixed = true;
            this.colDispEditNo.Name = "colDispEditNo";
            this.colDispEditNo.Width = 8;
            this.colDispEditNo.WidthPercent = ((System.UInt16)(35));
            // 
            // colDispEditDate
            // 
            this.colDispEditDate.Name = "colDispEditDate";
            this.colDispEditDate.Width = 24;
            this.colDispEditDate.WidthPercent = ((System.UInt16)(100));
            // 
            // rowDispEditFixed
            // 
            this.rowDispEditFixed.Fixed = true;
            this.rowDispEditFixed.Height = 24;
            this.rowDispEditFixed.Name = "rowDispEditFixed";
            // 
            // frmCtrlDatebox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 309);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.label3,
                                                                           this.grdDispEdit,
                                                                           this.grdDisp,
                                                                           this.grdEdit,
                                                                           this.label2,
                                                                           this.label1});
            this.Name = "frmCtrlDatebox";
            this.Text = "frmCtrlDatebox";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
