/*
 * The entry point shows Form1 when started without arguments, and otherwise runs an unattended
 * install and exits with a process code. The arguments are positional: the type "S" or "T" in
 * exact case, an eight-character code that is upper-cased, an optional lab name, and an optional
 * fourth "S" to enable autostart. Exit codes 1 and 3 come from the argument checks here, and any
 * other code is the install_tasks result, so 3 covers both a malformed code and a rejected one.
 */
using System;
using System.Windows.Forms;

namespace jiInstall
    {
    static class Program
        {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
            {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // Command-line installation
            if (args.Length >0)
                {
                InstallTask Install = new InstallTask();
                string type = "";
                string code = "";
                string lab = "";
                bool boot = false;

                if (args[0].Equals("S") || args[0].Equals("T"))
                    {
                    type = args[0];
                    }
                else
                    {
                    // Environment.Exit ends the process at once, so the steps below never run with
                    // an empty type.
                    Environment.Exit(1); // missing or invalid install type (S / T)
                    }
                 if (args.Length > 1)
                    {
                    code = args[1].ToUpper();
                    }
                // A missing code stays "" with length 0 and exits 3; e.g. "ab12cd34" becomes
                // "AB12CD34" and passes, while seven characters fail.
                if (code.Length != 8)
                    {
                    Environment.Exit(3);// missing or invalid code
                    }
                if (args.Length > 2)
                    {
                    lab = args[2];
                    }
                if (args.Length > 3)
                    {
                    // Any fourth argument other than exactly "S" leaves autostart off.
                    if (args[3] == "S")
                        {
                        boot = true;
                        }
                    }
                Environment.Exit(Install.install_tasks(type, code, lab, boot));
                }
            else
                {
                 Application.Run(new Form1());
                }
            }
        }
    }
