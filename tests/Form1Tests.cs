/*
 * Drives Form1 through its named controls and checks the grid rows, the status bar and the files
 * on disk after each action. Each test opens a fresh window through WindowTest and makes its files
 * in that test's folder. Pairs are added by filling both text boxes and pressing Add, and then the
 * test clicks buttons or row-menu items. The Watch tests use OpenFast so the timer ticks every
 * second, and they hold a target open with FileShare.None to force the Locked state until the
 * stream is closed.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FileForcer.Tests
{
    public class Form1Tests : WindowTest
    {
        /// <summary>
        /// Expected status colour of a replaced row.
        /// </summary>
        private static readonly Color Teal = Color.FromArgb(15, 110, 106);
        /// <summary>
        /// Expected colour of a master-missing row and of an error message in the status label.
        /// </summary>
        private static readonly Color Red = Color.FromArgb(163, 45, 45);

        /// <summary>
        /// Returns the fore colour that the grid gives one row's status cell. A temporary handler
        /// on CellFormatting reads it.
        /// </summary>
        private static Color StatusColour(Form form, int row)
        {
            // Catches the style after Form1's own CellFormatting handler has set it.
            Color colour = Color.Empty;
            DataGridView grid = Grid(form);
            DataGridViewCellFormattingEventHandler peek = (s, e) =>
            {
                if (grid.Columns[e.ColumnIndex].Name == "colStatus") colour = e.CellStyle.ForeColor;
            };
            grid.CellFormatting += peek;
            // Reading FormattedValue raises CellFormatting for this cell at once, and the handlers
            // run in the order they were added.
            _ = grid.Rows[row].Cells["colStatus"].FormattedValue;
            // Unhooked again so that repeated calls don't pile up handlers on the grid.
            grid.CellFormatting -= peek;
            return colour;
        }

        /// <summary>
        /// Same as Open, but with a one-second delay, so that timer-driven tests finish well inside
        /// PumpUntil's eight-second limit.
        /// </summary>
        private Form1 OpenFast()
        {
            Form1 form = Open();
            Find<NumericUpDown>(form, "numericUpDown_TimerDelay").Value = 1;
            return form;
        }

        [Fact]
        public void Start_ShowsTheEmptyWindow()
        {
            Form1 form = Open();

            Assert.Equal("File Forcer", form.Text);
            Assert.Equal("Ready", StatusText(form));
            Assert.Equal("Waiting: 0   Replaced: 0", Counts(form));
            // The delay starts at 10 seconds.
            Assert.Equal(10, Find<NumericUpDown>(form, "numericUpDown_TimerDelay").Value);
            Assert.Equal(0, Grid(form).Rows.Count);
        }

        [Fact]
        public void TimerDelay_SetsTheIntervalInSeconds()
        {
            Form1 form = Open();
            Find<NumericUpDown>(form, "numericUpDown_TimerDelay").Value = 3;

            // timer_Poll is private, so it is read by reflection; 3 seconds should give an
            // Interval of 3000 ms.
            var timer = (Timer)typeof(Form1).GetField("timer_Poll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(3000, timer.Interval);
        }

        [Fact]
        public void Add_ClassifiesThePairAndClearsTheBoxes()
        {
            Form1 form = Open();
            string master = MakeFile("master.txt", "good");
            string target = MakeFile("target.txt", "old target");

            Add(form, master, target);

            ForcedFile row = Row(form, 0);
            Assert.Equal("master.txt", row.MasterFileName);
            Assert.Equal("target.txt", row.TargetFileName);
            Assert.Equal(ForcedFile.ItemStatus.Waiting, row.Status);
            // "good" is written as 4 bytes.
            Assert.Equal(4, row.MasterSize);
            // "old target" is 10 bytes, so the sizes come from the actual files.
            Assert.Equal(10, row.TargetSize);
            // The date column is formatted to the minute from the file's last write time.
            Assert.Equal(File.GetLastWriteTime(target).ToString("yyyy-MM-dd HH:mm"), Grid(form).Rows[0].Cells["colTargetDate"].FormattedValue);
            Assert.Equal("", Find<TextBox>(form, "textBox_Master").Text);
            Assert.Equal("", Find<TextBox>(form, "textBox_Target").Text);
            Assert.Equal("Added 'target.txt'.", StatusText(form));
            Assert.Equal("Waiting: 1   Replaced: 0", Counts(form));

            // A missing master gives MasterMissing and a missing target gives TargetMissing.
            // Neither is counted as waiting, so the counts stay at one.
            Add(form, Path.Combine(Dir, "none.txt"), target);
            Add(form, master, Path.Combine(Dir, "gone.txt"));
            Assert.Equal(ForcedFile.ItemStatus.MasterMissing, Row(form, 1).Status);
            Assert.Equal(ForcedFile.ItemStatus.TargetMissing, Row(form, 2).Status);
            // A missing file shows empty details.
            Assert.Equal("", Grid(form).Rows[2].Cells["colTargetDate"].FormattedValue);
            Assert.Equal("", Grid(form).Rows[2].Cells["colTargetSize"].FormattedValue);
            Assert.Equal("Waiting: 1   Replaced: 0", Counts(form));
        }

        [Fact]
        public void Add_WithAnEmptyBox_IsRefused()
        {
            Form1 form = Open();

            // A box holding only spaces counts as empty.
            Add(form, MakeFile("master.txt", "good"), "  ");

            Assert.Equal("Fill in both the Master and Target paths first.", StatusText(form));
            Assert.Equal(Red, StatusItem(form, "toolStripStatusLabel1").ForeColor);
            Assert.Equal(0, Grid(form).Rows.Count);
        }

        [Fact]
        public void Watch_ReplacesEachTarget_AndRetriesALockedOne()
        {
            Form1 form = OpenFast();
            string master = MakeFile("master.txt", "good");
            string free = MakeFile("free.txt", "old target");
            string held = MakeFile("held.txt", "old target");
            Add(form, master, free);
            Add(form, master, held);

            // While this stream is open, nothing else can open held.txt, so writing to it fails.
            // Its row stays Locked while free.txt is replaced.
            using (new FileStream(held, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Click(form, "button_Watch");
                Assert.Equal("Stop", Find<Button>(form, "button_Watch").Text);
                // Waits until the held row's first try has failed.
                PumpUntil(() => Row(form, 1).Status == ForcedFile.ItemStatus.Locked);

                Assert.Equal(ForcedFile.ItemStatus.Replaced, Row(form, 0).Status);
                Assert.Equal("good", File.ReadAllText(free));
                Assert.Equal(4, Row(form, 0).TargetSize);
                // The free target was replaced on its first try.
                Assert.Equal(1, Row(form, 0).Attempts);
                Assert.Equal(Teal, StatusColour(form, 0));
                Assert.NotNull(Row(form, 1).LastError);
                // A locked row is drawn grey.
                Assert.Equal(Color.FromArgb(140, 134, 122), StatusColour(form, 1));
            }

            // Once the stream is closed, a later tick replaces the held target. With every row
            // done, watching stops by itself.
            PumpUntil(() => StatusText(form) == "All done - every target replaced.");
            Assert.Equal(ForcedFile.ItemStatus.Replaced, Row(form, 1).Status);
            Assert.Equal("good", File.ReadAllText(held));
            // At least one failed try plus the successful one.
            Assert.True(Row(form, 1).Attempts >= 2);
            // A successful replace clears the error left by the earlier failures.
            Assert.Null(Row(form, 1).LastError);
            Assert.Equal("Watch", Find<Button>(form, "button_Watch").Text);
            Assert.Equal("Waiting: 0   Replaced: 2", Counts(form));
        }

        [Fact]
        public void Watch_EndsWithMissingMasters_AndRefusesAnEmptyQueue()
        {
            Form1 form = OpenFast();
            // With no rows at all, Watch refuses to start and explains how to queue one.
            Click(form, "button_Watch");
            Assert.Equal("Nothing waiting to replace. Add a file, or right-click a row and choose Redo.", StatusText(form));

            string master = MakeFile("master.txt", "good");
            string target = MakeFile("target.txt", "old target");
            Add(form, MakeFile("lost.txt", "good"), target);
            Add(form, master, MakeFile("lost-target.txt", "old"));
            // Both pairs are deleted only after Add has classified them as Waiting, so the missing
            // files are found during Watch.
            File.Delete(Path.Combine(Dir, "lost.txt"));
            File.Delete(Path.Combine(Dir, "lost-target.txt"));

            Click(form, "button_Watch");
            // The finish message counts only the missing master, not the missing target.
            PumpUntil(() => StatusText(form) == "Finished - 1 master file(s) missing.");

            Assert.Equal(ForcedFile.ItemStatus.MasterMissing, Row(form, 0).Status);
            Assert.Equal(ForcedFile.ItemStatus.TargetMissing, Row(form, 1).Status);
            // No copy is tried for a row whose master is gone.
            Assert.Equal(0, Row(form, 0).Attempts);
            // The target of the missing master stays untouched.
            Assert.Equal("old target", File.ReadAllText(target));
            Assert.Equal(Red, StatusColour(form, 0));
        }

        [Fact]
        public void Watch_PressedAgain_Stops_AndRedoQueuesTheRowFromZero()
        {
            Form1 form = OpenFast();
            string master = MakeFile("master.txt", "good");
            string target = MakeFile("target.txt", "old target");
            Add(form, master, target);

            using (new FileStream(target, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Click(form, "button_Watch");
                PumpUntil(() => Row(form, 0).Status == ForcedFile.ItemStatus.Locked);
                // The second press stops watching while the row is still Locked.
                Click(form, "button_Watch");
            }
            Assert.Equal("Stopped.", StatusText(form));
            Assert.Equal("Watch", Find<Button>(form, "button_Watch").Text);

            // The new master is 15 bytes, so Redo must reread the file, not keep the old size.
            File.WriteAllText(master, "a better master");
            ClickMenu(form, 0, "redoToolStripMenuItem");

            ForcedFile row = Row(form, 0);
            Assert.Equal(ForcedFile.ItemStatus.Waiting, row.Status);
            // Redo restarts the try count and clears the error.
            Assert.Equal(0, row.Attempts);
            Assert.Null(row.LastError);
            Assert.Equal(15, row.MasterSize);
            Assert.Equal("'target.txt' queued again. Press Watch to run it.", StatusText(form));

            Click(form, "button_Watch");
            PumpUntil(() => row.Status == ForcedFile.ItemStatus.Replaced);
            // The rerun copies the updated master content.
            Assert.Equal("a better master", File.ReadAllText(target));
        }

        [Fact]
        public void ReCheck_RereadsTheFiles_AndKeepsTheStatus()
        {
            Form1 form = Open();
            string target = MakeFile("target.txt", "old target");
            Add(form, MakeFile("master.txt", "good"), target);
            // The target is deleted after Add, so the row is still Waiting.
            File.Delete(target);

            // Re-check rereads sizes and dates but doesn't reclassify the row, so a missing target
            // doesn't become TargetMissing here.
            ClickMenu(form, 0, "reCheckToolStripMenuItem");

            ForcedFile row = Row(form, 0);
            Assert.Null(row.TargetSize);
            Assert.Null(row.TargetDate);
            Assert.Equal(ForcedFile.ItemStatus.Waiting, row.Status);
            Assert.Equal("Re-checked 'target.txt'.", StatusText(form));
        }

        [Fact]
        public void RowMenu_OpensOnlyOnASelectedRow()
        {
            Form1 form = Open();
            Add(form, MakeFile("master.txt", "good"), MakeFile("target.txt", "old"));
            DataGridView grid = Grid(form);
            ContextMenuStrip menu = grid.ContextMenuStrip;

            // With no row selected, the menu must not open.
            grid.ClearSelection();
            menu.Show(grid, Point.Empty);
            Assert.False(menu.Visible);

            // Once a row is selected, the same call shows the menu.
            grid.Rows[0].Selected = true;
            menu.Show(grid, Point.Empty);
            Assert.True(menu.Visible);
            menu.Close();
        }

        [Fact]
        public void Remove_FromTheButtonAndTheMenu()
        {
            Form1 form = Open();
            string master = MakeFile("master.txt", "good");
            Add(form, master, MakeFile("one.txt", "old"));
            Add(form, master, MakeFile("two.txt", "old"));

            // The Remove button acts on the row of the current cell, here the second one.
            Grid(form).CurrentCell = Grid(form).Rows[1].Cells[0];
            Click(form, "button_Remove");
            Assert.Equal("Removed 'two.txt'.", StatusText(form));
            Assert.Equal("one.txt", Row(form, 0).TargetFileName);
            Assert.Equal("Waiting: 1   Replaced: 0", Counts(form));

            // The row-menu item removes the remaining row the same way.
            ClickMenu(form, 0, "removeToolStripMenuItem");
            Assert.Equal(0, Grid(form).Rows.Count);
            Assert.Equal("Waiting: 0   Replaced: 0", Counts(form));
        }
    }
}
