namespace jiInstall
    {
    partial class Form1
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
            {
            this.studentRadioButton = new System.Windows.Forms.RadioButton();
            this.teacherRadioButton = new System.Windows.Forms.RadioButton();
            this.codeLabel = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.labLabel = new System.Windows.Forms.Label();
            this.labTextBox = new System.Windows.Forms.TextBox();
            this.autoStartCheckBox = new System.Windows.Forms.CheckBox();
            this.installButton = new System.Windows.Forms.Button();
            this.resultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // studentRadioButton
            // 
            this.studentRadioButton.Checked = true;
            this.studentRadioButton.Location = new System.Drawing.Point(12, 12);
            this.studentRadioButton.Name = "studentRadioButton";
            this.studentRadioButton.Text = "Student";
            // 
            // teacherRadioButton
            // 
            this.teacherRadioButton.Location = new System.Drawing.Point(130, 12);
            this.teacherRadioButton.Name = "teacherRadioButton";
            this.teacherRadioButton.Text = "Teacher";
            // 
            // codeLabel
            // 
            this.codeLabel.Location = new System.Drawing.Point(12, 45);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Text = "Code";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(130, 42);
            this.codeTextBox.Name = "codeTextBox";
            // 
            // labLabel
            // 
            this.labLabel.Location = new System.Drawing.Point(12, 75);
            this.labLabel.Name = "labLabel";
            this.labLabel.Text = "Lab";
            // 
            // labTextBox
            // 
            this.labTextBox.Location = new System.Drawing.Point(130, 72);
            this.labTextBox.Name = "labTextBox";
            // 
            // autoStartCheckBox
            // 
            this.autoStartCheckBox.Location = new System.Drawing.Point(12, 102);
            this.autoStartCheckBox.Name = "autoStartCheckBox";
            this.autoStartCheckBox.Size = new System.Drawing.Size(200, 24);
            this.autoStartCheckBox.Text = "Start with Windows";
            // 
            // installButton
            // 
            this.installButton.Location = new System.Drawing.Point(12, 132);
            this.installButton.Name = "installButton";
            this.installButton.Text = "Install";
            this.installButton.Click += new System.EventHandler(this.installButton_Click);
            // 
            // resultLabel
            // 
            this.resultLabel.Location = new System.Drawing.Point(12, 165);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(360, 40);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(384, 215);
            this.Controls.Add(this.studentRadioButton);
            this.Controls.Add(this.teacherRadioButton);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.labLabel);
            this.Controls.Add(this.labTextBox);
            this.Controls.Add(this.autoStartCheckBox);
            this.Controls.Add(this.installButton);
            this.Controls.Add(this.resultLabel);
            this.Name = "Form1";
            this.Text = "Install";
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private System.Windows.Forms.RadioButton studentRadioButton;
        private System.Windows.Forms.RadioButton teacherRadioButton;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Label labLabel;
        private System.Windows.Forms.TextBox labTextBox;
        private System.Windows.Forms.CheckBox autoStartCheckBox;
        private System.Windows.Forms.Button installButton;
        private System.Windows.Forms.Label resultLabel;
        }
    }
