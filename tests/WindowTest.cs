/*
 * Base for the window tests. Each test instance gets its own temporary folder and points
 * XDG_CONFIG_HOME at it. It opens Form1 windows, keeps track of them, and finds controls by name
 * so that tests press buttons and menu items as a user would. Dispose then closes every window it
 * opened and deletes the folder with everything the test wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Every test points XDG_CONFIG_HOME at its own folder, so they must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileForcer.Tests
{
    /// Opens Form1 as the program does and drives it by control name.
    public abstract class WindowTest : IDisposable
    {
        /// <summary>
        /// A random folder name under temp, so that each test starts with no files and no saved
        /// list.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Kept so that Dispose can release every window a test opened, including ones the test
        /// didn't close.
        /// </summary>
        private readonly List<Form1> forms = new List<Form1>();

        protected WindowTest()
        {
            Directory.CreateDirectory(Dir);
            // The saved list goes to this test's own folder, never the user's.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        protected Form1 Open()
        {
            var form = new Form1();
            forms.Add(form);
            form.Show();
            // Lets the messages from showing the window run before the test reads its controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches nested controls too. Single throws if no control, or more than one, has the
        /// name.
        /// </summary>
        protected static T Find<T>(Form form, string name) where T : Control
            => (T)form.Controls.Find(name, true).Single();

        protected static DataGridView Grid(Form form) => Find<DataGridView>(form, "dataGridView_Files");

        /// <summary>
        /// Rows are bound to ForcedFile objects, so this returns the live item, and later status
        /// changes show up on it.
        /// </summary>
        protected static ForcedFile Row(Form form, int index) => (ForcedFile)Grid(form).Rows[index].DataBoundItem;

        protected static ToolStripItem StatusItem(Form form, string name)
            => Find<StatusStrip>(form, "statusStrip1").Items[name];

        protected static string StatusText(Form form) => StatusItem(form, "toolStripStatusLabel1").Text;

        protected static string Counts(Form form) => StatusItem(form, "toolStripStatusLabel2").Text;

        protected static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

        /// <summary>
        /// Makes the row current and then clicks the item without showing the menu, so the
        /// selection check on opening is skipped.
        /// </summary>
        protected static void ClickMenu(Form form, int row, string item)
        {
            DataGridView grid = Grid(form);
            grid.CurrentCell = grid.Rows[row].Cells[0];
            grid.ContextMenuStrip.Items[item].PerformClick();
        }

        protected string MakeFile(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        protected static void Add(Form form, string master, string target)
        {
            Find<TextBox>(form, "textBox_Master").Text = master;
            Find<TextBox>(form, "textBox_Target").Text = target;
            Click(form, "button_Add");
        }

        // Pumps the message loop, so the timer ticks, until the condition holds or time is up.
        protected static void PumpUntil(Func<bool> done, int seconds = 8)
        {
            DateTime stop = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < stop)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checks once more after the loop, so a condition met on the last pump still passes;
            // otherwise the test fails with "timed out".
            Assert.True(done(), "timed out");
        }

        public void Dispose()
        {
            foreach (Form1 form in forms) form.Dispose();
            // A recursive delete also removes the saved pair list kept in this folder.
            Directory.Delete(Dir, true);
        }
    }
}
