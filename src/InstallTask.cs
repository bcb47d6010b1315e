/*
 * Installs the launcher for a teacher ("T") or student ("S") machine and reports the outcome as an
 * integer code. The stages run in a fixed order: an administrator check, remote validation of the
 * licence code, then writing files and a desktop shortcut into a shared data folder. Teacher
 * installs then get an inbound firewall port, and finally the lab assignment and startup shortcut
 * are recorded or cleared. Each failing stage returns its own code at once, so later stages never
 * run, and 0 means every stage finished.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using jiInstall.Properties;
using WshShell = IWshRuntimeLibrary.WshShell;
using WshShortcut = IWshRuntimeLibrary.IWshShortcut;
using Newtonsoft.Json;

namespace jiInstall
    {
    class InstallTask
        {
        /// <summary>
        /// Returns 0 for success, 2 when not administrator, 3 for a rejected code, 4 for no
        /// validation reply, 5 for a file or shortcut failure, 6 for a firewall failure, 7 for a
        /// lab file or startup failure, and 8 when the lab is not under the code. An empty labName
        /// clears personalisation, and autoStart only matters when a lab name is given.
        /// </summary>
        public int install_tasks(string installType, string licenseCode, string labName, bool autoStart)
            {

            // These keep their defaults until validation succeeds and are read only by the lab
            // step at the end.
            int schoolNum = 0;
            string labs = "";

            //Must have administrator permissions to run install
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // Checked first because later steps write to ProgramData, the common desktop and
            // startup folders, and the firewall.
            if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                return 2;
                }

            //Validate code using Azure function
            SQLhelper Db = new SQLhelper();
            // T carries the current UTC tick count encrypted by aesE, so every request sends a
            // fresh token, and S is the licence code exactly as passed in.
            var lrequest = new ValidateRequest { T = Db.aesE(DateTime.UtcNow.Ticks.ToString()), S = licenseCode, I = "API_KEY_PLACEHOLDER" };
            var lValidate = JsonConvert.SerializeObject(lrequest, Formatting.Indented);
            string lresponse = Db.azure_function_call(lValidate, "jiVal");
            // azure_function_call returns the string "0" on any connection or HTTP error, so "0"
            // is treated as no reply instead of being parsed as JSON.
            if (lresponse != "0")
                {
                var hresponse = JsonConvert.DeserializeObject<ValidateResponse>(lresponse);
                // A school number of 0 or less means the code was rejected; a positive one is kept
                // together with the '@'-separated lab list.
                if (hresponse.S > 0)
                    {
                    schoolNum = hresponse.S;
                    labs = hresponse.N;
                    }
                else
                    {
                    return 3; // invalid codes
                    }
                }
            else
                {
                return 4; // Could not connect to server to validate code
                }

            // The shortcut target, working directory and icon location below repeat this folder as
            // literals, so all of them must change together.
            string CommonPath = @"C:\ProgramData\joininclass\";
            // Starts with a backslash because it is appended directly to GetFolderPath results,
            // which have no trailing separator; it is switched for "S" below and reused for the
            // startup copy.
            string shortcutFile = @"\IxvoVik Teacher.lnk";
            try
                {
                Directory.CreateDirectory(CommonPath);
                // Only teacher installs keep the licence code on disk.
                if (installType == "T")
                    {
                    //Save key file for teacher PC's
                    using (StreamWriter sw = File.CreateText(CommonPath + "jiStore.dat"))
                        {
                        sw.WriteLine(licenseCode);
                        }
                    }
                
                //Save icon
                using (FileStream fs = new FileStream(CommonPath + "IxvoVik.ico", FileMode.Create))
                    {
                    // FileMode.Create overwrites the icon on a rerun.
                    Resources.RollCall.Save(fs);
                    }

                //Save Application
                File.Delete(CommonPath + "IxvoVikLaunch.exe");
                using (WebClient Client = new WebClient())
                    {
                    Client.DownloadFile("https://launcher-files.example/launcher/Launch.exe", CommonPath + "IxvoVikLaunch.exe");
                    }

                //Set up shortcut
                WshShell wsh = new WshShell();
                if (installType == "S")
                    {
                    shortcutFile = @"\IxvoVik Student.lnk";
                    }
                string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + shortcutFile;
                WshShortcut shortcut = (WshShortcut)wsh.CreateShortcut(shortcutPath);
                shortcut.Description = "Shortcut to IxvoVik Teacher";
                if (installType == "S")
                    {
                    shortcut.Description = "Shortcut to IxvoVik Student";
                    }

                shortcut.TargetPath = @"C:\ProgramData\joininclass\IxvoVikLaunch.exe";
                shortcut.WorkingDirectory = @"C:\ProgramData\joininclass";
                // The launcher receives "T" or "S" so one executable serves both install types.
                shortcut.Arguments = installType; 
                shortcut.IconLocation = @"C:\ProgramData\joininclass\IxvoVik.ico";
                shortcut.WindowStyle = 7; // minimized
                shortcut.Save();
                }
            catch (Exception)
                {
                return 5; // unable to set up folder, files, or shortcuts 
                }

            //Create inbound firewall rule
            if (installType == "T")
                {
                try {
                    //list rules with:  netsh advfirewall firewall show rule name=all verbose
                    Type icType = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                    dynamic firewallPolicy = Activator.CreateInstance(icType);

                    // Check if IxvoVik port already open.
                    System.Collections.IEnumerable rules = firewallPolicy.Rules as System.Collections.IEnumerable;
                    bool jiRule = false;
                    foreach (dynamic rule in rules)
                        {
                        string name = rule.Name;
                        // Lower-casing and removing spaces lets the rule added below match, e.g.
                        // "IxvoVik Port" becomes "ixvovikport", which contains "ixvovik".
                        name = name.ToLower().Replace(" ", "");
                        Int32 ports = 0;
                        // LocalPorts values that are not a single number, such as "8970,8971" or
                        // "*", fail to parse and leave 0, so those rules never count as a match.
                        Int32.TryParse(rule.LocalPorts, out ports);
                        if ((name.Contains("ixvovik")) && ports == 8970)
                            {
                            jiRule = true;
                            }
                        }
 
                    //If not, add rule port 
                    if (!jiRule)
                        {
                        using (Process proc = new Process())
                            {
                            proc.StartInfo.FileName = "netsh";
                            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            proc.StartInfo.Arguments = "advfirewall firewall add rule name=\"IxvoVik Port\" dir=in action=allow protocol=TCP localport=8970 profile=domain,private,public";
                            proc.StartInfo.Verb = "runas";
                            proc.Start();
                            // Waiting makes sure netsh has finished before the lab step; only
                            // exceptions from COM or from starting the process lead to 6.
                            proc.WaitForExit();
                            }
                        }
                    }
                catch (Exception)
                    {
                    return 6; //COM error, could not set up firewall
                    }
                }

            //Personalize to lab or remove
            if (labName.Length > 0)
                {
                // The match is exact and case-sensitive against the validated list; e.g.
                // "Lab1@Lab2" accepts "Lab2" but not "lab2" or "Lab".
                if(Array.IndexOf(labs.Split('@'), labName) > -1)
                    {
                    try
                        {
                        //Save key file to computer
                        File.Delete(CommonPath + "jiLab.dat");
                        // jiLab.dat holds two lines, the lab name and then the school number.
                        using (StreamWriter sw = File.CreateText(CommonPath + "jiLab.dat"))
                            {
                            sw.WriteLine(labName);
                            sw.WriteLine(schoolNum.ToString());
                            }
                         
                        // Both startup shortcuts are removed first, so a machine switched between
                        // teacher and student keeps only the current one; the desktop shortcut
                        // made above is then copied over with overwrite.
                        if (autoStart)
                            {
                            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + "\\IxvoVik Teacher.lnk");
                            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + "\\IxvoVik Student.lnk");
                            File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + shortcutFile, Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + shortcutFile, true);
                            }
                        else
                            {
                            // Without autostart, only the startup shortcut of the current type is
                            // removed.
                            File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + shortcutFile);
                            }
                        }
                    catch (Exception)
                        {
                        return 7;//could not find or remove startup file.
                        }
                    }
                else
                    {
                    return 8; // Lab not listed under this code
                    }
                }
            else
                {
                // These deletions sit outside any try block, so an exception here reaches the
                // caller instead of becoming a return code.
                File.Delete(CommonPath + "jiLab.dat");
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + shortcutFile);
                }
            return 0;
            }
        }
    }
