namespace IXTADOR.WMS.App
{
    partial class FrmMainNew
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainNew));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tsslLicenceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCurrentUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTime = new System.Windows.Forms.ToolStripStatusLabel();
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
            this.tvMenuEx = new HZH_Controls.Controls.TreeViewEx();
            this.statusStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.statusStripMain.BackColor = System.Drawing.Color.White;
            this.statusStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslLicenceStatus,
            this.tsslCurrentUser,
            this.tsslVersion,
            this.tsslSpace,
            this.tsslTime});
            this.statusStripMain.Name = "statusStripMain";
            // 
            // tsslLicenceStatus
            // 
            resources.ApplyResources(this.tsslLicenceStatus, "tsslLicenceStatus");
            this.tsslLicenceStatus.BackColor = System.Drawing.Color.White;
            this.tsslLicenceStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslLicenceStatus.Name = "tsslLicenceStatus";
            // 
            // tsslCurrentUser
            // 
            resources.ApplyResources(this.tsslCurrentUser, "tsslCurrentUser");
            this.tsslCurrentUser.BackColor = System.Drawing.Color.White;
            this.tsslCurrentUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslCurrentUser.Name = "tsslCurrentUser";
            // 
            // tsslVersion
            // 
            resources.ApplyResources(this.tsslVersion, "tsslVersion");
            this.tsslVersion.BackColor = System.Drawing.Color.White;
            this.tsslVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslVersion.Name = "tsslVersion";
            // 
            // tsslSpace
            // 
            resources.ApplyResources(this.tsslSpace, "tsslSpace");
            this.tsslSpace.BackColor = System.Drawing.Color.White;
            this.tsslSpace.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslSpace.Name = "tsslSpace";
            this.tsslSpace.Spring = true;
            // 
            // tsslTime
            // 
            resources.ApplyResources(this.tsslTime, "tsslTime");
            this.tsslTime.BackColor = System.Drawing.Color.White;
            this.tsslTime.Name = "tsslTime";
            // 
            // 基础资料管理ToolStripMenuItem
            // 
            resources.ApplyResources(this.基础资料管理ToolStripMenuItem, "基础资料管理ToolStripMenuItem");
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
            this.基础资料管理ToolStripMenuItem.Tag = "BasicDataMgrCenter";
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // tsmiUserMgr
            // 
            resources.ApplyResources(this.tsmiUserMgr, "tsmiUserMgr");
            this.tsmiUserMgr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tsmiUserMgr.ForeColor = System.Drawing.Color.Black;
            this.tsmiUserMgr.Name = "tsmiUserMgr";
            this.tsmiUserMgr.Tag = "UserMgr";
            this.tsmiUserMgr.Click += new System.EventHandler(this.tsmiUserMgr_Click);
            // 
            // tsmiRoleMgr
            // 
            resources.ApplyResources(this.tsmiRoleMgr, "tsmiRoleMgr");
            this.tsmiRoleMgr.Name = "tsmiRoleMgr";
            this.tsmiRoleMgr.Tag = "CharactorMgr";
            this.tsmiRoleMgr.Click += new System.EventHandler(this.tsmiRoleMgr_Click);
            // 
            // tsmiChangePwd
            // 
            resources.ApplyResources(this.tsmiChangePwd, "tsmiChangePwd");
            this.tsmiChangePwd.Name = "tsmiChangePwd";
            this.tsmiChangePwd.Tag = "FrmChangePwd";
            this.tsmiChangePwd.Click += new System.EventHandler(this.tsmiChangePwd_Click_1);
            // 
            // tsmiMsgNoticeUserMgr
            // 
            resources.ApplyResources(this.tsmiMsgNoticeUserMgr, "tsmiMsgNoticeUserMgr");
            this.tsmiMsgNoticeUserMgr.Name = "tsmiMsgNoticeUserMgr";
            this.tsmiMsgNoticeUserMgr.Tag = "MsgNoticeUserMgr";
            this.tsmiMsgNoticeUserMgr.Click += new System.EventHandler(this.tsmiMsgNoticeUserMgr_Click);
            // 
            // tsmiWarningNoticeMgr
            // 
            resources.ApplyResources(this.tsmiWarningNoticeMgr, "tsmiWarningNoticeMgr");
            this.tsmiWarningNoticeMgr.Name = "tsmiWarningNoticeMgr";
            this.tsmiWarningNoticeMgr.Click += new System.EventHandler(this.tsmiWarningNoticeMgr_Click);
            // 
            // toolStripSeparator46
            // 
            resources.ApplyResources(this.toolStripSeparator46, "toolStripSeparator46");
            this.toolStripSeparator46.Name = "toolStripSeparator46";
            // 
            // tsmiKanbanMgr
            // 
            resources.ApplyResources(this.tsmiKanbanMgr, "tsmiKanbanMgr");
            this.tsmiKanbanMgr.Name = "tsmiKanbanMgr";
            this.tsmiKanbanMgr.Click += new System.EventHandler(this.tsmiKanbanMgr_Click);
            // 
            // tsmiDocMgr
            // 
            resources.ApplyResources(this.tsmiDocMgr, "tsmiDocMgr");
            this.tsmiDocMgr.Name = "tsmiDocMgr";
            this.tsmiDocMgr.Tag = "DocMgr";
            this.tsmiDocMgr.Click += new System.EventHandler(this.tsmiDocMgr_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsmiColorMgr
            // 
            resources.ApplyResources(this.tsmiColorMgr, "tsmiColorMgr");
            this.tsmiColorMgr.Name = "tsmiColorMgr";
            this.tsmiColorMgr.Tag = "ColorMgr";
            this.tsmiColorMgr.Click += new System.EventHandler(this.tsmiColorMgr_Click);
            // 
            // tsmiSupplierMgr
            // 
            resources.ApplyResources(this.tsmiSupplierMgr, "tsmiSupplierMgr");
            this.tsmiSupplierMgr.Name = "tsmiSupplierMgr";
            this.tsmiSupplierMgr.Tag = "SupplierMgr";
            this.tsmiSupplierMgr.Click += new System.EventHandler(this.tsmiSupplierMgr_Click);
            // 
            // tsmiMaterialMgr
            // 
            resources.ApplyResources(this.tsmiMaterialMgr, "tsmiMaterialMgr");
            this.tsmiMaterialMgr.Name = "tsmiMaterialMgr";
            this.tsmiMaterialMgr.Tag = "MaterialMgr";
            this.tsmiMaterialMgr.Click += new System.EventHandler(this.tsmiMaterialMgr_Click);
            // 
            // tsmiMtrPriceMgr
            // 
            resources.ApplyResources(this.tsmiMtrPriceMgr, "tsmiMtrPriceMgr");
            this.tsmiMtrPriceMgr.Name = "tsmiMtrPriceMgr";
            this.tsmiMtrPriceMgr.Tag = "MtrPriceMgr";
            this.tsmiMtrPriceMgr.Click += new System.EventHandler(this.tsmiMtrPriceMgr_Click);
            // 
            // tsmiCustomerMgr
            // 
            resources.ApplyResources(this.tsmiCustomerMgr, "tsmiCustomerMgr");
            this.tsmiCustomerMgr.Name = "tsmiCustomerMgr";
            this.tsmiCustomerMgr.Tag = "CustomerMgr";
            this.tsmiCustomerMgr.Click += new System.EventHandler(this.tsmiCustomerMgr_Click);
            // 
            // tsmiPrdStdMgr
            // 
            resources.ApplyResources(this.tsmiPrdStdMgr, "tsmiPrdStdMgr");
            this.tsmiPrdStdMgr.Name = "tsmiPrdStdMgr";
            this.tsmiPrdStdMgr.Tag = "PrdStdMgr";
            this.tsmiPrdStdMgr.Click += new System.EventHandler(this.tsmiPrdStdMgr_Click);
            // 
            // tsmiPrdPriceMgr
            // 
            resources.ApplyResources(this.tsmiPrdPriceMgr, "tsmiPrdPriceMgr");
            this.tsmiPrdPriceMgr.Name = "tsmiPrdPriceMgr";
            this.tsmiPrdPriceMgr.Tag = "PrdPrice";
            this.tsmiPrdPriceMgr.Click += new System.EventHandler(this.tsmiPrdPriceMgr_Click);
            // 
            // tsmiPBOMMgr
            // 
            resources.ApplyResources(this.tsmiPBOMMgr, "tsmiPBOMMgr");
            this.tsmiPBOMMgr.Name = "tsmiPBOMMgr";
            this.tsmiPBOMMgr.Tag = "PBOM";
            this.tsmiPBOMMgr.Click += new System.EventHandler(this.tsmiPBOMMgr_Click);
            // 
            // 计划管理ToolStripMenuItem
            // 
            resources.ApplyResources(this.计划管理ToolStripMenuItem, "计划管理ToolStripMenuItem");
            this.计划管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSockOutPlanMgr,
            this.tsmiStkCheckPlanMgr,
            this.tsmiProducePlanMgr});
            this.计划管理ToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.计划管理ToolStripMenuItem.Name = "计划管理ToolStripMenuItem";
            this.计划管理ToolStripMenuItem.Tag = "PlanMgrCenter";
            // 
            // tsmiSockOutPlanMgr
            // 
            resources.ApplyResources(this.tsmiSockOutPlanMgr, "tsmiSockOutPlanMgr");
            this.tsmiSockOutPlanMgr.Name = "tsmiSockOutPlanMgr";
            this.tsmiSockOutPlanMgr.Tag = "StkOutPlanMgr";
            this.tsmiSockOutPlanMgr.Click += new System.EventHandler(this.tsmiSockOutPlanMgr_Click);
            // 
            // tsmiStkCheckPlanMgr
            // 
            resources.ApplyResources(this.tsmiStkCheckPlanMgr, "tsmiStkCheckPlanMgr");
            this.tsmiStkCheckPlanMgr.Name = "tsmiStkCheckPlanMgr";
            this.tsmiStkCheckPlanMgr.Click += new System.EventHandler(this.tsmiStkCheckPlanMgr_Click);
            // 
            // tsmiProducePlanMgr
            // 
            resources.ApplyResources(this.tsmiProducePlanMgr, "tsmiProducePlanMgr");
            this.tsmiProducePlanMgr.Name = "tsmiProducePlanMgr";
            this.tsmiProducePlanMgr.Tag = "ProducePlan";
            this.tsmiProducePlanMgr.Click += new System.EventHandler(this.tsmiProducePlanMgr_Click);
            // 
            // tsmiWindows
            // 
            resources.ApplyResources(this.tsmiWindows, "tsmiWindows");
            this.tsmiWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiWinCascade,
            this.tsmiWinHorizontal,
            this.tsmiVertical,
            this.tsmiWinCloseAll,
            this.toolStripSeparator12});
            this.tsmiWindows.ForeColor = System.Drawing.Color.Black;
            this.tsmiWindows.Name = "tsmiWindows";
            // 
            // tsmiWinCascade
            // 
            resources.ApplyResources(this.tsmiWinCascade, "tsmiWinCascade");
            this.tsmiWinCascade.Name = "tsmiWinCascade";
            this.tsmiWinCascade.Click += new System.EventHandler(this.tsmiWinCascade_Click);
            // 
            // tsmiWinHorizontal
            // 
            resources.ApplyResources(this.tsmiWinHorizontal, "tsmiWinHorizontal");
            this.tsmiWinHorizontal.Name = "tsmiWinHorizontal";
            this.tsmiWinHorizontal.Click += new System.EventHandler(this.tsmiWinHorizontal_Click);
            // 
            // tsmiVertical
            // 
            resources.ApplyResources(this.tsmiVertical, "tsmiVertical");
            this.tsmiVertical.Name = "tsmiVertical";
            this.tsmiVertical.Click += new System.EventHandler(this.tsmiVertical_Click);
            // 
            // tsmiWinCloseAll
            // 
            resources.ApplyResources(this.tsmiWinCloseAll, "tsmiWinCloseAll");
            this.tsmiWinCloseAll.Name = "tsmiWinCloseAll";
            this.tsmiWinCloseAll.Click += new System.EventHandler(this.tsmiWinCloseAll_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // tsmiHelp
            // 
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiReg,
            this.tsmiAbout});
            this.tsmiHelp.ForeColor = System.Drawing.Color.Black;
            this.tsmiHelp.Name = "tsmiHelp";
            // 
            // tsmiReg
            // 
            resources.ApplyResources(this.tsmiReg, "tsmiReg");
            this.tsmiReg.Name = "tsmiReg";
            this.tsmiReg.Tag = "frmReg";
            this.tsmiReg.Click += new System.EventHandler(this.tsmiReg_Click);
            // 
            // tsmiAbout
            // 
            resources.ApplyResources(this.tsmiAbout, "tsmiAbout");
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // menuStripMain
            // 
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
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
            this.menuStripMain.MdiWindowListItem = this.tsmiWindows;
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStripMain.Tag = "SMD";
            // 
            // 单据管理ToolStripMenuItem
            // 
            resources.ApplyResources(this.单据管理ToolStripMenuItem, "单据管理ToolStripMenuItem");
            this.单据管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSalesFocusMgr,
            this.tsmiMtrReq,
            this.tsmiPurchaseMgr,
            this.tsmiSalesOrderMgr});
            this.单据管理ToolStripMenuItem.Name = "单据管理ToolStripMenuItem";
            // 
            // tsmiSalesFocusMgr
            // 
            resources.ApplyResources(this.tsmiSalesFocusMgr, "tsmiSalesFocusMgr");
            this.tsmiSalesFocusMgr.Name = "tsmiSalesFocusMgr";
            this.tsmiSalesFocusMgr.Tag = "SalesFocus";
            this.tsmiSalesFocusMgr.Click += new System.EventHandler(this.tsmiSalesFocusMgr_Click_1);
            // 
            // tsmiMtrReq
            // 
            resources.ApplyResources(this.tsmiMtrReq, "tsmiMtrReq");
            this.tsmiMtrReq.Name = "tsmiMtrReq";
            this.tsmiMtrReq.Tag = "MtrRequirement";
            this.tsmiMtrReq.Click += new System.EventHandler(this.tsmiMtrReq_Click);
            // 
            // tsmiPurchaseMgr
            // 
            resources.ApplyResources(this.tsmiPurchaseMgr, "tsmiPurchaseMgr");
            this.tsmiPurchaseMgr.Name = "tsmiPurchaseMgr";
            this.tsmiPurchaseMgr.Tag = "PurchaseOrder";
            this.tsmiPurchaseMgr.Click += new System.EventHandler(this.tsmiPurchaseMgr_Click);
            // 
            // tsmiSalesOrderMgr
            // 
            resources.ApplyResources(this.tsmiSalesOrderMgr, "tsmiSalesOrderMgr");
            this.tsmiSalesOrderMgr.Name = "tsmiSalesOrderMgr";
            this.tsmiSalesOrderMgr.Tag = "SalesOrder";
            this.tsmiSalesOrderMgr.Click += new System.EventHandler(this.tsmiSalesOrderMgr_Click_1);
            // 
            // 标签管理ToolStripMenuItem
            // 
            resources.ApplyResources(this.标签管理ToolStripMenuItem, "标签管理ToolStripMenuItem");
            this.标签管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMtrLable,
            this.tsmiFSMtrLable,
            this.tsmiCycleBoxLable});
            this.标签管理ToolStripMenuItem.Name = "标签管理ToolStripMenuItem";
            // 
            // tsmiMtrLable
            // 
            resources.ApplyResources(this.tsmiMtrLable, "tsmiMtrLable");
            this.tsmiMtrLable.Name = "tsmiMtrLable";
            this.tsmiMtrLable.Tag = "MtrLable";
            this.tsmiMtrLable.Click += new System.EventHandler(this.tsmiMtrLable_Click);
            // 
            // tsmiFSMtrLable
            // 
            resources.ApplyResources(this.tsmiFSMtrLable, "tsmiFSMtrLable");
            this.tsmiFSMtrLable.Name = "tsmiFSMtrLable";
            this.tsmiFSMtrLable.Tag = "FSMtrLable";
            this.tsmiFSMtrLable.Click += new System.EventHandler(this.tsmiFSMtrLable_Click);
            // 
            // tsmiCycleBoxLable
            // 
            resources.ApplyResources(this.tsmiCycleBoxLable, "tsmiCycleBoxLable");
            this.tsmiCycleBoxLable.Name = "tsmiCycleBoxLable";
            this.tsmiCycleBoxLable.Click += new System.EventHandler(this.tsmiCycleBoxLable_Click);
            // 
            // tsmiESOP
            // 
            resources.ApplyResources(this.tsmiESOP, "tsmiESOP");
            this.tsmiESOP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIssueDocs,
            this.tsmiKBPowerCtrl,
            this.tsmiIssueDocRecQuery});
            this.tsmiESOP.ForeColor = System.Drawing.Color.Black;
            this.tsmiESOP.Name = "tsmiESOP";
            this.tsmiESOP.Tag = "ESOP";
            // 
            // tsmiIssueDocs
            // 
            resources.ApplyResources(this.tsmiIssueDocs, "tsmiIssueDocs");
            this.tsmiIssueDocs.Name = "tsmiIssueDocs";
            this.tsmiIssueDocs.Tag = "IssueDocs";
            this.tsmiIssueDocs.Click += new System.EventHandler(this.tsmiIssueDocs_Click);
            // 
            // tsmiKBPowerCtrl
            // 
            resources.ApplyResources(this.tsmiKBPowerCtrl, "tsmiKBPowerCtrl");
            this.tsmiKBPowerCtrl.Name = "tsmiKBPowerCtrl";
            this.tsmiKBPowerCtrl.Tag = "KBPowerCtrl";
            this.tsmiKBPowerCtrl.Click += new System.EventHandler(this.tsmiKBPowerCtrl_Click);
            // 
            // tsmiIssueDocRecQuery
            // 
            resources.ApplyResources(this.tsmiIssueDocRecQuery, "tsmiIssueDocRecQuery");
            this.tsmiIssueDocRecQuery.Name = "tsmiIssueDocRecQuery";
            this.tsmiIssueDocRecQuery.Click += new System.EventHandler(this.tsmiIssueDocRecQuery_Click);
            // 
            // tsmiAnalistCenter
            // 
            resources.ApplyResources(this.tsmiAnalistCenter, "tsmiAnalistCenter");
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
            this.tsmiAnalistCenter.Click += new System.EventHandler(this.tsmiAnalistCenter_Click);
            // 
            // tsmiStkInRecQuery
            // 
            resources.ApplyResources(this.tsmiStkInRecQuery, "tsmiStkInRecQuery");
            this.tsmiStkInRecQuery.Name = "tsmiStkInRecQuery";
            this.tsmiStkInRecQuery.Click += new System.EventHandler(this.tsmiStkInRecQuery_Click);
            // 
            // tsmiStkInDtQuery
            // 
            resources.ApplyResources(this.tsmiStkInDtQuery, "tsmiStkInDtQuery");
            this.tsmiStkInDtQuery.Name = "tsmiStkInDtQuery";
            this.tsmiStkInDtQuery.Click += new System.EventHandler(this.tsmiStkInDtQuery_Click);
            // 
            // tsmiStkInSummaryQeury
            // 
            resources.ApplyResources(this.tsmiStkInSummaryQeury, "tsmiStkInSummaryQeury");
            this.tsmiStkInSummaryQeury.Name = "tsmiStkInSummaryQeury";
            this.tsmiStkInSummaryQeury.Click += new System.EventHandler(this.tsmiStkInSummaryQeury_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsmiStkOutDetailQuery
            // 
            resources.ApplyResources(this.tsmiStkOutDetailQuery, "tsmiStkOutDetailQuery");
            this.tsmiStkOutDetailQuery.Name = "tsmiStkOutDetailQuery";
            this.tsmiStkOutDetailQuery.Click += new System.EventHandler(this.tsmiStkOutDetailQuery_Click);
            // 
            // tsmiStkOutSummaryQuery
            // 
            resources.ApplyResources(this.tsmiStkOutSummaryQuery, "tsmiStkOutSummaryQuery");
            this.tsmiStkOutSummaryQuery.Name = "tsmiStkOutSummaryQuery";
            this.tsmiStkOutSummaryQuery.Click += new System.EventHandler(this.tsmiStkOutSummaryQuery_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsmiStockExpiredQuery
            // 
            resources.ApplyResources(this.tsmiStockExpiredQuery, "tsmiStockExpiredQuery");
            this.tsmiStockExpiredQuery.Name = "tsmiStockExpiredQuery";
            this.tsmiStockExpiredQuery.Click += new System.EventHandler(this.tsmiStockExpiredQuery_Click);
            // 
            // tsmiStockOutOfSafeRangeQuery
            // 
            resources.ApplyResources(this.tsmiStockOutOfSafeRangeQuery, "tsmiStockOutOfSafeRangeQuery");
            this.tsmiStockOutOfSafeRangeQuery.Name = "tsmiStockOutOfSafeRangeQuery";
            this.tsmiStockOutOfSafeRangeQuery.Click += new System.EventHandler(this.tsmiStockOutOfSafeRangeQuery_Click);
            // 
            // tsmiStockQuery
            // 
            resources.ApplyResources(this.tsmiStockQuery, "tsmiStockQuery");
            this.tsmiStockQuery.Name = "tsmiStockQuery";
            this.tsmiStockQuery.Click += new System.EventHandler(this.tsmiStockQuery_Click);
            // 
            // tsmiStockDetailQuery
            // 
            resources.ApplyResources(this.tsmiStockDetailQuery, "tsmiStockDetailQuery");
            this.tsmiStockDetailQuery.Name = "tsmiStockDetailQuery";
            this.tsmiStockDetailQuery.Click += new System.EventHandler(this.tsmiStockDetailQuery_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsmiBoxInRecQuery
            // 
            resources.ApplyResources(this.tsmiBoxInRecQuery, "tsmiBoxInRecQuery");
            this.tsmiBoxInRecQuery.Name = "tsmiBoxInRecQuery";
            this.tsmiBoxInRecQuery.Click += new System.EventHandler(this.tsmiBoxInRecQuery_Click);
            // 
            // tsmiBoxOutRecQuery
            // 
            resources.ApplyResources(this.tsmiBoxOutRecQuery, "tsmiBoxOutRecQuery");
            this.tsmiBoxOutRecQuery.Name = "tsmiBoxOutRecQuery";
            this.tsmiBoxOutRecQuery.Click += new System.EventHandler(this.tsmiBoxOutRecQuery_Click);
            // 
            // tsmiBoxStockQuery
            // 
            resources.ApplyResources(this.tsmiBoxStockQuery, "tsmiBoxStockQuery");
            this.tsmiBoxStockQuery.Name = "tsmiBoxStockQuery";
            this.tsmiBoxStockQuery.Click += new System.EventHandler(this.tsmiBoxStockQuery_Click);
            // 
            // tsmiStkProcessLog
            // 
            resources.ApplyResources(this.tsmiStkProcessLog, "tsmiStkProcessLog");
            this.tsmiStkProcessLog.Name = "tsmiStkProcessLog";
            this.tsmiStkProcessLog.Click += new System.EventHandler(this.tsmiStkProcessLog_Click);
            // 
            // tsmiPrdReturnMgr
            // 
            resources.ApplyResources(this.tsmiPrdReturnMgr, "tsmiPrdReturnMgr");
            this.tsmiPrdReturnMgr.Name = "tsmiPrdReturnMgr";
            this.tsmiPrdReturnMgr.Click += new System.EventHandler(this.tsmiPrdReturnMgr_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsmiStkInNoPay
            // 
            resources.ApplyResources(this.tsmiStkInNoPay, "tsmiStkInNoPay");
            this.tsmiStkInNoPay.Name = "tsmiStkInNoPay";
            this.tsmiStkInNoPay.Click += new System.EventHandler(this.tsmiStkInNoPay_Click);
            // 
            // tsmiMtrPayLIstInfo
            // 
            resources.ApplyResources(this.tsmiMtrPayLIstInfo, "tsmiMtrPayLIstInfo");
            this.tsmiMtrPayLIstInfo.Name = "tsmiMtrPayLIstInfo";
            this.tsmiMtrPayLIstInfo.Click += new System.EventHandler(this.tsmiMtrPayLIstInfo_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsmiReceivablesQuery
            // 
            resources.ApplyResources(this.tsmiReceivablesQuery, "tsmiReceivablesQuery");
            this.tsmiReceivablesQuery.Name = "tsmiReceivablesQuery";
            this.tsmiReceivablesQuery.Click += new System.EventHandler(this.tsmiReceivablesQuery_Click);
            // 
            // tsmiReceivablesListQuery
            // 
            resources.ApplyResources(this.tsmiReceivablesListQuery, "tsmiReceivablesListQuery");
            this.tsmiReceivablesListQuery.Name = "tsmiReceivablesListQuery";
            this.tsmiReceivablesListQuery.Click += new System.EventHandler(this.tsmiReceivablesListQuery_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tsmiFSMtrStockRecQuery
            // 
            resources.ApplyResources(this.tsmiFSMtrStockRecQuery, "tsmiFSMtrStockRecQuery");
            this.tsmiFSMtrStockRecQuery.Name = "tsmiFSMtrStockRecQuery";
            this.tsmiFSMtrStockRecQuery.Click += new System.EventHandler(this.tsmiFSMtrStockRecQuery_Click);
            // 
            // tsmiFSMtrInventoryQuery
            // 
            resources.ApplyResources(this.tsmiFSMtrInventoryQuery, "tsmiFSMtrInventoryQuery");
            this.tsmiFSMtrInventoryQuery.Name = "tsmiFSMtrInventoryQuery";
            this.tsmiFSMtrInventoryQuery.Click += new System.EventHandler(this.tsmiFSMtrInventoryQuery_Click);
            // 
            // tsmiMtrInRec
            // 
            resources.ApplyResources(this.tsmiMtrInRec, "tsmiMtrInRec");
            this.tsmiMtrInRec.Name = "tsmiMtrInRec";
            this.tsmiMtrInRec.Click += new System.EventHandler(this.tsmiMtrInRec_Click);
            // 
            // tsmiMtrOut
            // 
            resources.ApplyResources(this.tsmiMtrOut, "tsmiMtrOut");
            this.tsmiMtrOut.Name = "tsmiMtrOut";
            this.tsmiMtrOut.Click += new System.EventHandler(this.tsmiMtrOut_Click);
            // 
            // tsmiMtrReturn
            // 
            resources.ApplyResources(this.tsmiMtrReturn, "tsmiMtrReturn");
            this.tsmiMtrReturn.Name = "tsmiMtrReturn";
            this.tsmiMtrReturn.Click += new System.EventHandler(this.tsmiMtrReturn_Click);
            // 
            // tsmiMtrRealTimeStock
            // 
            resources.ApplyResources(this.tsmiMtrRealTimeStock, "tsmiMtrRealTimeStock");
            this.tsmiMtrRealTimeStock.Name = "tsmiMtrRealTimeStock";
            this.tsmiMtrRealTimeStock.Click += new System.EventHandler(this.tsmiMtrRealTimeStock_Click);
            // 
            // tsmiGlueHeadMgr
            // 
            resources.ApplyResources(this.tsmiGlueHeadMgr, "tsmiGlueHeadMgr");
            this.tsmiGlueHeadMgr.Name = "tsmiGlueHeadMgr";
            this.tsmiGlueHeadMgr.Click += new System.EventHandler(this.tsmiGlueHeadMgr_Click);
            // 
            // tvMenuEx
            // 
            resources.ApplyResources(this.tvMenuEx, "tvMenuEx");
            this.tvMenuEx.BackColor = System.Drawing.SystemColors.Control;
            this.tvMenuEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMenuEx.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvMenuEx.FullRowSelect = true;
            this.tvMenuEx.HideSelection = false;
            this.tvMenuEx.IsShowByCustomModel = true;
            this.tvMenuEx.IsShowTip = false;
            this.tvMenuEx.ItemHeight = 50;
            this.tvMenuEx.LstTips = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("tvMenuEx.LstTips")));
            this.tvMenuEx.Name = "tvMenuEx";
            this.tvMenuEx.NodeBackgroundColor = System.Drawing.SystemColors.Control;
            this.tvMenuEx.NodeDownPic = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.NodeDownPic")));
            this.tvMenuEx.NodeForeColor = System.Drawing.Color.Black;
            this.tvMenuEx.NodeHeight = 50;
            this.tvMenuEx.NodeIsShowSplitLine = false;
            this.tvMenuEx.NodeSelectedColor = System.Drawing.SystemColors.ControlDark;
            this.tvMenuEx.NodeSelectedForeColor = System.Drawing.Color.Black;
            this.tvMenuEx.NodeSplitLineColor = System.Drawing.SystemColors.Highlight;
            this.tvMenuEx.NodeUpPic = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.NodeUpPic")));
            this.tvMenuEx.ParentNodeCanSelect = true;
            this.tvMenuEx.ShowLines = false;
            this.tvMenuEx.ShowPlusMinus = false;
            this.tvMenuEx.ShowRootLines = false;
            this.tvMenuEx.TipFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.tvMenuEx.TipImage = ((System.Drawing.Image)(resources.GetObject("tvMenuEx.TipImage")));
            this.tvMenuEx.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMenuEx_NodeMouseClick);
            // 
            // FrmMainNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvMenuEx);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.statusStripMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FrmMainNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslLicenceStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslCurrentUser;
        private System.Windows.Forms.ToolStripStatusLabel tsslSpace;
        private System.Windows.Forms.ToolStripStatusLabel tsslTime;
        private System.Windows.Forms.ToolStripStatusLabel tsslVersion;
        private System.Windows.Forms.ToolStripMenuItem 基础资料管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiRoleMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangePwd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrdStdMgr;
        private System.Windows.Forms.ToolStripMenuItem 计划管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSockOutPlanMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiWindows;
        private System.Windows.Forms.ToolStripMenuItem tsmiWinCascade;
        private System.Windows.Forms.ToolStripMenuItem tsmiWinHorizontal;
        private System.Windows.Forms.ToolStripMenuItem tsmiVertical;
        private System.Windows.Forms.ToolStripMenuItem tsmiWinCloseAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiReg;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiAnalistCenter;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkInRecQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStockExpiredQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStockOutOfSafeRangeQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStockQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiKanbanMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiESOP;
        private System.Windows.Forms.ToolStripMenuItem tsmiIssueDocs;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkCheckPlanMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiKBPowerCtrl;
        private System.Windows.Forms.ToolStripMenuItem tsmiIssueDocRecQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiBoxInRecQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiBoxOutRecQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStockDetailQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiBoxStockQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkInDtQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkInSummaryQeury;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkOutDetailQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkOutSummaryQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkProcessLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmiCustomerMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiSupplierMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiMaterialMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrPriceMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrdPriceMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiPBOMMgr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsmiStkInNoPay;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrPayLIstInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmiReceivablesQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiReceivablesListQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrdReturnMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiProducePlanMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiMsgNoticeUserMgr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmiFSMtrStockRecQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiFSMtrInventoryQuery;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrInRec;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrOut;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrReturn;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrRealTimeStock;
        private System.Windows.Forms.ToolStripMenuItem tsmiColorMgr;
        private HZH_Controls.Controls.TreeViewEx tvMenuEx;
        private System.Windows.Forms.ToolStripMenuItem 单据管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiSalesFocusMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrReq;
        private System.Windows.Forms.ToolStripMenuItem tsmiPurchaseMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiSalesOrderMgr;
        private System.Windows.Forms.ToolStripMenuItem tsmiGlueHeadMgr;
        private System.Windows.Forms.ToolStripMenuItem 标签管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiMtrLable;
        private System.Windows.Forms.ToolStripMenuItem tsmiFSMtrLable;
        private System.Windows.Forms.ToolStripMenuItem tsmiCycleBoxLable;
        private System.Windows.Forms.ToolStripMenuItem tsmiWarningNoticeMgr;
    }
}
