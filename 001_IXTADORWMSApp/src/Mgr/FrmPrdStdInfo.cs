/*
 * Dialog for adding or editing a product standard record. The constructor fills the customer,
 * colour and turnover-box drop-downs from their data-access classes, each with a prompt item at
 * index 0. It then either creates a new record stamped with the current user (Add) or copies an
 * existing record into the fields (Edit). btnOK_Click checks the fields in a fixed order and stops
 * at the first problem with a localized warning. Otherwise it copies the values into the held
 * record and saves it with Add or Update; only a successful save sets DialogResult.OK.
 * User-visible text comes from Program.GetDisplayTxtFromAppMultiLangList, keyed by this form's
 * category code and the UI culture, with a Chinese fallback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.App.Mgr
{
    public partial class FrmPrdStdInfo : Form
    {
        const int str_type = 10;

        /// <summary>
        /// Set by the caller. It decides how the constructor fills the form, and whether
        /// btnOK_Click runs the duplicate check and then calls Add or Update.
        /// </summary>
        private ManageType mgrType;

        /// <summary>
        /// The record being built or edited; the caller reads it through Instance once the dialog
        /// returns OK.
        /// </summary>
        private PrdStdInfo instance;
        public PrdStdInfo Instance
        {
            get { return instance; }
        }
        private string catCode = "FrmPrdStdInfo";//语言类别编码
        /// <summary>
        /// Captured once when the form is created, so a later UI culture change does not affect
        /// this dialog's messages.
        /// </summary>
        private string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;//语言编码      
        public FrmPrdStdInfo(ManageType mgrType, PrdStdInfo obj)
        {
            InitializeComponent();

            if (Program.AppIcon != null)
            {
                this.Icon = Program.AppIcon;
            }

            this.mgrType = mgrType;

            IList<Customer> list = null;
            // If any of the three list loads fails, the error is shown and the constructor returns
            // early. The remaining combos then stay unbound and instance is never assigned.
            try
            {
                list = new CustomerDAL().GetA(string.Empty);
            }
            catch (Exception ex)
            {
                string errText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GteCustormerErr", "获取客户列表失败");
                Program.ShowDBErrorDetailTips(ex, errText);
                return;
            }
            string strCId = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectCustormer", "--请选择客户--");
            // The prompt item at index 0 has no SID. btnOK_Click treats SelectedIndex 0 as nothing
            // chosen.
            list.Insert(0, new Customer() { SName = strCId});
            this.bsCustormer.DataSource = list;

            this.cbCustormer.DisplayMember = "SName";
            this.cbCustormer.ValueMember = "SID";
            this.cbCustormer.DataSource = bsCustormer;

            IList<Colors> ColorList = null;
            try
            {
                ColorList = new ColorsDAL().GetA(string.Empty);
            }
            catch (Exception ex)
            {
                string errText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GteColorErr", "获取颜色列表失败");
                Program.ShowDBErrorDetailTips(ex, errText);
                return;
            }
            string strCID = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectColor", "--请选择颜色--");
            ColorList.Insert(0, new Colors() { ColorName = strCID });
            this.bsColor.DataSource = ColorList;

            this.cbColor.DisplayMember = "ColorName";
            this.cbColor.ValueMember = "CID";
            this.cbColor.DataSource = bsColor;
            //带出周转箱
            IList<BoxInRec>ListBox = null;
            try
            {
                ListBox =new Data.Query.BoxMgr.BoxInRecDAL().Getmodel(string.Empty);
            }
            catch(Exception ex)
            {
                string errText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetBoxErr", "-获取周转箱列表失败-");
                Program.ShowDBErrorDetailTips(ex, errText);
                return;
            }
            string strModel= Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectBox", "-请选择周转箱-");
            // The box list sets only DisplayMember, so the chosen box model is read back later as
            // the shown Model text.
            ListBox.Insert(0, new BoxInRec() { Model = strModel });
            this.bsBox.DataSource = ListBox;
            this.cbBoxModel.DisplayMember = "Model";
            this.cbBoxModel.DataSource = bsBox;

            // A new record starts empty except for the creating user; every other value is filled
            // from the fields in btnOK_Click.
            if (this.mgrType == ManageType.Add)//添加
            {
                this.instance = new PrdStdInfo();
                this.instance.UserID = Program.CurrentLoginUser.UserID;
            }
            else
            {
                this.instance = obj;

                this.txtModelName.Text = obj.ModelName;
                this.txtPrdCode.Text = obj.PrdCode;
                this.txtPrdName.Text = obj.PrdName;
                this.txtPallet.Text = obj.Pallet;
                this.txtProfile.Text = obj.Profile;
                this.txtGate.Text = obj.Gate;
                this.txtAccess.Text = obj.Access;
                this.txtSpec .Text=obj.Spec;
                // Combos are set by display text, matching how btnOK_Click stores SName, Color and
                // BoxModel as text.
                this.cbBoxModel.Text = obj.BoxModel;
                this.cbCustormer.Text = obj.SName;
                this.cbColor.Text = obj.Color;
                // The format "0.####" prints up to four decimals without trailing zeros, so
                // 12.5000 shows as 12.5 and 3 shows as 3. The recycling ratio below allows five
                // decimals.
                this.txtFormingMachineTons.Text = obj.FormingMachineTons.ToString("0.####");
                this.txtPrdPriceWeight.Text = obj.PrdPriceWeight.ToString("0.####");
                this.txtRunnerQuoteWeight.Text = obj.RunnerQuoteWeight.ToString("0.####");
                this.txtFormingPriceCycle.Text = obj.FormingPriceCycle;
                this.txtRecyclingRatio.Text = obj.RecyclingRatio.ToString("0.#####");
                this.txtPackagingMaterialPrice.Text = obj.PackagingMaterialPrice.ToString("0.####");
                this.txtStdQty.Text = obj.BoxStdQty.ToString("0.####");
                this.txtLow.Text = obj.LowStkQty.ToString("0.####");
                this.txtHigh.Text = obj.HighStkQty.ToString("0.####");
                this.txtExpiredDay.Text = obj.StkExpiredDay.ToString("0.####");
                this.txtModelingPrice.Text = obj.ModelingPrice.ToString("0.####");

                // The product code is the key checked for duplicates on Add, so it is locked while
                // editing.
                this.txtPrdCode.Enabled = false;//品番不可编辑
            }

        }

        /// <summary>
        /// Checks run top to bottom: required text fields, then the three combos, then the numeric
        /// parses. The first failure shows a warning and returns with nothing saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string modelName = this.txtModelName.Text.Trim();
            if (string.IsNullOrEmpty(modelName))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputModelName", "请输入机种名"));
                return;
            }            
            string prdCode = this.txtPrdCode.Text.Trim();
            if (string.IsNullOrEmpty(prdCode))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrdCode", "请输入品番"));
                return;
            }
            string prdName = this.txtPrdName.Text.Trim();
            if (string.IsNullOrEmpty(prdName))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrdName", "请输入品名"));
                return;
            }
            string pallet = this.txtPallet.Text.Trim();
            if (string.IsNullOrEmpty(pallet))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPallet", "请输入箱数/卡板"));
                return;
            }
            string profile= this.txtProfile.Text.Trim();
            if (string.IsNullOrEmpty(profile))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputProfile", "请输入型材质"));
                return;
            }
            string spec = this.txtSpec.Text.Trim();
            if (string.IsNullOrEmpty(spec))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputSpec", "请输入规格"));
                return;
            }
            string gate = this.txtGate.Text.Trim();
            if (string.IsNullOrEmpty(gate))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputGate", "请输入浇口"));
                return;
            }
            string formingPriceCycle= this.txtFormingPriceCycle.Text.Trim();
            if (string.IsNullOrEmpty(formingPriceCycle))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputFormingPriceCycle", "请输入成型报价周期"));
                return;
            }
            string acc = this.txtAccess.Text.Trim();
            if (string.IsNullOrEmpty(acc))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputAccess", "请输入取数"));
                return;
            }

            string sName = this.cbCustormer.Text.Trim();
            // Index 0 is the prompt row inserted by the constructor. It counts as no selection
            // even though its text is not empty.
            if (string.IsNullOrEmpty(sName) || this.cbCustormer.SelectedIndex <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectCustormer", "请选择客户"));
                return;
            }
            string color = this.cbColor.Text.Trim();
            if (string.IsNullOrEmpty(color) || this.cbColor.SelectedIndex <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectColor", "请选择颜色"));
                return;
            }
            string boxModel= this.cbBoxModel.Text.Trim();
            if (string.IsNullOrEmpty(boxModel) || this.cbBoxModel.SelectedIndex <= 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectBoxModel", "请选择周转箱"));
                return;
            }
            // Counts use int.TryParse, so a value such as 12.5 is rejected here. The prices and
            // weights below accept decimals.
            int boxStdQty;
            if (!int.TryParse(txtStdQty.Text.Trim(), out boxStdQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputBoxStdCount", "请输入正确的标准装箱数"));
                return;
            }
            // decimal.TryParse follows the current culture's number format, so the accepted
            // decimal separator depends on the machine's settings.
            decimal formingMachinTon;
            if(!decimal .TryParse(txtFormingMachineTons.Text.Trim(),out formingMachinTon))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputFormingMachineTon", "请输入正确的成型机报价吨数"));
                return;
            }
            decimal prdPriceWeight;
            if (!decimal.TryParse(txtPrdPriceWeight.Text.Trim(), out prdPriceWeight))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPrdPriceWeight", "请输入正确的产品报价重量"));
                return;
            }
            decimal recyclingRatio;
            if (!decimal.TryParse(txtRecyclingRatio.Text.Trim(), out recyclingRatio))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputRecyclingRatio", "请输入正确的回收比例"));
                return;
            }

            decimal runnerQuoteWeight;

            if (!decimal.TryParse(txtRunnerQuoteWeight.Text.Trim(), out runnerQuoteWeight))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputRunnerQuoteWeight", "请输入正确的流道重量"));
                return;
            }

            decimal packagingMaterialPrice;
            if(!decimal.TryParse(txtPackagingMaterialPrice.Text.Trim(), out packagingMaterialPrice))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPackagingMaterialPrice", "请输入正确的包材单价"));
                return;
            }
            int lowStkQty;
            if (!int.TryParse(txtLow.Text.Trim(), out lowStkQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputStkUp", "请输入正确的库存下限"));
                return;
            }
            int highStkQty;
            if (!int.TryParse(txtHigh.Text.Trim(), out highStkQty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputStkDown", "请输入正确的库存上限"));
                return;
            }
            decimal modelingPrice;
            if (!decimal.TryParse(txtModelingPrice.Text.Trim(), out modelingPrice))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputPackagingModelingPrice", "请输入正确的成型单价"));
                return;
            }
            int stkExpiredDay;
            if (!int.TryParse(txtExpiredDay.Text.Trim(), out stkExpiredDay))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputStkExpDays", "请输入正确的库存超期天数"));
                return;
            }

            PrdStdInfoDAL dal = new PrdStdInfoDAL();
            // The duplicate check runs only on Add. Get reports through exist whether a record
            // with this product code is already stored.
            if (this.mgrType == ManageType.Add)
            {
                bool exist;
                dal.Get(prdCode,out exist);
                if (exist)
                {
                    _MsgBox.ShowWarning(string.Format(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrdCodeExists", "品番：{0}的标准定义已存在！"), prdCode));
                    return;
                }
            }
          
            // Values are written onto instance only after every check has passed; in Edit mode
            // this is the object the caller passed in.
            instance.ModelName = modelName;
            instance.PrdCode = prdCode;
            instance.PrdName = prdName;
            // SName, BoxModel and Color are saved as the combos' display text, not as SID or CID
            // values.
            instance.SName = sName;
            instance.BoxModel = boxModel;
            instance.Spec = spec;
            instance.Pallet = pallet;
            instance.Profile = profile;
            instance.Gate = gate;
            instance.Color = color;
            instance.ModelingPrice = modelingPrice;
            instance.Access = acc;
            instance.FormingMachineTons = formingMachinTon;
            instance.PrdPriceWeight = prdPriceWeight;
            instance.RunnerQuoteWeight = runnerQuoteWeight;
            instance.FormingPriceCycle = formingPriceCycle;
            instance.RecyclingRatio = recyclingRatio;
            instance.PackagingMaterialPrice = packagingMaterialPrice;
            instance.BoxStdQty = boxStdQty;
            instance.LowStkQty = lowStkQty;
            instance.HighStkQty = highStkQty;
            instance.StkExpiredDay = stkExpiredDay;
            // The current login overwrites UserID on every save, so in Edit mode the value loaded
            // from obj is replaced. The record is also marked active and given the local time.
            instance.UserID = Program.CurrentLoginUser.UserID;
            instance.ModifyTime = DateTime.Now;
            instance.RecStatus = true;

            // If Add or Update throws, the error is shown and the method returns without setting
            // DialogResult, so the dialog stays open for another try.
            switch (this.mgrType)
            {
                case ManageType.Add:
                    try
                    {
                        dal.Add( instance);
                    }
                    catch (Exception ex)
                    {
                        string errText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "AddErr", "添加品番标准定义失败");
                        Program.ShowDBErrorDetailTips(ex, errText);
                        return;
                    }
                    break;
                case ManageType.Edit:
                    try
                    {
                        dal.Update(instance);
                    }
                    catch (Exception ex)
                    {
                        string errText = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "UpdateErr", "更新品番标准定义失败");
                        Program.ShowDBErrorDetailTips(ex, errText);
                        return;
                    }
                    break;
            }

            // Setting DialogResult on a modal dialog closes it; the caller can then read the saved
            // values from Instance.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Caps the ratio: any parsed value above 100 is replaced with 99, so typing 150 leaves 99.
        /// A value of exactly 100, an empty box and non-numeric text are left alone.
        /// </summary>
        private void txtRecyclingRatio_TextChanged(object sender, EventArgs e)
        {
            decimal a = 100;
            decimal ratio;
            if (txtRecyclingRatio.Text != null && txtRecyclingRatio.Text != "")
            {
                if (decimal.TryParse(txtRecyclingRatio.Text, out ratio) && ratio > a)
                {
                    // Replacing Text raises TextChanged again, but 99 passes the check on that
                    // second call, so the update stops there.
                    txtRecyclingRatio.Text = (a - 1).ToString();
                }
            }
        }

        private void cbBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtFormingPriceCycle_TextChanged(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }
    }
}
