using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.MaterialMgr
{
    /// <summary>
    /// 物料新增/编辑（编辑时物料编号不可改）
    /// </summary>
    public partial class FrmMaterialInfo : Form
    {
        string catCode = "FrmMaterialInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        Material instance;

        public Material Instance
        {
            get { return instance; }
        }

        public FrmMaterialInfo(ManageType mgrType, Material obj)
        {
            InitializeComponent();
            this.mgrType = mgrType;
            try
            {
                cbColor.DisplayMember = "ColorName";
                cbColor.DataSource = new ColorsDAL().GetA(string.Empty);
                cbType.DisplayMember = "MaterialType";
                cbType.DataSource = new MtrTypeDAL().Get(string.Empty);
                cbSupplier.DisplayMember = "SName";
                cbSupplier.DataSource = new SupplierDAL().GetA(string.Empty);
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetListErr", "获取下拉列表失败！"));
            }
            if (mgrType == ManageType.Add)
            {
                instance = new Material { MtrID = Guid.NewGuid() };
                return;
            }
            instance = obj;
            txtMtrCode.Text = obj.MtrCode;
            txtMtrCode.ReadOnly = true;
            txtMtrName.Text = obj.MtrName;
            txtMtrSpec.Text = obj.MtrSpec;
            cbColor.Text = obj.Color;
            cbType.Text = obj.MaterialType;
            cbSupplier.Text = obj.SName;
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string mtrCode = txtMtrCode.Text.Trim();
            Supplier s = cbSupplier.SelectedItem as Supplier;
            if (string.IsNullOrEmpty(mtrCode) || string.IsNullOrEmpty(txtMtrName.Text.Trim()))
            {
                _MsgBox.ShowWarning(T("InputMtr", "请输入物料编号和名称！"));
                return;
            }
            if (s == null || cbType.SelectedItem == null)
            {
                _MsgBox.ShowWarning(T("SelectSupplier", "请选择供应商和物料类型！"));
                return;
            }
            instance.MtrCode = mtrCode;
            instance.MtrName = txtMtrName.Text.Trim();
            instance.MtrSpec = txtMtrSpec.Text.Trim();
            instance.Color = cbColor.Text.Trim();
            instance.MaterialType = cbType.Text.Trim();
            instance.SID = s.SID;
            instance.SName = s.SName;
            instance.Currency = s.Currency;
            instance.UserID = Program.CurrentLoginUser.UserID;
            instance.ModifyTime = DateTime.Now;
            try
            {
                MaterialDAL dal = new MaterialDAL();
                if (mgrType == ManageType.Add)
                {
                    if (dal.Get(mtrCode, Guid.Empty).Count > 0)
                    {
                        _MsgBox.ShowWarning(string.Format(T("MtrCodeExists", "物料编号：{0}已存在！"), mtrCode));
                        return;
                    }
                    dal.Add(instance);
                }
                else
                {
                    dal.Update(instance);
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("SaveErr", "数据保存失败"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
