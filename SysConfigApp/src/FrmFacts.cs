/*
 * Shows the 违章事实 rows belonging to one 案由 in a read-only grid and lets the user add, edit, delete
 * and reorder them. Every handler works on the shared table SysConfigInfo._sysdb.违章事实. The Load
 * handler filters that table's DefaultView to the chosen 案由 and sorts it by 序号, and the grid binds
 * to that view, so grid positions follow 序号 order. Delete and the two move buttons send the
 * table's pending changes to SysConfigInfo._BnsSysConfig.SaveFacts. Add and Edit open FrmEditFact
 * as a modal dialog on a row.
 */
namespace SysConfigApp
{
    using BLL;
    using BLL.WebService.SysConfig;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The window has a fixed size, has no minimize or maximize box, and opens centered on its
    /// parent.
    /// </summary>
    public class FrmFacts : Form
    {
        /// <summary>
        /// Must be set before the form loads, since Load reads its name and ID.
        /// </summary>
        public 案由Row dr案由;
        /// <summary>
        /// Bound to the filtered DefaultView with MultiSelect and AllowUserToAddRows off, so
        /// SelectedRows holds zero or one row and the handlers read only index 0.
        /// </summary>
        private DataGridView dgv违章事实;
        private DataGridViewTextBoxColumn 序号;
        private DataGridViewTextBoxColumn 违章事实;
        /// <summary>
        /// Hidden column; btnEdit_Click reads the selected row's key from it by this name.
        /// </summary>
        private DataGridViewTextBoxColumn 违章事实ID;
        private IContainer components = null;
        private Label label1;
        private Label lbl案由;
        private ToolStripButton btnAdd;
        private ToolStripButton btnDelete;
        private ToolStripButton btnDown;
        private ToolStripButton btnEdit;
        private ToolStripButton btnUp;
        private ToolStrip toolStrip3;
        private ToolStripContainer toolStripContainer3;
        private ToolStripSeparator toolStripSeparator2;

        public FrmFacts()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the row to the shared table before the editor opens, so it shows in the grid at
        /// once; this handler never calls SaveFacts itself.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            违章事实Row dr = SysConfigInfo._sysdb.违章事实.New违章事实Row();
            // The new ID is taken from the service's counter for this table.
            dr.违章事实ID = SysConfigInfo._BnsSysConfig.GetCounter(SysConfigInfo._sysdb.违章事实.TableName);
            dr.案由ID = this.dr案由.案由ID;
            // DefaultView is filtered to this category and sorted by 序号, so the new row gets one
            // past the last row's 序号, placing it last even after a deletion left a gap.
            DataView view = SysConfigInfo._sysdb.违章事实.DefaultView;
            // For example, visible 序号 values 1, 2 and 5 give the new row 6, and an empty view
            // gives 1.
            dr.序号 = view.Count == 0 ? 1 : ((违章事实Row) view[view.Count - 1].Row).序号 + 1;
            dr.违章事实 = "";
            SysConfigInfo._sysdb.违章事实.Add违章事实Row(dr);
            new FrmEditFact { dr = dr }.ShowDialog();
        }

        /// <summary>
        /// The confirmation defaults to No (Button2), and any result other than No goes ahead with
        /// the delete.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgv违章事实.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要删除的违法事实！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (MessageBox.Show("你确定要删除这个违法事实吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.No)
            {
                违章事实Row dr = (违章事实Row) ((DataRowView) this.dgv违章事实.SelectedRows[0].DataBoundItem).Row;
                // Delete marks the row Deleted, which drops it from the filtered view and lets
                // GetChanges collect it.
                dr.Delete();
                // GetChanges spans the whole table, so pending adds or edits in any 案由 go to
                // SaveFacts in this same call.
                string str = SysConfigInfo._BnsSysConfig.SaveFacts(SysConfigInfo._sysdb.违章事实.GetChanges() as 违章事实DataTable);
                if (str != "OK")
                {
                    MessageBox.Show("删除失败！错误原因：" + str, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Accept only after the service returns "OK"; otherwise the row stays marked
                    // deleted and is sent again with the next set of changes.
                    SysConfigInfo._sysdb.违章事实.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Moves the selected fact one place down by swapping 序号 with the grid row below it;
        /// because the view sorts on 序号, the grid reorders after the swap.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.dgv违章事实.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要下移的违法事实！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                DataGridViewRow row = this.dgv违章事实.SelectedRows[0];
                违章事实Row dr = (违章事实Row) ((DataRowView) row.DataBoundItem).Row;
                int 原序号 = dr.序号;
                // The last row has no neighbour below, so nothing changes.
                if (row.Index != (this.dgv违章事实.Rows.Count - 1))
                {
                    DataGridViewRow rowBelow = this.dgv违章事实.Rows[row.Index + 1];
                    违章事实Row drBelow = (违章事实Row) ((DataRowView) rowBelow.DataBoundItem).Row;
                    // Swap order numbers with the grid neighbour, e.g. 2 and 3 become 3 and 2.
                    dr.序号 = drBelow.序号;
                    drBelow.序号 = 原序号;
                    // GetChanges returns null when no row in the table has changed.
                    DataTable changes = SysConfigInfo._sysdb.违章事实.GetChanges();
                    if (changes != null)
                    {
                        string str = SysConfigInfo._BnsSysConfig.SaveFacts(changes as 违章事实DataTable);
                        if (str != "OK")
                        {
                            MessageBox.Show("下移失败！错误原因：" + str, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            SysConfigInfo._sysdb.违章事实.AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the row through FindBy违章事实ID, converting the hidden cell's value to a string
        /// and then to an int, and opens the editor on it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.dgv违章事实.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要修改的违法事实！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Looks the row up by the hidden ID column.
                new FrmEditFact { dr = SysConfigInfo._sysdb.违章事实.FindBy违章事实ID(Convert.ToInt32(this.dgv违章事实.SelectedRows[0].Cells["违章事实ID"].Value.ToString())) }.ShowDialog();
            }
        }

        /// <summary>
        /// Mirrors btnDown_Click with the row above. For example, a row at 序号 4 under a row at 2
        /// takes 2 and the other takes 4, so any gaps between 序号 values stay in place.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.dgv违章事实.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择要上移的违法事实！", "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                DataGridViewRow row = this.dgv违章事实.SelectedRows[0];
                违章事实Row dr = (违章事实Row) ((DataRowView) row.DataBoundItem).Row;
                int 原序号 = dr.序号;
                // The first row has nothing above it, so nothing changes.
                if (row.Index != 0)
                {
                    DataGridViewRow rowAbove = this.dgv违章事实.Rows[row.Index - 1];
                    违章事实Row drAbove = (违章事实Row) ((DataRowView) rowAbove.DataBoundItem).Row;
                    dr.序号 = drAbove.序号;
                    drAbove.序号 = 原序号;
                    // As in the downward move, all pending changes in the table go out in one call
                    // and are accepted only on "OK".
                    DataTable changes = SysConfigInfo._sysdb.违章事实.GetChanges();
                    if (changes != null)
                    {
                        string str = SysConfigInfo._BnsSysConfig.SaveFacts(changes as 违章事实DataTable);
                        if (str != "OK")
                        {
                            MessageBox.Show("上移失败！错误原因：" + str, "出错提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            SysConfigInfo._sysdb.违章事实.AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing, then lets the base Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The filter and sort are set on the table's own DefaultView rather than on a separate
        /// view, so they stay on that shared view after the form closes.
        /// </summary>
        private void FrmFacts_Load(object sender, EventArgs e)
        {
            this.lbl案由.Text = this.dr案由.案由;
            // With column generation off, only the three designer columns appear, including the
            // hidden ID column.
            this.dgv违章事实.AutoGenerateColumns = false;
            // Restricts the shared fact table's default view to the chosen category. The grid, the
            // new-row order number and the up/down neighbours all depend on this filter.
            SysConfigInfo._sysdb.违章事实.DefaultView.RowFilter = "案由ID = " + this.dr案由.案由ID.ToString();
            // Grid order follows 序号, so swapping two rows' 序号 values is what moves a row.
            SysConfigInfo._sysdb.违章事实.DefaultView.Sort = "序号 ASC";
            // Binding happens after the filter and sort are set, so the grid is already restricted
            // and ordered when it first shows.
            this.dgv违章事实.DataSource = SysConfigInfo._sysdb.违章事实.DefaultView;
        }

        /// <summary>
        /// Builds a tool strip holding the add, edit, delete, up and down buttons, then the prompt
        /// label, the 案由 label and the grid. It wires each button and the Load event to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFacts));
            this.toolStripContainer3 = new ToolStripContainer();
            this.lbl案由 = new Label();
            this.label1 = new Label();
            this.dgv违章事实 = new DataGridView();
            this.违章事实ID = new DataGridViewTextBoxColumn();
            this.序号 = new DataGridViewTextBoxColumn();
            this.违章事实 = new DataGridViewTextBoxColumn();
            this.toolStrip3 = new ToolStrip();
            this.btnAdd = new ToolStripButton();
            this.btnEdit = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnUp = new ToolStripButton();
            this.btnDown = new ToolStripButton();
            this.toolStripContainer3.ContentPanel.SuspendLayout();
            this.toolStripContainer3.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer3.SuspendLayout();
            ((ISupportInitialize) this.dgv违章事实).BeginInit();
            this.toolStrip3.SuspendLayout();
            base.SuspendLayout();
            this.toolStripContainer3.BottomToolStripPanelVisible = false;
            this.toolStripContainer3.ContentPanel.Controls.Add(this.lbl案由);
            this.toolStripContainer3.ContentPanel.Controls.Add(this.label1);
            this.toolStripContainer3.ContentPanel.Controls.Add(this.dgv违章事实);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(0x274, 0x193);
            this.toolStripContainer3.LeftToolStripPanelVisible = false;
            this.toolStripContainer3.Location = new System.Drawing.Point(2, 2);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.RightToolStripPanelVisible = false;
            this.toolStripContainer3.Size = new System.Drawing.Size(0x274, 0x1ac);
            this.toolStripContainer3.TabIndex = 0x10;
            this.toolStripContainer3.Text = "toolStripContainer3";
            this.toolStripContainer3.TopToolStripPanel.Controls.Add(this.toolStrip3);
            this.lbl案由.AutoSize = true;
            this.lbl案由.ForeColor = System.Drawing.Color.Maroon;
            this.lbl案由.Location = new System.Drawing.Point(10, 0x1a);
            this.lbl案由.Name = "lbl案由";
            this.lbl案由.Size = new System.Drawing.Size(0x29, 12);
            this.lbl案由.TabIndex = 0x11;
            this.lbl案由.Text = "案由：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0xb9, 12);
            this.label1.TabIndex = 0x11;
            this.label1.Text = "您正在为如下案由设置违法事实：";
            this.dgv违章事实.AllowUserToAddRows = false;
            this.dgv违章事实.AllowUserToResizeRows = false;
            this.dgv违章事实.BorderStyle = BorderStyle.Fixed3D;
            this.dgv违章事实.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv违章事实.Columns.AddRange(new DataGridViewColumn[] { this.违章事实ID, this.序号, this.违章事实 });
            this.dgv违章事实.Location = new System.Drawing.Point(3, 0x2d);
            this.dgv违章事实.MultiSelect = false;
            this.dgv违章事实.Name = "dgv违章事实";
            this.dgv违章事实.ReadOnly = true;
            this.dgv违章事实.RowTemplate.Height = 0x17;
            this.dgv违章事实.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv违章事实.Size = new System.Drawing.Size(0x269, 0x163);
            this.dgv违章事实.TabIndex = 1;
            this.违章事实ID.DataPropertyName = "违章事实ID";
            this.违章事实ID.HeaderText = "违章事实ID";
            this.违章事实ID.Name = "违章事实ID";
            this.违章事实ID.ReadOnly = true;
            this.违章事实ID.Visible = false;
            this.序号.DataPropertyName = "序号";
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 80;
            this.违章事实.DataPropertyName = "违章事实";
            this.违章事实.HeaderText = "违法事实";
            this.违章事实.Name = "违章事实";
            this.违章事实.ReadOnly = true;
            this.违章事实.Width = 470;
            this.toolStrip3.Dock = DockStyle.None;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.btnAdd, this.btnEdit, this.btnDelete, this.toolStripSeparator2, this.btnUp, this.btnDown });
            this.toolStrip3.Location = new System.Drawing.Point(3, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(290, 0x19);
            this.toolStrip3.TabIndex = 0;
            this.btnAdd.Image = (Image) resources.GetObject("btnAdd.Image");
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(0x34, 0x16);
            this.btnAdd.Text = "新增";
            this.btnAdd.ToolTipText = "点击后将在列表尾部添加一条空白行，请对其进行编辑，以设置新值。";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnEdit.Image = Properties.Resources.Edit;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(0x34, 0x16);
            this.btnEdit.Text = "编辑";
            this.btnEdit.ToolTipText = "请先选择一条记录，然后才能进行编辑。";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnDelete.Image = Properties.Resources.delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(0x34, 0x16);
            this.btnDelete.Text = "删除";
            this.btnDelete.ToolTipText = "请先选择一条记录，然后才能删除。";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 0x19);
            this.btnUp.Image = Properties.Resources.CheckIn;
            this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(0x3a, 0x16);
            this.btnUp.Text = "上移↑";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Image = Properties.Resources.CheckOut;
            this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(0x3a, 0x16);
            this.btnDown.Text = "下移↓";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x278, 0x1b1);
            base.Controls.Add(this.toolStripContainer3);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmFacts";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "违法事实";
            base.Load += new EventHandler(this.FrmFacts_Load);
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.PerformLayout();
            this.toolStripContainer3.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer3.TopToolStripPanel.PerformLayout();
            this.toolStripContainer3.ResumeLayout(false);
            this.toolStripContainer3.PerformLayout();
            ((ISupportInitialize) this.dgv违章事实).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
