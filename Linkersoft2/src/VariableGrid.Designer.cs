namespace Linkersoft2
{
    partial class VariableGrid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grid = new System.Windows.Forms.DataGridView();
            this.numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.writePanel = new System.Windows.Forms.Panel();
            this.writeProgressBar = new System.Windows.Forms.ProgressBar();
            this.writeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.writePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberColumn,
            this.descriptionColumn,
            this.valueColumn,
            this.unitsColumn,
            this.lastColumn});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.Size = new System.Drawing.Size(560, 400);
            this.grid.TabIndex = 0;
            this.grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellValueChanged);
            // 
            // numberColumn
            // 
            this.numberColumn.FillWeight = 12F;
            this.numberColumn.HeaderText = "#";
            this.numberColumn.Name = "numberColumn";
            this.numberColumn.ReadOnly = true;
            this.numberColumn.Visible = false;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.FillWeight = 100F;
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.ReadOnly = true;
            // 
            // valueColumn
            // 
            this.valueColumn.FillWeight = 50F;
            this.valueColumn.HeaderText = "Value";
            this.valueColumn.Name = "valueColumn";
            // 
            // unitsColumn
            // 
            this.unitsColumn.FillWeight = 25F;
            this.unitsColumn.HeaderText = "Units";
            this.unitsColumn.Name = "unitsColumn";
            this.unitsColumn.ReadOnly = true;
            // 
            // lastColumn
            // 
            this.lastColumn.FillWeight = 40F;
            this.lastColumn.Name = "lastColumn";
            this.lastColumn.ReadOnly = true;
            this.lastColumn.Visible = false;
            // 
            // writePanel
            // 
            this.writePanel.Controls.Add(this.writeProgressBar);
            this.writePanel.Controls.Add(this.writeButton);
            this.writePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.writePanel.Location = new System.Drawing.Point(0, 400);
            this.writePanel.Name = "writePanel";
            this.writePanel.Size = new System.Drawing.Size(560, 40);
            this.writePanel.TabIndex = 1;
            // 
            // writeProgressBar
            // 
            this.writeProgressBar.Location = new System.Drawing.Point(8, 9);
            this.writeProgressBar.Name = "writeProgressBar";
            this.writeProgressBar.Size = new System.Drawing.Size(300, 23);
            this.writeProgressBar.TabIndex = 1;
            this.writeProgressBar.Visible = false;
            // 
            // writeButton
            // 
            this.writeButton.Enabled = false;
            this.writeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.writeButton.Location = new System.Drawing.Point(452, 6);
            this.writeButton.Name = "writeButton";
            this.writeButton.Size = new System.Drawing.Size(100, 28);
            this.writeButton.TabIndex = 0;
            this.writeButton.Text = "Write";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
            // 
            // VariableGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.writePanel);
            this.Name = "VariableGrid";
            this.Size = new System.Drawing.Size(560, 440);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.writePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastColumn;
        private System.Windows.Forms.Panel writePanel;
        private System.Windows.Forms.ProgressBar writeProgressBar;
        private System.Windows.Forms.Button writeButton;
    }
}
