/*
 * Creates a new supplier or edits an existing one, depending on the ManageType given to the
 * constructor. The constructor either builds a fresh Supplier with a new SID and the logged-in
 * user's ID, or keeps the caller's object and copies its fields into the controls; either way it
 * then fills the currency list from CurrencyDAL. btnOK_Click checks the inputs in a fixed order,
 * checks for a duplicate code only when adding, writes the values onto that same instance, and
 * saves it through SupplierDAL.Add or Update. DialogResult becomes OK only after a successful
 * save, and the saved record is exposed through Instance.
 */
using System;
using System.Collections.Generic;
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
    /// 供应商新增/编辑
    /// </summary>
    public partial class FrmSupplierInfo : Form
    {
        /// <summary>
        /// catCode and lngCode are passed with every text key to GetDisplayTxtFromAppMultiLangList,
        /// along with a Chinese default text. lngCode is captured once, when the form is built,
        /// from the current thread's UI culture.
        /// </summary>
        private string catCode = "FrmSupplierInfo";
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        private ManageType mgrType;
        /// <summary>
        /// In Add mode this is a new Supplier owned by the form. Otherwise it is the very object
        /// passed in, so the assignments in btnOK_Click change the caller's object.
        /// </summary>
        private Supplier instance;

        public Supplier Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// obj is only read when mgrType is not Add. In Add mode it is ignored and may be null; in
        /// other modes it must be non-null because its fields are read at once.
        /// </summary>
        public FrmSupplierInfo(ManageType mgrType, Supplier obj)
        {
            InitializeComponent();
            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }
            this.mgrType = mgrType;
            if (this.mgrType == ManageType.Add)
            {
                instance = new Supplier();
                // The key is assigned when the form opens, before anything is saved, so each Add
                // dialog carries its own new SID.
                instance.SID = Guid.NewGuid();
                instance.UserID = Program.CurrentLoginUser.UserID;
            }
            else
            {
                //编辑时直接修改调用方的对象
                instance = obj;
                txtSCode.Text = obj.SCode;
                txtSName.Text = obj.SName;
                txtContractUser.Text = obj.ContractUser;
                txtContractPhoneNo.Text = obj.ContractPhoneNo;
                txtAddr.Text = obj.Addr;
                txtPaymentCycle.Text = obj.PaymentCycle.ToString();
                // "0.####" keeps up to four decimals and drops trailing zeros, e.g. 13.5000 shows
                // as "13.5" and 13 as "13".
                txtTaxRate.Text = obj.TaxRate.ToString("0.####");
            }

            //币种
            IList<CurrencySelect> curList = null;
            // If loading fails, the error is shown and the constructor returns early with the
            // combo box unbound. cbCurrency.Text then stays empty, so OK stops at the currency
            // check.
            try
            {
                curList = new CurrencyDAL().Get(string.Empty);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetCurrencyErr", "获取币种列表失败"));
                return;
            }
            // The blank first entry lets a record start with no currency selected; btnOK_Click
            // rejects a blank choice. Setting Text afterwards selects the entry matching the
            // stored currency.
            curList.Insert(0, new CurrencySelect() { Currency = "" });
            cbCurrency.DisplayMember = "Currency";
            cbCurrency.DataSource = curList;
            cbCurrency.Text = instance.Currency;
        }

        /// <summary>
        /// Checks run in order: code, name, currency, payment cycle, tax rate. The first failure
        /// warns, focuses that control and returns without touching instance. Payment cycle must
        /// parse as an int ("30" passes, "30.5" or blank fails) and tax rate as a decimal; no range
        /// is checked, so negative values pass.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string sCode = txtSCode.Text.Trim();
            if (string.IsNullOrEmpty(sCode))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputSCode", "请输入供应商代码"));
                txtSCode.Focus();
                return;
            }
            string sName = txtSName.Text.Trim();
            if (string.IsNullOrEmpty(sName))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputSName", "请输入供应商名称"));
                txtSName.Focus();
                return;
            }
            string currency = cbCurrency.Text.Trim();
            if (string.IsNullOrEmpty(currency))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectCurrency", "请选择币种"));
                cbCurrency.Focus();
                return;
            }
            int paymentCycle;
            if (!int.TryParse(txtPaymentCycle.Text.Trim(), out paymentCycle))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPaymentCycle", "请输入正确的付款周期(天)"));
                txtPaymentCycle.Focus();
                return;
            }
            decimal taxRate;
            if (!decimal.TryParse(txtTaxRate.Text.Trim(), out taxRate))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputTaxRate", "请输入正确的税率"));
                txtTaxRate.Focus();
                return;
            }

            // Only Add runs this lookup, and any record that Get returns for the code counts as a
            // duplicate. Edits go straight to Update.
            SupplierDAL dal = new SupplierDAL();
            //新增时检查代码是否重复
            if (mgrType == ManageType.Add)
            {
                try
                {
                    if (dal.Get(sCode).Count > 0)
                    {
                        _MsgBox.ShowWarning(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SCodeExists", "供应商代码：{0}已存在！"), sCode));
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetErr", "获取供应商失败！"));
                    return;
                }
            }

            // Values are written onto instance before the save. If Add or Update throws, the
            // object already holds the new values, but the dialog stays open and DialogResult is
            // not set. UserID and ModifyTime are refreshed on every save, including edits.
            instance.SCode = sCode;
            instance.SName = sName;
            instance.ContractUser = txtContractUser.Text.Trim();
            instance.ContractPhoneNo = txtContractPhoneNo.Text.Trim();
            instance.Addr = txtAddr.Text.Trim();
            instance.Currency = currency;
            instance.PaymentCycle = paymentCycle;
            instance.TaxRate = taxRate;
            instance.UserID = Program.CurrentLoginUser.UserID;
            instance.ModifyTime = DateTime.Now;

            try
            {
                if (mgrType == ManageType.Add)
                {
                    dal.Add(instance);
                }
                else
                {
                    dal.Update(instance);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "数据保存失败"));
                return;
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it and tells the
            // opener the save succeeded.
            DialogResult = DialogResult.OK;
        }
    }
}
