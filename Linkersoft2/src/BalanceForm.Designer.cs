namespace Linkersoft2
{
    partial class BalanceForm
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
            this.titleLabel.Text = "Balance";
            // 
            // variableGrid
            // 
            this.variableGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableGrid.Location = new System.Drawing.Point(0, 48);
            this.variableGrid.Name = "variableGrid";
            this.variableGrid.Size = new System.Drawing.Size(600, 607);
            this.variableGrid.TabIndex = 1;
            // 
            // BalanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 655);
            this.Controls.Add(this.variableGrid);
            this.Controls.Add(this.titleLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BalanceForm";
            this.Text = "Balance";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label titleLabel;
        private Linkersoft2.VariableGrid variableGrid;
    }
}
