using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 出库计划分类及其明细：在同一事务中删除原分类（级联删除明细）后重新写入分类与明细
    /// </summary>
    public partial class FrmStockOutPlanCatInfo : Form
    {
        string catCode = "FrmStockOutPlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        StockOutPlanCat instance;
        bool isNew;

        public FrmStockOutPlanCatInfo(StockOutPlanCat cat, bool isNew)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            instance = cat;
            this.isNew = isNew;
            txtCatName.Text = cat.CatName;
            dgvDetail.AutoGenerateColumns = false;
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "PrdCode", Txt("PrdCode", "品番"), true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "Qty", Txt("Qty", "数量"));
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvDetail, "DtRemark", Txt("DtRemark", "备注"));
            bsDetail.DataSource = new BindingList<StockOutPlanCatDetail>(cat.DetailList.ToList());
            dgvDetail.DataSource = bsDetail;
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        /// <summary>
        /// 添加一行明细；已有明细的数量、备注可在表格中直接修改
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            int qty;
            if (txtPrdCode.Text.Trim().Length == 0 || !int.TryParse(txtQty.Text.Trim(), out qty) || qty <= 0)
            {
                _MsgBox.ShowWarning(Txt("InputDetail", "请输入品番和大于0的数量"));
                return;
            }
            bsDetail.Add(new StockOutPlanCatDetail() { PrdCode = txtPrdCode.Text.Trim(), Qty = qty, DtRemark = txtDtRemark.Text.Trim() });
            txtPrdCode.Clear();
            txtQty.Clear();
            txtDtRemark.Clear();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (bsDetail.Current != null)
            {
                bsDetail.RemoveCurrent();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvDetail.EndEdit();
            bsDetail.EndEdit();
            if (txtCatName.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Txt("InputCatName", "请输入分类名称"));
                return;
            }
            List<StockOutPlanCatDetail> details = ((IList<StockOutPlanCatDetail>)bsDetail.List).ToList();
            if (details.Any(p => p.Qty <= 0))
            {
                _MsgBox.ShowWarning(Txt("InputQty", "明细数量必须大于0"));
                return;
            }
            instance.CatName = txtCatName.Text.Trim();
            foreach (StockOutPlanCatDetail d in details)
            {
                d.RowID = Guid.NewGuid();
                d.CatID = instance.CatID;
                d.DtRemark = d.DtRemark ?? string.Empty;
            }
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            if (!isNew)
                            {
                                StockOutPlanCatDAL.Delete(trans, instance.CatID);
                            }
                            StockOutPlanCatDAL.Add(trans, new List<StockOutPlanCat>() { instance });
                            StockOutPlanCatDetailDAL.Add(trans, details);
                            CommonDAL.CommitTransaction(trans);
                        }
                        catch
                        {
                            CommonDAL.RollbackTransaction(trans);
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("SaveErr", "数据保存失败"));
                return;
            }
            instance.DetailList = details;
            this.DialogResult = DialogResult.OK;
        }
    }
}
