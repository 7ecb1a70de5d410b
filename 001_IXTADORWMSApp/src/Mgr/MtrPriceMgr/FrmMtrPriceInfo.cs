using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.MtrPriceMgr
{
    /// <summary>
    /// 物料价格新增/编辑，每次保存同时写一笔历史价格
    /// </summary>
    public partial class FrmMtrPriceInfo : Form
    {
        string catCode = "FrmMtrPriceInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        ManageType mgrType;
        MtrPrice instance;

        public MtrPrice Instance
        {
            get { return instance; }
        }

        public FrmMtrPriceInfo(ManageType mgrType, MtrPrice obj)
        {
            InitializeComponent();
            this.mgrType = mgrType;
            try
            {
                // 已审核的物料；价格表左联会使同一物料重复，按MtrID取一笔
                IList<Material> mList = new MaterialDAL().GetList(string.Empty, Guid.Empty).GroupBy(m => m.MtrID).Select(g => g.First()).ToList();
                bsMaterial.DataSource = mList;
                cbMtrCode.DisplayMember = "MtrCode";
                cbMtrCode.ValueMember = "MtrID";
                cbMtrCode.DataSource = bsMaterial;
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetMtrErr", "获取物料列表失败！"));
            }
            if (mgrType == ManageType.Add)
            {
                instance = new MtrPrice { PID = Guid.NewGuid() };
            }
            else
            {
                instance = obj;
                cbMtrCode.SelectedValue = obj.MtrID;
                txtPrice.Text = obj.Price.ToString("0.####");
                txtReason.Text = obj.MtReason;
            }
            bsMaterial_CurrentChanged(null, null);
            bsMaterial.CurrentChanged += bsMaterial_CurrentChanged;
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        private void bsMaterial_CurrentChanged(object sender, EventArgs e)
        {
            Material m = bsMaterial.Current as Material;
            if (m == null)
            {
                return;
            }
            lbMtrName.Text = m.MtrName;
            lbSName.Text = m.SName;
            lbCur.Text = m.Currency;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Material m = bsMaterial.Current as Material;
            if (m == null)
            {
                _MsgBox.ShowWarning(T("SelectMtr", "请选择物料！"));
                return;
            }
            decimal price;
            if (!decimal.TryParse(txtPrice.Text.Trim(), out price))
            {
                _MsgBox.ShowWarning(T("InputPrice", "请输入正确的价格"));
                return;
            }
            MtrPriceDAL dal = new MtrPriceDAL();
            try
            {
                if (mgrType == ManageType.Add && dal.Get(m.MtrName).Any(p => p.MtrID == m.MtrID))
                {
                    _MsgBox.ShowWarning(string.Format(T("MtrPriceExists", "物料：{0}的价格已存在！"), m.MtrCode));
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetDataErr", "获取数据失败！"));
                return;
            }
            instance.MtrID = m.MtrID;
            instance.MtrCode = m.MtrCode;
            instance.MtrName = m.MtrName;
            instance.MaterialType = m.MaterialType;
            instance.MtrSpec = m.MtrSpec;
            instance.Color = m.Color;
            instance.SName = m.SName;
            instance.Currency = m.Currency;
            instance.Price = price;
            instance.MtReason = txtReason.Text.Trim();
            instance.UserID = Program.CurrentLoginUser.UserID;
            instance.ModifyTime = DateTime.Now;
            MtrPriceHistory his = new MtrPriceHistory
            {
                VersionID = Guid.NewGuid(),
                PID = instance.PID,
                MtrID = instance.MtrID,
                Price = instance.Price,
                MtReason = instance.MtReason,
                UserID = instance.UserID
            };
            try
            {
                using (Trans t = new Trans())
                {
                    try
                    {
                        if (mgrType == ManageType.Add)
                        {
                            dal.Add(t.DbTrans, instance);
                        }
                        else
                        {
                            dal.Update(t.DbTrans, instance);
                        }
                        // 价格与历史同一事务
                        dal.AddHistory(t.DbTrans, his);
                        t.Commit();
                    }
                    catch
                    {
                        t.RollBack();
                        throw;
                    }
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
