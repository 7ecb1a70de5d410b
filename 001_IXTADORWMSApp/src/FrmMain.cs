/*
 * Hosts the main MDI window of the WMS client. On Load it fills the user, version and clock
 * labels, disables each tagged submenu the login user has no matching access right for, and opens
 * the work-table form in the tab control. On Shown it mirrors the menu strip into the left tree
 * menu, keeping only permitted items, and starts a 12-second timer that polls the user's current
 * notices. A click on a tree node uses reflection to find this form's private method named after
 * the node plus "_Click", so the tree and the menu share one set of handlers. Both
 * System.Timers.Timer instances raise their events off the UI thread, and every control update
 * they cause goes back to the UI thread through delegate fields posted with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using JacksiroKe.MdiTabCtrl;

using IXTADOR.WMS.App.About;
using IXTADOR.WMS.App.Basic;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.ESOP;
using IXTADOR.WMS.App.Mgr.MaterialMgr;
using IXTADOR.WMS.App.Mgr.MtrPriceMgr;
using IXTADOR.WMS.App.Mgr.PBOMMgr;
using IXTADOR.WMS.App.Mgr.PurchaseOrderMgr;
using IXTADOR.WMS.App.Mgr.SalesOrderMgr;
using IXTADOR.WMS.App.Query.FSMtrStock;
using IXTADOR.WMS.App.Query.MtrStockIn;
using IXTADOR.WMS.App.Query.StockIn;
using IXTADOR.WMS.App.Query.StockMgr;
using IXTADOR.WMS.App.Query.StockOut;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Entity;

using HZH_Controls.Controls;
using System.Configuration;
using System.Timers;

namespace IXTADOR.WMS.App
{
    public partial class FrmMain : Form
    {
        #region 变量定义
        /// <summary>
        /// Category key passed with every multi-language text lookup in this form.
        /// </summary>
        private string catCode = "FrmMain";
        /// <summary>
        /// UI culture name, read once when the form is built. It selects the lookup texts, and in
        /// GetWeek it picks Chinese day names for "zh-CN" and Vietnamese ones for any other value.
        /// </summary>
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        /// <summary>
        /// MDI client area found in frmMain_Load. If none is found it stays null and no resize
        /// handler is attached.
        /// </summary>
        private MdiClient client;
        /// <summary>
        /// Clock timer: once started it ticks every minute and drives tmr_Elapsed.
        /// </summary>
        private System.Timers.Timer tmr;
        /// <summary>
        /// Notice timer: ticks every 12 seconds and drives Execute.
        /// </summary>
        private System.Timers.Timer msgT;
        /// <summary>
        /// Delegates posted with BeginInvoke from timer threads. The first two are set in
        /// frmMain_Load and the third in FrmMain_Shown, each before the code that posts it first
        /// runs.
        /// </summary>
        System.Action<ToolStripStatusLabel, string> actUpdateCtrlText;
        System.Action<Label, string> actUpdateLabelText;
        System.Action<string, Color> actUpdateMsgInfo;

        int count = 1;
        #endregion

        #region FrmMain()
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region CheckRole()
        /// <summary>
        /// CheckRole()
        /// </summary>
        /// <param name="user"></param>
        /// <param name="Menu"></param>
        private void CheckRole(User user, MenuStrip Menu)
        {
            // Only the descendants of each top menu are checked, so a top menu's own Tag is never
            // matched here. Each item of Menu.Items is cast to ToolStripMenuItem, so any other
            // item type added to the strip throws here.
            foreach (ToolStripMenuItem mainMenu in Menu.Items)
            {
                //窗口管理和帮助无需设置
                if (mainMenu == tsmiWindows || mainMenu == tsmiHelp)
                {
                    // Window and Help menus are skipped, so their items stay enabled even where
                    // one, such as tsmiReg, carries a Tag.
                    continue;
                }

                //子菜单权限判断
                for (int i = 0; i < mainMenu.DropDownItems.Count; i++)
                {
                    // Separators carry no permission. Every other drop-down item must be a
                    // ToolStripMenuItem, or the cast throws.
                    if (!(mainMenu.DropDownItems[i] is ToolStripSeparator))
                    {
                        CheckRoleSubMenu((ToolStripMenuItem)mainMenu.DropDownItems[i]);
                    }
                }
            }
        }  
        #endregion

        #region CheckRoleSubMenu()
        /// <summary>
        /// Sets menuItem.Enabled from the current login user's access rights, depth first: all
        /// descendants are handled before the item itself. An item whose Tag is null, empty or not
        /// a string is left as it is, so untagged items keep their designer state. Example:
        /// tsmiUserMgr has Tag "UserMgr" and is enabled only if AccessRightSet holds at least one
        /// entry whose ResourceNo equals "UserMgr" exactly, case included.
        /// </summary>
        private void CheckRoleSubMenu(ToolStripMenuItem menuItem)
        {
            if (menuItem.DropDownItems != null && menuItem.DropDownItems.Count > 0)
            {
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    if (!(menuItem.DropDownItems[i] is ToolStripSeparator))
                    {
                        CheckRoleSubMenu((ToolStripMenuItem)menuItem.DropDownItems[i]);
                    }
                }
            }
            // Read from Program rather than from a parameter, so the login user must be set before
            // any check runs.
            var roleSet = Program.CurrentLoginUser.AccessRightSet;

            string btnResStr = menuItem.Tag as string;
            if (string.IsNullOrEmpty(btnResStr))
            {
                return;
            }
            // Duplicate rights for the same resource only raise the count; any count above zero
            // enables the item.
            int purviewCountBtn = roleSet.Where(p => p.ResourceNo == btnResStr).Count();
            menuItem.Enabled = purviewCountBtn > 0;
        } 
        #endregion  

        #region Form Click
        /// <summary>
        /// Each menu handler opens its form type in tabControl1 through _TabCtrlForm. Sender and e
        /// are never used, which lets tree clicks call these handlers with null arguments.
        /// </summary>
        private void tsmiUserMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmUserMgr>(tabControl1);
        }

        private void tsmiRoleMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmRoleMgr>(tabControl1);
        }

        /// <summary>
        /// Password change opens as a modal dialog, not as a tab, and is disposed when it closes.
        /// </summary>
        private void tsmiChangePwd_Click_1(object sender, EventArgs e)
        {
            using (var frmChgPwd = new FrmChangePwd())
            {
                frmChgPwd.ShowDialog();
            }
        }

        private void tsmiPrdStdMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPrdStdMgr>(tabControl1);
        }

        private void tsmiSockOutPlanMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockOutPlanMgr>(tabControl1);
        }

        private void tsmiStkInRecQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockInRecQuery>(tabControl1);
        }

        private void tsmiStockExpiredQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockExpiredQuery>(tabControl1);
        }

        private void tsmiStockOutOfSafeRangeQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockOutOfSafeRangeQuery>(tabControl1);
        }

        private void tsmiStockQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockQuery>(tabControl1);
        }

        private void tsmiKanbanMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmKanbanMgr>(tabControl1);
        }

        private void tsmiDocMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmDocMgr>(tabControl1);
        }

        private void tsmiIssueDocs_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmIssueDocs>(tabControl1);
        }

        private void tsmiStkCheckPlanMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStkCheckPlanMgr>(tabControl1);
        }

        private void tsmiKBPowerCtrl_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmKBPower>(tabControl1);
        }

        private void tsmiIssueDocRecQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmIssueDocRecQuery>(tabControl1);
        }

        private void tsmiBoxSNLabelPrintRecMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSNLabelMgr>(tabControl1);
        }

        private void tsmiBoxInRecQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmBoxInRecQuery>(tabControl1);
        }

        private void tsmiBoxOutRecQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmBoxOutRecQuery>(tabControl1);
        }

        private void tsmiStockDetailQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockDetailQuery>(tabControl1);
        }

        private void tsmiBoxStockQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmBoxStockQuery>(tabControl1);
        }

        private void tsmiStkInDtQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockInDetailQuery>(tabControl1);
        }

        private void tsmiStkInSummaryQeury_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockInSummaryQuery>(tabControl1);
        }

        private void tsmiStkOutDetailQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockOutQuery>(tabControl1);
        }

        private void tsmiStkOutSummaryQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStockOutSummaryQuery>(tabControl1);
        }

        private void tsmiStkProcessLog_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmStkProcessLogQuery>(tabControl1);
        }

        private void tsmiCustomerMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmCustomerMgr>(tabControl1);
        }

        private void tsmiSupplierMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSupplierMgr>(tabControl1);
        }

        private void tsmiMaterialMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMaterialMgr>(tabControl1);
        }

        private void tsmiPBOMMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPBOMMgr>(tabControl1);
        }

        /// <summary>
        /// Opens the same form as tsmiSalesFocusMgr_Click_1. Only a handler named exactly menu item
        /// Name plus "_Click" can be reached by the tree's reflection lookup.
        /// </summary>
        private void tsmiSalesFocusMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSalesFocusMgr>(tabControl1);
        }

        private void tsmiSalesOrderMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSalesOrderMgr>(tabControl1);
        }

        private void tsmiMtrRequirement_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrRequirementMgr>(tabControl1);
        }


        private void tsmiPurchaseOrderMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPurchaseOrderMgr>(tabControl1);
        }
        private void tsmiMtrLableMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrLablePrintMgr>(tabControl1);
        }



        private void tsmiStkInNoPay_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrStkInNoPayQuery>(tabControl1);
        }


        private void tsmiMtrPayLIstInfo_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrPayListInfo>(tabControl1);
        }


        private void tsmiReceivablesQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPrdStkOutReceivablesQuery>(tabControl1);
        }

        private void tsmiReceivablesListQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPrdReceivablesInfo>(tabControl1);
        }


        private void tsmiFSMaterial_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmFSMtrLablePrintMgr>(tabControl1);
        }

        private void tsmiGlueHead_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmGlueHeadActualAmountMgr>(tabControl1);
        }
        private void tsmiPrdReturnMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPrdReturnMgr>(tabControl1);
        }
        private void tsmiProducePlanMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmProducePlanMgr>(tabControl1);
        }

        private void tsmiMsgNoticeUserMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMsgNoticeUserMgr>(tabControl1);
        }

        private void tsmiWarningMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmWarningEventMgr>(tabControl1);
        }

        private void tsmiFSMtrStockRecQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmFSMtrStockRecQuery>(tabControl1);
        }

        private void tsmiFSMtrInventoryQuery_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmFSMtrInventoryQuery>(tabControl1);
        }
        #endregion

        #region InitTreeMenuBtn()
        /// <summary>
        /// Rebuilds tvMenuEx from menuStripMain. Each top menu item that is enabled and visible
        /// becomes a root node, and ReadChildrenBtn adds the permitted descendants below it. Node
        /// Name, Text and Tag are copied from the menu item, and tvMenuEx_NodeMouseClick turns that
        /// Name into a handler name, so the two must stay in step.
        /// </summary>
        private void InitTreeMenuBtn()
        {
            // The designer's nodes loaded from resources are replaced by the allowed items.
            this.tvMenuEx.Nodes.Clear();
            // Only MenuStrip controls among the form's direct children are scanned; the status
            // strip and panels are passed over.
            foreach (var item in this.Controls)
            {
                if (item is MenuStrip)
                {
                    foreach (var mainMenu in (item as MenuStrip).Items)
                    {
                        if (mainMenu is ToolStripMenuItem)
                        {
                            ToolStripMenuItem main0Menu = mainMenu as ToolStripMenuItem;
                            // CheckRole never checks top items, so here they pass unless something
                            // else disabled or hid them. The Window and Help roots are included
                            // too.
                            if (main0Menu.Enabled && main0Menu.Visible)
                            {
                                TreeNode treeNode = new TreeNode();
                                treeNode.Name = main0Menu.Name;
                                treeNode.Text = main0Menu.Text;
                                treeNode.Tag = main0Menu.Tag;
                                // Children are attached before the root node is added to the tree.
                                ReadChildrenBtn(main0Menu, treeNode);
                                this.tvMenuEx.Nodes.Add(treeNode);
                            }
                        }
                    }
                }
            }
        } 

        // 左侧树导航 鼠标点击节点
        private void tvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            (sender as TreeView).SelectedNode = e.Node;
            TreeNode node = (sender as TreeView).SelectedNode;
            // Same lookup as tvMenuEx_NodeMouseClick: node Name plus "_Click" among private
            // instance methods, invoked with two null arguments.
            MethodInfo methodInfo = typeof(FrmMain).GetMethod(node.Name + "_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            if (methodInfo != null)
            {
                methodInfo.Invoke(this, new object[2]);
            }
        }

        /// <summary>
        /// Adds one child node per permitted ToolStripMenuItem under tsmi and recurses into it, so
        /// the tree keeps the menu's nesting and order. Permission comes from CheckRoleTreeMenu,
        /// not from the Enabled state set in Load. An item refused there drops its whole subtree
        /// from the tree.
        /// </summary>
        private void ReadChildrenBtn(ToolStripMenuItem tsmi, TreeNode tv)
        {
            // 如果有子节点
            if (tsmi.HasDropDownItems)
            {
                // 遍历每个子菜单对象
                foreach (var menuItem in tsmi.DropDownItems)
                {
                    //如果只是分隔符就不判断
                    if (!(menuItem is ToolStripMenuItem))
                    {
                        continue;
                    }
                    var nextLayer0 = menuItem as ToolStripMenuItem;
                    // Untagged items always pass, so untagged entries, such as the query items and
                    // the window commands, always show in the tree.
                    if (CheckRoleTreeMenu(nextLayer0))
                    {
                        TreeNode treeNode = new TreeNode();
                        treeNode.Name = nextLayer0.Name;
                        treeNode.Text = nextLayer0.Text;
                        treeNode.Tag = nextLayer0.Tag;
                        tv.Nodes.Add(treeNode);
                        ReadChildrenBtn(nextLayer0, treeNode);
                    }
                }
            }
        }
        #endregion

        #region 窗口控制
        private void tsmiWinCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }
        private void tsmiWinHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }
        private void tsmiWinCloseAll_Click(object sender, EventArgs e)
        {
            // Nothing to close: returns without asking.
            if (MdiChildren.Length == 0)
            {
                return;
            }
            // Closing goes ahead only on an explicit Yes.
            if ((_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToCloseAll", "确认要关闭所有窗口")) != DialogResult.Yes))
            {
                return;
            }
            foreach (var form in MdiChildren)
            {
                form.Close();
            }
        }  
        #endregion

        #region 帮助
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            using (FrmAbout aboutBox = new FrmAbout())
            {
                aboutBox.ShowDialog();
            }
        }

        private void tsmiReg_Click(object sender, EventArgs e)
        {
            using (frmReg regForm = new frmReg())
            {
                // Cancel, or any result other than OK, leaves the application running unchanged.
                if (DialogResult.OK != regForm.ShowDialog())
                {
                    return;
                }
                _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RegOK", "注册成功，程序将自动重启"));
                // Restart closes the forms without a UserClosing reason, so FrmMain_FormClosing
                // lets them close without asking.
                Application.Restart();
            }
        } 
        #endregion

        // 主窗体事件 在窗体关闭之前发生
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation. Any other reason closes at
            // once, without stopping the clock timer and without writing the exit log.
            if (e.CloseReason != CloseReason.UserClosing) return;
            //询问是否退出程序
            if (DialogResult.Yes != _MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToExist", "是否退出WMS系统")))
            {
                // Cancelling keeps the main window and every child form open.
                e.Cancel = true;
                return;
            }
            //Cancel为false则退出程序
            if (tmr != null)
            {
                // tmr is null only if frmMain_Load never reached the line that creates it.
                tmr.Stop();
            }
            Program.WriteLog(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExtSys", "退出系统"), "");
        }

        #region client_SizeChanged()
        /// <summary>
        /// 设定MdiContainer控件的SizeChanged事件处理程序  // 改变 显示背景 和 关闭活动窗体时显示背景
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void client_SizeChanged(object sender, EventArgs e)
        {
            // 如果有活动窗体且为最大化，返回 
            if (ActiveMdiChild != null && ActiveMdiChild.WindowState == FormWindowState.Maximized)
            {
                // A maximized child covers the client area, so there is no background to repaint.
                return;
            }
            //刷新窗体绘制
            client.Refresh();
        }
        #endregion

        #region ValidateLicAndSetUI() 设置授权状态显示
        /// <summary>
        /// 在状态栏显示授权状态（体验版本）
        /// </summary>
        private void ValidateLicAndSetUI()
        {
            // The label is set unconditionally to the trial-version text, in blue.
            var m = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TrainSys", "体验版本");
            tsslLicenceStatus.Text = m;
            tsslLicenceStatus.ForeColor = Color.Blue; 
        }
        #endregion

        /// <summary>
        /// Timer ticks arrive on a thread-pool thread, so both labels are updated through
        /// BeginInvoke. The status strip shows date and minute, and lbTime also appends the weekday
        /// from GetWeek. frmMain_Load calls this directly with null arguments, which is safe
        /// because neither argument is used.
        /// </summary>
        private void tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.BeginInvoke(this.actUpdateCtrlText, this.tsslTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            this.BeginInvoke(this.actUpdateLabelText, this.lbTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm  ") + GetWeek());
        }
        /// <summary>
        /// Maps the current day to a localized name. DayOfWeek.ToString() gives the enum member
        /// name, which does not depend on culture, so one of the seven cases always matches.
        /// Example: on a Monday it returns "星期一" when lngCode is "zh-CN", and "Thứ hai" for any
        /// other culture name.
        /// </summary>
        public string GetWeek()
        {
            string week = "";
            switch (DateTime.Now.DayOfWeek.ToString())
            {
                case "Sunday":
                    week = lngCode =="zh-CN"?"星期日": "Chủ nhật";
                    break;
                case "Monday":
                    week = lngCode == "zh-CN" ? "星期一" : "Thứ hai";
                    break;
                case "Tuesday":
                    week = lngCode == "zh-CN" ? "星期二" : "Thứ ba";
                    break;
                case "Wednesday":
                    week = lngCode == "zh-CN" ? "星期三" : "Thứ tư";
                    break;
                case "Thursday":
                    week = lngCode == "zh-CN" ? "星期四" : "Thứ năm";
                    break;
                case "Friday":
                    week = lngCode == "zh-CN" ? "星期五" : "Thứ sáu";
                    break;
                case "Saturday":
                    week = lngCode == "zh-CN" ? "星期六" : "Thứ bảy";
                    break;
            }
            return week;
        }

        #region frmMain_Load 初始化工具栏
        /// <summary>
        /// 主窗体 FrmMain加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            #region 更改窗体标题
            // An AppName entry in the config file replaces the designer title; a missing or empty
            // entry keeps it.
            var appName = System.Configuration.ConfigurationManager.AppSettings["AppName"];
            if (!string.IsNullOrEmpty(appName))
            {
                this.Text = appName;
            }
            #endregion

            #region 初始化MdiClient

            //在客户区覆盖绘制背景并替换背景图片  
            foreach (Control ctrl in Controls)
            {
                // With IsMdiContainer set, the form holds an MdiClient among its controls. The
                // loop keeps the first one and leaves client null only if none exists.
                client = ctrl as MdiClient;
                if (client != null)
                {
                    client.SizeChanged += client_SizeChanged;
                    // client_SizeChanged repaints this background image when the client area is
                    // resized.
                    client.BackgroundImage = global::IXTADOR.WMS.App.Properties.Resources.NewBG;
                    break;
                }
            } 
            #endregion

            Program.WriteLog(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LoginSys", "登录系统"), "");
            var str10 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LoginUsr", "登录用户:");
            tsslCurrentUser.Text = str10 + Program.CurrentLoginUser.UserName;
            lbCurrentUser.Text = Program.CurrentLoginUser.UserName;
            // Runs before FrmMain_Shown builds the tree, so the menu items are already enabled or
            // disabled by then.
            CheckRole(Program.CurrentLoginUser, this.menuStripMain);

            ValidateLicAndSetUI();

            // Both delegates must exist before tmr_Elapsed first runs, four lines below.
            actUpdateCtrlText = new Action<ToolStripStatusLabel, string>((ctrl, content) => ctrl.Text = content);
            actUpdateLabelText = new Action<Label, string>((ctrl, content) => ctrl.Text = content);
            // Interval of 60 × 1000 = 60000 ms. The timer is created stopped and is started later,
            // on a minute boundary.
            tmr = new System.Timers.Timer(60 * 1000);
            tmr.Elapsed += tmr_Elapsed;
            // Fills the clock labels at once so they are not blank until the first tick.
            tmr_Elapsed(tmr, null);
            // Polls the clock once a second on a pool thread until the seconds reach zero. It then
            // starts tmr on the UI thread and refreshes the labels, so later ticks fall near whole
            // minutes. Example: a load at 10:15:37 waits about 23 seconds, starts the timer at
            // 10:16:00, and the next tick comes near 10:17:00.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                while (DateTime.Now.Second != 0)
                {
                    Thread.Sleep(1000);
                }
                this.BeginInvoke(new Action(() => tmr.Start()));
                // Called from the pool thread, so it depends on the BeginInvoke inside
                // tmr_Elapsed.
                tmr_Elapsed(tmr, null);
            });
            var str11 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "VerName", "版本号：");
            // The version shown is that of the executing assembly, read by reflection.
            tsslVersion.Text = str11 + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            var str12 = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SystemName", "");
            lbSystemName.Text = str12;
            lbVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The work-table form is the first form opened in the tab control.
            _TabCtrlForm.ShowCalledFormByTabControl<FrmWorkTable>(tabControl1);
        }
        #endregion

        /// <summary>
        /// Target of actUpdateMsgInfo. It runs on the UI thread because Execute posts it with
        /// BeginInvoke.
        /// </summary>
        private void UpdateMsgInfo(string content, Color clr)
        {
            CallNoticeShowForm(content, clr);
        }

        //弹出信息框展示消息
        private void CallNoticeShowForm(string content, Color clr)
        {
            // The first FrmShowNotice found among the MDI children is reused; a new one is created
            // only when none is open.
            bool IsExistNoticeFrm = false;
            FrmShowNotice frmNotice = null;
            foreach (Form frm in MdiChildren)
            {
                if (frm.GetType() == typeof(FrmShowNotice))
                {
                    IsExistNoticeFrm = true;
                }
                if (IsExistNoticeFrm)
                {
                    frmNotice = (FrmShowNotice)frm;
                    break;
                }
            }
            // Empty content neither opens a form nor changes an open one, so an empty poll leaves
            // the last notice text on screen.
            if (!IsExistNoticeFrm)
            {
                if (content.Length > 0)
                {
                    //创建信息显示窗口
                    var infoForm = new FrmShowNotice(content, clr)
                    {
                        MdiParent = this
                    };
                    infoForm.Show();
                    // Set after Show, so the new child ends in normal size even if it first opened
                    // maximized.
                    infoForm.WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                if (frmNotice == null)
                {
                    return;
                }
                if (content.Length > 0)
                {
                    //复用
                    frmNotice.Content = content;
                    frmNotice.Clr = clr;
                    frmNotice.SetNoticeInfo();
                    // After its text and colour change, the reused form is brought forward and
                    // restored to normal size.
                    frmNotice.Activate();
                    frmNotice.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 实效计时，获取消息发布列表并格式化显示
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void Execute(object source, ElapsedEventArgs e)
        {
            // Runs every 12 seconds on a timer thread, and once on the UI thread from
            // FrmMain_Shown. Either way the result is posted with BeginInvoke, so the form's
            // handle must already exist.
            try
            {
                string content = string.Empty;
                // Queries the notices for the current login user's ID.
                List<MsgNoticeInfo> lstMsg = new MsgNoticeInfoDAL().GetCurrMsgNoticeList(Program.CurrentLoginUser.UserID);
                if (lstMsg.Count > 0)
                {
                    foreach (var item in lstMsg)
                    {
                        // Each notice is followed by two CR-LF pairs. Two notices "A" and "B" give
                        // "A\r\n\r\nB\r\n\r\n".
                        content += item.MsgNotice + "\r\n\r\n";
                    }
                    this.BeginInvoke(actUpdateMsgInfo, content, Color.White);
                }
                else
                {
                    // An empty string is posted, which CallNoticeShowForm ignores.
                    this.BeginInvoke(actUpdateMsgInfo, string.Empty, Color.White);
                }
            }
            catch (Exception ee)
            {
                // A failing query shows the full exception text in red in the notice form instead
                // of throwing on the timer thread.
                this.BeginInvoke(actUpdateMsgInfo, ee.ToString(), Color.Red);
            }
        }

        #region 窗体Shown事件 初始化树形菜单并启动消息计时
        /// <summary>
        /// 设置菜单
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // The tree is built after Load has applied the permissions, so it reflects the menu's
            // final state.
            InitTreeMenuBtn();

            try
            {
                // Assigned before the first Execute call below, which posts it.
                actUpdateMsgInfo = new Action<string, Color>(UpdateMsgInfo);
                // 12 × 1000 = 12000 ms between notice polls.
                msgT = new System.Timers.Timer(12 * 1000);
                msgT.Elapsed += Execute;
                //开始计时
                Execute(msgT, null);
                msgT.Start();               
            }
            catch (Exception ex)
            {
                // Errors from the timer setup are caught and dropped, and the form stays open.
                ex.ToString();
            }

        }
        #endregion

        private void tsmiMtrReturn_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrReturn>(tabControl1);

        }

        private void tsmiMtrOut_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrOut>(tabControl1);
        }

        private void tsmiMtrInRec_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrStockInRecQuery>(tabControl1);
        }

        private void tsmiMtrRealTimeStock_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrRealTime>(tabControl1);
        }

        private void tsmiColorMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmColorMgr>(tabControl1);
        }

        /// <summary>
        /// Selecting the node first keeps the highlight on the clicked node. The handler is found
        /// by the node's Name plus "_Click" among private instance methods and invoked with two
        /// null arguments; for example, node tsmiStockQuery calls tsmiStockQuery_Click. A node with
        /// no matching method does nothing, so renaming a menu item or its handler silently breaks
        /// its tree entry.
        /// </summary>
        private void tvMenuEx_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            (sender as TreeView).SelectedNode = e.Node;
            TreeNode node = (sender as TreeView).SelectedNode;
            MethodInfo methodInfo = typeof(FrmMain).GetMethod(node.Name + "_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            if (methodInfo != null)
            {
                methodInfo.Invoke(this, new object[2]);
            }
        }

        private void tsmiPrdPriceMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPrdPriceMgr>(tabControl1);
        }

        private void tsmiSalesFocusMgr_Click_1(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSalesFocusMgr>(tabControl1);
        }

        private void tsmiMtrReq_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrRequirementMgr>(tabControl1);
        }

        private void tsmiPurchaseMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmPurchaseOrderMgr>(tabControl1);
        }

        private void tsmiSalesOrderMgr_Click_1(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSalesOrderMgr>(tabControl1);
        }



        private void tsmiGlueHeadMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmGlueHeadActualAmountMgr>(tabControl1);
        }

        private void tsmiMtrLable_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrLablePrintMgr>(tabControl1);

        }

        private void tsmiFSMtr_Click(object sender, EventArgs e)
        {

        }

        private void tsmiCycleBoxLable_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmSNLabelMgr>(tabControl1);
        }

        /// <summary>
        /// Empty handler: clicking this top menu only opens its drop-down.
        /// </summary>
        private void tsmiAnalistCenter_Click(object sender, EventArgs e)
        {

        }

        private void tsmiFSMtrLable_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmFSMtrLablePrintMgr>(tabControl1);
        }

        private void tsmiWarningNoticeMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmWarningEventMgr>(tabControl1);
        }

        private void tsmiMtrPriceMgr_Click(object sender, EventArgs e)
        {
            _TabCtrlForm.ShowCalledFormByTabControl<FrmMtrPriceMgr>(tabControl1);
        }

        private void tvMenuEx_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void menuStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Same depth-first walk as CheckRoleSubMenu, but it returns the item's own result instead
        /// of setting its Enabled. Walking the descendants calls CheckRoleSubMenu, which sets their
        /// Enabled states, and ReadChildrenBtn asks this method again for each child as it
        /// recurses. Example: Tag "ColorMgr" returns true only if some access right's ResourceNo
        /// equals "ColorMgr".
        /// </summary>
        private bool CheckRoleTreeMenu(ToolStripMenuItem menuItem)
        {
            //循环开始，直到子级菜单加载完毕
            if (menuItem.DropDownItems != null && menuItem.DropDownItems.Count > 0)
            {
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    if (!(menuItem.DropDownItems[i] is ToolStripSeparator))
                    {
                        CheckRoleSubMenu((ToolStripMenuItem)menuItem.DropDownItems[i]);
                    }
                }
            }
            var roleSet = Program.CurrentLoginUser.AccessRightSet;


            string btnResStr = menuItem.Tag as string;
            if (string.IsNullOrEmpty(btnResStr))
            {
                // Untagged items count as permitted.
                return true;
            }
            int purviewCountBtn = roleSet.Where(p => p.ResourceNo == btnResStr).Count();
            return purviewCountBtn > 0;
        }

    }
}
