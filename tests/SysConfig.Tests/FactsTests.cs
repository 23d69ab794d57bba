/*
 * Drives FrmFacts and its FrmEditFact dialog for 案由 1, 2 and 3 of the seed data and compares the
 * grid with what StdService holds. The service keeps 违章事实 in static memory for the server's life.
 * For that reason each test that adds facts deletes them again before it ends, leaving its 案由 as
 * the next test expects. Listed and OnServer render rows in one "序号 text" form so their arrays
 * compare directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.WebService.SysConfig;
using SysConfigApp;
using SysConfigExample;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>违法事实 maintenance through FrmFacts and FrmEditFact, against the web service stand-in.</summary>
    public class FactsTests
    {
        /// <summary>The grid's facts, top to bottom, as (序号, 违章事实).</summary>
        static string[] Listed(FrmFacts form)
        {
            // Cells are read by column name in display order, so the result follows the grid's own
            // sort.
            return Ui.Field<DataGridView>(form, "dgv违章事实").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["序号"].Value + " " + r.Cells["违章事实"].Value).ToArray();
        }

        /// <summary>The server's facts of the 案由, in 序号 order, read back as the example reads them.</summary>
        static string[] OnServer(int 案由ID)
        {
            Program.Connect(Ui.StdServiceUrl);
            // Connect runs first so that _sysdb is read back again instead of keeping the form's
            // unsaved edits. Select with a filter and a sort string then returns the 案由's rows
            // ordered by 序号.
            return SysConfigInfo._sysdb.违章事实.Select("案由ID = " + 案由ID, "序号")
                .Select(r => r["序号"] + " " + r["违章事实"]).ToArray();
        }

        /// <summary>
        /// Shows the 案由's FrmFacts. Mono's grid stays bound to the shared DefaultView after it is
        /// disposed and then swallows the view's next deletion, so it is unbound with the form.
        /// </summary>
        static FrmFacts Open(int 案由ID)
        {
            FrmFacts form = Ui.Shown(Program.FactsForm(案由ID));
            form.Disposed += (s, e) => Ui.Field<DataGridView>(form, "dgv违章事实").DataSource = null;
            return form;
        }

        static void Select(FrmFacts form, int index)
        {
            DataGridView grid = Ui.Field<DataGridView>(form, "dgv违章事实");
            grid.ClearSelection();
            // A negative index leaves nothing selected, which is how the prompt tests are set up.
            if (index >= 0) grid.Rows[index].Selected = true;
        }

        static void Click(FrmFacts form, string button)
        {
            // PerformClick raises the tool button's Click as a user's click would.
            Ui.Field<ToolStripButton>(form, button).PerformClick();
        }

        /// <summary>Answers FrmEditFact: types the text and clicks 确定.</summary>
        static Action<Form> Edit(string text)
        {
            return form =>
            {
                Ui.Field<TextBox>(form, "txt违章事实").Text = text;
                // Clicking 确定 makes the dialog return the typed text to FrmFacts.
                Ui.Field<Button>(form, "btnOK").PerformClick();
            };
        }

        [Fact]
        public void AddEditMoveAndDeleteReachTheServer()
        {
            string text = Guid.NewGuid().ToString();
            Program.Connect(Ui.StdServiceUrl);
            using (FrmFacts form = Open(1))
            {
                // The new fact lands at index count, the first row after the existing ones.
                int count = Listed(form).Length;
                using (new Modals(Edit("新的事实")))
                    Click(form, "btnAdd");
                Select(form, count);
                using (new Modals(Edit(text)))
                    Click(form, "btnEdit");
                Select(form, count);
                Click(form, "btnUp");
                // Example with 5 facts: the new fact is row 5 with 序号 6; moving it up puts it at
                // row 4 with 序号 5, which is count.
                Assert.Equal(count + " " + text, Listed(form)[count - 1]);
                // A move must reach the server at once; no separate save is done.
                Assert.Equal(Listed(form), OnServer(1));
                Select(form, count - 1);
                // Moving it back down restores the order, so the delete below removes the test's
                // own fact.
                Click(form, "btnDown");
                Select(form, count);
                using (new Modals(Modals.Answer(DialogResult.Yes)))
                    Click(form, "btnDelete");
                Assert.Equal(count, Listed(form).Length);
                Assert.Equal(Listed(form), OnServer(1));
                // The edited text is gone both from the grid and, through the previous assert,
                // from the server.
                Assert.DoesNotContain(Listed(form), f => f.EndsWith(text));
            }
        }

        [Fact]
        public void ListShowsOnlyThe案由sFactsIn序号Order()
        {
            Program.Connect(Ui.StdServiceUrl);
            违章事实Row[] facts = SysConfigInfo._sysdb.违章事实.Rows.Cast<违章事实Row>().Where(r => r.案由ID == 2).OrderBy(r => r.序号).ToArray();
            // This 序号 change stays local and is never saved. The form still lists the fact last,
            // which shows it sorts by 序号 and not by storage order.
            facts[0].序号 = 99;
            using (FrmFacts form = Open(2))
            {
                string[] listed = Listed(form);
                Assert.Equal("违法停车", Ui.Field<Label>(form, "lbl案由").Text);
                // The expected order is the other facts, then the first one now numbered 99.
                Assert.Equal(facts.Skip(1).Concat(facts.Take(1)).Select(r => r.序号 + " " + r.违章事实), listed);
            }
        }

        [Fact]
        public void AddNumbersTheRowLastEvenAfterADeletionWithANewIDAndCancelLeavesNoRow()
        {
            Program.Connect(Ui.StdServiceUrl);
            // The largest ID taken before adding, so the new row can be recognised by a larger
            // one.
            int lastID = SysConfigInfo._sysdb.违章事实.Rows.Cast<违章事实Row>().Max(r => r.违章事实ID);
            using (FrmFacts form = Open(3))
            {
                string[] before = Listed(form);
                using (new Modals(form2 => Ui.Field<Button>(form2, "btnCancel").PerformClick()))
                    Click(form, "btnAdd");
                Assert.Equal(before, Listed(form));
                // Cancelling leaves no row locally or on the server.
                Assert.Equal(before, OnServer(3));
            }
            using (FrmFacts form = Open(3))
            {
                int count = Listed(form).Length;
                using (new Modals(Edit("新增的事实")))
                    Click(form, "btnAdd");
                违章事实Row added = SysConfigInfo._sysdb.违章事实.Rows.Cast<违章事实Row>().Single(r => r.违章事实ID > lastID);
                // The new row belongs to 案由 3 and is numbered one past the last.
                Assert.Equal(new[] { 3, count + 1 }, new[] { added.案由ID, added.序号 });
                // The dialogs are answered in order: the second add, the delete confirmation, then
                // the add after the deletion.
                using (new Modals(Edit("下一条事实"), Modals.Answer(DialogResult.Yes), Edit("删除后新增的事实")))
                {
                    Click(form, "btnAdd");
                    Select(form, count);
                    Click(form, "btnDelete");
                    Click(form, "btnAdd");
                }
                // After deleting the fact numbered count+1, count+1 rows remain, yet the next one
                // gets count+3. Numbers keep counting up after the largest instead of reusing the
                // freed one.
                Assert.Equal(new[] { (count + 2) + " 下一条事实", (count + 3) + " 删除后新增的事实" }, Listed(form).Skip(count));
                Assert.Equal(Listed(form), OnServer(3));
                // Deleting index count twice removes both remaining added facts, restoring 案由 3.
                using (new Modals(Modals.Answer(DialogResult.Yes), Modals.Answer(DialogResult.Yes)))
                {
                    Select(form, count);
                    Click(form, "btnDelete");
                    Select(form, count);
                    Click(form, "btnDelete");
                }
            }
        }

        [Fact]
        public void AMoveTheServiceRefusesIsReported()
        {
            Program.Connect(Ui.StdServiceUrl);
            using (FrmFacts form = Open(1))
            {
                string[] before = Listed(form);
                int count = before.Length;
                using (new Modals(Edit("留下的事实"), Edit("别人删除的事实")))
                {
                    Click(form, "btnAdd");
                    Click(form, "btnAdd");
                }
                // Another user deletes the second new fact on the server.
                SysDB theirs = SysConfigInfo._BnsSysConfig.GetSysDB();
                // The delete runs on a copy from GetSysDB, so the form's own data still holds the
                // row.
                theirs.违章事实.FindBy违章事实ID((int)Ui.Field<DataGridView>(form, "dgv违章事实").Rows[count + 1].Cells["违章事实ID"].Value).Delete();
                // GetChanges carries only the deleted row; the row exists on the server, so Save
                // accepts it.
                Assert.Equal("OK", SysConfigInfo._BnsSysConfig.SaveFacts((违章事实DataTable)theirs.违章事实.GetChanges()));
                using (Modals modals = new Modals())
                {
                    Select(form, count);
                    // Swapping with the deleted neighbour sends it as a changed row that Find no
                    // longer locates. Save then throws DBConcurrencyException, rejects the whole
                    // save and answers the message.
                    Click(form, "btnDown");
                    Select(form, count + 1);
                    Click(form, "btnUp");
                    // Both directions must report failure, one message each, in click order.
                    Assert.Equal(new[] { "下移失败！", "上移失败！" }, modals.Messages.Select(m => m.Split('！')[0] + "！"));
                }
                // Reconnecting replaces the form's stale data, so the remaining added fact can be
                // deleted and 案由 1 matches its state before the test.
                Program.Connect(Ui.StdServiceUrl);
                Select(form, count);
                using (new Modals(Modals.Answer(DialogResult.Yes)))
                    Click(form, "btnDelete");
                Assert.Equal(before, OnServer(1));
            }
        }

        [Fact]
        public void UpAndDownSwapWithTheNeighbourAndStopAtTheEnds()
        {
            Program.Connect(Ui.StdServiceUrl);
            using (FrmFacts form = Open(2))
            {
                string[] before = Listed(form);
                int last = before.Length - 1;
                Select(form, 0);
                Click(form, "btnUp");
                Select(form, last);
                Click(form, "btnDown");
                // Up on the first row and down on the last change nothing.
                Assert.Equal(before, Listed(form));
                Select(form, last - 1);
                Click(form, "btnDown");
                string[] after = Listed(form);
                // Substring(1) drops the first character, the start of the 序号. The texts swap
                // places while the numbers stay with their positions.
                Assert.Equal(before[last].Substring(1), after[last - 1].Substring(1));
                Assert.Equal(before[last - 1].Substring(1), after[last].Substring(1));
                Assert.Equal(after, OnServer(2));
            }
        }

        [Fact]
        public void NothingChangesWithoutASelectionOrWhenDeleteIsRefused()
        {
            Program.Connect(Ui.StdServiceUrl);
            using (FrmFacts form = Open(1))
            {
                string[] before = Listed(form);
                Select(form, -1);
                using (Modals modals = new Modals())
                {
                    foreach (string button in new[] { "btnEdit", "btnDelete", "btnUp", "btnDown" })
                        Click(form, button);
                    // One prompt per button, in the order clicked, with the action's word set into
                    // the same sentence.
                    Assert.Equal(new[] { "修改", "删除", "上移", "下移" }.Select(a => "请先选择要" + a + "的违法事实！"), modals.Messages);
                }
                Select(form, 0);
                // Answering No to the confirmation must keep the fact.
                using (new Modals(Modals.Answer(DialogResult.No)))
                    Click(form, "btnDelete");
                Assert.Equal(before, Listed(form));
                Assert.Equal(before, OnServer(1));
            }
        }
    }
}
