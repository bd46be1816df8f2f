using System;
using System.ComponentModel;

namespace grdDemo.frm
{
    public partial class frmOutlineRow : System.Windows.Forms.Form
    {

        //Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Für den Windows Form-Designer erforderlich
        private IContainer components;

        //Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich
        //Sie kann mit dem Windows Form-Designer modifiziert werden.
        //Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOutlineRow));
            this.colPath = new dalneVia.GridCol();
            this.colFirstChild = new dalneVia.GridCol();
            this.colNextRow = new dalneVia.GridCol();
            this.rowTitle = new dalneVia.GridRow();
            this.colLastChild = new dalneVia.GridCol();
            this.grid = new dalneVia.Grid();
            this.colLevel = new dalneVia.GridCol();
            this.colName = new dalneVia.GridCol();
            this.txtHitTest = new System.Windows.Forms.TextBox();
            this.colData = new dalneVia.GridCol();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.colParent = new dalneVia.GridCol();
            this.labHitTest = new System.Windows.Forms.Label();
            this.colStadt = new dalneVia.GridCol();
            this.colPrevRow = new dalneVia.GridCol();
            this.colNo = new dalneVia.GridCol();
            this.SuspendLayout();
            //colPath
            //
            this.colPath.Name = "colPath";
            //colFirstChild
            //
            this.colFirstChild.Name = "colFirstChild";
            //colNextRow
            //
            this.colNextRow.Name = "colNextRow";
            //rowTitle
            //
            this.rowTitle.Fixed = true;
            this.rowTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.rowTitle.Name = "rowTitle";
            //colLastChild
            //
            this.colLastChild.Name = "colLastChild";
            //grid
            //
            this.grid.BackColorCell = System.Drawing.Color.FromArgb(255, 255, 192);
            this.grid.BackColorFixedGradient = System.Drawing.Color.RosyBrown;
            this.grid.BackColorHighlight = System.Drawing.Color.LightSteelBlue;
            this.grid.BackColorRowAlternate = System.Drawing.Color.FromArgb(128, 255, 128);
            this.grid.CellFrameType = dalneVia.eCellFrameType.Flat;
            this.grid.CellHomeVisible = true;
            this.grid.Cols.AddRange(new dalneVia.GridCol[] { this.colNo, this.colName, this.colStadt, this.colData, this.colLevel, this.colParent, this.colFirstChild, this.colLastChild, this.colPrevRow, this.colNextRow, this.colPath });
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FixedColType = dalneVia.eFixedColType.Sortable | dalneVia.eFixedColType.Moveable | dalneVia.eFixedColType.Sizeable;
            this.grid.FixedRowType = dalneVia.eFixedRowType.Moveable | dalneVia.eFixedRowType.Sizeable;
            this.grid.Location = new System.Drawing.Point(4, 4);
            this.grid.Name = "grid";
            this.grid.OutlineSmooth = true;
            this.grid.Rows.AddRange(new dalneVia.GridRow[] { this.rowTitle });
            this.grid.Scrollbar = dalneVia.eScrollbar.Both;
            this.grid.SelectionDashStyle = dalneVia.eDashStyle.Solid;
            this.grid.SelectionFrameWidth = 4;
            this.grid.SelectionMode = dalneVia.eSelectionMode.One;
            this.grid.SelectionType = dalneVia.eSelectionType.Row;
            this.grid.Size = new System.Drawing.Size(736, 541);
            this.grid.TabIndex = 7;
            this.grid.AfterColumnMove += new dalneVia.OnAfterColumnMove(this.grid_AfterColumnMove);
            this.grid.AfterSelectionChange += new dalneVia.OnAfterSelectionChange(this.grid_AfterSelectionChange);
            this.grid.BeforeColumnSort += new dalneVia.OnBeforeColumnSort(this.grid_BeforeColumnSort);
            this.grid.SelectionEnd += new dalneVia.OnSelectionEnd(this.grid_SelectionEnd);
            this.grid.FocusCellChanged += new dalneVia.OnFocusCellChanged(this.grid_FocusCellChanged);
            this.grid.AfterExpand += new dalneVia.OnAfterExpand(this.grid_AfterExpand);
            this.grid.BeforeExpand += new dalneVia.OnBeforeExpand(this.grid_BeforeExpand);
            this.grid.BeforeCollapse += new dalneVia.OnBeforeCollapse(this.grid_BeforeCollapse);
            this.grid.BeforeColumnMove += new dalneVia.OnBeforeColumnMove(this.grid_BeforeColumnMove);
            this.grid.AfterColumnSize += new dalneVia.OnAfterColumnSize(this.grid_AfterColumnSize);
            this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            this.grid.BeforeSelectionChange += new dalneVia.OnBeforeSelectionChange(this.grid_BeforeSelectionChange);
            this.grid.AfterColumnSort += new dalneVia.OnAfterColumnSort(this.grid_AfterColumnSort);
            this.grid.AfterRowSize += new dalneVia.OnAfterRowSize(this.grid_AfterRowSize);
            this.grid.AfterRowMove += new dalneVia.OnAfterRowMove(this.grid_AfterRowMove);
            this.grid.BeforeColumnSize += new dalneVia.OnBeforeColumnSize(this.grid_BeforeColumnSize);
            this.grid.SelectionStart += new dalneVia.OnSelectionStart(this.grid_SelectionStart);
            this.grid.AfterCollapse += new dalneVia.OnAfterCollapse(this.grid_AfterCollapse);
            this.grid.Click += new System.EventHandler(this.grid_Click);
            this.grid.BeforeRowMove += new dalneVia.OnBeforeRowMove(this.grid_BeforeRowMove);
            this.grid.BeforeRowSize += new dalneVia.OnBeforeRowSize(this.grid_BeforeRowSize);
            //colLevel
            //
            this.colLevel.Name = "colLevel";
            //colName
            //
            this.colName.Name = "colName";
            this.colName.OutlineMode = true;
            //txtHitTest
            //
            this.txtHitTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtHitTest.Location = new System.Drawing.Point(92, 548);
            this.txtHitTest.Name = "txtHitTest";
            this.txtHitTest.Size = new System.Drawing.Size(648, 21);
            this.txtHitTest.TabIndex = 5;
            this.txtHitTest.Text = "";
            //colData
            //
            this.colData.BackColorCell = System.Drawing.Color.FromArgb(224, 224, 224);
            this.colData.Name = "colData";
            this.colData.StringAlignHorz = dalneVia.eContentAlign.Far;
            //imgList
            //
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            //colParent
            //
            this.colParent.Name = "colParent";
            //labHitTest
            //
            this.labHitTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labHitTest.Location = new System.Drawing.Point(8, 552);
            this.labHitTest.Name = "labHitTest";
            this.labHitTest.Size = new System.Drawing.Size(80, 16);
            this.labHitTest.TabIndex = 4;
            this.labHitTest.Text = "GridHitTestInfo";
            //colStadt
            //
            this.colStadt.Name = "colStadt";
            this.colStadt.StringAlignHorz = dalneVia.eContentAlign.Center;
            //colPrevRow
            //
            this.colPrevRow.Name = "colPrevRow";
            //colNo
            //
            this.colNo.AutoNumber = true;
            this.colNo.Name = "colNo";
            //frmOutlineRow
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(744, 549);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.txtHitTest);
            this.Controls.Add(this.labHitTest);
            this.DockPadding.All = 4;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Name = "frmOutlineRow";
            this.Text = "Outline";
            this.ResumeLayout(false);
        }
    }
}
