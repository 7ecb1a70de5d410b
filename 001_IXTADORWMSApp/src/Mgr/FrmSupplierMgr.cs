/*
 * Manages the supplier list. On load, the grid fonts come from the program settings, the columns
 * are built with localized headers, and suppliers matching the code box are loaded into bsMain.
 * The grid and every toolbar handler share bsMain: edit, delete, audit and unaudit act on
 * bsMain.Current, add appends to it, and export reads its whole list. Audit state gates the
 * actions. An audited supplier cannot be edited, auditing needs an unaudited row, and unauditing
 * needs an audited one. Both audit actions also need the "SupplierAduit" right, and both reload
 * from the database after they succeed.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 供应商管理
    /// </summary>
    public partial class FrmSupplierMgr : Form
    {
        /// <summary>
        /// Category key passed to every GetDisplayTxtFromAppMultiLangList call; with lngCode and a
        /// per-text key it selects each localized string, and the last argument supplies Chinese
        /// default text.
        /// </summary>
        string catCode = "FrmSupplierMgr";
        /// <summary>
        /// Read once when the form is constructed, so a later change of the thread's UI culture
        /// does not affect this form's texts.
        /// </summary>
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        public FrmSupplierMgr()
        {
            InitializeComponent();
        }

        private void FrmSupplierMgr_Load(object sender, EventArgs e)
        {
            // FontSizeForGrid is cast to float for the Font constructor; data cells use the
            // regular style and headers the bold style of the form's font family.
            Font dataFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            Font headFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.DefaultCellStyle.Font = dataFont;
            dgvMain.ColumnHeadersDefaultCellStyle.Font = headFont;

            // With auto-generation off, only the columns added in InitCols appear. The grid is
            // bound to bsMain before BindData assigns bsMain.DataSource, so reloading later swaps
            // rows without rebinding the grid.
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain;
            InitCols();
            BindData();
        }

        private void InitCols()
        {
            // Only "zh-CN" and "vi" get a row-number caption in the top-left header cell; any
            // other culture leaves that cell unchanged.
            if (lngCode == "zh-CN")
            {
                dgvMain.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgvMain.TopLeftHeaderCell.Value = "số sê-ri";
            }

            string strText = string.Empty;
            // Each column follows the same pattern: look up the header text by key, then pass the
            // same name and the text to BuildCol with identical flag arguments.
            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SCode", "供应商代码");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "SCode", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "供应商名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "SName", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractUser", "联系人名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ContractUser", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractPhoneNo", "联系电话");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ContractPhoneNo", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Addr", "收货地址");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Addr", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PaymentCycle", "付款周期(天)");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "PaymentCycle", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "Currency", strText, false, true);

            // The grid header is looked up with key "TaxRate(%)", while the export header uses key
            // "TaxRate", so the two texts come from different entries.
            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TaxRate(%)", "税率（%）");
            DataGridViewTextBoxColumn dgvCol = _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "TaxRate", strText, false, true);
            // The format shows up to four decimals and drops trailing zeros, for example 13.5000
            // shows as "13.5" and 17 shows as "17".
            dgvCol.DefaultCellStyle.Format = "0.####";

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "创建时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "ModifyTime", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditStatus", "审核状态");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditStatus", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditUserID", "审核人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditUserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditTime", "审核时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "AuditTime", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditUserID", "反审人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UnAuditUserID", strText, false, true);

            strText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditTime", "反审时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(this.dgvMain, "UnAuditTime", strText, false, true);

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // The trimmed text is the only filter passed to SupplierDAL.Get; an empty box passes
            // an empty string.
            string scode = this.txtSCode.Text.Trim();
            IList<Entity.Mgr.Supplier> iList = new List<Entity.Mgr.Supplier>();
            try
            {
                iList = new SupplierDAL().Get(scode);
            }
            catch (Exception ex)
            {
                // On failure the error is shown and the method returns before touching bsMain, so
                // the grid keeps whatever rows it showed before.
                string exTip = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "EXCode", "获取供应商失败！");
                Program.ShowDBErrorDetailTips(ex, exTip);
                return;
            }
            // The loaded list is wrapped in a BindingCollection and becomes bsMain's data source,
            // replacing the previous list and its objects.
            BindingCollection<Entity.Mgr.Supplier> bcSupplier = new BindingCollection<Entity.Mgr.Supplier>(iList);
            bsMain.Position = 0;
            bsMain.DataSource = bcSupplier;

        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The dialog opens in Add mode with no supplier; only an OK result appends the
            // dialog's Instance to the bound list, which adds a row without reloading.
            using (FrmSupplierInfo frm = new FrmSupplierInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                bsMain.Add(frm.Instance);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Current is null when the list is empty or holds no Supplier, and the method then
            // does nothing.
            Entity.Mgr.Supplier editSupplier = bsMain.Current as Entity.Mgr.Supplier;
            if (editSupplier == null)
            {
                return;
            }

            //已经审核的供应商禁止编辑
            if (editSupplier.IsAudit)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SupplierIsAudit", "供应商已审核，不能编辑！"));
                return;
            }

            using (FrmSupplierInfo frm = new FrmSupplierInfo(ManageType.Edit, editSupplier))
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // The same object was handed to the edit dialog, so ResetCurrentItem makes the
                // grid repaint the current row with any changed values.
                bsMain.ResetCurrentItem();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Entity.Mgr.Supplier deleteSupplier = bsMain.Current as Entity.Mgr.Supplier;
            if (deleteSupplier == null)
            {
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除？")) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // The row is removed from the list only after the delete call returns true; on false
            // the list is left as it is.
            if (!new SupplierDAL().Delete(deleteSupplier))
            {
                return;
            }
            bsMain.RemoveCurrent();

        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            // The right is checked before the selection is examined, so a user without
            // "SupplierAduit" gets no selection or status warnings.
            if (!UserRightCheck.CheckRight("SupplierAduit"))
            {
                return;
            }
            Entity.Mgr.Supplier editSupplier = bsMain.Current as Entity.Mgr.Supplier;
            if (editSupplier == null)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectSupplier", "请选择供应商！"));
                return;
            }
            if (editSupplier.IsAudit)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SupplierIsAudit", "供应商已审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureAudit", "确认审核选中的供应商?")) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // The in-memory object is marked audited before the update call. On success, BindData
            // reloads the list and replaces these objects with fresh ones from the database.
            editSupplier.AuditUserID = Program.CurrentLoginUser.UserID;
            editSupplier.IsAudit = true;
            if (new SupplierDAL().UpdateIsAudit(editSupplier))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditOK", "审核完成"));
                BindData();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The cast yields null unless the bound list implements IList<Supplier>, and export
            // then stops silently.
            var supplierLst = bsMain.List as IList<Entity.Mgr.Supplier>;
            if (supplierLst == null)
            {
                return;
            }
            if (supplierLst.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDataToExport", "无任何记录可导出!"));
                return;
            }
            string saveFileName = string.Empty;
            // The chosen path is taken from the dialog before it is disposed; cancelling ends the
            // export before any headers are built.
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                saveFileName = sfd.FileName;
            }

            // Keys are Supplier property names and values are the localized headers passed to
            // ListToDataTable. Dictionary.Add throws on a repeated key, so each key must stay
            // unique. The eleven keys leave out the audit/unaudit user and time columns that the
            // grid shows.
            IDictionary<string, string> headerDic = new Dictionary<string, string>();
            string header = string.Empty;

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SCode", "供应商代码");
            headerDic.Add("SCode", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "供应商名称");
            headerDic.Add("SName", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractUser", "联系人名称");
            headerDic.Add("ContractUser", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractPhoneNo", "联系电话");
            headerDic.Add("ContractPhoneNo", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Addr", "地址");
            headerDic.Add("Addr", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PaymentCycle", "付款周期(天)");
            headerDic.Add("PaymentCycle", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            headerDic.Add("Currency", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TaxRate", "税率(%)");
            headerDic.Add("TaxRate", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditStatus", "审核");
            headerDic.Add("AuditStatus", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            headerDic.Add("UserID", header);

            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "创建时间");
            headerDic.Add("ModifyTime", header);

            DataTable dt = _Collection.ListToDataTable<Entity.Mgr.Supplier>(supplierLst, headerDic);
            // The localized list title is passed to ExcelHelper.Export together with the table and
            // the path; the last argument is false.
            header = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SupplierLst", "供应商管理列表");
            ExcelHelper.Export(saveFileName, dt, header, false);

        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // btnEdit_Click does not read its EventArgs, so passing null is harmless. A
            // double-click anywhere in the grid, even on a header, edits the current row.
            this.btnEdit_Click(sender, null);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void dgvMain_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        private void dgvMain_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Shared rows report index -1 and cannot take a per-row header value, so they are
            // skipped.
            if (e.Row.Index < 0)
            {
                return;
            }
            // The row header shows a one-based number, so index 0 shows "1". The number is
            // rewritten on each state change of a row.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            // Unaudit uses the same right as audit.
            if (!UserRightCheck.CheckRight("SupplierAduit"))
            {
                return;
            }
            Entity.Mgr.Supplier editSupplier = bsMain.Current as Entity.Mgr.Supplier;
            if (editSupplier == null)
            {
                return;
            }
            //反审时,选中的供应商一定要是已经审核过的
            if (!editSupplier.IsAudit)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SupplierIsNoAudit", "选中的供应商未进行审核！"));
                return;
            }
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureUnAudit?", "确认反审选中的供应商？")) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }
            // The object is changed in memory before the transaction and is later replaced by
            // BindData's reload.
            editSupplier.IsAudit = false;
            editSupplier.UnAuditUserID = Program.CurrentLoginUser.UserID;
            try
            {
                // The transaction is opened on a connection from CommonDAL.GetConnection; the
                // using block disposes it on every path.
                using (SqlTransaction trans = CommonDAL.GetTranscation(CommonDAL.GetConnection()))
                {
                    try
                    {
                        // The commit runs whether UnAudit returns true or false; only the success
                        // message depends on the result.
                        if (new SupplierDAL().UnAudit(trans, editSupplier))
                        {
                            _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditIsOk", "反审成功！"));
                        }
                        CommonDAL.CommitTransaction(trans);
                        BindData();
                    }
                    catch (Exception ex)
                    {
                        // Any exception from UnAudit or the commit rolls back the transaction, and
                        // the grid is not reloaded.
                        CommonDAL.RollbackTransaction(trans);
                        Program.ShowDBErrorDetailTips(ex, ex.ToString());
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer handler catches failures while getting the connection or starting the
                // transaction, which happen before the inner try begins.
                Program.ShowDBErrorDetailTips(ex, ex.ToString());
            }
        }
    }
}
