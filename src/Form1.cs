/*
 * Collects the install type, code, lab and autostart choice from the form. Codes that are not
 * eight characters long are rejected here. Otherwise the values go to InstallTask.install_tasks,
 * and the number it returns indexes results to choose the message shown in resultLabel.
 */
using System;
using System.Windows.Forms;

namespace jiInstall
    {
    public partial class Form1 : Form
        {
        // What each number returned by the install means (see Program.cs and InstallTask.cs)
        static readonly string[] results = {
            "Installed.",
            "Missing or invalid install type.",
            "Administrator rights are needed to install.",
            "Missing or invalid code.",
            "Could not connect to the server to validate the code.",
            "Unable to set up the folder, files or shortcuts.",
            "Could not set up the firewall.",
            "Could not find or remove the startup file.",
            "The lab is not listed under this code." };

        public Form1()
            {
            InitializeComponent();
            }

        private void installButton_Click(object sender, EventArgs e)
            {
            // Uppercasing first means the length check and install_tasks both see "abcd1234" as
            // "ABCD1234".
            string code = codeTextBox.Text.ToUpper();
            if (code.Length != 8)
                {
                resultLabel.Text = results[3];
                return;
                }
            InstallTask Install = new InstallTask();
            // A checked student button sends "S" and anything else sends "T". The returned number
            // must lie from 0 to 8 to index results.
            resultLabel.Text = results[Install.install_tasks(studentRadioButton.Checked ? "S" : "T", code, labTextBox.Text, autoStartCheckBox.Checked)];
            }
        }
    }
