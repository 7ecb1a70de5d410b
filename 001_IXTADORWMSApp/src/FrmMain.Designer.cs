using System.Windows.Forms;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.ESOP;
using IXTADOR.WMS.App.Mgr.MtrPriceMgr;
namespace IXTADOR.WMS.App
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tsslLicenceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCurrentUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.基础资料管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiUserMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRoleMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangePwd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMsgNoticeUserMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWarningNoticeMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiKanbanMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDocMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiColorMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSupplierMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMaterialMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrPriceMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCustomerMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrdStdMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrdPriceMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPBOMMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.计划管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSockOutPlanMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkCheckPlanMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProducePlanMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWinCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWinHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWinCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReg = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.单据管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSalesFocusMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrReq = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPurchaseMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSalesOrderMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.标签管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrLable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFSMtrLable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCycleBoxLable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiESOP = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKBPowerCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDocRecQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAnalistCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkInRecQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkInDtQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkInSummaryQeury = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStkOutDetailQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkOutSummaryQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStockExpiredQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStockOutOfSafeRangeQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStockQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStockDetailQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBoxInRecQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBoxOutRecQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBoxStockQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStkProcessLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrdReturnMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStkInNoPay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrPayLIstInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiReceivablesQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReceivablesListQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFSMtrStockRecQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFSMtrInventoryQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrInRec = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMtrRealTimeStock = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGlueHeadMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new JacksiroKe.MdiTabCtrl.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbTime = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lbVersion = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lbSystemName = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbCurrentUser = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.tvMenuEx = new HZH_Controls.Controls.TreeViewEx();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.statusStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.statusStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslLicenceStatus,
            this.tsslVersion,
            this.toolStripStatusLabel1,
            this.tsslTime,
            this.tsslSpace,
            this.tsslCurrentUser});
            this.statusStripMain.Name = "statusStripMain";
            // 
            // tsslLicenceStatus
            // 
            resources.ApplyResources(this.tsslLicenceStatus, "tsslLicenceStatus");
            this.tsslLicenceStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsslLicenceStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslLicenceStatus.ForeColor = System.Drawing.Color.White;
            this.tsslLicenceStatus.Name = "tsslLicenceStatus";
            // 
            // tsslVersion
            // 
            this.tsslVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsslVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslVersion.ForeColor = System.Drawing.Color.White;
            this.tsslVersion.Name = "tsslVersion";
            resources.ApplyResources(this.tsslVersion, "tsslVersion");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsslTime
            // 
            resources.ApplyResources(this.tsslTime, "tsslTime");
            this.tsslTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsslTime.ForeColor = System.Drawing.Color.White;
            this.tsslTime.Name = "tsslTime";
            // 
            // tsslSpace
            // 
            this.tsslSpace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsslSpace.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslSpace.ForeColor = System.Drawing.Color.White;
            this.tsslSpace.Name = "tsslSpace";
            resources.ApplyResources(this.tsslSpace, "tsslSpace");
            // 
            // tsslCurrentUser
            // 
            this.tsslCurrentUser.ForeColor = System.Drawing.Color.White;
            this.tsslCurrentUser.Name = "tsslCurrentUser";
            resources.ApplyResources(this.tsslCurrentUser, "tsslCurrentUser");
            // 
            // 基础资料管理ToolStripMenuItem
            // 
            this.基础资料管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator8,
            this.tsmiUserMgr,
            this.tsmiRoleMgr,
            this.tsmiChangePwd,
            this.tsmiMsgNoticeUserMgr,
            this.tsmiWarningNoticeMgr,
            this.toolStripSeparator46,
            this.tsmiKanbanMgr,
            this.tsmiDocMgr,
            this.toolStripSeparator4,
            this.tsmiColorMgr,
            this.tsmiSupplierMgr,
            this.tsmiMaterialMgr,
            this.tsmiMtrPriceMgr,
            this.tsmiCustomerMgr,
            this.tsmiPrdStdMgr,
            this.tsmiPrdPriceMgr,
            this.tsmiPBOMMgr});
            this.基础资料管理ToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.基础资料管理ToolStripMenuItem.Name = "基础资料管理ToolStripMenuItem";
            resources.ApplyResources(this.基础资料管理ToolStripMenuItem, "基础资料管理ToolStripMenuItem");
            this.基础资料管理ToolStripMenuItem.Tag = "BasicDataMgrCenter";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsmiUserMgr
            // 
            this.tsmiUserMgr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsmiUserMgr.ForeColor = System.Drawing.Color.Black;
            this.tsmiUserMgr.Name = "tsmiUserMgr";
            resources.ApplyResources(this.tsmiUserMgr, "tsmiUserMgr");
            this.tsmiUserMgr.Tag = "UserMgr";
            this.tsmiUserMgr.Click += new System.EventHandler(this.tsmiUserMgr_Click);
            // 
            // tsmiRoleMgr
            // 
            this.tsmiRoleMgr.Name = "tsmiRoleMgr";
            resources.ApplyResources(this.tsmiRoleMgr, "tsmiRoleMgr");
            this.tsmiRoleMgr.Tag = "CharactorMgr";
            this.tsmiRoleMgr.Click += new System.EventHandler(this.tsmiRoleMgr_Click);
            // 
            // tsmiChangePwd
            // 
            this.tsmiChangePwd.Name = "tsmiChangePwd";
            resources.ApplyResources(this.tsmiChangePwd, "tsmiChangePwd");
            this.tsmiChangePwd.Tag = "FrmChangePwd";
            this.tsmiChangePwd.Click += new System.EventHandler(this.tsmiChangePwd_Click_1);
            // 
            // tsmiMsgNoticeUserMgr
            // 
            this.tsmiMsgNoticeUserMgr.Name = "tsmiMsgNoticeUserMgr";
            resources.ApplyResources(this.tsmiMsgNoticeUserMgr, "tsmiMsgNoticeUserMgr");
            this.tsmiMsgNoticeUserMgr.Tag = "MsgNoticeUserMgr";
            this.tsmiMsgNoticeUserMgr.Click += new System.EventHandler(this.tsmiMsgNoticeUserMgr_Click);
            // 
            // tsmiWarningNoticeMgr
            // 
            this.tsmiWarningNoticeMgr.Name = "tsmiWarningNoticeMgr";
            resources.ApplyResources(this.tsmiWarningNoticeMgr, "tsmiWarningNoticeMgr");
            this.tsmiWarningNoticeMgr.Click += new System.EventHandler(this.tsmiWarningNoticeMgr_Click);
            // 
            // toolStripSeparator46
            // 
            this.toolStripSeparator46.Name = "toolStripSeparator46";
            resources.ApplyResources(this.toolStripSeparator46, "toolStripSeparator46");
            // 
            // tsmiKanbanMgr
            // 
            this.tsmiKanbanMgr.Name = "tsmiKanbanMgr";
            resources.ApplyResources(this.tsmiKanbanMgr, "tsmiKanbanMgr");
            this.tsmiKanbanMgr.Click += new System.EventHandler(this.tsmiKanbanMgr_Click);
            // 
            // tsmiDocMgr
            // 
            this.tsmiDocMgr.Name = "tsmiDocMgr";
            resources.ApplyResources(this.tsmiDocMgr, "tsmiDocMgr");
            this.tsmiDocMgr.Tag = "DocMgr";
            this.tsmiDocMgr.Click += new System.EventHandler(this.tsmiDocMgr_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsmiColorMgr
            // 
            this.tsmiColorMgr.Name = "tsmiColorMgr";
            resources.ApplyResources(this.tsmiColorMgr, "tsmiColorMgr");
            this.tsmiColorMgr.Tag = "ColorMgr";
            this.tsmiColorMgr.Click += new System.EventHandler(this.tsmiColorMgr_Click);
            // 
            // tsmiSupplierMgr
            // 
            this.tsmiSupplierMgr.Name = "tsmiSupplierMgr";
            resources.ApplyResources(this.tsmiSupplierMgr, "tsmiSupplierMgr");
            this.tsmiSupplierMgr.Tag = "SupplierMgr";
            this.tsmiSupplierMgr.Click += new System.EventHandler(this.tsmiSupplierMgr_Click);
            // 
            // tsmiMaterialMgr
            // 
            this.tsmiMaterialMgr.Name = "tsmiMaterialMgr";
            resources.ApplyResources(this.tsmiMaterialMgr, "tsmiMaterialMgr");
            this.tsmiMaterialMgr.Tag = "MaterialMgr";
            this.tsmiMaterialMgr.Click += new System.EventHandler(this.tsmiMaterialMgr_Click);
            // 
            // tsmiMtrPriceMgr
            // 
            this.tsmiMtrPriceMgr.Name = "tsmiMtrPriceMgr";
            resources.ApplyResources(this.tsmiMtrPriceMgr, "tsmiMtrPriceMgr");
            this.tsmiMtrPriceMgr.Tag = "MtrPriceMgr";
            this.tsmiMtrPriceMgr.Click += new System.EventHandler(this.tsmiMtrPriceMgr_Click);
            // 
            // tsmiCustomerMgr
            // 
            this.tsmiCustomerMgr.Name = "tsmiCustomerMgr";
            resources.ApplyResources(this.tsmiCustomerMgr, "tsmiCustomerMgr");
            this.tsmiCustomerMgr.Tag = "CustomerMgr";
            this.tsmiCustomerMgr.Click += new System.EventHandler(this.tsmiCustomerMgr_Click);
            // 
            // tsmiPrdStdMgr
            // 
            this.tsmiPrdStdMgr.Name = "tsmiPrdStdMgr";
            resources.ApplyResources(this.tsmiPrdStdMgr, "tsmiPrdStdMgr");
            this.tsmiPrdStdMgr.Tag = "PrdStdMgr";
            this.tsmiPrdStdMgr.Click += new System.EventHandler(this.tsmiPrdStdMgr_Click);
            // 
            // tsmiPrdPriceMgr
            // 
            this.tsmiPrdPriceMgr.Name = "tsmiPrdPriceMgr";
            resources.ApplyResources(this.tsmiPrdPriceMgr, "tsmiPrdPriceMgr");
            this.tsmiPrdPriceMgr.Tag = "PrdPrice";
            this.tsmiPrdPriceMgr.Click += new System.EventHandler(this.tsmiPrdPriceMgr_Click);
            // 
            // tsmiPBOMMgr
            // 
            this.tsmiPBOMMgr.Name = "tsmiPBOMMgr";
            resources.ApplyResources(this.tsmiPBOMMgr, "tsmiPBOMMgr");
            this.tsmiPBOMMgr.Tag = "PBOM";
            this.tsmiPBOMMgr.Click += new System.EventHandler(this.tsmiPBOMMgr_Click);
            // 
            // 计划管理ToolStripMenuItem
            // 
            this.计划管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSockOutPlanMgr,
            this.tsmiStkCheckPlanMgr,
            this.tsmiProducePlanMgr});
            this.计划管理ToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.计划管理ToolStripMenuItem.Name = "计划管理ToolStripMenuItem";
            resources.ApplyResources(this.计划管理ToolStripMenuItem, "计划管理ToolStripMenuItem");
            this.计划管理ToolStripMenuItem.Tag = "PlanMgrCenter";
            // 
            // tsmiSockOutPlanMgr
            // 
            this.tsmiSockOutPlanMgr.Name = "tsmiSockOutPlanMgr";
            resources.ApplyResources(this.tsmiSockOutPlanMgr, "tsmiSockOutPlanMgr");
            this.tsmiSockOutPlanMgr.Tag = "StkOutPlanMgr";
            this.tsmiSockOutPlanMgr.Click += new System.EventHandler(this.tsmiSockOutPlanMgr_Click);
            // 
            // tsmiStkCheckPlanMgr
            // 
            this.tsmiStkCheckPlanMgr.Name = "tsmiStkCheckPlanMgr";
            resources.ApplyResources(this.tsmiStkCheckPlanMgr, "tsmiStkCheckPlanMgr");
            this.tsmiStkCheckPlanMgr.Click += new System.EventHandler(this.tsmiStkCheckPlanMgr_Click);
            // 
            // tsmiProducePlanMgr
            // 
            this.tsmiProducePlanMgr.Name = "tsmiProducePlanMgr";
            resources.ApplyResources(this.tsmiProducePlanMgr, "tsmiProducePlanMgr");
            this.tsmiProducePlanMgr.Tag = "ProducePlan";
            this.tsmiProducePlanMgr.Click += new System.EventHandler(this.tsmiProducePlanMgr_Click);
            // 
            // tsmiWindows
            // 
            this.tsmiWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiWinCascade,
            this.tsmiWinHorizontal,
            this.tsmiVertical,
            this.tsmiWinCloseAll,
            this.toolStripSeparator12});
            this.tsmiWindows.ForeColor = System.Drawing.Color.Black;
            this.tsmiWindows.Name = "tsmiWindows";
            resources.ApplyResources(this.tsmiWindows, "tsmiWindows");
            // 
            // tsmiWinCascade
            // 
            this.tsmiWinCascade.Name = "tsmiWinCascade";
            resources.ApplyResources(this.tsmiWinCascade, "tsmiWinCascade");
            this.tsmiWinCascade.Click += new System.EventHandler(this.tsmiWinCascade_Click);
            // 
            // tsmiWinHorizontal
            // 
            this.tsmiWinHorizontal.Name = "tsmiWinHorizontal";
            resources.ApplyResources(this.tsmiWinHorizontal, "tsmiWinHorizontal");
            this.tsmiWinHorizontal.Click += new System.EventHandler(this.tsmiWinHorizontal_Click);
            // 
            // tsmiVertical
            // 
            this.tsmiVertical.Name = "tsmiVertical";
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmiWinCloseAll
            // 
            this.tsmiWinCloseAll.Name = "tsmiWinCloseAll";
            resources.ApplyResources(this.tsmiWinCloseAll, "tsmiWinCloseAll");
            this.tsmiWinCloseAll.Click += new System.EventHandler(this.tsmiWinCloseAll_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiReg,
            this.tsmiAbout});
            this.tsmiHelp.ForeColor = System.Drawing.Color.Black;
            this.tsmiHelp.Name = "tsmiHelp";
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            // 
            // tsmiReg
            // 
            this.tsmiReg.Name = "tsmiReg";
            resources.ApplyResources(this.tsmiReg, "tsmiReg");
            this.tsmiReg.Tag = "frmReg";
            this.tsmiReg.Click += new System.EventHandler(this.tsmiReg_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.BackColor = System.Drawing.SystemColors.Control;
            this.menuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.基础资料管理ToolStripMenuItem,
            this.单据管理ToolStripMenuItem,
            this.标签管理ToolStripMenuItem,
            this.计划管理ToolStripMenuItem,
            this.tsmiESOP,
            this.tsmiAnalistCenter,
            this.tsmiWindows,
            this.tsmiHelp});
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.MdiWindowListItem = this.tsmiWindows;
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStripMain.Tag = "SMD";
            this.menuStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStripMain_ItemClicked);
            // 
            // 单据管理ToolStripMenuItem
            // 
            this.单据管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSalesFocusMgr,
            this.tsmiMtrReq,
            this.tsmiPurchaseMgr,
            this.tsmiSalesOrderMgr});
            this.单据管理ToolStripMenuItem.Name = "单据管理ToolStripMenuItem";
            resources.ApplyResources(this.单据管理ToolStripMenuItem, "单据管理ToolStripMenuItem");
            // 
            // tsmiSalesFocusMgr
            // 
            this.tsmiSalesFocusMgr.Name = "tsmiSalesFocusMgr";
            resources.ApplyResources(this.tsmiSalesFocusMgr, "tsmiSalesFocusMgr");
            this.tsmiSalesFocusMgr.Tag = "SalesFocus";
            this.tsmiSalesFocusMgr.Click += new System.EventHandler(this.tsmiSalesFocusMgr_Click_1);
            // 
            // tsmiMtrReq
            // 
            this.tsmiMtrReq.Name = "tsmiMtrReq";
            resources.ApplyResources(this.tsmiMtrReq, "tsmiMtrReq");
            this.tsmiMtrReq.Tag = "MtrRequirement";
            this.tsmiMtrReq.Click += new System.EventHandler(this.tsmiMtrReq_Click);
            // 
            // tsmiPurchaseMgr
            // 
            this.tsmiPurchaseMgr.Name = "tsmiPurchaseMgr";
            resources.ApplyResources(this.tsmiPurchaseMgr, "tsmiPurchaseMgr");
            this.tsmiPurchaseMgr.Tag = "PurchaseOrder";
            this.tsmiPurchaseMgr.Click += new System.EventHandler(this.tsmiPurchaseMgr_Click);
            // 
            // tsmiSalesOrderMgr
            // 
            this.tsmiSalesOrderMgr.Name = "tsmiSalesOrderMgr";
            resources.ApplyResources(this.tsmiSalesOrderMgr, "tsmiSalesOrderMgr");
            this.tsmiSalesOrderMgr.Tag = "SalesOrder";
            this.tsmiSalesOrderMgr.Click += new System.EventHandler(this.tsmiSalesOrderMgr_Click_1);
            // 
            // 标签管理ToolStripMenuItem
            // 
            this.标签管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMtrLable,
            this.tsmiFSMtrLable,
            this.tsmiCycleBoxLable});
            this.标签管理ToolStripMenuItem.Name = "标签管理ToolStripMenuItem";
            resources.ApplyResources(this.标签管理ToolStripMenuItem, "标签管理ToolStripMenuItem");
            // 
            // tsmiMtrLable
            // 
            this.tsmiMtrLable.Name = "tsmiMtrLable";
            resources.ApplyResources(this.tsmiMtrLable, "tsmiMtrLable");
            this.tsmiMtrLable.Tag = "MtrLable";
            this.tsmiMtrLable.Click += new System.EventHandler(this.tsmiMtrLable_Click);
            // 
            // tsmiFSMtrLable
            // 
            this.tsmiFSMtrLable.Name = "tsmiFSMtrLable";
            resources.ApplyResources(this.tsmiFSMtrLable, "tsmiFSMtrLable");
            this.tsmiFSMtrLable.Tag = "FSMtrLable";
            this.tsmiFSMtrLable.Click += new System.EventHandler(this.tsmiFSMtrLable_Click);
            // 
            // tsmiCycleBoxLable
            // 
            this.tsmiCycleBoxLable.Name = "tsmiCycleBoxLable";
            resources.ApplyResources(this.tsmiCycleBoxLable, "tsmiCycleBoxLable");
            this.tsmiCycleBoxLable.Click += new System.EventHandler(this.tsmiCycleBoxLable_Click);
            // 
            // tsmiESOP
            // 
            this.tsmiESOP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIssueDocs,
            this.tsmiKBPowerCtrl,
            this.tsmiIssueDocRecQuery});
            this.tsmiESOP.ForeColor = System.Drawing.Color.Black;
            this.tsmiESOP.Name = "tsmiESOP";
            resources.ApplyResources(this.tsmiESOP, "tsmiESOP");
            this.tsmiESOP.Tag = "ESOP";
            // 
            // tsmiIssueDocs
            // 
            this.tsmiIssueDocs.Name = "tsmiIssueDocs";
            resources.ApplyResources(this.tsmiIssueDocs, "tsmiIssueDocs");
            this.tsmiIssueDocs.Tag = "IssueDocs";
            this.tsmiIssueDocs.Click += new System.EventHandler(this.tsmiIssueDocs_Click);
            // 
            // tsmiKBPowerCtrl
            // 
            this.tsmiKBPowerCtrl.Name = "tsmiKBPowerCtrl";
            resources.ApplyResources(this.tsmiKBPowerCtrl, "tsmiKBPowerCtrl");
            this.tsmiKBPowerCtrl.Tag = "KBPowerCtrl";
            this.tsmiKBPowerCtrl.Click += new System.EventHandler(this.tsmiKBPowerCtrl_Click);
            // 
            // tsmiIssueDocRecQuery
            // 
            this.tsmiIssueDocRecQuery.Name = "tsmiIssueDocRecQuery";
            resources.ApplyResources(this.tsmiIssueDocRecQuery, "tsmiIssueDocRecQuery");
            this.tsmiIssueDocRecQuery.Click += new System.EventHandler(this.tsmiIssueDocRecQuery_Click);
            // 
            // tsmiAnalistCenter
            // 
            this.tsmiAnalistCenter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStkInRecQuery,
            this.tsmiStkInDtQuery,
            this.tsmiStkInSummaryQeury,
            this.toolStripSeparator2,
            this.tsmiStkOutDetailQuery,
            this.tsmiStkOutSummaryQuery,
            this.toolStripSeparator3,
            this.tsmiStockExpiredQuery,
            this.tsmiStockOutOfSafeRangeQuery,
            this.tsmiStockQuery,
            this.tsmiStockDetailQuery,
            this.toolStripSeparator1,
            this.tsmiBoxInRecQuery,
            this.tsmiBoxOutRecQuery,
            this.tsmiBoxStockQuery,
            this.tsmiStkProcessLog,
            this.tsmiPrdReturnMgr,
            this.toolStripSeparator5,
            this.tsmiStkInNoPay,
            this.tsmiMtrPayLIstInfo,
            this.toolStripSeparator6,
            this.tsmiReceivablesQuery,
            this.tsmiReceivablesListQuery,
            this.toolStripSeparator7,
            this.tsmiFSMtrStockRecQuery,
            this.tsmiFSMtrInventoryQuery,
            this.tsmiMtrInRec,
            this.tsmiMtrOut,
            this.tsmiMtrReturn,
            this.tsmiMtrRealTimeStock,
            this.tsmiGlueHeadMgr});
            this.tsmiAnalistCenter.ForeColor = System.Drawing.Color.Black;
            this.tsmiAnalistCenter.Name = "tsmiAnalistCenter";
            resources.ApplyResources(this.tsmiAnalistCenter, "tsmiAnalistCenter");
            this.tsmiAnalistCenter.Click += new System.EventHandler(this.tsmiAnalistCenter_Click);
            // 
            // tsmiStkInRecQuery
            // 
            this.tsmiStkInRecQuery.Name = "tsmiStkInRecQuery";
            resources.ApplyResources(this.tsmiStkInRecQuery, "tsmiStkInRecQuery");
            this.tsmiStkInRecQuery.Click += new System.EventHandler(this.tsmiStkInRecQuery_Click);
            // 
            // tsmiStkInDtQuery
            // 
            this.tsmiStkInDtQuery.Name = "tsmiStkInDtQuery";
            resources.ApplyResources(this.tsmiStkInDtQuery, "tsmiStkInDtQuery");
            this.tsmiStkInDtQuery.Click += new System.EventHandler(this.tsmiStkInDtQuery_Click);
            // 
            // tsmiStkInSummaryQeury
            // 
            this.tsmiStkInSummaryQeury.Name = "tsmiStkInSummaryQeury";
            resources.ApplyResources(this.tsmiStkInSummaryQeury, "tsmiStkInSummaryQeury");
            this.tsmiStkInSummaryQeury.Click += new System.EventHandler(this.tsmiStkInSummaryQeury_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmiStkOutDetailQuery
            // 
            this.tsmiStkOutDetailQuery.Name = "tsmiStkOutDetailQuery";
            resources.ApplyResources(this.tsmiStkOutDetailQuery, "tsmiStkOutDetailQuery");
            this.tsmiStkOutDetailQuery.Click += new System.EventHandler(this.tsmiStkOutDetailQuery_Click);
            // 
            // tsmiStkOutSummaryQuery
            // 
            this.tsmiStkOutSummaryQuery.Name = "tsmiStkOutSummaryQuery";
            resources.ApplyResources(this.tsmiStkOutSummaryQuery, "tsmiStkOutSummaryQuery");
            this.tsmiStkOutSummaryQuery.Click += new System.EventHandler(this.tsmiStkOutSummaryQuery_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsmiStockExpiredQuery
            // 
            this.tsmiStockExpiredQuery.Name = "tsmiStockExpiredQuery";
            resources.ApplyResources(this.tsmiStockExpiredQuery, "tsmiStockExpiredQuery");
            this.tsmiStockExpiredQuery.Click += new System.EventHandler(this.tsmiStockExpiredQuery_Click);
            // 
            // tsmiStockOutOfSafeRangeQuery
            // 
            this.tsmiStockOutOfSafeRangeQuery.Name = "tsmiStockOutOfSafeRangeQuery";
            resources.ApplyResources(this.tsmiStockOutOfSafeRangeQuery, "tsmiStockOutOfSafeRangeQuery");
            this.tsmiStockOutOfSafeRangeQuery.Click += new System.EventHandler(this.tsmiStockOutOfSafeRangeQuery_Click);
            // 
            // tsmiStockQuery
            // 
            this.tsmiStockQuery.Name = "tsmiStockQuery";
            resources.ApplyResources(this.tsmiStockQuery, "tsmiStockQuery");
            this.tsmiStockQuery.Click += new System.EventHandler(this.tsmiStockQuery_Click);
            // 
            // tsmiStockDetailQuery
            // 
            this.tsmiStockDetailQuery.Name = "tsmiStockDetailQuery";
            resources.ApplyResources(this.tsmiStockDetailQuery, "tsmiStockDetailQuery");
            this.tsmiStockDetailQuery.Click += new System.EventHandler(this.tsmiStockDetailQuery_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiBoxInRecQuery
            // 
            this.tsmiBoxInRecQuery.Name = "tsmiBoxInRecQuery";
            resources.ApplyResources(this.tsmiBoxInRecQuery, "tsmiBoxInRecQuery");
            this.tsmiBoxInRecQuery.Click += new System.EventHandler(this.tsmiBoxInRecQuery_Click);
            // 
            // tsmiBoxOutRecQuery
            // 
            this.tsmiBoxOutRecQuery.Name = "tsmiBoxOutRecQuery";
            resources.ApplyResources(this.tsmiBoxOutRecQuery, "tsmiBoxOutRecQuery");
            this.tsmiBoxOutRecQuery.Click += new System.EventHandler(this.tsmiBoxOutRecQuery_Click);
            // 
            // tsmiBoxStockQuery
            // 
            this.tsmiBoxStockQuery.Name = "tsmiBoxStockQuery";
            resources.ApplyResources(this.tsmiBoxStockQuery, "tsmiBoxStockQuery");
            this.tsmiBoxStockQuery.Click += new System.EventHandler(this.tsmiBoxStockQuery_Click);
            // 
            // tsmiStkProcessLog
            // 
            this.tsmiStkProcessLog.Name = "tsmiStkProcessLog";
            resources.ApplyResources(this.tsmiStkProcessLog, "tsmiStkProcessLog");
            this.tsmiStkProcessLog.Click += new System.EventHandler(this.tsmiStkProcessLog_Click);
            // 
            // tsmiPrdReturnMgr
            // 
            this.tsmiPrdReturnMgr.Name = "tsmiPrdReturnMgr";
            resources.ApplyResources(this.tsmiPrdReturnMgr, "tsmiPrdReturnMgr");
            this.tsmiPrdReturnMgr.Click += new System.EventHandler(this.tsmiPrdReturnMgr_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsmiStkInNoPay
            // 
            this.tsmiStkInNoPay.Name = "tsmiStkInNoPay";
            resources.ApplyResources(this.tsmiStkInNoPay, "tsmiStkInNoPay");
            this.tsmiStkInNoPay.Click += new System.EventHandler(this.tsmiStkInNoPay_Click);
            // 
            // tsmiMtrPayLIstInfo
            // 
            this.tsmiMtrPayLIstInfo.Name = "tsmiMtrPayLIstInfo";
            resources.ApplyResources(this.tsmiMtrPayLIstInfo, "tsmiMtrPayLIstInfo");
            this.tsmiMtrPayLIstInfo.Click += new System.EventHandler(this.tsmiMtrPayLIstInfo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsmiReceivablesQuery
            // 
            this.tsmiReceivablesQuery.Name = "tsmiReceivablesQuery";
            resources.ApplyResources(this.tsmiReceivablesQuery, "tsmiReceivablesQuery");
            this.tsmiReceivablesQuery.Click += new System.EventHandler(this.tsmiReceivablesQuery_Click);
            // 
            // tsmiReceivablesListQuery
            // 
            this.tsmiReceivablesListQuery.Name = "tsmiReceivablesListQuery";
            resources.ApplyResources(this.tsmiReceivablesListQuery, "tsmiReceivablesListQuery");
            this.tsmiReceivablesListQuery.Click += new System.EventHandler(this.tsmiReceivablesListQuery_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsmiFSMtrStockRecQuery
            // 
            this.tsmiFSMtrStockRecQuery.Name = "tsmiFSMtrStockRecQuery";
            resources.ApplyResources(this.tsmiFSMtrStockRecQuery, "tsmiFSMtrStockRecQuery");
            this.tsmiFSMtrStockRecQuery.Click += new System.EventHandler(this.tsmiFSMtrStockRecQuery_Click);
            // 
            // tsmiFSMtrInventoryQuery
            // 
            this.tsmiFSMtrInventoryQuery.Name = "tsmiFSMtrInventoryQuery";
            resources.ApplyResources(this.tsmiFSMtrInventoryQuery, "tsmiFSMtrInventoryQuery");
            this.tsmiFSMtrInventoryQuery.Click += new System.EventHandler(this.tsmiFSMtrInventoryQuery_Click);
            // 
            // tsmiMtrInRec
            // 
            this.tsmiMtrInRec.Name = "tsmiMtrInRec";
            resources.ApplyResources(this.tsmiMtrInRec, "tsmiMtrInRec");
            this.tsmiMtrInRec.Click += new System.EventHandler(this.tsmiMtrInRec_Click);
            // 
            // tsmiMtrOut
            // 
            this.tsmiMtrOut.Name = "tsmiMtrOut";
            resources.ApplyResources(this.tsmiMtrOut, "tsmiMtrOut");
            this.tsmiMtrOut.Click += new System.EventHandler(this.tsmiMtrOut_Click);
            // 
            // tsmiMtrReturn
            // 
            this.tsmiMtrReturn.Name = "tsmiMtrReturn";
            resources.ApplyResources(this.tsmiMtrReturn, "tsmiMtrReturn");
            this.tsmiMtrReturn.Click += new System.EventHandler(this.tsmiMtrReturn_Click);
            // 
            // tsmiMtrRealTimeStock
            // 
            this.tsmiMtrRealTimeStock.Name = "tsmiMtrRealTimeStock";
            resources.ApplyResources(this.tsmiMtrRealTimeStock, "tsmiMtrRealTimeStock");
            this.tsmiMtrRealTimeStock.Click += new System.EventHandler(this.tsmiMtrRealTimeStock_Click);
            // 
            // tsmiGlueHeadMgr
            // 
            this.tsmiGlueHeadMgr.Name = "tsmiGlueHeadMgr";
            resources.ApplyResources(this.tsmiGlueHeadMgr, "tsmiGlueHeadMgr");
            this.tsmiGlueHeadMgr.Click += new System.EventHandler(this.tsmiGlueHeadMgr_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.White;
            this.tabControl1.MenuRenderer = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabCloseButtonImage = null;
            this.tabControl1.TabCloseButtonImageDisabled = null;
            this.tabControl1.TabCloseButtonImageHot = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.panel1.Controls.Add(this.panel9);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lbTime);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // lbTime
            // 
            resources.ApplyResources(this.lbTime, "lbTime");
            this.lbTime.ForeColor = System.Drawing.Color.White;
            this.lbTime.Name = "lbTime";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lbVersion);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // lbVersion
            // 
            resources.ApplyResources(this.lbVersion, "lbVersion");
            this.lbVersion.ForeColor = System.Drawing.Color.White;
            this.lbVersion.Name = "lbVersion";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lbSystemName);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // lbSystemName
            // 
            this.lbSystemName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.lbSystemName, "lbSystemName");
            this.lbSystemName.ForeColor = System.Drawing.Color.White;
            this.lbSystemName.Name = "lbSystemName";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::IXTADOR.WMS.App.Properties.Resources.logowhite_new64H;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lbCurrentUser);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // lbCurrentUser
            // 
            resources.ApplyResources(this.lbCurrentUser, "lbCurrentUser");
            this.lbCurrentUser.ForeColor = System.Drawing.Color.White;
            this.lbCurrentUser.Name = "lbCurrentUser";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel11);
            this.panel2.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.tvMenuEx);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // tvMenuEx
            // 
            this.tvMenuEx.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tvMenuEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tvMenuEx, "tvMenuEx");
            this.tvMenuEx.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvMenuEx.ForeColor = System.Drawing.Color.White;
            this.tvMenuEx.FullRowSelect = true;
            this.tvMenuEx.HideSelection = false;
            this.tvMenuEx.IsShowByCustomModel = true;
            this.tvMenuEx.IsShowTip = false;
            this.tvMenuEx.ItemHeight = 40;
            this.tvMenuEx.LineColor = System.Drawing.Color.White;
            this.tvMenuEx.LstTips = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("tvMenuEx.LstTips")));
            this.tvMenuEx.Name = "tvMenuEx";
            this.tvMenuEx.NodeBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tvMenuEx.NodeDownPic = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.NodeDownPic")));
            this.tvMenuEx.NodeForeColor = System.Drawing.Color.White;
            this.tvMenuEx.NodeHeight = 40;
            this.tvMenuEx.NodeIsShowSplitLine = false;
            this.tvMenuEx.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes5"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvMenuEx.Nodes6")))});
            this.tvMenuEx.NodeSelectedColor = System.Drawing.Color.DarkBlue;
            this.tvMenuEx.NodeSelectedForeColor = System.Drawing.Color.White;
            this.tvMenuEx.NodeSplitLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tvMenuEx.NodeUpPic = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.NodeUpPic")));
            this.tvMenuEx.ParentNodeCanSelect = true;
            this.tvMenuEx.ShowLines = false;
            this.tvMenuEx.ShowPlusMinus = false;
            this.tvMenuEx.ShowRootLines = false;
            this.tvMenuEx.TipFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tvMenuEx.TipImage = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.TipImage")));
            this.tvMenuEx.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMenuEx_NodeMouseClick);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.splitter1);
            this.panel3.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStripMain);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.StatusStrip statusStripMain;
        private ToolStripStatusLabel tsslLicenceStatus;
        private ToolStripStatusLabel tsslSpace;
        private ToolStripStatusLabel tsslTime;
        private ToolStripStatusLabel tsslVersion;
        private ToolStripMenuItem 基础资料管理ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsmiUserMgr;
        private ToolStripMenuItem tsmiRoleMgr;
        private ToolStripMenuItem tsmiChangePwd;
        private ToolStripSeparator toolStripSeparator46;
        private ToolStripMenuItem tsmiPrdStdMgr;
        private ToolStripMenuItem 计划管理ToolStripMenuItem;
        private ToolStripMenuItem tsmiSockOutPlanMgr;
        private ToolStripMenuItem tsmiWindows;
        private ToolStripMenuItem tsmiWinCascade;
        private ToolStripMenuItem tsmiWinHorizontal;
        private ToolStripMenuItem tsmiVertical;
        private ToolStripMenuItem tsmiWinCloseAll;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiReg;
        private ToolStripMenuItem tsmiAbout;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem tsmiAnalistCenter;
        private ToolStripMenuItem tsmiStkInRecQuery;
        private ToolStripMenuItem tsmiStockExpiredQuery;
        private ToolStripMenuItem tsmiStockOutOfSafeRangeQuery;
        private ToolStripMenuItem tsmiStockQuery;
        private ToolStripMenuItem tsmiKanbanMgr;
        private ToolStripMenuItem tsmiDocMgr;
        private ToolStripMenuItem tsmiESOP;
        private ToolStripMenuItem tsmiIssueDocs;
        private ToolStripMenuItem tsmiStkCheckPlanMgr;
        private ToolStripMenuItem tsmiKBPowerCtrl;
        private ToolStripMenuItem tsmiIssueDocRecQuery;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiBoxInRecQuery;
        private ToolStripMenuItem tsmiBoxOutRecQuery;
        private ToolStripMenuItem tsmiStockDetailQuery;
        private ToolStripMenuItem tsmiBoxStockQuery;
        private ToolStripMenuItem tsmiStkInDtQuery;
        private ToolStripMenuItem tsmiStkInSummaryQeury;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiStkOutDetailQuery;
        private ToolStripMenuItem tsmiStkOutSummaryQuery;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmiStkProcessLog;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmiCustomerMgr;
        private ToolStripMenuItem tsmiSupplierMgr;
        private ToolStripMenuItem tsmiMaterialMgr;
        private ToolStripMenuItem tsmiMtrPriceMgr;
        private ToolStripMenuItem tsmiPrdPriceMgr;
        private ToolStripMenuItem tsmiPBOMMgr;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsmiStkInNoPay;
        private ToolStripMenuItem tsmiMtrPayLIstInfo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsmiReceivablesQuery;
        private ToolStripMenuItem tsmiReceivablesListQuery;
        private ToolStripMenuItem tsmiPrdReturnMgr;
        private ToolStripMenuItem tsmiProducePlanMgr;
        private ToolStripMenuItem tsmiMsgNoticeUserMgr;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tsmiFSMtrStockRecQuery;
        private ToolStripMenuItem tsmiFSMtrInventoryQuery;
        private ToolStripMenuItem tsmiMtrInRec;
        private ToolStripMenuItem tsmiMtrOut;
        private ToolStripMenuItem tsmiMtrReturn;
        private ToolStripMenuItem tsmiMtrRealTimeStock;
        private ToolStripMenuItem tsmiColorMgr;
        private HZH_Controls.Controls.TreeViewEx tvMenuEx;
        private ToolStripMenuItem 单据管理ToolStripMenuItem;
        private ToolStripMenuItem tsmiSalesFocusMgr;
        private ToolStripMenuItem tsmiMtrReq;
        private ToolStripMenuItem tsmiPurchaseMgr;
        private ToolStripMenuItem tsmiSalesOrderMgr;
        private ToolStripMenuItem tsmiGlueHeadMgr;
        private ToolStripMenuItem 标签管理ToolStripMenuItem;
        private ToolStripMenuItem tsmiMtrLable;
        private ToolStripMenuItem tsmiFSMtrLable;
        private ToolStripMenuItem tsmiCycleBoxLable;
        private ToolStripMenuItem tsmiWarningNoticeMgr;
        private ToolStripStatusLabel tsslCurrentUser;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private JacksiroKe.MdiTabCtrl.TabControl tabControl1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private PictureBox pictureBox1;
        private Label lbCurrentUser;
        private Label lbTime;
        private Splitter splitter2;
        private Splitter splitter1;
        private Panel panel4;
        private Label lbSystemName;
        private Panel panel5;
        private Panel panel8;
        private Panel panel7;
        private Panel panel6;
        private Panel panel9;
        private Label lbVersion;
        private Panel panel11;
        private Panel panel10;
    }
}
