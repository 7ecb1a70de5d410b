using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Data.Mgr;
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.App.Mgr.PBOMMgr
{
    /// <summary>
    /// 新增产品BOM（表头与明细同一事务保存）
    /// </summary>
    public partial class FrmPBOMInfo : Form
    {
        string catCode = "FrmPBOMInfo";
        string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        PBOM instance = new PBOM { BID = Guid.NewGuid(), DetailList = new List<PBOMDetail>() };

        public PBOM Instance
        {
            get { return instance; }
        }

        public FrmPBOMInfo()
        {
            InitializeComponent();
            try
            {
                cbPrdCode.DisplayMember = "PrdCode";
                cbPrdCode.DataSource = new PBOMDAL().GetP(string.Empty);
                cbMtrCode.DisplayMember = "MtrCode";
                cbMtrCode.DataSource = new MaterialDAL().GetList(string.Empty, Guid.Empty).GroupBy(m => m.MtrID).Select(g => g.First()).ToList();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, T("GetListErr", "获取下拉列表失败！"));
            }
            dgvDetail.AutoGenerateColumns = false;
            InitDetailCols(dgvDetail, T);
            bsDetail.DataSource = instance.DetailList;
            dgvDetail.DataSource = bsDetail;
        }

        private string T(string id, string txt)
        {
            return Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, id, txt);
        }

        /// <summary>
        /// BOM明细列（管理画面与本画面共用）
        /// </summary>
        public static void InitDetailCols(DataGridView dgv, Func<string, string, string> t)
        {
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "MtrCode", t("MtrCode", "物料编号"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "MtrName", t("MtrName", "物料名称"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "MtrSpec", t("MtrSpec", "规格"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "MaterialType", t("MaterialType", "物料类型"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "MtrColor", t("MtrColor", "颜色"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "SName", t("SName", "供应商"), false, true);
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "StdReqQty", t("StdReqQty", "标准用量"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "LossRate", t("LossRate", "损耗率(%)"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "LossWeight", t("LossWeight", "单个损耗件重量"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "WaterGateWeight", t("WaterGateWeight", "水口料重量"), false, true).DefaultCellStyle.Format = "0.####";
            _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, "AllWeight", t("AllWeight", "全部重量"), false, true).DefaultCellStyle.Format = "0.####";
        }

        private void btnAddMtr_Click(object sender, EventArgs e)
        {
            Material m = cbMtrCode.SelectedItem as Material;
            if (m == null)
            {
                _MsgBox.ShowWarning(T("SelectMtr", "请选择物料！"));
                return;
            }
            if (instance.DetailList.Any(p => p.MtrID == m.MtrID))
            {
                _MsgBox.ShowWarning(T("MtrExists", "当前物料已存在，请勿重复添加"));
                return;
            }
            decimal stdQty, lossRate, lossWeight, waterGate, allWeight;
            if (!decimal.TryParse(txtStdReqQty.Text.Trim(), out stdQty) || !decimal.TryParse(txtLossRate.Text.Trim(), out lossRate)
                || !decimal.TryParse(txtLossWeight.Text.Trim(), out lossWeight) || !decimal.TryParse(txtWaterGateWeight.Text.Trim(), out waterGate)
                || !decimal.TryParse(txtAllWeight.Text.Trim(), out allWeight))
            {
                _MsgBox.ShowWarning(T("InputNum", "请输入正确的数值"));
                return;
            }
            if (stdQty <= 0)
            {
                _MsgBox.ShowWarning(T("StdQtyMustGreaterThanZero", "标准用量必须大于0"));
                return;
            }
            bsDetail.Add(new PBOMDetail
            {
                DetailID = Guid.NewGuid(),
                BID = instance.BID,
                MtrID = m.MtrID,
                MtrCode = m.MtrCode,
                MtrName = m.MtrName,
                MtrSpec = m.MtrSpec,
                MaterialType = m.MaterialType,
                MtrColor = m.Color,
                SName = m.SName,
                StdReqQty = stdQty,
                LossRate = lossRate,
                LossWeight = lossWeight,
                WaterGateWeight = waterGate,
                AllWeight = allWeight
            });
        }

        private void btnDelMtr_Click(object sender, EventArgs e)
        {
            if (bsDetail.Current is PBOMDetail && _MsgBox.ShowQuestion(T("SureToDel", "是否确认删除选中的记录")) == DialogResult.Yes)
            {
                bsDetail.RemoveCurrent();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            PrdStdInfo prd = cbPrdCode.SelectedItem as PrdStdInfo;
            string ver = txtVersonNo.Text.Trim();
            if (prd == null || string.IsNullOrEmpty(ver))
            {
                _MsgBox.ShowWarning(T("InputPrdVer", "请选择品番并输入版本号！"));
                return;
            }
            if (instance.DetailList.Count == 0)
            {
                _MsgBox.ShowWarning(T("AddMtrList", "请添加BOM物料"));
                return;
            }
            instance.PrdCode = prd.PrdCode;
            instance.VersonNo = ver;
            instance.UserID = Program.CurrentLoginUser.UserID;
            try
            {
                if (new PBOMDAL().Get(prd.PrdCode).Any(p => p.VersonNo == ver))
                {
                    _MsgBox.ShowWarning(string.Format(T("VerExists", "品番{0}的版本{1}已存在！"), prd.PrdCode, ver));
                    return;
                }
                using (Trans t = new Trans())
                {
                    try
                    {
                        PBOMDAL.Add(t.DbTrans, instance);
                        PBOMDAL.AddDetail(t.DbTrans, instance.DetailList);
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
