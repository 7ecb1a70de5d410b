/*
 * Main MDI window shown after login: it fills the status bar, enables menu entries by the current
 * user's access rights, copies the permitted menu into the side tree tvMenuEx, and opens the child
 * or modal form behind each entry. Load sets the title and background, writes the login log, runs
 * CheckRole and starts a clock that ticks on whole minutes. Shown then builds the tree from the
 * already-checked menu and starts a 12-second poll that shows the user's notices in a single
 * notice child window. Both System.Timers timers raise Elapsed off the UI thread, so their
 * handlers post work back through BeginInvoke using the delegates in actUpdateCtrlText and
 * actUpdateMsgInfo, and those delegates must exist before the first tick. A tree click reaches a
 * menu handler by looking up the handler's name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
using HZH_Controls.Forms;

namespace IXTADOR.WMS.App
{
    public partial class FrmMainNew : Form
    {
        /// <summary>
        /// Clock timer with a 60000 ms interval that refreshes tsslTime; it is created in
        /// frmMain_Load and started only once the wall clock reaches second zero.
        /// </summary>
        private System.Timers.Timer tmr;
        /// <summary>
        /// Notice poll timer with a 12000 ms interval, created in FrmMain_Shown; each tick runs
        /// Execute.
        /// </summary>
        private System.Timers.Timer msgT;
        /// <summary>
        /// Sets a status label's text; timer threads pass it to BeginInvoke so the label is written
        /// on the UI thread.
        /// </summary>
        private Action<ToolStripStatusLabel, string> actUpdateCtrlText;
        /// <summary>
        /// Points at UpdateMsgInfo once FrmMain_Shown has run; Execute posts through it, so Execute
        /// must not run before it is assigned.
        /// </summary>
        private Action<string, Color> actUpdateMsgInfo;
        /// <summary>
        /// The MDI client area that hosts the child forms, found among Controls during load;
        /// client_SizeChanged uses it to repaint the background.
        /// </summary>
        private MdiClient client;
        /// <summary>
        /// Category key passed to every multi-language text lookup in this form.
        /// </summary>
        private string catCode = "FrmMain";
        /// <summary>
        /// UI culture name, read once when the form is constructed, that chooses the display
        /// language for all lookups here.
        /// </summary>
        private string lngCode = Thread.CurrentThread.CurrentUICulture.Name;
        private int count = 1;

        public FrmMainNew()
        {
            InitializeComponent();
            // When Program.AppIcon is null, the form keeps the icon set by the designer resources.
            if (Program.AppIcon != null)
            {
                Icon = Program.AppIcon;
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // 设置窗口标题
            var appTitle = System.Configuration.ConfigurationManager.AppSettings["AppName"];
            // An empty or missing AppName setting leaves the title from the designer resources
            // unchanged.
            if (!string.IsNullOrEmpty(appTitle))
            {
                this.Text = appTitle;
            }

            // 查找MdiClient,需要执行的窗口布局时使用
            foreach (Control c in Controls)
            {
                // IsMdiContainer adds an MdiClient to Controls; only the first one is used, and
                // the loop stops there.
                if (c.GetType() == typeof(MdiClient))
                {
                    client = (MdiClient)c;
                    client.SizeChanged += client_SizeChanged;
                    client.BackgroundImage = Properties.Resources.NewBG;
                    break;
                }
            }

            // 写登录日志和退出日志
            Program.WriteLog(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LoginSys", "登录系统"), "");

            // Every lookup passes catCode, the culture name, a key and a Chinese text as its last
            // argument.
            string strTitle = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "LoginUsr", "登录用户:");
            tsslCurrentUser.Text = strTitle + Program.CurrentLoginUser.UserName;

            // 检查是否有窗体和按钮操作权限，并处理菜单和为按钮授权事件
            CheckRole(Program.CurrentLoginUser, menuStripMain);

            // 设置许可证状态，更改状态条显示
            ValidateLicAndSetUI();

            // Assigned before the first tmr_Elapsed call below, because that call posts this
            // delegate through BeginInvoke.
            actUpdateCtrlText = new Action<ToolStripStatusLabel, string>((ctrl, content) =>
            {
                ctrl.Text = content;
            });

            // The timer is only created here and not started; starting it now would put its ticks
            // at whatever second the form loaded.
            tmr = new System.Timers.Timer(60000);
            tmr.Elapsed += tmr_Elapsed;

            // 立刻更新主界面时间
            tmr_Elapsed(tmr, null);
            // A pool thread waits until the seconds reach zero, so later ticks fall close to each
            // minute change. For example, a load at 10:15:37 shows 10:15 at once, the worker
            // sleeps about 23 times, and at 10:16:00 it starts the timer and shows 10:16.
            ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
            {
                while (DateTime.Now.Second != 0)
                {
                    Thread.Sleep(1000);
                }
                // tmr is started through BeginInvoke, so the start happens on the UI thread while
                // this worker goes on.
                BeginInvoke(new Action(() =>
                {
                    tmr.Start();
                }));
                // Shows the new minute at once; otherwise the label would keep the old minute
                // until the first tick, 60 seconds later.
                tmr_Elapsed(tmr, null);
            }));

            //底部状态栏显示版本号
            var VerStrTitle = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "VerName", "版本号：");
            // Uses the assembly version of the running executable, printed in the four-part form.
            tsslVersion.Text = VerStrTitle + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// 在UI线程中显示通知消息
        /// </summary>
        /// <param name="content">通知内容</param>
        /// <param name="clr">通知文字颜色</param>
        private void UpdateMsgInfo(string content, Color clr)
        {
            // Runs on the UI thread because Execute only reaches it through BeginInvoke.
            CallNoticeShowForm(content, clr);
        }
        /// <summary>
        /// Keeps at most one FrmShowNotice among the MDI children: it creates one when none is
        /// open, and otherwise fills and restores the open one. Empty content does nothing in
        /// either case, so an empty poll result leaves an open notice window as it is.
        /// </summary>
        private void CallNoticeShowForm(string content, Color clr)
        {
            bool formIsShow1 = false;
            FrmShowNotice showNotice = null;
            // Matches the exact type only, so a subclass of FrmShowNotice would not be found here.
            foreach (Form child in MdiChildren)
            {
                if (child.GetType() == typeof(FrmShowNotice))
                {
                    FrmShowNotice workFrm = child as FrmShowNotice;
                    if (workFrm != null)
                    {
                        //如果其子类型为子窗体，则说明已经打开
                        formIsShow1 = true;
                    }
                    if (formIsShow1)
                    {
                        showNotice = workFrm;
                        break;
                    }
                }
            }

            //如果通知窗体未打开，则实例化通知子窗体
            if (!formIsShow1)
            {
                // An empty poll result does not open a window.
                if (content.Length > 0)
                {
                    FrmShowNotice frmShowNotice = new FrmShowNotice(content, clr)
                    {
                        MdiParent = this
                    };
                    frmShowNotice.Show();
                    // The state is set after Show so that a maximized sibling does not make the
                    // new notice open maximized.
                    frmShowNotice.WindowState = FormWindowState.Normal;
                } 
            }
            else   //如果已经有通知窗体打开，则更新内容并恢复显示，取消最小化状态
            {
                // An open notice window was detected, but no form reference was kept; in that case
                // nothing is updated.
                if (showNotice == null)
                {
                    return;
                }
                //如果内容为空，则不进行操作
                if (content.Length > 0)
                {
                    // Content and Clr are set before SetNoticeInfo, which presents them on the
                    // open window.
                    showNotice.Content = content;
                    showNotice.Clr = clr;
                    showNotice.SetNoticeInfo();
                    showNotice.Activate();
                    showNotice.WindowState = FormWindowState.Normal;
                }
            }
        }
        /// <summary>
        /// 定时调用例程
        /// </summary>
        public void Execute(object source, System.Timers.ElapsedEventArgs e)
        {
            // Timer thread handler for msgT, also called directly once from FrmMain_Shown. Every
            // path ends in BeginInvoke, so the notice window is only touched on the UI thread.
            try
            {
                // Each notice is followed by a blank line. For example, notices "A" and "B" give
                // "A\r\n\r\nB\r\n\r\n".
                string notice = string.Empty;
                //接收消息
                List<MsgNoticeInfo> noticeInfos = new MsgNoticeInfoDAL().GetCurrMsgNoticeList(Program.CurrentLoginUser.UserID);
                // An empty list still posts an empty string; CallNoticeShowForm ignores it.
                if (noticeInfos.Count > 0)
                {
                    foreach (var tip in noticeInfos)
                    {
                        notice += tip.MsgNotice + "\r\n\r\n";
                    }
                    //在通知窗体上显示
                    BeginInvoke(actUpdateMsgInfo, new object[] { notice, Color.White });
                }
                else
                {
                    // Sends White with the empty string, although CallNoticeShowForm ignores the
                    // color when the content is empty.
                    BeginInvoke(actUpdateMsgInfo, new object[] { string.Empty, Color.White });
                }
            }
            catch (Exception err)
            {
                //出错，则提示
                BeginInvoke(actUpdateMsgInfo, new object[] { err.ToString(), Color.Red });
            }
        }

        /// <summary>
        /// 当布局后重绘不完整时调用，保证背景中标记的非客户区控件相当
        /// </summary>
        private void client_SizeChanged(object sender, EventArgs e)
        {
            // With a maximized active child, the child covers the client area, so repainting the
            // background is skipped.
            if (ActiveMdiChild != null && ActiveMdiChild.WindowState == FormWindowState.Maximized)
            {
                return;
            }

            // Repaints the whole client area so that the background image is redrawn at the new
            // size.
            client.Refresh();
        }

        /// <summary>
        /// 在状态条上显示许可证状态
        /// </summary>
        private void ValidateLicAndSetUI()
        {
            // Writes a fixed text from the language list in blue; nothing in this method reads
            // licence data.
            string trialInfo = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "TrainSys", "体验版本");
            tsslLicenceStatus.Text = trialInfo;
            tsslLicenceStatus.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Runs on a pool thread when the timer fires, and on the UI thread when called directly.
        /// BeginInvoke handles both cases, but it needs the form handle to exist.
        /// </summary>
        private void tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Shows the time to the minute only, for example "2000-01-31 09:05".
            BeginInvoke(actUpdateCtrlText, new object[] { tsslTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm") });
        }

        #region 主菜单事件处理

        /// <summary>
        /// 窗口层叠事件处理
        /// </summary>
        private void tsmiWinCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// 窗口平铺事件处理
        /// </summary>
        private void tsmiWinHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// 窗口垂直平铺事件处理
        /// </summary>
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// 窗口全部关闭事件处理
        /// </summary>
        private void tsmiWinCloseAll_Click(object sender, EventArgs e)
        {
            // Returns without asking when there are no child windows to close.
            if (MdiChildren.Length == 0)
            {
                return;
            }

            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToCloseAll", "确认要关闭所有窗口")) != DialogResult.Yes)
            {
                return;
            }

            // Each child can still cancel its own close; those children stay open.
            foreach (Form form in MdiChildren)
            {
                form.Close();
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and the using block disposes it once it closes.
            using (FrmAbout frm = new FrmAbout())
            {
                frm.ShowDialog();
            }
        }

        private void tsmiReg_Click(object sender, EventArgs e)
        {
            using (frmReg frm = new frmReg())
            {
                // Only OK restarts the application; any other result just closes the dialog.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _MsgBox.ShowInfo(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "RegOK", "注册成功，程序将自动重启"));
                    // The restart closes this form with a reason other than UserClosing, so
                    // FrmMain_FormClosing returns without asking again.
                    Application.Restart();
                }
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user asks for confirmation and writes the exit log. Any
            // other close reason returns at once, without stopping tmr or writing the log.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }

            // Any answer other than Yes cancels the close, and the form stays open.
            if (_MsgBox.ShowQuestion(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "SureToExist", "是否退出WMS系统")) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // tmr is null when closing happens before frmMain_Load has created it.
            if (tmr != null)
            {
                tmr.Stop();
            }

            // 写登录日志和退出日志
            Program.WriteLog(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "ExtSys", "退出系统"), "");
        }

        #region 权限检查

        /// <summary>
        /// 检查当前登录用户权限，并设置菜单和相关按钮是否可用
        /// </summary>
        private void CheckRole(User user, MenuStrip Menu)
        {
            // Top-level items are not checked themselves, only what their drop-downs contain.
            // Their Tags, such as "BasicDataMgrCenter", are therefore not used here.
            foreach (ToolStripMenuItem item in Menu.Items)
            {
                // Window and Help entries always stay available, whatever rights the user has.
                if (item == tsmiWindows || item == tsmiHelp)
                {
                    continue;
                }

                // Separators are skipped; every other drop-down entry is cast to
                // ToolStripMenuItem, and any other item type would make the cast throw.
                for (int i = 0; i < item.DropDownItems.Count; i++)
                {
                    //用于处理分隔条的情况
                    if (item.DropDownItems[i] is ToolStripSeparator)
                    {
                        continue;
                    }

                    // Enabling happens per item, so a disabled entry's children keep their own
                    // state.
                    CheckRoleSubMenu((ToolStripMenuItem)item.DropDownItems[i]);
                }
            }
        }

        /// <summary>
        /// 递归检查菜单里子菜单项的权限
        /// </summary>
        /// <param name="menuItem"></param>
        private void CheckRoleSubMenu(ToolStripMenuItem menuItem)
        {
            // Children are handled first, then the item itself, so each level's Enabled comes from
            // its own Tag alone.
            if (menuItem.DropDownItems != null && menuItem.DropDownItems.Count > 0)
            {
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    if (menuItem.DropDownItems[i] is ToolStripSeparator)
                    {
                        continue;
                    }
                    CheckRoleSubMenu((ToolStripMenuItem)menuItem.DropDownItems[i]);
                }
            }

            //检查权限
            IList<IXTADOR.WMS.Entity.UserRole> currentResList = Program.CurrentLoginUser.AccessRightSet;
            // The Tag holds the resource code that is compared with the user's rights.
            string btnResStr = menuItem.Tag as string;
            // Entries with no Tag, such as tsmiKanbanMgr, tsmiWarningNoticeMgr and every query
            // under tsmiAnalistCenter, keep their designer state and are never disabled here.
            if (string.IsNullOrEmpty(btnResStr))
            {
                return;
            }
            // For example, tsmiUserMgr with Tag "UserMgr" is enabled only when the user's
            // AccessRightSet has an entry whose ResourceNo equals "UserMgr"; duplicate entries
            // count the same as one.
            int AccessCount = currentResList.Where(p => p.ResourceNo == btnResStr).Count();
            menuItem.Enabled = AccessCount > 0;
        }
        #endregion

        #endregion

        #region ToolBar按钮处理
        /// <summary>
        /// 基础资料-->用户角色管理
        /// </summary>
        private void tsmiUserMgr_Click(object sender, EventArgs e)
        {
            // Besides the menu click, tvMenuEx_NodeMouseClick finds this handler by reflection
            // through the name tsmiUserMgr plus "_Click", so renaming it breaks the tree entry.
            _WinFrom.ShowCalledForm<FrmUserMgr>(this);
        }

        private void tsmiRoleMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmRoleMgr>(this);
        }

        private void tsmiChangePwd_Click_1(object sender, EventArgs e)
        {
            // Opened as a modal dialog rather than an MDI child, and disposed on close. Its
            // handler name ends in "_Click_1", so the tree lookup for tsmiChangePwd finds no
            // method.
            using (FrmChangePwd frmChangePwd = new FrmChangePwd())
            {
                frmChangePwd.ShowDialog();
            }
        }

        private void tsmiPrdStdMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPrdStdMgr>(this);
        }

        private void tsmiSockOutPlanMgr_Click(object sender, EventArgs e)
        {
            // The menu item name is spelled "Sock", and this handler matches it, so the tree
            // lookup still finds it.
            _WinFrom.ShowCalledForm<FrmStockOutPlanMgr>(this);
        }

        private void tsmiStkInRecQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockInRecQuery>(this);
        }

        private void tsmiStockExpiredQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockExpiredQuery>(this);
        }

        private void tsmiStockOutOfSafeRangeQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockOutOfSafeRangeQuery>(this);
        }

        private void tsmiStockQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockQuery>(this);
        }

        //看板管理
        private void tsmiKanbanMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmKanbanMgr>(this);
        }

        //文档管理
        private void tsmiDocMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmDocMgr>(this);
        }
        
        //ESOP单据发布
        private void tsmiIssueDocs_Click(object sender, EventArgs e)
        {
            // Modal like the password dialog: the main window is blocked until it closes.
            using (FrmIssueDocs frm = new FrmIssueDocs())
            {
                frm.ShowDialog();
            }
        }

        //库存盘点计划
        private void tsmiStkCheckPlanMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStkCheckPlanMgr>(this);
        }

        //看板权限控制
        private void tsmiKBPowerCtrl_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed when the using block ends.
            using (FrmKBPower frm = new FrmKBPower())
            {
                frm.ShowDialog();
            }
        }

        //ESOP单据查询
        private void tsmiIssueDocRecQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmIssueDocRecQuery>(this);
        }

        //箱子标签管理
        private void tsmiBoxSNLabelPrintRecMgr_Click(object sender, EventArgs e)
        {
            // No menu item in the designer is named tsmiBoxSNLabelPrintRecMgr. The cycle box label
            // entry opens the same form through tsmiCycleBoxLable_Click.
            _WinFrom.ShowCalledForm<FrmSNLabelMgr>(this);
        }

        //装箱记录查询
        private void tsmiBoxInRecQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmBoxInRecQuery>(this);
        }

        //拆箱记录查询
        private void tsmiBoxOutRecQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmBoxOutRecQuery>(this);
        }

        //库存明细查询
        private void tsmiStockDetailQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockDetailQuery>(this);
        }

        //箱子库存查询
        private void tsmiBoxStockQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmBoxStockQuery>(this);
        }

        //入库明细查询
        private void tsmiStkInDtQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockInDetailQuery>(this);
        }

        //入库汇总查询
        private void tsmiStkInSummaryQeury_Click(object sender, EventArgs e)
        {
            // The item name contains "Qeury", and this handler is spelled the same way, so the
            // tree lookup matches.
            _WinFrom.ShowCalledForm<FrmStockInSummaryQuery>(this);
        }

        //出库明细查询
        private void tsmiStkOutDetailQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockOutQuery>(this);
        }

        //出库汇总查询
        private void tsmiStkOutSummaryQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStockOutSummaryQuery>(this);
        }

        //库存过程日志
        private void tsmiStkProcessLog_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmStkProcessLogQuery>(this);
        }

        private void tsmiCustomerMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmCustomerMgr>(this);
        }

        private void tsmiSupplierMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSupplierMgr>(this);
        }

        private void tsmiMaterialMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMaterialMgr>(this);
        }

        private void tsmiPBOMMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPBOMMgr>(this);
        }

        private void tsmiSalesFocusMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSalesFocusMgr>(this);
        }

        private void tsmiSalesOrderMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSalesOrderMgr>(this);
        }

        /// <summary>
        /// The designer wires tsmiMtrReq_Click, which opens the same form. No menu item is named
        /// tsmiMtrRequirement, so no tree node reaches this method.
        /// </summary>
        private void tsmiMtrRequirement_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrRequirementMgr>(this);
        }

        /// <summary>
        /// Opens the same form as tsmiPurchaseMgr_Click, which is the handler the designer wires
        /// and the tree lookup finds.
        /// </summary>
        private void tsmiPurchaseOrderMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPurchaseOrderMgr>(this);
        }

        /// <summary>
        /// Same form as tsmiMtrLable_Click, the handler that matches the actual item name.
        /// </summary>
        private void tsmiMtrLableMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrLablePrintMgr>(this);
        }

        private void tsmiStkInNoPay_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrStkInNoPayQuery>(this);
        }

        private void tsmiMtrPayLIstInfo_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrPayListInfo>(this);
        }
        
        private void tsmiReceivablesQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPrdStkOutReceivablesQuery>(this);
        }
        
        private void tsmiReceivablesListQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPrdReceivablesInfo>(this);
        }

        /// <summary>
        /// Same form as tsmiFSMtrLable_Click, which is the one bound to the menu item.
        /// </summary>
        private void tsmiFSMaterial_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmFSMtrLablePrintMgr>(this);
        }

        /// <summary>
        /// Same form as tsmiGlueHeadMgr_Click, the wired handler.
        /// </summary>
        private void tsmiGlueHead_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmGlueHeadActualAmountMgr>(this);
        }

        private void tsmiPrdReturnMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPrdReturnMgr>(this);
        }

        private void tsmiProducePlanMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmProducePlanMgr>(this);
        }

        private void tsmiMsgNoticeUserMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMsgNoticeUserMgr>(this);
        }
        
        /// <summary>
        /// Same form as tsmiWarningNoticeMgr_Click, which the designer binds.
        /// </summary>
        private void tsmiWarningMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmWarningEventMgr>(this);
        }

        private void tsmiFSMtrStockRecQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmFSMtrStockRecQuery>(this);
        }
        private void tsmiFSMtrInventoryQuery_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmFSMtrInventoryQuery>(this);
        }
        #endregion

        #region 代替顶部菜单
        /// <summary>
        /// Builds the side tree from the top-level entries that are enabled and visible, each with
        /// its permitted sub-entries. It runs from Shown, after CheckRole in Load. A top-level node
        /// is added even when none of its children pass the rights check.
        /// </summary>
        private void InitTreeMenuBtn()
        {
            foreach (var item in Controls)
            {
                if (item is MenuStrip)
                {
                    foreach (var m in (item as MenuStrip).Items)
                    {
                        if (m is ToolStripMenuItem)
                        {
                            ToolStripMenuItem topItem = m as ToolStripMenuItem;
                            if (topItem.Enabled && topItem.Visible)
                            {
                                // The node copies the item's Name, and tvMenuEx_NodeMouseClick
                                // relies on that name to find the click handler.
                                TreeNode tnd = new TreeNode();
                                tnd.Name = topItem.Name;
                                tnd.Text = topItem.Text;
                                tnd.Tag = topItem.Tag;
                                ReadChildrenBtn(topItem, tnd);
                                tvMenuEx.Nodes.Add(tnd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not bound in the designer; the tree's NodeMouseClick goes to tvMenuEx_NodeMouseClick.
        /// </summary>
        private void tvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// The tree is built here rather than in Load, so it reflects the menu after CheckRole has
        /// run and the form is on screen.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            //设置代替顶部菜单
            InitTreeMenuBtn();
            
            //初始化消息通知定时器
            try
            {
                //初始化委托用于更新UI状态数据
                actUpdateMsgInfo = new Action<string, Color>(UpdateMsgInfo);
                // actUpdateMsgInfo was assigned just above. It has to come first, because the
                // direct Execute call below posts through it at once.
                msgT = new System.Timers.Timer(12000);//设置触发时间间隔
                msgT.Elapsed += new System.Timers.ElapsedEventHandler(Execute);//定时调用的执行方法Execute
                // Polls once right away, so notices appear without waiting for the first 12-second
                // tick.
                Execute(msgT, null);
                msgT.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 得到菜单的子菜单
        /// </summary>
        /// <param name="tsmi"></param>
        /// <param name="tv"></param>
        private void ReadChildrenBtn(ToolStripMenuItem tsmi, TreeNode tv)
        {
            // Walks the drop-down tree in depth-first order. A node is added to the tree only when
            // CheckRoleTreeMenu passes, and only then are its children looked at, so a refused
            // entry drops its whole subtree.
            if (tsmi.HasDropDownItems)
            {
                foreach (var btn in tsmi.DropDownItems)
                {
                    // Separators and other non-menu items are skipped, so they never appear in the
                    // tree.
                    if (btn is ToolStripMenuItem)
                    {
                        ToolStripMenuItem item = btn as ToolStripMenuItem;
                        // This call also runs CheckRoleSubMenu on the item's children, updating
                        // their Enabled state in the menu.
                        if (CheckRoleTreeMenu(item))
                        {
                            TreeNode tnd = new TreeNode();
                            tnd.Name = item.Name;
                            tnd.Text = item.Text;
                            tnd.Tag = item.Tag;
                            tv.Nodes.Add(tnd);
                            ReadChildrenBtn(item, tnd);
                        }
                    }
                }
            }
        }
        #endregion

        private void tsmiMtrReturn_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrReturn>(this);
        }

        private void tsmiMtrOut_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrOut>(this);
        }
        private void tsmiMtrInRec_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrStockInRecQuery>(this);
        }
        private void tsmiMtrRealTimeStock_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrRealTime>(this);
        }
        private void tsmiColorMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmColorMgr>(this);
        }

        /// <summary>
        /// Maps a tree node back to the menu handler named after it: node Name plus "_Click",
        /// looked up among non-public instance methods. A node without a match does nothing. That
        /// includes the top-level groups, and items whose handler has a suffix, such as
        /// tsmiSalesOrderMgr (its handler is tsmiSalesOrderMgr_Click_1).
        /// </summary>
        private void tvMenuEx_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            (sender as TreeView).SelectedNode = e.Node;
            TreeNode tnd = (sender as TreeView).SelectedNode;
            var method = typeof(FrmMainNew).GetMethod(tnd.Name + "_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (method != null)
            {
                // Both arguments are passed as null. The handlers reached this way do not read
                // sender or e.
                method.Invoke(this, new object[2]);
            }
        }

        private void tsmiPrdPriceMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPrdPriceMgr>(this);
        }

        /// <summary>
        /// The designer binds this "_1" handler, so the tree lookup for tsmiSalesFocusMgr gets
        /// tsmiSalesFocusMgr_Click instead, which opens the same form.
        /// </summary>
        private void tsmiSalesFocusMgr_Click_1(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSalesFocusMgr>(this);
        }

        private void tsmiMtrReq_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrRequirementMgr>(this);
        }

        private void tsmiPurchaseMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmPurchaseOrderMgr>(this);
        }

        /// <summary>
        /// The tree lookup uses tsmiSalesOrderMgr_Click instead, which opens the same form.
        /// </summary>
        private void tsmiSalesOrderMgr_Click_1(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSalesOrderMgr>(this);
        }

        private void tsmiGlueHeadMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmGlueHeadActualAmountMgr>(this);
        }

        private void tsmiMtrLable_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrLablePrintMgr>(this);
        }

        private void tsmiFSMtr_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the same form as tsmiBoxSNLabelPrintRecMgr_Click.
        /// </summary>
        private void tsmiCycleBoxLable_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmSNLabelMgr>(this);
        }

        /// <summary>
        /// Bound to the top-level analysis menu, and empty, so clicking that menu or its tree node
        /// only opens its group.
        /// </summary>
        private void tsmiAnalistCenter_Click(object sender, EventArgs e)
        {

        }

        private void tsmiFSMtrLable_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmFSMtrLablePrintMgr>(this);
        }

        private void tsmiWarningNoticeMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmWarningEventMgr>(this);
        }

        private void tsmiMtrPriceMgr_Click(object sender, EventArgs e)
        {
            _WinFrom.ShowCalledForm<FrmMtrPriceMgr>(this);
        }
        /// <summary>
        /// Applies the same Tag rule as CheckRoleSubMenu but returns the result instead of setting
        /// Enabled. An item with no Tag counts as permitted and returns true. Before returning, it
        /// still updates Enabled on every descendant through CheckRoleSubMenu.
        /// </summary>
        private bool CheckRoleTreeMenu(ToolStripMenuItem menuItem)
        {
            if (menuItem.DropDownItems != null && menuItem.DropDownItems.Count > 0)
            {
                for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                {
                    //用于处理分隔条的情况
                    if (menuItem.DropDownItems[i] is ToolStripSeparator)
                    {
                        continue;
                    }

                    CheckRoleSubMenu((ToolStripMenuItem)menuItem.DropDownItems[i]);
                }
            }

            //检查权限
            IList<IXTADOR.WMS.Entity.UserRole> currentResList = Program.CurrentLoginUser.AccessRightSet;
            // For example, tsmiPBOMMgr with Tag "PBOM" returns true only when AccessRightSet has
            // an entry whose ResourceNo is "PBOM".
            string btnResStr = menuItem.Tag as string;
            if (string.IsNullOrEmpty(btnResStr))
            {
                return true;
            }
            int AccessCount = currentResList.Where(p => p.ResourceNo == btnResStr).Count();
            return AccessCount > 0;
        }
    }
    
}
