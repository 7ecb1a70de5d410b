/*
 * Drives each warehouse screen end to end the way a user would: a test opens the form through the
 * main window's menu handler, fills its Info dialog and clicks its buttons by calling their
 * handlers directly, then checks both the bound lists and the database rows. Rows are seeded with
 * raw parameterised SQL or the DAL classes, and every key gets a random suffix so tests that share
 * the "db" collection never see each other's data. Message boxes and dialogs raised inside a
 * Dialogs scope are recorded and answered. Screens that talk to a kanban board are run against the
 * stubs/Kanban process, which the Board helper starts on port 7890 and whose console output the
 * tests poll.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXTADOR.WMS.App;
using IXTADOR.WMS.App.Mgr;
using IXTADOR.WMS.App.Mgr.ESOP;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity.Mgr.ESOP;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    /// <summary>
    /// Labels (J28-J30), plans (J31-J33), ESOP boards and documents (J14, J15, J34-J36) and glue-head amounts (J61),
    /// each driven through its screen's own handlers as FrmMain opens it.
    /// </summary>
    [Collection("db")]
    public class LabelPlanEsopTests
    {
        /// <summary>The kanban board stand-in (stubs/Kanban) on 127.0.0.1:7890; Lines holds what it printed.</summary>
        private sealed class Board : IDisposable
        {
            /// <summary>
            /// The dotnet process hosting the board; Dispose kills it.
            /// </summary>
            private readonly Process proc;
            /// <summary>
            /// Every line the board process has written to standard output, in order. It is filled
            /// by a reader thread and read by WaitFor, so every access locks on the list itself.
            /// </summary>
            public readonly List<string> Lines = new List<string>();
            /// <summary>
            /// A new temporary folder path per instance, passed to the board process as its second
            /// argument; uploaded files are expected to land there.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "kb" + Guid.NewGuid().ToString("N"));

            /// <summary>
            /// Builds the board project if its Release output is missing, starts it on port 7890,
            /// begins reading its output and blocks until it reports READY.
            /// </summary>
            public Board()
            {
                string project = Path.Combine(TestEnv.RepoRoot, "stubs/Kanban");
                string dll = Path.Combine(project, "bin/Release/net10.0/Kanban.dll");
                if (!File.Exists(dll))
                {
                    // The build runs to completion before the start below, because the start needs
                    // Kanban.dll on disk.
                    Process.Start("dotnet", "build -c Release \"" + project + "\"").WaitForExit();
                }
                // Standard output is redirected (which requires UseShellExecute false) so the
                // reader thread can capture what the board prints.
                proc = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" 7890 \"{1}\"", dll, Dir))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                // A background thread, so a board that never closes its output cannot keep the
                // test runner alive; ReadLine returns null once the process exits.
                new Thread(() =>
                {
                    string line;
                    while ((line = proc.StandardOutput.ReadLine()) != null)
                    {
                        lock (Lines) Lines.Add(line);
                    }
                }) { IsBackground = true }.Start();
                // Fails the test at once when READY has not appeared within WaitFor's limit of
                // about ten seconds.
                Assert.True(WaitFor("READY"), "board stand-in did not start");
            }

            /// <summary>
            /// Polls up to 100 times at 100 ms intervals, so it gives up after roughly ten seconds.
            /// Earlier lines are never cleared, so a line that matched before the call still
            /// counts; WaitFor("PowerCtrl s") passes even if that line was printed before
            /// "PowerCtrl r" was awaited.
            /// </summary>
            public bool WaitFor(string start)
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (Lines) if (Lines.Any(l => l.StartsWith(start))) return true;
                    Thread.Sleep(100);
                }
                return false;
            }

            public void Dispose()
            {
                // The process is killed and then awaited, so port 7890 is released before the next
                // test starts another board.
                proc.Kill();
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// Returns the first 8 hex digits of a new Guid, used as a unique suffix for codes, names
        /// and bill numbers.
        /// </summary>
        private static string U()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Runs one statement on a new connection and returns ExecuteScalar's first column of the
        /// first row. For the INSERTs here that result is ignored; Count converts it for SELECT
        /// COUNT.
        /// </summary>
        private static object Sql(string sql, params object[] values)
        {
            using (SqlConnection conn = CommonDAL.GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Parameters are bound by position, so values[0] becomes @p0, values[1]
                    // becomes @p1, and so on; the SQL text must use the same names.
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// An audited supplier and material of a new colour, a product of that colour and, when asked, an audited
        /// purchase order for the material (and a second one, as the label dialog needs two to pick from).
        /// </summary>
        private static Guid SeedMaterial(string code, bool order)
        {
            // From one suffix, for example "ab12cd34", the seed builds supplier Sab12cd34,
            // material Mab12cd34 of colour Cab12cd34, product Pab12cd34 of the same colour and,
            // with order true, orders POab12cd34 and POab12cd34B.
            Guid sid = Guid.NewGuid(), mtrID = Guid.NewGuid(), poID = Guid.NewGuid(), detailID = Guid.NewGuid();
            Sql("INSERT INTO MD.Supplier (SID, SCode, SName, IsAudit, ModifyTime) VALUES (@p0, @p1, @p2, 1, GETDATE())", sid, "S" + code, "供应商" + code);
            Sql("INSERT INTO MD.Material (MtrID, MtrCode, MtrName, MtrSpec, Color, SID, IsAudit, ModifyTime) VALUES (@p0, @p1, @p2, '10KG', @p3, @p4, 1, GETDATE())",
                mtrID, "M" + code, "料" + code, "C" + code, sid);
            Sql("INSERT INTO PrdStdInfo (PrdCode, Color, ModifyTime) VALUES (@p0, @p1, GETDATE())", "P" + code, "C" + code);
            if (!order)
            {
                // Without an order the material's ID is returned, which the FS label test uses to
                // pick the material.
                return mtrID;
            }
            Sql("INSERT INTO BL.PurchaseOrder (POID, BillNo, IsAudit, ModifyTime, PurchaseDate) VALUES (@p0, @p1, 1, GETDATE(), GETDATE())", poID, "PO" + code);
            Sql("INSERT INTO BL.PurchaseOrderDetail (DetailID, POID, MtrID, PurchaseQty, Price, Amount) VALUES (@p0, @p1, @p2, 100, 1, 100)", detailID, poID, mtrID);
            // poID is reassigned inside the argument list, so the detail inserted next belongs to
            // the second order ("B", quantity 1) rather than the first.
            Sql("INSERT INTO BL.PurchaseOrder (POID, BillNo, IsAudit, ModifyTime, PurchaseDate) VALUES (@p0, @p1, 1, GETDATE(), GETDATE())", poID = Guid.NewGuid(), "PO" + code + "B");
            Sql("INSERT INTO BL.PurchaseOrderDetail (DetailID, POID, MtrID, PurchaseQty, Price, Amount) VALUES (NEWID(), @p0, @p1, 1, 1, 1)", poID, mtrID);
            // With an order the first order's detail ID is returned, and the label tests match it
            // against MtrLablePrint.PODetailID.
            return detailID;
        }

        private static int Count(string sql, params object[] values)
        {
            // Converts the scalar from a SELECT COUNT into an int for equality assertions.
            return Convert.ToInt32(Sql(sql, values));
        }

        /// <summary>
        /// One main window for these tests: FrmMain's Load leaves a pool thread that later invokes on it, so it
        /// is never disposed while the runner lives.
        /// </summary>
        private static FrmMain main;

        /// <summary>Signs in and opens the screen afresh through FrmMain's menu handler; it loads without a message.</summary>
        private static T Open<T>(string handler) where T : Form
        {
            // Signs in again before every open, so each screen sees a signed-in session even when
            // it is the first test to run.
            AppSession.SignIn();
            using (var dialogs = new Dialogs())
            {
                // The main window is created and shown only on the first call; every later call
                // reuses it.
                if (main == null)
                {
                    main = new FrmMain();
                    main.Show();
                }
                var tabs = TestEnv.Field<JacksiroKe.MdiTabCtrl.TabControl>(main, "tabControl1");
                // Every tab form left open by an earlier test is closed, so the handler opens a
                // new instance that loads current data.
                tabs.TabPages.ToList().ForEach(p => p.Form.Close());
                T frm = AppSession.Open<T>(main, handler);
                // Any message raised while the screen loads fails the test.
                Assert.Empty(dialogs.Messages);
                return frm;
            }
        }

        /// <summary>
        /// Casts the named BindingSource's list to T and copies it into a new List. That copy does
        /// not follow later reloads, so call Rows again after each action.
        /// </summary>
        private static List<T> Rows<T>(Form frm, string bs = "bsMain")
        {
            return TestEnv.Field<BindingSource>(frm, bs).List.Cast<T>().ToList();
        }

        /// <summary>
        /// Invokes the named private handler with a null sender and null event args, as if the
        /// button had been clicked.
        /// </summary>
        private static void Click(Form frm, string handler)
        {
            TestEnv.Call(frm, handler, null, null);
        }

        /// <summary>
        /// Sets the Text of the control stored in the named field; it does not raise Leave or other
        /// focus events.
        /// </summary>
        private static void Set(Form frm, string control, string text)
        {
            TestEnv.Field<Control>(frm, control).Text = text;
        }

        /// <summary>
        /// Fills an Info dialog, then presses its OK and closes it if it stayed open; OK runs after the
        /// Dialogs tick returns, so that the boxes it shows are answered too.
        /// </summary>
        private static Action<T> Fill<T>(Action<T> set) where T : Form
        {
            // The returned action runs on the dialog while the dialog is shown.
            return f =>
            {
                try
                {
                    set(f);
                }
                catch
                {
                    // If filling fails, the dialog is closed first so that its ShowDialog returns,
                    // and the original exception is then rethrown to the test.
                    f.Close();
                    throw;
                }
                f.BeginInvoke(new Action(() =>
                {
                    Click(f, "btnOK_Click");
                    // A dialog still open after OK was refused by its own checks; closing it lets
                    // the calling screen carry on so the test can inspect the messages.
                    if (f.DialogResult != DialogResult.OK)
                    {
                        f.Close();
                    }
                }));
            };
        }

        private static void Select<T>(Form frm, string bs, Func<T, bool> which)
        {
            BindingSource source = TestEnv.Field<BindingSource>(frm, bs);
            // Moves the current row to the first item matching the predicate, using the item's
            // index in the bound list.
            source.Position = source.List.Cast<T>().ToList().FindIndex(p => which(p));
        }

        private static KanbanInfo SeedBoard()
        {
            var kb = new KanbanInfo { KBID = Guid.NewGuid(), IPAddr = "127.0.0.1", KBName = "KB" + U(), UserID = "admin" };
            new IXTADOR.WMS.Data.Mgr.ESOP.KanbanInfoDAL().Add(kb);
            return kb;
        }

        [Fact]
        public void KanbanBoardsAreAddedEditedSwitchedAndDeleted()
        {
            // A seeded board makes sure the list has rows before the new one is added.
            SeedBoard();
            var frm = Open<FrmKanbanMgr>("tsmiKanbanMgr_Click");
            string ip = "127.0.14." + new Random().Next(2, 250), name = "KB" + U();
            using (new Dialogs().On<FrmKanbanInfo>(Fill<FrmKanbanInfo>(f => { Set(f, "txtIPAddr", ip); Set(f, "txtKBName", name); })))
            {
                Click(frm, "btnNew_Click");
            }
            // the query narrows the list while a later row is current
            TestEnv.Field<BindingSource>(frm, "bsMain").Position = Rows<KanbanInfo>(frm).Count - 1;
            Set(frm, "txtIPAddr", ip);
            Click(frm, "btnQuery_Click");
            // Filtering by the new address leaves exactly one row, which must carry the entered
            // name and start active.
            KanbanInfo kb = Rows<KanbanInfo>(frm).Single();
            Assert.Equal(name, TestEnv.Field<DataGridView>(frm, "dgvMain").Rows[0].Cells["KBName"].Value);
            Assert.True(kb.RecStatus);

            using (new Dialogs().On<FrmKanbanInfo>(Fill<FrmKanbanInfo>(f => Set(f, "txtKBName", name + "B"))))
            {
                Click(frm, "btnEdit_Click");
            }
            // Status toggles the current board, the one just edited and renamed with a "B" suffix,
            // so the database row must now be inactive.
            Click(frm, "btnStatus_Click");
            Assert.Equal(1, Count("SELECT COUNT(1) FROM KanbanInfo WHERE KBName = @p0 AND RecStatus = 0", name + "B"));

            // The empty Dialogs scope answers the delete confirmation.
            using (new Dialogs())
            {
                Click(frm, "btnDelete_Click");
            }
            Assert.Empty(Rows<KanbanInfo>(frm));
            Assert.Equal(0, Count("SELECT COUNT(1) FROM KanbanInfo WHERE IPAddr = @p0", ip));
        }

        [Fact]
        public void ABoardIPAlreadyInUseIsRefused()
        {
            // The new board reuses the seeded board's address, 127.0.0.1.
            KanbanInfo kb = SeedBoard();
            string name = "KB" + U();
            var frm = Open<FrmKanbanMgr>("tsmiKanbanMgr_Click");
            using (var dialogs = new Dialogs().On<FrmKanbanInfo>(Fill<FrmKanbanInfo>(f => { Set(f, "txtIPAddr", kb.IPAddr); Set(f, "txtKBName", name); })))
            {
                Click(frm, "btnNew_Click");
                // Only the part of the refusal message that stays the same is matched.
                Assert.Contains(dialogs.Messages, m => m.Contains("已被看板"));
            }
            // A refused board is not saved under its new name.
            Assert.Equal(0, Count("SELECT COUNT(1) FROM KanbanInfo WHERE KBName = @p0", name));
        }

        [Fact]
        public void ADocumentIsUploadedAndRecordedUnderItsProduct()
        {
            string prd = "P" + U(), file = Path.Combine(Path.GetTempPath(), "doc" + U() + ".pdf");
            // A small binary file; comparing it byte for byte below shows the upload neither
            // alters nor truncates content.
            File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70, 13, 10, 0, 255 });
            var frm = Open<FrmDocMgr>("tsmiDocMgr_Click");
            using (var board = new Board())
            using (new Dialogs().On<FrmDocInfo>(Fill<FrmDocInfo>(f => { Set(f, "txtPrdCode", prd); Set(f, "txtDocName", "SOP"); Set(f, "txtFileName", file); })))
            {
                Click(frm, "btnNew_Click");
                // The upload goes to the running board, which writes it under the same file name
                // into its folder.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(board.Dir, Path.GetFileName(file))));
            }
            Set(frm, "txtPrdCode", prd);
            Click(frm, "btnQuery_Click");
            DocInfo doc = Rows<DocInfo>(frm).Single();
            Assert.Equal(Path.GetFileName(file), doc.FileName);
            Assert.Equal("SOP", doc.DocName);
            // The status before the toggle is read first, so the database check below holds
            // whichever value the new row started with.
            bool active = doc.RecStatus;
            using (new Dialogs())
            {
                Click(frm, "btnStatus_Click");
            }
            Assert.Equal(1, Count("SELECT COUNT(1) FROM DocInfo WHERE DocID = @p0 AND RecStatus = @p1", doc.DocID, !active));
        }

        [Fact]
        public void ADocumentWhoseUploadFailsIsNotRecorded()
        {
            string prd = "P" + U(), file = Path.Combine(Path.GetTempPath(), "doc" + U() + ".pdf");
            // No board is running in this test, so the upload to port 7890 cannot succeed.
            File.WriteAllText(file, "x");
            var frm = Open<FrmDocMgr>("tsmiDocMgr_Click");
            using (var dialogs = new Dialogs().On<FrmDocInfo>(Fill<FrmDocInfo>(f => { Set(f, "txtPrdCode", prd); Set(f, "txtDocName", "SOP"); Set(f, "txtFileName", file); })))
            {
                Click(frm, "btnNew_Click");
                // The failed upload shows a message with this prefix.
                Assert.Contains(dialogs.Messages, m => m.StartsWith("文档上传失败"));
            }
            // The document must not be recorded when its upload fails.
            Assert.Equal(0, Count("SELECT COUNT(1) FROM DocInfo WHERE PrdCode = @p0", prd));
        }

        [Fact]
        public void DocumentsAreIssuedToABoardAndTheIssueIsRecorded()
        {
            KanbanInfo kb = SeedBoard();
            string prd = "P" + U();
            // The document is added through the DAL, so the issue screen lists its product on
            // opening.
            new IXTADOR.WMS.Data.Mgr.ESOP.DocInfoDAL().Add(new DocInfo { DocID = Guid.NewGuid(), PrdCode = prd, DocName = "SOP", FileName = "a.pdf", UserID = "admin" });
            var frm = Open<FrmIssueDocs>("tsmiIssueDocs_Click");
            // Both flags are set on the bound summary objects directly, marking the product for
            // issue and as the one shown first.
            Rows<DocSummaryInfo>(frm, "bsPrdCode").Where(p => p.PrdCode == prd).ToList().ForEach(p => { p.IsSelected = true; p.FirstShow = true; });
            Rows<KanbanInfo>(frm, "bsKanban").Single(p => p.KBID == kb.KBID).IsSelected = true;
            using (var board = new Board())
            using (var dialogs = new Dialogs())
            {
                Click(frm, "btnOK_Click");
                Assert.Empty(dialogs.Messages);
                // The board logs one summary line per load; the text must match exactly, including
                // the double space after LoadDocs.
                Assert.True(board.WaitFor("LoadDocs  " + kb.KBName + ": 1 products, 1 documents, first " + prd));
            }
            // The issue is recorded only after the board has answered.
            Assert.Equal(1, Count("SELECT COUNT(1) FROM IssueDocRec WHERE KBID = @p0 AND PrdCode = @p1", kb.KBID, prd));

            // The record query screen, filtered by board name, must list the issue for this
            // product.
            var query = Open<FrmIssueDocRecQuery>("tsmiIssueDocRecQuery_Click");
            Set(query, "txtKBName", kb.KBName);
            Click(query, "btnQuery_Click");
            Assert.Equal(prd, Rows<IssueDocRec>(query).Single().PrdCode);
        }

        [Fact]
        public void ABoardThatDoesNotAnswerGetsNoIssueRecord()
        {
            KanbanInfo kb = SeedBoard();
            string prd = "P" + U();
            new IXTADOR.WMS.Data.Mgr.ESOP.DocInfoDAL().Add(new DocInfo { DocID = Guid.NewGuid(), PrdCode = prd, DocName = "SOP", FileName = "a.pdf", UserID = "admin" });
            var frm = Open<FrmIssueDocs>("tsmiIssueDocs_Click");
            Rows<DocSummaryInfo>(frm, "bsPrdCode").Where(p => p.PrdCode == prd).ToList().ForEach(p => { p.IsSelected = true; p.FirstShow = true; });
            Rows<KanbanInfo>(frm, "bsKanban").Single(p => p.KBID == kb.KBID).IsSelected = true;
            // No board process is running, so the request to the seeded board fails.
            using (var dialogs = new Dialogs())
            {
                Click(frm, "btnOK_Click");
                // Exactly one message is expected, beginning with the name of the board that
                // failed.
                Assert.StartsWith(kb.KBName + "看板下发请求失败", dialogs.Messages.Single());
            }
            // A failed issue leaves no record for the board.
            Assert.Equal(0, Count("SELECT COUNT(1) FROM IssueDocRec WHERE KBID = @p0", kb.KBID));
        }

        [Fact]
        public void BoardsAreRestartedAndShutDownAndASilentBoardIsReported()
        {
            KanbanInfo kb = SeedBoard();
            var frm = Open<FrmKBPower>("tsmiKBPowerCtrl_Click");
            Rows<KanbanInfo>(frm, "bsKanban").Single(p => p.KBID == kb.KBID).IsSelected = true;
            using (var board = new Board())
            using (var dialogs = new Dialogs())
            {
                // Both commands are sent while the board runs; their log lines are awaited only
                // afterwards, which works because WaitFor also matches lines printed earlier.
                Click(frm, "btnRestart_Click");
                Click(frm, "btnShutdown_Click");
                Assert.Empty(dialogs.Messages);
                Assert.True(board.WaitFor("PowerCtrl r"));
                Assert.True(board.WaitFor("PowerCtrl s"));
            }
            // The board has been disposed by now, so the same restart request fails with one
            // message naming the board.
            using (var dialogs = new Dialogs())
            {
                Click(frm, "btnRestart_Click");
                Assert.StartsWith(kb.KBName + "看板请求失败", dialogs.Messages.Single());
            }
        }

        /// <summary>Picks the order and material of <paramref name="code"/> in FrmMtrLablePrintInfo and asks for count labels.</summary>
        private static Action<FrmMtrLablePrintInfo> MtrLabels(string code, string count)
        {
            return Fill<FrmMtrLablePrintInfo>(f =>
            {
                // The order combo's items are PurchaseOrder objects, so the test's order is found
                // by its bill number.
                var bill = TestEnv.Field<ComboBox>(f, "cbBillNo");
                int bi = bill.Items.Cast<PurchaseOrder>().ToList().FindIndex(p => p.BillNo == "PO" + code);
                // the newest order comes preselected with no materials loaded, so another one is picked first
                bill.SelectedIndex = bi == 0 ? 1 : 0;
                // Selecting the order again after selecting another one loads that order's
                // materials into the material combo.
                bill.SelectedIndex = bi;
                var mtr = TestEnv.Field<ComboBox>(f, "cbMtrCode");
                // The material combo's items are order details, matched on the seeded material
                // code.
                mtr.SelectedIndex = mtr.Items.Cast<PurchaseOrderDetail>().ToList().FindIndex(p => p.MtrCode == "M" + code);
                Set(f, "txtPrintCount", count);
                // The quantity 12.5 lets the saved labels be checked as the decimal 12.5m.
                Set(f, "txtQty", "12.5");
            });
        }

        [Fact]
        public void MaterialLabelsAreSavedWithSerialNumbersAndThePrinterErrorIsShown()
        {
            string code = U();
            Guid detailID = SeedMaterial(code, true);
            var frm = Open<FrmMtrLablePrintMgr>("tsmiMtrLable_Click");
            // Filtering the list by the new order makes it show only the labels created in this
            // test.
            Set(frm, "txtBillNo", "PO" + code);
            using (var dialogs = new Dialogs().On<FrmMtrLablePrintInfo>(MtrLabels(code, "3")))
            {
                Click(frm, "btnNew_Click");
                // The first message is the print confirmation, which carries the bill number and
                // the count, 3.
                Assert.Equal("是否打印BillNo :PO" + code + "的物料流水标签3张", dialogs.Messages[0]);
                // Saved labels are then sent to the printer, and the test expects a message that
                // starts with the print-failure text.
                Assert.StartsWith("打印失败", dialogs.Messages[1]);
            }
            List<MtrLablePrint> labels = Rows<MtrLablePrint>(frm).OrderBy(p => p.SN).ToList();
            Assert.Equal(3, labels.Count);
            Assert.All(labels, p => Assert.Equal("P" + code, p.PrdCode));
            Assert.All(labels, p => Assert.Equal(12.5m, p.Qty));
            // An SN is "SN-", six digits and at least five more digits.
            Assert.All(labels, p => Assert.Matches(@"^SN-\d{6}\d{5,}$", p.SN));
            // "SN-" plus six digits is 3 + 6 = 9 characters, so Substring(9) is the serial. For
            // example "SN-24010100007" gives 7.
            int first = int.Parse(labels[0].SN.Substring(9));
            // The three labels of one batch have consecutive serials.
            Assert.Equal(new[] { first, first + 1, first + 2 }, labels.Select(p => int.Parse(p.SN.Substring(9))));
            // Every label row keeps the order detail it was printed for and the material's colour
            // code.
            Assert.Equal(3, Count("SELECT COUNT(1) FROM MtrLablePrint WHERE PODetailID = @p0 AND ColorCode = @p1", detailID, "C" + code));
        }

        [Fact]
        public void LabelCountsOutside1To100AreRefusedAndTheNextBatchContinuesTheDaysSerials()
        {
            string code = U();
            Guid detailID = SeedMaterial(code, true);
            var frm = Open<FrmMtrLablePrintMgr>("tsmiMtrLable_Click");
            // A count of 0, a count of 101 and text that is not a number must each be refused with
            // the same single message.
            foreach (string count in new[] { "0", "101", "x" })
            {
                using (var dialogs = new Dialogs().On<FrmMtrLablePrintInfo>(MtrLabels(code, count)))
                {
                    Click(frm, "btnNew_Click");
                    Assert.Equal(new[] { "请输入正确的打印张数(1~100)" }, dialogs.Messages);
                }
            }
            // Refused counts save nothing for this order detail.
            Assert.Equal(0, Count("SELECT COUNT(1) FROM MtrLablePrint WHERE PODetailID = @p0", detailID));
            // A batch of 1 and then a batch of 2 are saved for the same order.
            foreach (string count in new[] { "1", "2" })
            {
                using (new Dialogs().On<FrmMtrLablePrintInfo>(MtrLabels(code, count)))
                {
                    Click(frm, "btnNew_Click");
                }
            }
            // Labels are read back through the DAL for the order, from midnight today until one
            // minute ahead.
            List<string> sns = new IXTADOR.WMS.Data.Mgr.MtrLablePrintMgrDAL().Get(DateTime.Today, DateTime.Now.AddMinutes(1), "PO" + code)
                .Select(p => p.SN).OrderBy(p => p).ToList();
            Assert.Equal(3, sns.Count);
            // If the single label is serial n, the batch of two must hold n+1 and n+2, so the
            // lowest and highest differ by 2. This relies on all three serials having the same
            // number of digits, so that text order matches numeric order.
            Assert.Equal(int.Parse(sns[0].Substring(9)) + 2, int.Parse(sns[2].Substring(9)));
        }

        [Fact]
        public void FSMaterialLabelsAreSavedAndListedWithTheProductsOtherLabels()
        {
            string code = U();
            // FS labels need a material but no purchase order.
            Guid mtrID = SeedMaterial(code, false);
            var frm = Open<FrmFSMtrLablePrintMgr>("tsmiFSMtrLable_Click");
            // The product filter on the main screen keeps the listed labels to this test's
            // product.
            Set(frm, "txtPrdCode", "P" + code);
            using (var dialogs = new Dialogs().On<FrmFSMtrLablePrintInfo>(Fill<FrmFSMtrLablePrintInfo>(f =>
            {
                // The material is picked by ID from the dialog's bound list.
                Select<Material>(f, "bsMaterial", p => p.MtrID == mtrID);
                Set(f, "txtPrintCount", "2");
                Set(f, "txtQty", "5");
            })))
            {
                Click(frm, "btnNew_Click");
                // The labels are saved; only the print failure is reported.
                Assert.StartsWith("打印失败", dialogs.Messages.Single());
            }
            List<FSMaterialPrint> labels = Rows<FSMaterialPrint>(frm);
            Assert.Equal(2, labels.Count);
            // The saved material code is the original code with "-FS" appended.
            Assert.All(labels, p => Assert.Equal("M" + code + "-FS", p.NewMtrCode));
            // An SN starts with "FS-" and today's date as yyMMdd.
            Assert.All(labels, p => Assert.StartsWith("FS-" + DateTime.Now.ToString("yyMMdd"), p.SN));
            // The detail list holds the same SNs as the main list.
            Assert.Equal(labels.Select(p => p.SN).OrderBy(p => p), Rows<FSMaterialPrint>(frm, "bsDetail").Select(p => p.SN).OrderBy(p => p));
        }

        [Fact]
        public void BoxSNLabelsAreAddedInABatchAndDeleted()
        {
            string model = "MD" + U();
            var frm = Open<FrmSNLabelMgr>("tsmiCycleBoxLable_Click");
            Set(frm, "txtModel", model);
            // The SN box has a blank line between the two entries and a trailing line break.
            using (var dialogs = new Dialogs().On<FrmSNLabelInfo>(Fill<FrmSNLabelInfo>(f => { Set(f, "txtModel", model); Set(f, "txtSNs", model + "-1\r\n\r\n" + model + "-2\r\n"); })))
            {
                Click(frm, "btnNew_Click");
                Assert.StartsWith("打印失败", dialogs.Messages.Single());
            }
            // Blank lines are skipped, so only the two non-empty SNs are saved.
            Assert.Equal(new[] { model + "-1", model + "-2" }, Rows<BoxSNLabelPrintRec>(frm).Select(p => p.SN).OrderBy(p => p));
            // Only the selected row is deleted; the other SN must stay.
            Select<BoxSNLabelPrintRec>(frm, "bsMain", p => p.SN == model + "-1");
            using (new Dialogs())
            {
                Click(frm, "btnDelete_Click");
            }
            Assert.Equal(model + "-2", Rows<BoxSNLabelPrintRec>(frm).Single().SN);
            Assert.Equal(0, Count("SELECT COUNT(1) FROM BoxSNLabelPrintRec WHERE SN = @p0", model + "-1"));
        }

        [Fact]
        public void StockOutPlansGetCategoriesWithDetailsAndAreDeletedWithThem()
        {
            string bill = "SOP" + U();
            var frm = Open<FrmStockOutPlanMgr>("tsmiSockOutPlanMgr_Click");
            using (new Dialogs().On<FrmStockOutPlanInfo>(Fill<FrmStockOutPlanInfo>(f => { Set(f, "txtBillNo", bill); Set(f, "txtCustomer", "客户" + bill); Set(f, "txtAddr", "地址"); })))
            {
                Click(frm, "btnNew_Click");
            }
            // A new plan is added and becomes the current row, so the category buttons below act
            // on it.
            StockOutPlan plan = Rows<StockOutPlan>(frm).Single(p => p.BillNo == bill);
            Assert.Same(plan, TestEnv.Field<BindingSource>(frm, "bsMain").Current);
            using (new Dialogs().On<FrmStockOutPlanCatInfo>(Fill<FrmStockOutPlanCatInfo>(f =>
            {
                Set(f, "txtCatName", "A区");
                Set(f, "txtPrdCode", "P1");
                Set(f, "txtQty", "5");
                // Inside the dialog, btnAdd appends the entered product and quantity as a detail
                // of the category being edited.
                Click(f, "btnAdd_Click");
            })))
            {
                Click(frm, "btnNewCat_Click");
            }
            Assert.Equal("A区", Rows<StockOutPlanCat>(frm, "bsCat").Single().CatName);
            Assert.Equal(5, Rows<StockOutPlanCatDetail>(frm, "bsDetail").Single().Qty);

            using (new Dialogs().On<FrmStockOutPlanCatInfo>(Fill<FrmStockOutPlanCatInfo>(f =>
            {
                Set(f, "txtCatName", "B区");
                ((StockOutPlanCatDetail)TestEnv.Field<BindingSource>(f, "bsDetail")[0]).Qty = 7;
                Set(f, "txtPrdCode", "P2");
                Set(f, "txtQty", "3");
                Set(f, "txtDtRemark", "急");
                Click(f, "btnAdd_Click");
            })))
            {
                Click(frm, "btnEditCat_Click");
            }
            Assert.Equal("B区", Rows<StockOutPlanCat>(frm, "bsCat").Single().CatName);
            // The edit keeps one category and renames it; its details must become P1 with quantity
            // 7 plus the new P2 with 3.
            Assert.Equal(new[] { "P1:7", "P2:3" }, Rows<StockOutPlanCatDetail>(frm, "bsDetail").Select(p => p.PrdCode + ":" + p.Qty).OrderBy(p => p));

            // Status toggles the plan to inactive with no dialog.
            Click(frm, "btnStatus_Click");
            Assert.Equal(1, Count("SELECT COUNT(1) FROM StockOutPlan WHERE RecID = @p0 AND RecStatus = 0", plan.RecID));
            using (new Dialogs())
            {
                Click(frm, "btnDelete_Click");
            }
            Assert.DoesNotContain(plan, Rows<StockOutPlan>(frm));
            // Deleting a plan must also remove its categories and their details; the sum of both
            // counts must be zero.
            Assert.Equal(0, Count("SELECT COUNT(1) FROM StockOutPlanCatDetail D INNER JOIN StockOutPlanCat C ON C.CatID = D.CatID WHERE C.RecID = @p0", plan.RecID)
                + Count("SELECT COUNT(1) FROM StockOutPlanCat WHERE RecID = @p0", plan.RecID));
        }

        [Fact]
        public void ANewPlanForAKnownCustomerTakesTheContactOfItsLastPlan()
        {
            string cstm = "客户" + U();
            // An existing plan for a new customer name holds the contact, phone and address.
            Sql("INSERT INTO StockOutPlan (RecID, BillNo, Customer, Contact, PhoneNo, Addr, ModifyTime, RecStatus) VALUES (@p0, @p1, @p2, '张三', '123', '一号路', GETDATE(), 1)",
                Guid.NewGuid(), "SOP" + U(), cstm);
            AppSession.SignIn();
            // The dialog is built directly in add mode instead of through a screen.
            using (var frm = new FrmStockOutPlanInfo(ManageType.Add, null))
            {
                Set(frm, "txtCustomer", cstm);
                // Leaving the customer box looks up the customer's last plan and copies its
                // contact, phone and address into the empty fields.
                Click(frm, "txtCustomer_Leave");
                Assert.Equal(new[] { "张三", "123", "一号路" }, new[] { "txtContact", "txtPhoneNo", "txtAddr" }.Select(c => TestEnv.Field<Control>(frm, c).Text));
            }
        }

        [Fact]
        public void AStockCheckPlanTakesTheBoxesInStockAndRecordsChecks()
        {
            string bill = "CK" + U();
            Guid inBox = Guid.NewGuid(), outBox = Guid.NewGuid();
            // One box is in stock (IsOut 0) and one has been shipped (IsOut 1); both have
            // bill-based box numbers so they can be found.
            Sql("INSERT INTO StockInRecBoxDetail (RowID, RecID, BoxNo, CurrentStockPos, IsOut, Qty) VALUES (@p0, @p1, @p2, 'A-01', 0, 10)", inBox, Guid.NewGuid(), bill + "-IN");
            Sql("INSERT INTO StockInRecBoxDetail (RowID, RecID, BoxNo, CurrentStockPos, IsOut, Qty) VALUES (@p0, @p1, @p2, 'A-02', 1, 10)", outBox, Guid.NewGuid(), bill + "-OUT");
            var frm = Open<FrmStkCheckPlanMgr>("tsmiStkCheckPlanMgr_Click");
            using (new Dialogs().On<FrmStkCheckPlanInfo>(Fill<FrmStkCheckPlanInfo>(f => { Set(f, "txtBillNo", bill); Set(f, "txtStockCode", "WH1"); })))
            {
                Click(frm, "btnNew_Click");
            }
            // The new plan becomes the current row, and its detail list holds the stock boxes.
            Assert.Equal(bill, ((StkCheckPlan)TestEnv.Field<BindingSource>(frm, "bsMain").Current).BillNo);
            List<StkCheckPlanDetail> details = Rows<StkCheckPlanDetail>(frm, "bsDetail");
            Assert.Contains(details, p => p.BoxNo == bill + "-IN" && p.CheckResultStr == "未扫描/亏");
            // Shipped boxes are left out of the check plan.
            Assert.DoesNotContain(details, p => p.BoxNo == bill + "-OUT");

            Select<StkCheckPlanDetail>(frm, "bsDetail", p => p.StkInRowID == inBox);
            // Checking the selected box changes its result to the checked state and records the
            // signed-in user.
            Click(frm, "btnCheck_Click");
            StkCheckPlanDetail checkedBox = Rows<StkCheckPlanDetail>(frm, "bsDetail").Single(p => p.StkInRowID == inBox);
            Assert.Equal("正常", checkedBox.CheckResultStr);
            Assert.Equal("admin", checkedBox.CheckUserID);
        }

        [Fact]
        public void ProductionPlansAreAddedAuditedUnauditedAndDeleted()
        {
            string bill = "MO" + U();
            var frm = Open<FrmProducePlanMgr>("tsmiProducePlanMgr_Click");
            // A model tonnage of 150.5 checks that a decimal with a fraction survives the round
            // trip.
            using (new Dialogs().On<FrmProducePlanInfo>(Fill<FrmProducePlanInfo>(f => { Set(f, "txtProBillNo", bill); Set(f, "txtPrdCode", "P" + bill); Set(f, "txtEqQty", "2"); Set(f, "txtModelTon", "150.5"); })))
            {
                Click(frm, "btnNew_Click");
            }
            Set(frm, "txtProBillNo", bill);
            Click(frm, "btnQuery_Click");
            ProducePlan plan = Rows<ProducePlan>(frm).Single();
            Assert.Equal(150.5m, plan.ModelTon);
            Assert.False(plan.AuditStatus);

            // One Dialogs scope records the messages of all the actions below, in order.
            using (var dialogs = new Dialogs())
            {
                Click(frm, "btnAudit_Click");
                Assert.True(Rows<ProducePlan>(frm).Single().AuditStatus);
                Click(frm, "btnEdit_Click");
                Click(frm, "btnDelete_Click");
                // The audit asks for confirmation and reports completion; then edit and delete of
                // the audited plan are each refused with a message.
                Assert.Equal(new[] { "确认审核生产计划 " + bill + "？", "审核完成", "计划已审核，不能修改！", "计划已审核，不能删除！" }, dialogs.Messages);
                Click(frm, "btnUnAudit_Click");
                // After the audit is undone, delete succeeds.
                Click(frm, "btnDelete_Click");
            }
            Assert.Empty(Rows<ProducePlan>(frm));
            Assert.Equal(0, Count("SELECT COUNT(1) FROM ProducePlan WHERE ProBillNo = @p0", bill));
        }

        [Fact]
        public void GlueHeadAmountsAreAddedEditedAndDeleted()
        {
            string order = "OD" + U();
            var frm = Open<FrmGlueHeadActualAmountMgr>("tsmiGlueHeadMgr_Click");
            using (new Dialogs().On<FrmGlueHeadActualAmountInfo>(Fill<FrmGlueHeadActualAmountInfo>(f => { Set(f, "txtModelNo", "X1"); Set(f, "txtOrderNo", order); Set(f, "txtWeight", "1.25"); })))
            {
                Click(frm, "btnNew_Click");
            }
            // Querying by the new order number keeps only this test's row in the list.
            Set(frm, "txtOrderNo", order);
            Click(frm, "btnQuery_Click");
            Assert.Equal(1.25m, Rows<GlueHeadActualAmount>(frm).Single().Weight);
            using (new Dialogs().On<FrmGlueHeadActualAmountInfo>(Fill<FrmGlueHeadActualAmountInfo>(f => Set(f, "txtWeight", "2.5"))))
            {
                Click(frm, "btnEdit_Click");
            }
            // The edited weight is read back from the table to show it was saved, not just shown.
            Assert.Equal(2.5m, Convert.ToDecimal(Sql("SELECT Weight FROM BL.GlueHeadActualAmount WHERE OrderNo = @p0", order)));
            using (new Dialogs())
            {
                Click(frm, "btnDelete_Click");
            }
            Assert.Empty(Rows<GlueHeadActualAmount>(frm));
            Assert.Equal(0, Count("SELECT COUNT(1) FROM BL.GlueHeadActualAmount WHERE OrderNo = @p0", order));
        }
    }
}
