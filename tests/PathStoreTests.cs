/*
 * Checks that the pair list outlives the window. A second Form1 opened in the same test folder
 * restores the pairs left after a removal, in their order, with fresh file sizes, but doesn't
 * queue them.
 */
using Xunit;

namespace FileForcer.Tests
{
    public class PathStoreTests : WindowTest
    {
        [Fact]
        public void SavedPairs_AreRestoredInOrder_NotQueued()
        {
            Form1 first = Open();
            string master = MakeFile("master.txt", "good");
            Add(first, master, MakeFile("one.txt", "old"));
            Add(first, master, MakeFile("two.txt", "old"));
            Add(first, master, MakeFile("three.txt", "old"));
            // Removing "two.txt" first checks that the saved list matches the grid after a
            // removal, not just after adds.
            ClickMenu(first, 1, "removeToolStripMenuItem");
            first.Dispose();

            // The second window reads the list the first one saved under this test's folder.
            Form1 second = Open();

            Assert.Equal("Restored 2 saved pair(s). Right-click > Redo to queue one.", StatusText(second));
            Assert.Equal("one.txt", Row(second, 0).TargetFileName);
            Assert.Equal("three.txt", Row(second, 1).TargetFileName);
            Assert.Equal(master, Row(second, 1).MasterPath);
            Assert.Equal(4, Row(second, 1).MasterSize);
            // Sizes are reread from the files at load: "good" is 4 bytes and "old" is 3.
            Assert.Equal(3, Row(second, 1).TargetSize);
            // Restored rows are Idle, so they count as neither waiting nor replaced.
            Assert.Equal("Waiting: 0   Replaced: 0", Counts(second));

            Click(second, "button_Watch");
            // Idle rows aren't queued, so Watch refuses until Redo picks one.
            Assert.Equal("Nothing waiting to replace. Add a file, or right-click a row and choose Redo.", StatusText(second));
            ClickMenu(second, 0, "redoToolStripMenuItem");
            Assert.Equal(ForcedFile.ItemStatus.Waiting, Row(second, 0).Status);
        }
    }
}
