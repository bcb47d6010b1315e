/*
 * Drives the installer end to end, either by launching jiInstall.exe under mono or by clicking
 * through Form1. JI_API_URL points at a closed loopback port or at stubs/jival_server.py, and each
 * test checks the exit code or the shown message. The script's output is read back to confirm
 * which code reached it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace jiInstall.Tests
    {
    // Runs as root (the administrator check) under xvfb-run, with python3 for the licence stand-in
    public class InstallTests
        {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Port 0 lets the OS pick a free loopback port, and stopping at once leaves a URL whose
        /// connections are refused, provided nothing else takes that port meanwhile.
        /// </summary>
        static string NothingListening()
            {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/api/";
            }

        // Starts stubs/jival_server.py on a free port and waits until it listens
        static Process StartStandIn(out string url)
            {
            url = NothingListening();
            string root = Dir;
            // Walks up from the build folder to the first one holding stubs; TrimEnd drops a
            // trailing slash so GetDirectoryName returns the parent, not the same folder.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
                }
            var standIn = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "jival_server.py") + "\" " + new Uri(url).Port)
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the script prints its first line, which marks it as ready for requests.
            standIn.StandardOutput.ReadLine();
            return standIn;
            }

        // Starts the built installer with mono, as a user does, and gives its exit code
        static int Run(string url, params string[] args)
            {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "jiInstall.exe") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            // Set only on this ProcessStartInfo, so the test process's own environment is
            // untouched.
            info.EnvironmentVariables["JI_API_URL"] = url;
            using (var installer = Process.Start(info))
                {
                // A 60 second limit turns a hung installer into a failed assertion.
                Assert.True(installer.WaitForExit(60000));
                return installer.ExitCode;
                }
            }

        [Fact]
        public void CommandLineCodeIsRefusedByLicenceServer()
            {
            using (var standIn = StartStandIn(out string url))
                {
                // The lowercase code reaches the server as ABCD1234, and its refusal gives exit
                // code 3.
                Assert.Equal(3, Run(url, "T", "abcd1234"));
                // Killing the script closes its output, so ReadToEnd returns.
                standIn.Kill();
                Assert.Contains("jiVal: refused code ABCD1234", standIn.StandardOutput.ReadToEnd());
                }
            }

        [Fact]
        public void CommandLineWithoutServerCannotValidate()
            {
            Assert.Equal(4, Run(NothingListening(), "S", "ABCD1234"));
            }

        [Theory]
        [InlineData(1, "X ABCD1234")]
        [InlineData(3, "T ABC")]
        public void CommandLineMistakesStopBeforeNetwork(int exitCode, string args)
            {
            // Against a closed port a network attempt would give 4, so getting 1 for type X or 3
            // for a three-character code shows these checks come first.
            Assert.Equal(exitCode, Run(NothingListening(), args));
            }

        [Fact]
        public void TokenDecryptsToItsInput()
            {
            SQLhelper Db = new SQLhelper();
            string ticks = DateTime.UtcNow.Ticks.ToString();
            Assert.NotEqual(ticks, Db.aesE(ticks));
            Assert.Equal(ticks, Db.aesD(Db.aesE(ticks)));
            }

        [Fact]
        public void FormInstallShowsResult()
            {
            using (var form = new Form1())
                {
                form.Show();
                // Controls are found by the Name strings set in the designer, as the fields are
                // private.
                Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                ((RadioButton)find("teacherRadioButton")).Checked = true;
                find("codeTextBox").Text = "abcd1234";
                find("labTextBox").Text = "Lab 1";
                using (var standIn = StartStandIn(out string url))
                    {
                    // The click runs the install inside this process, so the URL goes into this
                    // process's environment.
                    Environment.SetEnvironmentVariable("JI_API_URL", url);
                    ((Button)find("installButton")).PerformClick();
                    standIn.Kill();
                    Assert.Contains("jiVal: refused code ABCD1234", standIn.StandardOutput.ReadToEnd());
                    }
                Assert.Equal("Missing or invalid code.", find("resultLabel").Text);

                // Clearing the label proves the second click sets it again; an empty code fails
                // Form1's length check.
                find("resultLabel").Text = "";
                find("codeTextBox").Text = "";
                Environment.SetEnvironmentVariable("JI_API_URL", NothingListening());
                ((Button)find("installButton")).PerformClick();
                Assert.Equal("Missing or invalid code.", find("resultLabel").Text);
                }
            }
        }
    }
