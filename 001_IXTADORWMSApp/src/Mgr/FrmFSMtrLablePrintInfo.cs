/*
 * Records and prints material labels, each with its own daily serial number. Materials are loaded
 * from the database into bsMaterial, which feeds the code combo. Picking a material fills
 * read-only fields, and its colour text loads the matching products into bsPrd, whose current item
 * fills the colour code. On OK the inputs are checked and a block of serial indices is reserved
 * for the server date. One print record per label is then built and batch-saved, and the same data
 * is sent to a label template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.App.Mgr{
    public class FrmFSMtrLablePrintInfo : Form {
        private Entity.Mgr.MtrLablePrint instance;

        /// <summary>
        /// Category key passed with lngCode to Program.GetDisplayTxtFromAppMultiLangList to look up
        /// localised message texts; the last argument of each lookup is the fallback text.
        /// </summary>
        private string catCode = "FrmMtrLablePrintInfo";
        /// <summary>
        /// Captured once when the form is built, so later culture changes do not affect this form's
        /// messages.
        /// </summary>
        private string lngCode = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

        public FrmFSMtrLablePrintInfo() {
            InitializeComponent();
            if (Program.AppIcon != null) this.Icon = Program.AppIcon;
            IList<Entity.Mgr.Material> list = null;
            try
            {
                // If loading fails, the constructor returns before any binding is set, leaving
                // both combos empty and txtPrintNum blank.
                list = new MaterialDAL().GetList(string.Empty, Guid.Empty);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, "获取物料列表失败！");
                return;
            }
            // The placeholder has no MtrCode, so selecting it leaves the combo text empty, which
            // btnOK_Click rejects as no material chosen.
            list.Insert(0, new Entity.Mgr.Material() { MtrName = "--请选择物料--" });
            this.bsMaterial.DataSource = list;
            cbMtrCode.DisplayMember = "MtrCode";
            cbMtrCode.ValueMember = "MtrID";
            cbMtrCode.DataSource = bsMaterial;
            bsMaterial.CurrentChanged += new EventHandler(bsMaterial_CurrentChanged);
            cbMtrCode.SelectedIndexChanged += new EventHandler(cbMtrCode_SelectedIndexChanged);
            
            // Default of one printed copy per label.
            this.txtPrintNum.Text = 1.ToString();
        }

        void bsMaterial_CurrentChanged(object sender, EventArgs e)
        {
            Entity.Mgr.Material mtr = bsMaterial.Current as Entity.Mgr.Material;
            if (mtr == null) return;
            // Assigning txtMtrColor below raises txtMtrColor_TextChanged, so these assignments
            // cascade into cbPrdCode and txtColorCode.
            txtMtrName.Text = mtr.MtrName;
           
            this.txtSName.Text = mtr.SName;
            this.txtMtrColor.Text = mtr.Color;
            // This label text becomes NewMtrCode on every record and label; for example MtrCode
            // "A100" gives "A100-FS", and the placeholder gives just "-FS".
            lbMtrCode.Text = mtr.MtrCode + "-FS";
            this.txtMtrSpec.Text = mtr.MtrSpec;
        }
        void cbMtrCode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// txtMtrColor is read-only, so this runs only when a material is selected. An empty colour
        /// clears the product list and colour code.
        /// </summary>
        private void txtMtrColor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtMtrColor.Text.Trim()))
            {
                bsPrd.DataSource = null;
                cbPrdCode.Text = string.Empty;
                txtColorCode.Text = string.Empty;
                return;
            }
            try
            {
                // Products are looked up by the selected material's colour text.
                IList<PrdStdInfo> list =new  FSMaterialPrintMgrDAL().GetP(this.txtMtrColor.Text);
                 bsPrd.DataSource = list;
                 cbPrdCode.DataSource = bsPrd;
                 cbPrdCode.DisplayMember = "PrdCode";
                 // The combo binds through bsPrd so that its CurrentChanged fills txtColorCode.
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, "获取品番失败！");
            }
        }
        void bsPrd_CurrentChanged(object sender, EventArgs e)
        {
            PrdStdInfo prd = bsPrd.Current as PrdStdInfo;
            if (prd == null) return;
            // The product colour shown here is saved as ColorCode on each record.
            txtColorCode.Text = prd.Color;

        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks are needed: empty text catches the placeholder, and the type test
            // catches text typed without a matching item.
            if (string.IsNullOrEmpty(cbMtrCode.Text.Trim()) || !(cbMtrCode.SelectedItem is Material))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SelectMtrName", "请选择物料编号"));
                return;
            }
            int copynum;
            // txtPrintCount is the number of distinct labels, each with its own serial;
            // txtPrintNum, read below, is the number of copies of each label.
            if (!int.TryParse(txtPrintCount.Text.Trim(), out copynum))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputCorrectPrintCount", "请输入正确的打印张数(1~100)"));
                return;
            }
            if (copynum <= 0 || copynum > 100)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputCorrectPrintCount", "请输入正确的打印张数(1~100)"));
                return;
            }
            decimal qty;
            if (!decimal.TryParse(txtQty.Text.Trim(), out qty))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputQty", "请输入正确的数量"));
                return;
            }
            int num;
            if (!int.TryParse(txtPrintNum.Text.Trim(), out num))
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "InputCoypCount", "请输入正确的打印份数"));
                return;
            }
            int maxidx = 999999;
            try
            {
                // Reserves copynum indices for the database server's current date and returns the
                // highest one; a failure stops before anything is saved or printed.
                maxidx = IXTADOR.WMS.Data.BillNoDAL.GetMaxIdx(new ServerTimeDAL().GetDBServerTime().Date, "GetFSLablePrintBillIdx", copynum);
            }
            catch (Exception ex)
            {
                string str = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "GetIdxErr", "获取标签流水号失败");
                Program.ShowDBErrorDetailTips(ex, str);
                return;
            }
            // Indices are limited to six digits per day.
            if (maxidx > 999999)
            {

                _MsgBox.ShowError("流水号已用完，不能大于999999");
                return;
            }
            IList<Entity.Mgr.FSMaterialPrint> fsprintlist = new List<Entity.Mgr.FSMaterialPrint>();
            IList<IList<KVPairEx<string, string>>> datalist = new List<IList<KVPairEx<string, string>>>();
            // The loop counts down so indices come out ascending: copynum 3 and maxidx 42 give 40,
            // 41, 42.
            for (int no = copynum; no >= 1; no--)
            {
                
                int newidx =maxidx-(no-1);
                Entity.Mgr.FSMaterialPrint fs = new Entity.Mgr.FSMaterialPrint();
                fs.SNID = Guid.NewGuid();
                // Server date plus the index padded to at least five digits, e.g. index 40 gives
                // "FS-" + yyMMdd + "00040"; indices above 99999 give six digits.
                fs.SN = string.Format("FS-{0}{1}", new ServerTimeDAL().GetDBServerTime().ToString("yyMMdd"), newidx.ToString("00000"));
                fs.MtrID = (cbMtrCode.SelectedItem as Material).MtrID;
                fs.MtrName = (cbMtrCode.SelectedItem as Material).MtrName;
                fs.NewMtrCode = lbMtrCode.Text;
                fs.PrdCode = cbPrdCode.Text;
                fs.ColorCode = txtColorCode.Text;
                fs.Qty = qty;
                fs.IncomDate = dtIncomDate.Value;
                // PrintTime uses the client clock, while the serial uses the database server date.
                fs.PrintTime = System.DateTime.Now;
                fs.PrintUserID = Program.CurrentLoginUser.UserID;
                // One label's field values; the outer datalist holds one such list per label, in
                // the same order as fsprintlist.
                List<Entity.KVPairEx<string, string>> kvlist = new List<KVPairEx<string, string>>();
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsMtrName", Value = fs.MtrName });
                // The spec goes only onto the label; the saved record has no spec field.
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsMtrSpec", Value = this.txtMtrSpec.Text.Trim() });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsNewMtrCode", Value = fs.NewMtrCode });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsPrdCode", Value = fs.PrdCode });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsSN", Value = fs.SN });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsColorCode", Value = fs.ColorCode });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsQty", Value = fs.Qty.ToString() });
                kvlist.Add(new KVPairEx<string, string>() { Key = "dsIncomDate", Value = dtIncomDate.Value.ToString("yyyy/MM/dd") });
                datalist.Add(kvlist);
                fsprintlist.Add(fs);

            }
            try
            {
                // Records are saved before printing, so if printing fails below, the saved records
                // and reserved serials remain.
                new IXTADOR.WMS.Data.Mgr.FSMaterialPrintMgrDAL().BatchAdd(fsprintlist);
            }
            catch (Exception ex)
            {
                string str = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SaveErr", "保存打印记录失败");
                Program.ShowDBErrorDetailTips(ex, str);
                return;
            }
            // The label template is expected in the application's startup folder.
            string btfile = System.Windows.Forms.Application.StartupPath + "\\FSMtrLable.BTW";
            try
            {
                // Prints every label in datalist, num copies each.
                BarTenderHelper.Print(btfile, datalist, num);
            }
            catch (Exception ex)
            {
                _MsgBox.ShowError(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "PrintErr", "打印失败")
                    +
                    System.Environment.NewLine + ex.Message);
                return;
            }
            // Setting DialogResult closes a modal dialog with success; every earlier return keeps
            // the form open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void FrmPrdStdInfoInfo_Load(object sender, EventArgs e)
        {
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns the binding sources created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts and positions come from the form's resource file, and handlers
        /// are wired for btnOK, cbMtrCode, bsMaterial, bsPrd and txtMtrColor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFSMtrLablePrintInfo));
            this.btnOK = new Button();
            this.label9 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtMtrSpec = new TextBox();
            this.label3 = new Label();
            this.label5 = new Label();
            this.dtIncomDate = new DateTimePicker();
            this.txtQty = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txtPrintCount = new TextBox();
            this.label11 = new Label();
            this.txtPrintNum = new TextBox();
            this.label10 = new Label();
            this.cbMtrCode = new ComboBox();
            this.bsPurchase = new BindingSource(this.components);
            this.bsMaterial = new BindingSource(this.components);
            this.txtSName = new TextBox();
            this.label12 = new Label();
            this.txtColorCode = new TextBox();
            this.label4 = new Label();
            this.cbPrdCode = new ComboBox();
            this.bsPrd = new BindingSource(this.components);
            this.lbMtrCode = new Label();
            this.txtMtrColor = new TextBox();
            this.label8 = new Label();
            this.txtMtrName = new TextBox();
            this.label13 = new Label();
            ((ISupportInitialize)(this.bsPurchase)).BeginInit();
            ((ISupportInitialize)(this.bsMaterial)).BeginInit();
            ((ISupportInitialize)(this.bsPrd)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMtrSpec
            // 
            resources.ApplyResources(this.txtMtrSpec, "txtMtrSpec");
            this.txtMtrSpec.Name = "txtMtrSpec";
            this.txtMtrSpec.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dtIncomDate
            // 
            resources.ApplyResources(this.dtIncomDate, "dtIncomDate");
            this.dtIncomDate.Name = "dtIncomDate";
            // 
            // txtQty
            // 
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Name = "txtQty";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtPrintCount
            // 
            resources.ApplyResources(this.txtPrintCount, "txtPrintCount");
            this.txtPrintCount.Name = "txtPrintCount";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtPrintNum
            // 
            resources.ApplyResources(this.txtPrintNum, "txtPrintNum");
            this.txtPrintNum.Name = "txtPrintNum";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cbMtrCode
            // 
            resources.ApplyResources(this.cbMtrCode, "cbMtrCode");
            this.cbMtrCode.FormattingEnabled = true;
            this.cbMtrCode.Name = "cbMtrCode";
            this.cbMtrCode.Tag = "S0";
            this.cbMtrCode.SelectedIndexChanged += new EventHandler(this.cbMtrCode_SelectedIndexChanged);
            // 
            // bsMaterial
            // 
            this.bsMaterial.CurrentChanged += new EventHandler(this.bsMaterial_CurrentChanged);
            // 
            // txtSName
            // 
            resources.ApplyResources(this.txtSName, "txtSName");
            this.txtSName.Name = "txtSName";
            this.txtSName.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtColorCode
            // 
            resources.ApplyResources(this.txtColorCode, "txtColorCode");
            this.txtColorCode.Name = "txtColorCode";
            this.txtColorCode.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbPrdCode
            // 
            resources.ApplyResources(this.cbPrdCode, "cbPrdCode");
            this.cbPrdCode.FormattingEnabled = true;
            this.cbPrdCode.Name = "cbPrdCode";
            this.cbPrdCode.Tag = "S0";
            // 
            // bsPrd
            // 
            this.bsPrd.CurrentChanged += new EventHandler(this.bsPrd_CurrentChanged);
            // 
            // lbMtrCode
            // 
            resources.ApplyResources(this.lbMtrCode, "lbMtrCode");
            this.lbMtrCode.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.lbMtrCode.Name = "lbMtrCode";
            // 
            // txtMtrColor
            // 
            resources.ApplyResources(this.txtMtrColor, "txtMtrColor");
            this.txtMtrColor.Name = "txtMtrColor";
            this.txtMtrColor.ReadOnly = true;
            this.txtMtrColor.TextChanged += new EventHandler(this.txtMtrColor_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtMtrName
            // 
            resources.ApplyResources(this.txtMtrName, "txtMtrName");
            this.txtMtrName.Name = "txtMtrName";
            this.txtMtrName.ReadOnly = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // FrmFSMtrLablePrintInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtMtrName);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtMtrColor);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbMtrCode);
            this.Controls.Add(this.cbPrdCode);
            this.Controls.Add(this.txtColorCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbMtrCode);
            this.Controls.Add(this.txtPrintNum);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtPrintCount);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtIncomDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMtrSpec);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFSMtrLablePrintInfo";
            this.Load += new EventHandler(this.FrmPrdStdInfoInfo_Load);
            ((ISupportInitialize)(this.bsPurchase)).EndInit();
            ((ISupportInitialize)(this.bsMaterial)).EndInit();
            ((ISupportInitialize)(this.bsPrd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls and binding sources created in InitializeComponent.
        /// </summary>
        private Button btnOK;
        private Label label9;
        private Label label1;
        private Label label2;
        private TextBox txtMtrSpec;
        private Label label3;
        private Label label5;
        private DateTimePicker dtIncomDate;
        private TextBox txtQty;
        private Label label6;
        private Label label7;
        private TextBox txtPrintCount;
        private Label label11;
        private TextBox txtPrintNum;
        private Label label10;
        private ComboBox cbMtrCode;
        private BindingSource bsPurchase;
        private BindingSource bsMaterial;
        private TextBox txtSName;
        private Label label12;
        private TextBox txtColorCode;
        private Label label4;
        private ComboBox cbPrdCode;
        private BindingSource bsPrd;
        private Label lbMtrCode;
        private TextBox txtMtrColor;
        private Label label8;
        private TextBox txtMtrName;
        private Label label13;
    }
}
