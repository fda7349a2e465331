/*
 * Keeps a list of master/target file pairs in a window and, while watching, copies each master
 * over its target on every poll timer tick until nothing is pending. Pairs are added from the two
 * path boxes or restored through PathStore.Load when the form loads. Every add or remove rebinds
 * the grid and writes the list back through PathStore.Save. The grid, the context-menu actions,
 * the status-bar counts and the tick handler all read or change the same ForcedFile objects in
 * files. So after changing one in place the code repaints the grid and recounts rather than
 * rebinding. Watch starts the Windows Forms timer, which ticks on the UI thread, and the tick
 * handler stops it again once no pair is pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FileForcer
{
    public class Form1 : Form
    {
        /// <summary>
        /// Owns the poll timer and the context menu created with it in InitializeComponent, and is
        /// disposed with them in Dispose.
        /// </summary>
        private IContainer components;
        private Panel panel_Header;
        private Label label_Title;
        private Label label_Subtitle;
        private Panel panel_FilesCard;
        private Label label_FilesHeader;
        private DataGridView dataGridView_Files;
        private DataGridViewTextBoxColumn colMasterName;
        private DataGridViewTextBoxColumn colMasterDate;
        private DataGridViewTextBoxColumn colMasterSize;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colTargetName;
        private DataGridViewTextBoxColumn colTargetDate;
        private DataGridViewTextBoxColumn colTargetSize;
        private DataGridViewTextBoxColumn colAttempts;
        private Panel panel_AddCard;
        private Label label_AddHeader;
        private TextBox textBox_Master;
        private Label label1;
        /// <summary>
        /// One dialog serves both Browse buttons; whichever button opened it copies FileName into
        /// its own box only when the user confirms with OK.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private Button button_Add;
        private TextBox textBox_Target;
        private Label label2;
        private Panel panel_WatchCard;
        private Label label_WatchHeader;
        private Label label_WatchHint;
        private Button button_Watch;
        private Button button_Remove;
        private Button button_BrowseMaster;
        private Button button_BrowseTarget;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Stretching left-hand label that shows the latest message set through SetStatus.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Right-hand label holding the Waiting/Replaced totals written by UpdateCounts.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Its Interval is in milliseconds and mirrors the seconds box, and its Enabled flag
        /// doubles as the is-watching state that the Watch button toggles.
        /// </summary>
        private Timer timer_Poll;
        private NumericUpDown numericUpDown_TimerDelay;
        private Label label3;
        private ContextMenuStrip contextMenu_List;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem reCheckToolStripMenuItem;

        // ---- State ----------------------------------------------------------
        private readonly List<ForcedFile> files = new List<ForcedFile>();

        public Form1()
        {
            InitializeComponent();
            // Columns are declared with DataPropertyName, so auto-generation is off to stop
            // binding from adding extra columns for other ForcedFile properties.
            dataGridView_Files.AutoGenerateColumns = false;

            // Repaint each card on resize so its border follows the new size.
            foreach (Control card in new Control[] { panel_FilesCard, panel_AddCard, panel_WatchCard })
                card.Resize += delegate (object s, EventArgs args) { ((Control)s).Invalidate(); };
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            // Surrounding whitespace is dropped before the empty check, so a box holding only
            // spaces counts as empty; nothing rejects a pair already in the list, so the same
            // paths can be added twice.
            string master = textBox_Master.Text.Trim();
            string target = textBox_Target.Text.Trim();

            if (string.IsNullOrWhiteSpace(master) || string.IsNullOrWhiteSpace(target))
            {
                SetStatus("Fill in both the Master and Target paths first.", isError: true);
                return;
            }

            var ff = new ForcedFile
            {
                MasterPath = master,
                MasterFileName = System.IO.Path.GetFileName(master),
                TargetPath = target,
                TargetFileName = System.IO.Path.GetFileName(target),
            };
            // Both Refresh calls run before InitialStatus and before the row is bound, so the
            // first paint of the new row already reflects them.
            ff.RefreshMaster();
            ff.RefreshTarget();

            // Don't queue obviously-pointless work. It can still be Redone later.
            ff.Status = InitialStatus(ff);

            files.Add(ff);
            // A plain List raises no change events, so the grid only sees the new item after a
            // rebind.
            BindGrid();
            textBox_Master.Clear();
            textBox_Target.Clear();
            UpdateCounts();
            PathStore.Save(files);
            SetStatus($"Added '{ff.TargetFileName}'.");
        }

        private void button_BrowseMaster_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBox_Master.Text = openFileDialog1.FileName;
        }

        private void button_BrowseTarget_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBox_Target.Text = openFileDialog1.FileName;
        }

        private void button_Remove_Click(object sender, EventArgs e)
            => RemoveSelected();

        // ---- Per-row actions ------------------------------------------------

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForcedFile ff = SelectedFile();
            if (ff == null) return;

            // Clears the try counter and last error so a rerun starts from zero, then reclassifies
            // exactly as Add does; the timer is not started here.
            ff.Attempts = 0;
            ff.LastError = null;
            ff.RefreshMaster();
            ff.RefreshTarget();
            ff.Status = InitialStatus(ff);

            dataGridView_Files.Refresh();
            UpdateCounts();
            SetStatus($"'{ff.TargetFileName}' queued again. Press Watch to run it.");
        }

        private void reCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForcedFile ff = SelectedFile();
            if (ff == null) return;

            // Only the disk details are refreshed; Status, Attempts and LastError keep their
            // values.
            ff.RefreshMaster();
            ff.RefreshTarget();
            dataGridView_Files.Refresh();
            SetStatus($"Re-checked '{ff.TargetFileName}'.");
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
            => RemoveSelected();

        private void contextMenu_List_Opening(object sender, CancelEventArgs e)
        {
            // No highlighted row -> nothing to act on, so don't show an empty menu.
            if (SelectedFile() == null) e.Cancel = true;
        }

        private void RemoveSelected()
        {
            ForcedFile ff = SelectedFile();
            if (ff == null) return;

            // The list changes first, then the grid is rebound to it and the saved copy rewritten,
            // so all three agree.
            files.Remove(ff);
            BindGrid();
            UpdateCounts();
            PathStore.Save(files);
            SetStatus($"Removed '{ff.TargetFileName}'.");
        }

        // ---- Watch (poll) ---------------------------------------------------

        private void button_Watch_Click(object sender, EventArgs e)
        {
            // The same button starts and stops watching; the timer's Enabled flag tells which.
            if (timer_Poll.Enabled)
            {
                StopWatching("Stopped.");
                return;
            }

            // Without this guard the first tick would find nothing pending and stop the timer at
            // once.
            if (!files.Any(f => f.IsPending))
            {
                SetStatus("Nothing waiting to replace. Add a file, or right-click a row and choose Redo.");
                return;
            }

            timer_Poll.Start();
            button_Watch.Text = "Stop";
            SetStatus("Watching - each target is replaced the moment it's free.");
        }

        private void StopWatching(string message, bool isError = false)
        {
            timer_Poll.Stop();
            button_Watch.Text = "Watch";
            SetStatus(message, isError);
        }

        private void timer_Poll_Tick(object sender, EventArgs e)
        {
            // Each pending pair gets at most one copy attempt per tick; the loop only changes
            // fields of the items, never the list itself, so enumerating files stays valid.
            foreach (ForcedFile ff in files)
            {
                if (!ff.IsPending) continue;
                TryReplace(ff);
            }

            dataGridView_Files.Refresh();
            UpdateCounts();

            // Done once nothing is waiting.
            if (!files.Any(f => f.IsPending))
            {
                // Only MasterMissing rows switch the closing message to the error form; for
                // example two missing masters give "Finished - 2 master file(s) missing.".
                int missing = files.Count(f => f.Status == ForcedFile.ItemStatus.MasterMissing);
                if (missing > 0)
                    StopWatching($"Finished - {missing} master file(s) missing.", isError: true);
                else
                    StopWatching("All done - every target replaced.");
            }
        }

        private void TryReplace(ForcedFile ff)
        {
            // Both files are checked on every attempt since either can vanish between ticks; these
            // early exits leave Attempts unchanged, so Tries counts only real copy attempts.
            if (!File.Exists(ff.MasterPath))
            {
                ff.Status = ForcedFile.ItemStatus.MasterMissing;
                return;
            }
            if (!File.Exists(ff.TargetPath))
            {
                ff.Status = ForcedFile.ItemStatus.TargetMissing;
                return;
            }

            // Counted before the copy, so failed tries count too: locked on the first tick and
            // copied on the second leaves Attempts at 2.
            ff.Attempts++;

            try
            {
                // Overwrite via the path itself, NOT delete-then-move: the whole
                // point is forcing a file that other programs have open, so it
                // never gets removed first.
                File.Copy(ff.MasterPath, ff.TargetPath, overwrite: true);
                ff.RefreshTarget();          // read back so the list shows the new stamp
                ff.LastError = null;
                ff.Status = ForcedFile.ItemStatus.Replaced;
            }
            catch (IOException ex)           // sharing violation while it's in use
            {
                // Any IOException lands here, including a file that vanishes between the existence
                // check and the copy, and is shown as Locked with its message kept in LastError.
                ff.LastError = ex.Message;
                ff.Status = ForcedFile.ItemStatus.Locked;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access denied is handled the same way, so it marks the pair Locked rather than
                // throwing out of the tick handler.
                ff.LastError = ex.Message;
                ff.Status = ForcedFile.ItemStatus.Locked;
            }
        }

        /// Classifies a freshly added pair: a missing master or target is
        /// reported as such, anything else waits to be replaced.
        private static ForcedFile.ItemStatus InitialStatus(ForcedFile ff)
        {
            // Master is checked first, so a pair with both files gone reports MasterMissing.
            if (!File.Exists(ff.MasterPath)) return ForcedFile.ItemStatus.MasterMissing;
            if (!File.Exists(ff.TargetPath)) return ForcedFile.ItemStatus.TargetMissing;
            return ForcedFile.ItemStatus.Waiting;
        }

        // ---- Load / settings ------------------------------------------------

        private void Form1_Load(object sender, EventArgs e)
        {
            // Setting the box raises ValueChanged: the designer interval of 10000 ms gives 10,
            // replacing the box's starting value of 1. The handler then writes 10 × 1000 = 10000
            // back, so the designer interval stays in force.
            numericUpDown_TimerDelay.Value = timer_Poll.Interval / 1000;

            List<ForcedFile> saved = PathStore.Load();
            // Restored pairs keep whatever Status PathStore.Load gave them; nothing here re-checks
            // the disk.
            files.AddRange(saved);

            BindGrid();
            UpdateCounts();

            if (saved.Count > 0)
                SetStatus($"Restored {saved.Count} saved pair(s). Right-click > Redo to queue one.");
        }

        private void numericUpDown_TimerDelay_ValueChanged(object sender, EventArgs e)
        {
            // Seconds on the UI, milliseconds in the Timer's API.
            int secs = Math.Max(1, (int)numericUpDown_TimerDelay.Value);
            // For example 5 in the box gives an Interval of 5000; the Max guard keeps it at 1000
            // or more even though the box's own minimum is already 1.
            timer_Poll.Interval = secs * 1000;

            // Restart so the new delay applies from now rather than from whenever
            // the current tick was supposed to fire.
            if (timer_Poll.Enabled)
            {
                timer_Poll.Stop();
                timer_Poll.Start();
            }
        }

        /// <summary>
        /// Disposes the component container, which holds the timer and menu, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panel_Header = new System.Windows.Forms.Panel();
            this.label_Subtitle = new System.Windows.Forms.Label();
            this.label_Title = new System.Windows.Forms.Label();
            this.panel_FilesCard = new System.Windows.Forms.Panel();
            this.dataGridView_Files = new System.Windows.Forms.DataGridView();
            this.colMasterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMasterDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMasterSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAttempts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenu_List = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.reCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Remove = new System.Windows.Forms.Button();
            this.label_FilesHeader = new System.Windows.Forms.Label();
            this.panel_AddCard = new System.Windows.Forms.Panel();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_BrowseTarget = new System.Windows.Forms.Button();
            this.textBox_Target = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_BrowseMaster = new System.Windows.Forms.Button();
            this.textBox_Master = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_AddHeader = new System.Windows.Forms.Label();
            this.panel_WatchCard = new System.Windows.Forms.Panel();
            this.button_Watch = new System.Windows.Forms.Button();
            this.label_WatchHint = new System.Windows.Forms.Label();
            this.numericUpDown_TimerDelay = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label_WatchHeader = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer_Poll = new System.Windows.Forms.Timer(this.components);
            this.panel_Header.SuspendLayout();
            this.panel_FilesCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Files)).BeginInit();
            this.contextMenu_List.SuspendLayout();
            this.panel_AddCard.SuspendLayout();
            this.panel_WatchCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimerDelay)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Header
            // 
            this.panel_Header.BackColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.panel_Header.Controls.Add(this.label_Subtitle);
            this.panel_Header.Controls.Add(this.label_Title);
            this.panel_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Header.Location = new System.Drawing.Point(0, 0);
            this.panel_Header.Name = "panel_Header";
            this.panel_Header.Size = new System.Drawing.Size(988, 56);
            this.panel_Header.TabIndex = 10;
            // 
            // label_Subtitle
            // 
            this.label_Subtitle.AutoSize = true;
            this.label_Subtitle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_Subtitle.ForeColor = System.Drawing.Color.FromArgb(185, 194, 192);
            this.label_Subtitle.Location = new System.Drawing.Point(16, 32);
            this.label_Subtitle.Name = "label_Subtitle";
            this.label_Subtitle.Size = new System.Drawing.Size(348, 13);
            this.label_Subtitle.TabIndex = 1;
            this.label_Subtitle.Text = "Overwrites locked files with a master copy the moment they\'re free";
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.label_Title.ForeColor = System.Drawing.Color.FromArgb(244, 242, 236);
            this.label_Title.Location = new System.Drawing.Point(14, 8);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(86, 21);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "File Forcer";
            // 
            // panel_FilesCard
            // 
            this.panel_FilesCard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_FilesCard.BackColor = System.Drawing.Color.White;
            this.panel_FilesCard.Controls.Add(this.dataGridView_Files);
            this.panel_FilesCard.Controls.Add(this.button_Remove);
            this.panel_FilesCard.Controls.Add(this.label_FilesHeader);
            this.panel_FilesCard.Location = new System.Drawing.Point(16, 72);
            this.panel_FilesCard.Name = "panel_FilesCard";
            this.panel_FilesCard.Size = new System.Drawing.Size(956, 240);
            this.panel_FilesCard.TabIndex = 2;
            this.panel_FilesCard.Paint += new System.Windows.Forms.PaintEventHandler(this.Card_Paint);
            // 
            // dataGridView_Files
            // 
            this.dataGridView_Files.AllowUserToAddRows = false;
            this.dataGridView_Files.AllowUserToDeleteRows = false;
            this.dataGridView_Files.AllowUserToResizeRows = false;
            this.dataGridView_Files.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Files.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Files.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_Files.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView_Files.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_Files.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Files.ColumnHeadersHeight = 28;
            this.dataGridView_Files.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Files.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMasterName,
            this.colMasterDate,
            this.colMasterSize,
            this.colStatus,
            this.colTargetName,
            this.colTargetDate,
            this.colTargetSize,
            this.colAttempts});
            this.dataGridView_Files.ContextMenuStrip = this.contextMenu_List;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(220, 236, 234);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_Files.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_Files.EnableHeadersVisualStyles = false;
            this.dataGridView_Files.GridColor = System.Drawing.Color.FromArgb(232, 229, 222);
            this.dataGridView_Files.Location = new System.Drawing.Point(1, 44);
            this.dataGridView_Files.MultiSelect = false;
            this.dataGridView_Files.Name = "dataGridView_Files";
            this.dataGridView_Files.ReadOnly = true;
            this.dataGridView_Files.RowHeadersVisible = false;
            this.dataGridView_Files.RowTemplate.Height = 28;
            this.dataGridView_Files.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Files.Size = new System.Drawing.Size(954, 195);
            this.dataGridView_Files.TabIndex = 1;
            this.dataGridView_Files.TabStop = false;
            this.dataGridView_Files.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_Files_CellFormatting);
            this.dataGridView_Files.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Files_CellMouseDown);
            // 
            // colMasterName
            // 
            this.colMasterName.DataPropertyName = "MasterFileName";
            this.colMasterName.HeaderText = "Master File";
            this.colMasterName.Name = "colMasterName";
            this.colMasterName.ReadOnly = true;
            this.colMasterName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMasterName.Width = 150;
            // 
            // colMasterDate
            // 
            this.colMasterDate.DataPropertyName = "MasterDate";
            dataGridViewCellStyle3.Format = "yyyy-MM-dd HH:mm";
            this.colMasterDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMasterDate.HeaderText = "Master Date";
            this.colMasterDate.Name = "colMasterDate";
            this.colMasterDate.ReadOnly = true;
            this.colMasterDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMasterDate.Width = 140;
            // 
            // colMasterSize
            // 
            this.colMasterSize.DataPropertyName = "MasterSize";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "#,##0";
            this.colMasterSize.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMasterSize.HeaderText = "Master Size";
            this.colMasterSize.Name = "colMasterSize";
            this.colMasterSize.ReadOnly = true;
            this.colMasterSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMasterSize.Width = 90;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStatus.Width = 110;
            // 
            // colTargetName
            // 
            this.colTargetName.DataPropertyName = "TargetFileName";
            this.colTargetName.HeaderText = "Target File";
            this.colTargetName.Name = "colTargetName";
            this.colTargetName.ReadOnly = true;
            this.colTargetName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTargetName.Width = 150;
            // 
            // colTargetDate
            // 
            this.colTargetDate.DataPropertyName = "TargetDate";
            dataGridViewCellStyle5.Format = "yyyy-MM-dd HH:mm";
            this.colTargetDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTargetDate.HeaderText = "Target Date";
            this.colTargetDate.Name = "colTargetDate";
            this.colTargetDate.ReadOnly = true;
            this.colTargetDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTargetDate.Width = 140;
            // 
            // colTargetSize
            // 
            this.colTargetSize.DataPropertyName = "TargetSize";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "#,##0";
            this.colTargetSize.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTargetSize.HeaderText = "Target Size";
            this.colTargetSize.Name = "colTargetSize";
            this.colTargetSize.ReadOnly = true;
            this.colTargetSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTargetSize.Width = 90;
            // 
            // colAttempts
            // 
            this.colAttempts.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAttempts.DataPropertyName = "Attempts";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0";
            this.colAttempts.DefaultCellStyle = dataGridViewCellStyle7;
            this.colAttempts.HeaderText = "Tries";
            this.colAttempts.MinimumWidth = 50;
            this.colAttempts.Name = "colAttempts";
            this.colAttempts.ReadOnly = true;
            this.colAttempts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenu_List
            // 
            this.contextMenu_List.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenu_List.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reCheckToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenu_List.Name = "contextMenu_List";
            this.contextMenu_List.Size = new System.Drawing.Size(126, 70);
            this.contextMenu_List.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_List_Opening);
            // 
            // reCheckToolStripMenuItem
            // 
            this.reCheckToolStripMenuItem.Name = "reCheckToolStripMenuItem";
            this.reCheckToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.reCheckToolStripMenuItem.Text = "Re-Check";
            this.reCheckToolStripMenuItem.Click += new System.EventHandler(this.reCheckToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Remove.BackColor = System.Drawing.Color.White;
            this.button_Remove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Remove.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(201, 197, 187);
            this.button_Remove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            this.button_Remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Remove.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.button_Remove.Location = new System.Drawing.Point(812, 8);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(130, 28);
            this.button_Remove.TabIndex = 0;
            this.button_Remove.Text = "Remove selected";
            this.button_Remove.UseVisualStyleBackColor = false;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // label_FilesHeader
            // 
            this.label_FilesHeader.AutoSize = true;
            this.label_FilesHeader.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_FilesHeader.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.label_FilesHeader.Location = new System.Drawing.Point(14, 13);
            this.label_FilesHeader.Name = "label_FilesHeader";
            this.label_FilesHeader.Size = new System.Drawing.Size(76, 17);
            this.label_FilesHeader.TabIndex = 0;
            this.label_FilesHeader.Text = "Forced files";
            // 
            // panel_AddCard
            // 
            this.panel_AddCard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_AddCard.BackColor = System.Drawing.Color.White;
            this.panel_AddCard.Controls.Add(this.button_Add);
            this.panel_AddCard.Controls.Add(this.button_BrowseTarget);
            this.panel_AddCard.Controls.Add(this.textBox_Target);
            this.panel_AddCard.Controls.Add(this.label2);
            this.panel_AddCard.Controls.Add(this.button_BrowseMaster);
            this.panel_AddCard.Controls.Add(this.textBox_Master);
            this.panel_AddCard.Controls.Add(this.label1);
            this.panel_AddCard.Controls.Add(this.label_AddHeader);
            this.panel_AddCard.Location = new System.Drawing.Point(16, 324);
            this.panel_AddCard.Name = "panel_AddCard";
            this.panel_AddCard.Size = new System.Drawing.Size(688, 188);
            this.panel_AddCard.TabIndex = 0;
            this.panel_AddCard.Paint += new System.Windows.Forms.PaintEventHandler(this.Card_Paint);
            // 
            // button_Add
            // 
            this.button_Add.BackColor = System.Drawing.Color.White;
            this.button_Add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Add.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(201, 197, 187);
            this.button_Add.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            this.button_Add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Add.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.button_Add.ForeColor = System.Drawing.Color.FromArgb(15, 110, 106);
            this.button_Add.Location = new System.Drawing.Point(14, 146);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(110, 28);
            this.button_Add.TabIndex = 4;
            this.button_Add.Text = "+ Add to list";
            this.button_Add.UseVisualStyleBackColor = false;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_BrowseTarget
            // 
            this.button_BrowseTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseTarget.BackColor = System.Drawing.Color.White;
            this.button_BrowseTarget.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BrowseTarget.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(201, 197, 187);
            this.button_BrowseTarget.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            this.button_BrowseTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_BrowseTarget.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.button_BrowseTarget.Location = new System.Drawing.Point(590, 110);
            this.button_BrowseTarget.Name = "button_BrowseTarget";
            this.button_BrowseTarget.Size = new System.Drawing.Size(84, 27);
            this.button_BrowseTarget.TabIndex = 3;
            this.button_BrowseTarget.Text = "Browse…";
            this.button_BrowseTarget.UseVisualStyleBackColor = false;
            this.button_BrowseTarget.Click += new System.EventHandler(this.button_BrowseTarget_Click);
            // 
            // textBox_Target
            // 
            this.textBox_Target.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Target.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Target.Font = new System.Drawing.Font("Consolas", 10F);
            this.textBox_Target.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.textBox_Target.Location = new System.Drawing.Point(14, 112);
            this.textBox_Target.Name = "textBox_Target";
            this.textBox_Target.Size = new System.Drawing.Size(568, 23);
            this.textBox_Target.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            this.label2.Location = new System.Drawing.Point(14, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(284, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "TARGET  —  the file to overwrite (held open elsewhere)";
            // 
            // button_BrowseMaster
            // 
            this.button_BrowseMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseMaster.BackColor = System.Drawing.Color.White;
            this.button_BrowseMaster.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_BrowseMaster.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(201, 197, 187);
            this.button_BrowseMaster.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            this.button_BrowseMaster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_BrowseMaster.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.button_BrowseMaster.Location = new System.Drawing.Point(590, 58);
            this.button_BrowseMaster.Name = "button_BrowseMaster";
            this.button_BrowseMaster.Size = new System.Drawing.Size(84, 27);
            this.button_BrowseMaster.TabIndex = 1;
            this.button_BrowseMaster.Text = "Browse…";
            this.button_BrowseMaster.UseVisualStyleBackColor = false;
            this.button_BrowseMaster.Click += new System.EventHandler(this.button_BrowseMaster_Click);
            // 
            // textBox_Master
            // 
            this.textBox_Master.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Master.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Master.Font = new System.Drawing.Font("Consolas", 10F);
            this.textBox_Master.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.textBox_Master.Location = new System.Drawing.Point(14, 60);
            this.textBox_Master.Name = "textBox_Master";
            this.textBox_Master.Size = new System.Drawing.Size(568, 23);
            this.textBox_Master.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            this.label1.Location = new System.Drawing.Point(14, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "MASTER  —  the good file to copy FROM (source of truth)";
            // 
            // label_AddHeader
            // 
            this.label_AddHeader.AutoSize = true;
            this.label_AddHeader.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_AddHeader.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.label_AddHeader.Location = new System.Drawing.Point(14, 13);
            this.label_AddHeader.Name = "label_AddHeader";
            this.label_AddHeader.Size = new System.Drawing.Size(116, 17);
            this.label_AddHeader.TabIndex = 10;
            this.label_AddHeader.Text = "Add a file to force";
            // 
            // panel_WatchCard
            // 
            this.panel_WatchCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_WatchCard.BackColor = System.Drawing.Color.White;
            this.panel_WatchCard.Controls.Add(this.button_Watch);
            this.panel_WatchCard.Controls.Add(this.label_WatchHint);
            this.panel_WatchCard.Controls.Add(this.numericUpDown_TimerDelay);
            this.panel_WatchCard.Controls.Add(this.label3);
            this.panel_WatchCard.Controls.Add(this.label_WatchHeader);
            this.panel_WatchCard.Location = new System.Drawing.Point(716, 324);
            this.panel_WatchCard.Name = "panel_WatchCard";
            this.panel_WatchCard.Size = new System.Drawing.Size(256, 188);
            this.panel_WatchCard.TabIndex = 1;
            this.panel_WatchCard.Paint += new System.Windows.Forms.PaintEventHandler(this.Card_Paint);
            // 
            // button_Watch
            // 
            this.button_Watch.BackColor = System.Drawing.Color.FromArgb(15, 110, 106);
            this.button_Watch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Watch.FlatAppearance.BorderSize = 0;
            this.button_Watch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(9, 78, 75);
            this.button_Watch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(12, 92, 88);
            this.button_Watch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Watch.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold);
            this.button_Watch.ForeColor = System.Drawing.Color.White;
            this.button_Watch.Location = new System.Drawing.Point(14, 128);
            this.button_Watch.Name = "button_Watch";
            this.button_Watch.Size = new System.Drawing.Size(228, 46);
            this.button_Watch.TabIndex = 1;
            this.button_Watch.Text = "Watch";
            this.button_Watch.UseVisualStyleBackColor = false;
            this.button_Watch.Click += new System.EventHandler(this.button_Watch_Click);
            // 
            // label_WatchHint
            // 
            this.label_WatchHint.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label_WatchHint.ForeColor = System.Drawing.Color.FromArgb(140, 134, 122);
            this.label_WatchHint.Location = new System.Drawing.Point(14, 90);
            this.label_WatchHint.Name = "label_WatchHint";
            this.label_WatchHint.Size = new System.Drawing.Size(228, 28);
            this.label_WatchHint.TabIndex = 12;
            this.label_WatchHint.Text = "Retries every waiting or locked target until it\'s replaced.";
            // 
            // numericUpDown_TimerDelay
            // 
            this.numericUpDown_TimerDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_TimerDelay.Font = new System.Drawing.Font("Consolas", 10.5F);
            this.numericUpDown_TimerDelay.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.numericUpDown_TimerDelay.Location = new System.Drawing.Point(14, 60);
            this.numericUpDown_TimerDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDown_TimerDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_TimerDelay.Name = "numericUpDown_TimerDelay";
            this.numericUpDown_TimerDelay.Size = new System.Drawing.Size(228, 24);
            this.numericUpDown_TimerDelay.TabIndex = 0;
            this.numericUpDown_TimerDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown_TimerDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_TimerDelay.ValueChanged += new System.EventHandler(this.numericUpDown_TimerDelay_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            this.label3.Location = new System.Drawing.Point(14, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "TIMER DELAY (SECONDS)";
            // 
            // label_WatchHeader
            // 
            this.label_WatchHeader.AutoSize = true;
            this.label_WatchHeader.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.label_WatchHeader.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.label_WatchHeader.Location = new System.Drawing.Point(14, 13);
            this.label_WatchHeader.Name = "label_WatchHeader";
            this.label_WatchHeader.Size = new System.Drawing.Size(46, 17);
            this.label_WatchHeader.TabIndex = 10;
            this.label_WatchHeader.Text = "Watch";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(236, 234, 227);
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 530);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.statusStrip1.Size = new System.Drawing.Size(988, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 11;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(972, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Consolas", 9F);
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.FromArgb(78, 86, 84);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer_Poll
            // 
            this.timer_Poll.Interval = 10000;
            this.timer_Poll.Tick += new System.EventHandler(this.timer_Poll_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 245, 241);
            this.ClientSize = new System.Drawing.Size(988, 552);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel_WatchCard);
            this.Controls.Add(this.panel_AddCard);
            this.Controls.Add(this.panel_FilesCard);
            this.Controls.Add(this.panel_Header);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(29, 42, 46);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(896, 591);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Forcer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel_Header.ResumeLayout(false);
            this.panel_Header.PerformLayout();
            this.panel_FilesCard.ResumeLayout(false);
            this.panel_FilesCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Files)).EndInit();
            this.contextMenu_List.ResumeLayout(false);
            this.panel_AddCard.ResumeLayout(false);
            this.panel_AddCard.PerformLayout();
            this.panel_WatchCard.ResumeLayout(false);
            this.panel_WatchCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimerDelay)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        // ---- Grid --------------------------------------------------------------

        private void BindGrid()
        {
            // Clearing first makes the next assignment a real change; assigning the same list
            // object again would not rebuild the rows.
            dataGridView_Files.DataSource = null;
            // Mono keeps the list's old position, which can point past a shortened list and throw
            // on rebinding; Refresh brings it back in range.
            ((CurrencyManager)BindingContext[files]).Refresh();
            dataGridView_Files.DataSource = files;
        }

        private ForcedFile SelectedFile()
        {
            // The grid allows at most one full-row selection, so the first selected row is the
            // only one; null means nothing is selected or the row is not bound to a ForcedFile.
            if (dataGridView_Files.SelectedRows.Count == 0) return null;
            return dataGridView_Files.SelectedRows[0].DataBoundItem as ForcedFile;
        }

        /// <summary>
        /// RowIndex is -1 for the header, so header clicks leave the selection as is; setting
        /// CurrentCell in full-row mode selects that whole row, which SelectedFile then reads.
        /// </summary>
        private void dataGridView_Files_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click doesn't change the current cell on its own, so the
            // context menu would otherwise act on whatever was highlighted last.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                dataGridView_Files.CurrentCell = dataGridView_Files.Rows[e.RowIndex].Cells[0];
        }

        private void dataGridView_Files_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell; all columns but Status pass through untouched, and a value that
            // is not an ItemStatus is left alone.
            if (dataGridView_Files.Columns[e.ColumnIndex] != colStatus) return;
            if (!(e.Value is ForcedFile.ItemStatus status)) return;

            Color? colour = null;
            switch (status)
            {
                case ForcedFile.ItemStatus.Replaced:
                    colour = Color.FromArgb(15, 110, 106);
                    break;
                case ForcedFile.ItemStatus.MasterMissing:
                case ForcedFile.ItemStatus.TargetMissing:
                    colour = Color.FromArgb(163, 45, 45);
                    break;
                case ForcedFile.ItemStatus.Locked:
                    colour = Color.FromArgb(140, 134, 122);
                    break;
                    // Waiting stays the default dark ink.
            }

            if (colour != null)
            {
                e.CellStyle.ForeColor = colour.Value;
                // The selection colour is set too, otherwise the highlighted row would show the
                // default ink and hide the status colour.
                e.CellStyle.SelectionForeColor = colour.Value;
            }
        }

        private void Card_Paint(object sender, PaintEventArgs e)
        {
            Control card = (Control)sender;
            // Drawn to Width-1 and Height-1 because DrawRectangle covers width+1 pixels; a 956×240
            // card gets a border from (0,0) to (955,239). The pen is disposed after each paint.
            using (var pen = new Pen(Color.FromArgb(221, 217, 208)))
                e.Graphics.DrawRectangle(pen, 0, 0, card.Width - 1, card.Height - 1);
        }
        // ---- Status / counts --------------------------------------------------

        private void SetStatus(string text, bool isError = false)
        {
            toolStripStatusLabel1.Text = text;
            // The error red is the same colour the grid uses for missing-file statuses.
            toolStripStatusLabel1.ForeColor = isError
                ? Color.FromArgb(163, 45, 45)
                : Color.FromArgb(78, 86, 84);
        }

        private void UpdateCounts()
        {
            // Recomputed from the whole list on each call, so it must run after any status change;
            // rows that are neither pending nor Replaced show in neither total.
            int waiting = files.Count(f => f.IsPending);
            int replaced = files.Count(f => f.Status == ForcedFile.ItemStatus.Replaced);
            toolStripStatusLabel2.Text = $"Waiting: {waiting}   Replaced: {replaced}";
        }
    }
}
