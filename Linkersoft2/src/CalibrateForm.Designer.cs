namespace Linkersoft2
{
    partial class CalibrateForm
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
            this.titleLabel = new System.Windows.Forms.Label();
            this.variableGrid = new Linkersoft2.VariableGrid();
            this.sequencePanel = new System.Windows.Forms.Panel();
            this.sequenceLabel = new System.Windows.Forms.Label();
            this.sequenceList = new System.Windows.Forms.ListBox();
            this.runSequenceButton = new System.Windows.Forms.Button();
            this.sequencePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Padding = new System.Windows.Forms.Padding(16, 12, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(600, 48);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Calibrate";
            // 
            // variableGrid
            // 
            this.variableGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableGrid.Location = new System.Drawing.Point(0, 48);
            this.variableGrid.Name = "variableGrid";
            this.variableGrid.Size = new System.Drawing.Size(600, 607);
            this.variableGrid.TabIndex = 1;
            this.variableGrid.LastColumnHeader = "Last Calibration";
            // 
            // sequencePanel
            // 
            this.sequencePanel.Controls.Add(this.sequenceLabel);
            this.sequencePanel.Controls.Add(this.sequenceList);
            this.sequencePanel.Controls.Add(this.runSequenceButton);
            this.sequencePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sequencePanel.Location = new System.Drawing.Point(0, 515);
            this.sequencePanel.Name = "sequencePanel";
            this.sequencePanel.Size = new System.Drawing.Size(600, 140);
            this.sequencePanel.TabIndex = 2;
            // 
            // sequenceLabel
            // 
            this.sequenceLabel.AutoSize = true;
            this.sequenceLabel.Location = new System.Drawing.Point(8, 8);
            this.sequenceLabel.Name = "sequenceLabel";
            this.sequenceLabel.Size = new System.Drawing.Size(80, 16);
            this.sequenceLabel.TabIndex = 0;
            this.sequenceLabel.Text = "Sequences";
            // 
            // sequenceList
            // 
            this.sequenceList.ItemHeight = 16;
            this.sequenceList.Location = new System.Drawing.Point(8, 28);
            this.sequenceList.Name = "sequenceList";
            this.sequenceList.Size = new System.Drawing.Size(436, 100);
            this.sequenceList.TabIndex = 1;
            this.sequenceList.DoubleClick += new System.EventHandler(this.runSequenceButton_Click);
            // 
            // runSequenceButton
            // 
            this.runSequenceButton.Location = new System.Drawing.Point(452, 28);
            this.runSequenceButton.Name = "runSequenceButton";
            this.runSequenceButton.Size = new System.Drawing.Size(140, 28);
            this.runSequenceButton.TabIndex = 2;
            this.runSequenceButton.Text = "Open Sequence...";
            this.runSequenceButton.UseVisualStyleBackColor = true;
            this.runSequenceButton.Click += new System.EventHandler(this.runSequenceButton_Click);
            // 
            // CalibrateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 655);
            this.Controls.Add(this.variableGrid);
            this.Controls.Add(this.sequencePanel);
            this.Controls.Add(this.titleLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CalibrateForm";
            this.Text = "Calibrate";
            this.sequencePanel.ResumeLayout(false);
            this.sequencePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label titleLabel;
        private Linkersoft2.VariableGrid variableGrid;
        private System.Windows.Forms.Panel sequencePanel;
        private System.Windows.Forms.Label sequenceLabel;
        private System.Windows.Forms.ListBox sequenceList;
        private System.Windows.Forms.Button runSequenceButton;
    }
}
