using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 出库计划新增/修改；输入客户后带出该客户最近一次计划的联系人、电话、地址
    /// </summary>
    public partial class FrmStockOutPlanInfo : Form
    {
        string catCode = "FrmStockOutPlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        StockOutPlan instance;

        public StockOutPlan Instance
        {
            get { return instance; }
        }

        public FrmStockOutPlanInfo(ManageType type, StockOutPlan obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            mgrType = type;
            instance = obj ?? new StockOutPlan() { DeliveryDate = DateTime.Today.AddDays(1) };
            txtBillNo.Text = instance.BillNo;
            txtBillNo.ReadOnly = type == ManageType.Edit;
            txtSaleOrderNo.Text = instance.SaleOrderNo;
            dtDeliveryDate.Value = instance.DeliveryDate;
            txtCustomer.Text = instance.Customer;
            txtContact.Text = instance.Contact;
            txtPhoneNo.Text = instance.PhoneNo;
            txtAddr.Text = instance.Addr;
            txtPlanRemark.Text = instance.PlanRemark;
            txtCustomer.Leave += new EventHandler(txtCustomer_Leave);
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void txtCustomer_Leave(object sender, EventArgs e)
        {
            if (txtCustomer.Text.Trim().Length == 0 || txtContact.Text.Length + txtPhoneNo.Text.Length + txtAddr.Text.Length > 0)
            {
                return;
            }
            try
            {
                bool isExists;
                StockOutPlan last = new StockOutPlanDAL().GetLastByCstm(txtCustomer.Text.Trim(), out isExists);
                if (isExists)
                {
                    txtContact.Text = last.Contact;
                    txtPhoneNo.Text = last.PhoneNo;
                    txtAddr.Text = last.Addr;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Txt("GetCstmErr", "获取客户信息失败"));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtBillNo.Text.Trim().Length == 0 || txtCustomer.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Txt("InputPlan", "请输入计划单号和客户"));
                return;
            }
            instance.BillNo = txtBillNo.Text.Trim();
            instance.SaleOrderNo = txtSaleOrderNo.Text.Trim();
            instance.DeliveryDate = dtDeliveryDate.Value;
            instance.Customer = txtCustomer.Text.Trim();
            instance.Contact = txtContact.Text.Trim();
            instance.PhoneNo = txtPhoneNo.Text.Trim();
            instance.Addr = txtAddr.Text.Trim();
            instance.PlanRemark = txtPlanRemark.Text.Trim();
            instance.UserID = Program.CurrentLoginUser.UserID;
            if (mgrType == ManageType.Add)
            {
                instance.RecID = Guid.NewGuid();
                instance.RecStatus = true;
            }
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            if (mgrType == ManageType.Add)
                            {
                                StockOutPlanDAL.Add(trans, instance);
                            }
                            else
                            {
                                new StockOutPlanDAL().Update(trans, instance);
                            }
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
            instance.ModifyTime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}
