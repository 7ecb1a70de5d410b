using System;
using System.Collections.Generic;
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
    /// 生产计划新增/修改；生产单号只在新增时输入（Update 不改单号）
    /// </summary>
    public partial class FrmProducePlanInfo : Form
    {
        string catCode = "FrmProducePlanMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        ProducePlan instance;

        public ProducePlan Instance
        {
            get { return instance; }
        }

        public FrmProducePlanInfo(ManageType type, ProducePlan obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            mgrType = type;
            instance = obj ?? new ProducePlan() { PlanWorkTime = DateTime.Today.AddDays(1) };
            txtProBillNo.Text = instance.ProBillNo;
            txtProBillNo.ReadOnly = type == ManageType.Edit;
            txtPrdCode.Text = instance.PrdCode;
            dtPlanWorkTime.Value = instance.PlanWorkTime;
            txtEqQty.Text = instance.EqQty.ToString();
            txtModelTon.Text = instance.ModelTon.ToString();
            txtEqRemark.Text = instance.EqRemark;
        }

        string Txt(string id, string defaultTxt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, defaultTxt);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int eqQty;
            decimal modelTon;
            if (txtProBillNo.Text.Trim().Length == 0 || txtPrdCode.Text.Trim().Length == 0)
            {
                _MsgBox.ShowWarning(Txt("InputPlan", "请输入生产单号和品番"));
                return;
            }
            if (!int.TryParse(txtEqQty.Text.Trim(), out eqQty) || eqQty < 0 || !decimal.TryParse(txtModelTon.Text.Trim(), out modelTon) || modelTon < 0)
            {
                _MsgBox.ShowWarning(Txt("InputQty", "请输入正确的设备数和模具吨位"));
                return;
            }
            instance.ProBillNo = txtProBillNo.Text.Trim();
            instance.PrdCode = txtPrdCode.Text.Trim();
            instance.PlanWorkTime = dtPlanWorkTime.Value;
            instance.EqQty = eqQty;
            instance.ModelTon = modelTon;
            instance.EqRemark = txtEqRemark.Text.Trim();
            instance.OpUserID = Program.CurrentLoginUser.UserID;
            instance.OpTime = DateTime.Now;
            if (mgrType == ManageType.Add)
            {
                instance.RowID = Guid.NewGuid();
            }
            IList<ProducePlan> list = new List<ProducePlan>() { instance };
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
                                new ProducePlanDAL().Add(trans, list);
                            }
                            else
                            {
                                new ProducePlanDAL().Update(trans, list);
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
            this.DialogResult = DialogResult.OK;
        }
    }
}
