using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 新增盘点计划：计划与取自在库箱的明细在同一事务中保存
    /// </summary>
    public partial class FrmStkCheckPlanInfo : Form
    {
        string catCode = "FrmStkCheckPlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        StkCheckPlan instance = new StkCheckPlan();

        public StkCheckPlan Instance
        {
            get { return instance; }
        }

        public FrmStkCheckPlanInfo()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtBillNo.Text.Trim().Length == 0 || txtStockCode.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPlan", "请输入盘点单号和仓库"));
                return;
            }
            instance.RecID = Guid.NewGuid();
            instance.BillNo = txtBillNo.Text.Trim();
            instance.StockCode = txtStockCode.Text.Trim();
            instance.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            StkCheckPlanDAL.Add(trans, instance);
                            StkCheckPlanDetailDAL.GetFromInStock(trans, instance.RecID);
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
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败"));
                return;
            }
            instance.ModifyTime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}
