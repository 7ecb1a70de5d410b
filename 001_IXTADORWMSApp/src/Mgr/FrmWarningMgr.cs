/*
 * Lists warning notices for the user picked in a combo box and shows the recipient rows of the
 * selected notice in a second grid. The constructor fills the user list. Load then sets the grid
 * fonts, builds the columns and runs the first query. When the current row of bsMain changes, that
 * notice's detail list is fetched and kept on the notice. New and Delete change the bound list in
 * place rather than querying again.
 */
namespace IXTADOR.WMS.App.Mgr
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using IXTADOR.WMS.Common;
    using IXTADOR.WMS.Data.BaseInfo;
    using IXTADOR.WMS.Data.Mgr;
    using IXTADOR.WMS.Entity;

    public class FrmWarningMgr : Form
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton btnNew;
        private ToolStripButton btnDelete;
        private GroupBox groupBox1;
        private ComboBox cbUser;
        private Button btnQuery;
        private Label label1;
        private GroupBox groupBox3;
        private DataGridView dgvMain;
        private GroupBox groupBox2;
        private DataGridView dgvDetail;
        private BindingSource bsMain;
        private BindingSource bsDetail;
        private BindingSource bsUsr;

        /// <summary>
        /// catCode and lngCode are the category and culture keys passed to every multilingual text
        /// lookup. lngCode is read once, from the UI culture of the thread that builds the form.
        /// </summary>
        private String catCode = "FrmWarningMgr"; //窗体类名
        private String lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmWarningMgr()
        {
            this.InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            // This runs in the constructor, before Load, so the user filter already has a
            // selection when BindData first reads it. If loading users fails, the combo box is
            // left with no data source.
            InitComboBox();
        }

        private void FrmPBOMMgr_Load(object sender, EventArgs e)
        {
            Font cellFont = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid);
            Font headerFont = new Font(this.Font.Name, Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            this.dgvMain.DefaultCellStyle.Font = cellFont;
            this.dgvMain.ColumnHeadersDefaultCellStyle.Font = headerFont;
            this.dgvDetail.DefaultCellStyle.Font = cellFont;
            this.dgvDetail.ColumnHeadersDefaultCellStyle.Font = headerFont;

            // With automatic columns off, only the columns that InitCols builds are shown.
            this.dgvMain.AutoGenerateColumns = false;
            this.dgvMain.DataSource = this.bsMain;
            this.dgvDetail.AutoGenerateColumns = false;
            this.dgvDetail.DataSource = this.bsDetail; ;
           
            this.InitCols();
            // The first query runs with whatever entry the combo box has selected at this point,
            // normally the placeholder at index 0.
            this.BindData();
        }

        private void InitComboBox()
        {
            IList<User> usrs = null;
            try
            {
                usrs = new UserDAL().Get(string.Empty, string.Empty);
            }
            catch (Exception e1)
            {
                String errMsg = Program.GetDisplayTxtFromAppMultiLangList(
                    catCode, lngCode, "GetUserErr", "获取用户列表失败");
                Program.ShowDBErrorDetailTips(e1, errMsg);
                return;
            }

            string allTxt = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "All", "--所有--");
            // The placeholder is inserted at index 0 so it is the first choice. Only its UserName
            // is set.
            usrs.Insert(0, new User { UserName = allTxt });
            this.bsUsr.DataSource = usrs;
            this.cbUser.DisplayMember = "UserName";
            this.cbUser.ValueMember = "UserID";
            this.cbUser.DataSource = this.bsUsr;
        }

        /// <summary>
        /// Each header comes from the multilingual list under catCode and lngCode, with the Chinese
        /// text as the fallback. Four columns go to the main grid and one to the detail grid.
        /// </summary>
        public void InitCols()
        {
            string headerName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, " WarningName", "报警名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "WarningName", headerName, false, true);

            headerName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "WarningDetail", "报警详情");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "WarningDetail", headerName, false, true);

            headerName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "报警人");
            // This column shows the notice's stored UserID value, not a user name.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UserID", headerName, false, true);

            headerName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "报警时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ModifyTime", headerName, false, true);

            headerName = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserName", "报警接收人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvDetail, "UserName", headerName, false, true);
        }

        private void BindData()
        {
            // The filter is the selected user's ID, trimmed; the placeholder entry gives an empty filter.
            string userId = Convert.ToString(this.cbUser.SelectedValue).Trim();

            IList<WarningNotice> list = null;
            try
            {
                list = new WarningNoticeDAL().Get(userId);
            }
            catch (Exception e1)
            {
                string errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取数据失败");
                Program.ShowDBErrorDetailTips(e1, errMsg);
                return;
            }

            // Assigning the data source raises CurrentChanged on bsMain, which loads the detail
            // rows for the first notice.
            BindingCollection<WarningNotice> bindList = new BindingCollection<WarningNotice>(list);
            this.bsMain.Position = 0;
            this.bsMain.DataSource = bindList;
            

            // The empty check comes after binding, so an empty result still clears the main grid
            // before the warning appears.
            if (list == null || list.Count == 0)
            {
                string infoMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoData", "没有查询到数据");
                _MsgBox.ShowWarning(infoMsg);
                return;
            }
        }

        private void bsMain_CurrentChanged(object sender, EventArgs e)
        {
            WarningNotice currReq = this.bsMain.Current as WarningNotice;
            if (currReq == null)
            {
                return;
            }

            // A null DetailList means the details were never loaded. An empty list that was loaded
            // is kept and not fetched again. If the fetch fails, DetailList stays null, so it is
            // retried the next time the row becomes current, and the detail grid keeps the
            // previous rows.
            if (currReq.DetailList == null)
            {
                try
                {
                    currReq.DetailList = new WarningNoticeDAL().GetDetail(string.Empty, currReq.WarnID);
                }
                catch (Exception e1)
                {
                    string errMsg = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取详细信息失败");
                    Program.ShowDBErrorDetailTips(e1, errMsg);
                    return;
                }
            }

            this.bsDetail.Position = 0;
            this.bsDetail.DataSource = currReq.DetailList;
            this.dgvDetail.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }


        private void btnNew_Click(object sender, EventArgs e)
        {
            using (var frm = new YL.MES.App.FrmWarningDetail(ManageType.New, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The new notice is added only when the dialog returns OK. It is appended without
                // a new query, so it appears even if it does not match the current user filter.
                this.bsMain.Add(frm.Instance);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            WarningNotice warning = this.bsMain.Current as WarningNotice;
            if (warning == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(
                    Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除选中的记录？"))
                != DialogResult.Yes)
            {
                return;
            }

            // The row leaves the grid only when Delete returns true. A false result leaves it in
            // place, and no message is shown here.
            if (new WarningNoticeDAL().Delete(warning) == false)
            {
                return;
            }
            this.bsMain.RemoveCurrent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.BindData();
        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.Row.Index < 0)
            {
                return;
            }

            // Row headers show a 1-based position, so row index 0 shows "1". Rows with a negative
            // index are skipped.
            e.Row.HeaderCell.Value = string.Format("{0}", (e.Row.Index + 1));
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the three BindingSources, so disposing it releases
            // them along with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources for the current culture. This
        /// method also wires the handlers for the toolbar and query buttons, the row numbering, the
        /// detail loading on CurrentChanged and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmWarningMgr));
            this.toolStrip1 = new ToolStrip();
            this.btnNew = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.cbUser = new ComboBox();
            this.btnQuery = new Button();
            this.label1 = new Label();
            this.groupBox3 = new GroupBox();
            this.dgvMain = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.dgvDetail = new DataGridView();
            this.bsMain = new BindingSource(this.components);
            this.bsDetail = new BindingSource(this.components);
            this.bsUsr = new BindingSource(this.components);
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.dgvMain)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgvDetail)).BeginInit();
            ((ISupportInitialize)(this.bsMain)).BeginInit();
            ((ISupportInitialize)(this.bsDetail)).BeginInit();
            ((ISupportInitialize)(this.bsUsr)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new Padding(5, 8, 9, 21);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new Size(32, 32);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnNew,
            this.btnDelete});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Image = Properties.Resources.Delete;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cbUser);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbUser
            // 
            resources.ApplyResources(this.cbUser, "cbUser");
            this.cbUser.FormattingEnabled = true;
            this.cbUser.Name = "cbUser";
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dgvMain);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dgvMain
            // 
            resources.ApplyResources(this.dgvMain, "dgvMain");
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeColumns = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dgvMain_RowStateChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.dgvDetail);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dgvDetail
            // 
            resources.ApplyResources(this.dgvDetail, "dgvDetail");
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.ReadOnly = true;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // bsMain
            // 
            this.bsMain.CurrentChanged += new EventHandler(this.bsMain_CurrentChanged);
            // 
            // FrmWarningMgr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmWarningMgr";
            this.Load += new EventHandler(this.FrmPBOMMgr_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMain)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvDetail)).EndInit();
            ((ISupportInitialize)(this.bsMain)).EndInit();
            ((ISupportInitialize)(this.bsDetail)).EndInit();
            ((ISupportInitialize)(this.bsUsr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
