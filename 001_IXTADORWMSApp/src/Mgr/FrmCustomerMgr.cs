/*
 * Customer management window. On load it sets the grid fonts, builds a fixed set of grid columns
 * whose headers are looked up for the current UI language, and fills the grid through bsMain from
 * CustomerDAL.Get, filtered by the code and name boxes. The toolbar buttons all act on
 * bsMain.Current. Add and edit open FrmCustomerInfo modally, and delete removes the record from
 * the database before removing the row. Audit and unaudit first check the "CustormerAduit" right,
 * then change the entity and reload the list. Export turns the bound list into a DataTable with
 * translated headers and writes it to an .xlsx file through ExcelHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 客户管理窗体 
    /// </summary>
    public partial class FrmCustomerMgr : Form
    {
        public FrmCustomerMgr()
        {
            InitializeComponent();

            // When no application icon is set, the icon assigned by the designer resources stays
            // in place.
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
        }


        /// <summary>
        /// Category key passed to every multi-language text lookup in this form, together with
        /// lngCode, an item key and a Chinese text.
        /// </summary>
        private string catCode = "FrmCustomerMgr";
        /// <summary>
        /// The UI culture name (for example "zh-CN" or "vi") is read once, when the form is
        /// constructed. A later culture change does not affect this form's texts.
        /// </summary>
        private string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        private void FrmCustomerMgr_Load(object sender, EventArgs e)
        {
            //显示列表
            Font font = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            // Column headers use a bold version of the grid font size from Program.Settings, so
            // headers and cells scale together.
            Font boldFont = new Font(this.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            dgvMain.DefaultCellStyle.Font = font;
            dgvMain.ColumnHeadersDefaultCellStyle.Font = boldFont;
            // This must be false before DataSource is assigned. Otherwise the grid adds a column
            // for every public Customer property in addition to the ones InitCols builds.
            dgvMain.AutoGenerateColumns = false;
            dgvMain.DataSource = bsMain; //设定要绑定的数据源

            // Columns are built after the grid is bound to bsMain and before the first BindData,
            // so the first load already shows the translated headers.
            InitCols();
            BindData();
        }


        /// <summary>
        /// The header text of the top-left cell is set only for "zh-CN" and "vi". For any other
        /// culture it keeps its designer value.
        /// </summary>
        private void InitCols()
        {
            //显示序号
            if (lngCode == "zh-CN") dgvMain.TopLeftHeaderCell.Value = "序号";
            else if (lngCode == "vi") dgvMain.TopLeftHeaderCell.Value = "số sê-ri";

            //显示列
            string colHeaderText = string.Empty;

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SCode", "客户代码");
            // The second argument is the Customer property the column binds to, so it must match
            // the property name exactly. The header text is passed separately.
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SCode", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "客户名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "SName", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractUser", "联系人名称");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ContractUser", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractPhoneNo", "联系电话");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ContractPhoneNo", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceiveUser", "收货人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ReceiveUser", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceiveAddr", "收货地址");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ReceiveAddr", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceivePhoneNo", "收货人联系电话");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ReceivePhoneNo", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "Currency", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PaymentCycle", "账期（天）");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "PaymentCycle", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TaxRate(%)", "税率（%）");
            // The lookup key "TaxRate(%)" differs from the bound property "TaxRate". The format
            // "0.####" shows up to four decimals and drops trailing zeros: 13 shows as "13", 13.50
            // as "13.5" and 0.12345 as "0.1235".
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "TaxRate", colHeaderText, false, true).DefaultCellStyle.Format = "0.####";

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditStatus", "审核状态");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "AuditStatus", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "UserID", colHeaderText, false, true);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "创建时间");
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgvMain, "ModifyTime", colHeaderText, false, true);

        }

        /// <summary>
        /// Reloads the whole list from the database using the trimmed filter texts. The query
        /// button and a successful audit or unaudit call this again.
        /// </summary>
        private void BindData()
        {
            string sCode = txtSCode.Text.Trim();
            string sName = txtSName.Text.Trim();

            IList<Customer> dataLst = new List<Customer>();

            try
            {
                CustomerDAL dal = new CustomerDAL();
                dataLst = dal.Get(sCode, sName);
            }
            catch (Exception ex)
            {
                string webTipInfo = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取列表失败！");
                Program.ShowDBErrorDetailTips(ex, webTipInfo); return;
            }


            BindingCollection<Customer> bindLst = new BindingCollection<Customer>(dataLst);

            bsMain.Position = 0;
            // Assigning a new DataSource replaces the entire list, so any earlier selection and
            // any rows added in memory are discarded.
            bsMain.DataSource = bindLst;//数据源
        }


        /// <summary>
        /// Only an OK result adds a row. frm.Instance is appended to the bound list without a
        /// reload, so it appears last even if it does not match the current filter.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            using (FrmCustomerInfo frm = new FrmCustomerInfo(ManageType.Add, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                //将新添加的记录添加到绑定列表
                bsMain.Add(frm.Instance);
            }
        }

        /// <summary>
        /// Also called from the grid double-click with null event args, so the EventArgs must not
        /// be used here. Audited customers are refused before the dialog opens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //获取当前选择的记录
            Customer row = bsMain.Current as Customer;

            if (row == null)
                return;

            if (row.IsAudit)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CustormerIsAudit!","客户已审核，不能编辑！"));
                return;
            }

            // The dialog receives the same Customer object that is bound to the grid. After OK,
            // ResetCurrentItem repaints that row from the object's current values.
            using (FrmCustomerInfo frm = new FrmCustomerInfo(ManageType.Edit, row))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                bsMain.ResetCurrentItem();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            //获取当前选择的记录
            Customer row = bsMain.Current as Customer;

            if (row == null)
                return;

            // The database delete runs only after a Yes answer. If Delete returns false the row
            // stays in the grid.
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel","是否确认删除？")) != DialogResult.Yes)
                return;

            CustomerDAL dal = new CustomerDAL();
            if (!dal.Delete(row))
                return;

            //删除行
            bsMain.RemoveCurrent();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports exactly what is currently bound, with the current filter applied, without
            // querying the database again. If the bound list is not an IList<Customer>, the cast
            // yields null and the method quits without a message.
            IList<Customer> dataLst = bsMain.List as IList<Customer>;
            if (dataLst == null)
                return;

            if (dataLst.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDataToExport","无任何记录可导出!"));
                return;
            }

            //选择要保存的文件路径名
            string outFileStr = string.Empty;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                // Cancelling the save dialog ends the export before any headers are built.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                outFileStr = saveFileDialog.FileName;
            }

            //构建列标题
            IDictionary<string, string> colHeaderDic = new Dictionary<string, string>();
            string colHeaderText = string.Empty;

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SCode", "客户代码");
            // Each dictionary key is a Customer property name and each value is the header written
            // to the sheet. AuditStatus, which the grid shows, has no entry here.
            colHeaderDic.Add("SCode", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SName", "客户名称");
            colHeaderDic.Add("SName", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractUser", "联系人名称");
            colHeaderDic.Add("ContractUser", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ContractPhoneNo", "联系电话");
            colHeaderDic.Add("ContractPhoneNo", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceiveUser", "收货人");
            colHeaderDic.Add("ReceiveUser", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceiveAddr", "收货地址");
            colHeaderDic.Add("ReceiveAddr", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ReceivePhoneNo", "收货人联系电话");
            colHeaderDic.Add("ReceivePhoneNo", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "Currency", "币种");
            colHeaderDic.Add("Currency", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TaxRate(%)", "税率（%）");
            colHeaderDic.Add("TaxRate", colHeaderText);

            // The lookup key here is "PaymentCycle(D)", while InitCols uses "PaymentCycle", so the
            // grid header and the export header come from separate text entries.
            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PaymentCycle(D)", "账期（天）");
            colHeaderDic.Add("PaymentCycle", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UserID", "创建人");
            colHeaderDic.Add("UserID", colHeaderText);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ModifyTime", "创建时间");
            colHeaderDic.Add("ModifyTime", colHeaderText);

            DataTable dataTable = _Collection.ListToDataTable(dataLst, colHeaderDic);

            colHeaderText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CustormerLst", "客户管理列表");
            // The translated list title is passed to ExcelHelper.Export together with the
            // DataTable and the chosen path.
            ExcelHelper.Export(outFileStr, dataTable, colHeaderText, false);
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reuses the edit logic, so a double-click behaves exactly like the edit button on the
            // current row.
            btnEdit_Click(sender, null);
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
            // Shared rows report index -1, and no number is set for them.
            if (e.Row.Index < 0) return;

            //行标题显示序号
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            // When the user lacks the right, the method ends without any message.
            if (UserRightCheck.CheckRight("CustormerAduit"))
            {
                Customer entity = bsMain.Current as Customer;
                if (entity == null)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectCustormer", "请先选择客户!"));
                     return;
                }

                //检查是否已审核过了
                if (entity.IsAudit)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CustormerIsAudit", "客户已审核！"));
                    return;
                }

                if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureAudit?", "确认审核选中的客户？")) != DialogResult.Yes)
                {
                    return;
                }

                // The auditor and the flag are written to the bound object before the database
                // update. After a successful update, BindData replaces the list with fresh rows
                // from the database.
                entity.AuditUserID = Program.CurrentLoginUser.UserID;//审核人
                entity.IsAudit = true;
                CustomerDAL dal = new CustomerDAL();

                if (dal.UpdateIsAudit(entity))
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AuditOK", "审核完成"));
                    BindData();//重新绑定数据
                }
            }
        }

        /// <summary>
        /// The edit button refuses audited customers, so reversing the audit is what makes a
        /// customer editable again.
        /// </summary>
        private void btnUnAudit_Click(object sender, EventArgs e)
        {
            //检查权限
            if (UserRightCheck.CheckRight("CustormerAduit"))
            {
                Customer entity = bsMain.Current as Customer;
                if (entity == null)
                {
                    // Unlike audit, having no selected customer returns without a warning.
                    return;
                }

                //检查是否已反审核过了
                if (!entity.IsAudit)
                {
                    _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "CustormerIsNoAudit", "选中的客户未进行审核！"));
                    return;
                }

                if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureUnAudit", "确认反审选中的客户？")) != DialogResult.Yes)
                {
                    return;
                }


                // The flag and the unaudit user are set on the bound object before the
                // transactional update.
                entity.IsAudit = false;//反审
                entity.UnAuditUserID = Program.CurrentLoginUser.UserID;//反审人

                //提交事务-----------------------------------------
                try
                {
                    // A new connection and transaction are opened for this single UnAudit call.
                    // The outer catch covers failures while opening them, before any rollback is
                    // possible.
                    using (var tran = CommonDAL.GetTranscation(CommonDAL.GetConnection()))
                    {                      
                        try
                        {
                            CustomerDAL dal = new CustomerDAL();
                            if (dal.UnAudit(tran, entity))
                            {
                                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UnAuditIsOk", "反审成功！"));
                            }

                            //提交事务
                            CommonDAL.CommitTransaction(tran);

                            //重新绑定数据
                            BindData();
                        }
                        catch (Exception ex)
                        {
                            // Any exception inside the transaction, including one from the commit,
                            // rolls it back, shows the full exception text and skips the reload.
                            CommonDAL.RollbackTransaction(tran);
                            Program.ShowDBErrorDetailTips(ex, ex.ToString());
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, ex.ToString()); return;
                }

            }
        }

        /// <summary>
        /// This is the handler the designer attaches to the delete toolbar button. It asks for
        /// confirmation, deletes from the database, and removes the grid row only when Delete
        /// reports success.
        /// </summary>
        private void btnDelete_Click_1(object sender, EventArgs e)
        {
            //获取当前选择的记录
            Customer row = bsMain.Current as Customer;

            if (row == null)
                return;

            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToDel", "是否确认删除？")) != DialogResult.Yes)
                return;

            CustomerDAL dal = new CustomerDAL();
            if (!dal.Delete(row))
                return;

            //删除行
            bsMain.RemoveCurrent();
        }
    }
}
