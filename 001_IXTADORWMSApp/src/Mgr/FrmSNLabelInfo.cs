using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr
{
    /// <summary>
    /// 箱SN标签批量新增：先保存打印记录，再按模板 BoxSNLable.BTW 逐个打印（同 FrmMtrLablePrintInfo）
    /// </summary>
    public partial class FrmSNLabelInfo : Form
    {
        string catCode = "FrmSNLabelMgr";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;

        public FrmSNLabelInfo()
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string model = txtModel.Text.Trim();
            List<string> sns = new List<string>();
            foreach (string line in txtSNs.Lines)
            {
                if (line.Trim().Length > 0 && !sns.Contains(line.Trim()))
                {
                    sns.Add(line.Trim());
                }
            }
            if (model.Length == 0 || sns.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputSN", "请输入机种和SN"));
                return;
            }

            IList<BoxSNLabelPrintRec> recList = new List<BoxSNLabelPrintRec>();
            IList<IList<KVPairEx<string, string>>> dataList = new List<IList<KVPairEx<string, string>>>();
            foreach (string sn in sns)
            {
                recList.Add(new BoxSNLabelPrintRec() { SN = sn, Model = model, UserID = Program.CurrentLoginUser.UserID, BizTime = DateTime.Now });
                dataList.Add(new List<KVPairEx<string, string>>() {
                    new KVPairEx<string, string>() { Key = "dsModel", Value = model },
                    new KVPairEx<string, string>() { Key = "dsSN", Value = sn } });
            }
            try
            {
                new BoxSNLabelPrintRecDAL().BatchAdd(recList);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存打印记录失败"));
                return;
            }

            try
            {
                BarTenderHelper.Print(Application.StartupPath + "\\BoxSNLable.BTW", dataList, 1);
            }
            catch (Exception ex)
            {
                _MsgBox.ShowError(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrintErr", "打印失败") + Environment.NewLine + ex.Message);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
