using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Edits the priority of each program type, one row per entry of the priorities given, in the
    /// order weekly, annual, single-day annual, astro and holiday. A priority lies between 0 and
    /// PRIORITY_DEFAULT, the largest value the program files accept.
    /// </summary>
    public class Dialog_Priority_Table : Form
    {
        /// <summary>
        /// Filled by OK with the priorities of the rows, in the order given to the constructor.
        /// </summary>
        public int[] priority;
        private IContainer components = null;
        private GroupBox groupBoxPriorityTable;
        private DataGridView priorityDataGridView;
        private DataGridViewTextBoxColumn eventColumn;
        private DataGridViewComboBoxColumn priorityColumn;
        private Button buttonOkPriority;
        private Button buttonCancelPriority;

        internal Dialog_Priority_Table(int[] priorities)
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.UpdateControls();
            for (int value = 0; value <= Properties.Settings.Default.PRIORITY_DEFAULT; value++)
                this.priorityColumn.Items.Add(value);
            string[] programs = { Program.languageMng.g11n_WeeklyProg, Program.languageMng.g11n_AnnualProg,
                                  Program.languageMng.g11n_SingleDayAnnualProg, Program.languageMng.g11n_AstroProg,
                                  Program.languageMng.mainDialog_holidayTabPage };
            for (int i = 0; i < priorities.Length; i++)
                this.priorityDataGridView.Rows.Add(programs[i], priorities[i]);
        }

        private void buttonOkPriority_Click(object sender, EventArgs e)
        {
            this.priority = new int[this.priorityDataGridView.Rows.Count];
            for (int i = 0; i < this.priority.Length; i++)
                this.priority[i] = Convert.ToInt32(this.priorityDataGridView.Rows[i].Cells[1].Value);
            this.DialogResult = DialogResult.OK;
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.priorityTable_groupBoxPriorityTable;
            this.groupBoxPriorityTable.Text = Program.languageMng.priorityTable_groupBoxPriorityTable;
            this.eventColumn.HeaderText = Program.languageMng.priorityTable_eventColumn;
            this.priorityColumn.HeaderText = Program.languageMng.priorityTable_priorityColumn;
            this.buttonOkPriority.Text = Program.languageMng.priorityTable_buttonOkPriority;
            this.buttonCancelPriority.Text = Program.languageMng.priorityTable_buttonCancelPriority;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxPriorityTable = new System.Windows.Forms.GroupBox();
            this.priorityDataGridView = new System.Windows.Forms.DataGridView();
            this.eventColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.priorityColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.buttonOkPriority = new System.Windows.Forms.Button();
            this.buttonCancelPriority = new System.Windows.Forms.Button();
            this.groupBoxPriorityTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.priorityDataGridView).BeginInit();
            this.SuspendLayout();
            this.groupBoxPriorityTable.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPriorityTable.Controls.Add(this.priorityDataGridView);
            this.groupBoxPriorityTable.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPriorityTable.Name = "groupBoxPriorityTable";
            this.groupBoxPriorityTable.Size = new System.Drawing.Size(330, 172);
            this.groupBoxPriorityTable.TabIndex = 0;
            this.groupBoxPriorityTable.TabStop = false;
            this.groupBoxPriorityTable.Text = "Priority table";
            this.priorityDataGridView.AllowUserToAddRows = false;
            this.priorityDataGridView.AllowUserToDeleteRows = false;
            this.priorityDataGridView.AllowUserToResizeRows = false;
            this.priorityDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.priorityDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.eventColumn, this.priorityColumn });
            this.priorityDataGridView.Location = new System.Drawing.Point(10, 25);
            this.priorityDataGridView.Name = "priorityDataGridView";
            this.priorityDataGridView.RowHeadersVisible = false;
            this.priorityDataGridView.Size = new System.Drawing.Size(310, 137);
            this.priorityDataGridView.TabIndex = 0;
            this.eventColumn.Name = "eventColumn";
            this.eventColumn.ReadOnly = true;
            this.eventColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.eventColumn.Width = 210;
            this.priorityColumn.Name = "priorityColumn";
            this.priorityColumn.ValueType = typeof(int);
            this.priorityColumn.Width = 80;
            this.buttonOkPriority.Location = new System.Drawing.Point(132, 194);
            this.buttonOkPriority.Name = "buttonOkPriority";
            this.buttonOkPriority.Size = new System.Drawing.Size(100, 30);
            this.buttonOkPriority.TabIndex = 1;
            this.buttonOkPriority.Text = SW_Tool.Properties.Settings.Default.message_ok;
            this.buttonOkPriority.UseVisualStyleBackColor = true;
            this.buttonOkPriority.Click += new System.EventHandler(this.buttonOkPriority_Click);
            this.buttonCancelPriority.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelPriority.Location = new System.Drawing.Point(242, 194);
            this.buttonCancelPriority.Name = "buttonCancelPriority";
            this.buttonCancelPriority.Size = new System.Drawing.Size(100, 30);
            this.buttonCancelPriority.TabIndex = 2;
            this.buttonCancelPriority.Text = "Cancel";
            this.buttonCancelPriority.UseVisualStyleBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancelPriority;
            this.ClientSize = new System.Drawing.Size(354, 236);
            this.Controls.Add(this.groupBoxPriorityTable);
            this.Controls.Add(this.buttonOkPriority);
            this.Controls.Add(this.buttonCancelPriority);
            this.Font = new System.Drawing.Font("Arial", 10f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Dialog_Priority_Table";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Priority table";
            this.groupBoxPriorityTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.priorityDataGridView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
