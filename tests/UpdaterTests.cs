using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace SmartCheck.Tests
{
    public class UpdaterTests
    {
        // Login form as clsStart shows it: 확인 with the fields empty leaves it open for the user to fill.
        [Fact]
        public void Login_EmptyFieldClickLeavesFormOpen()
        {
            frmLogin.nGubun = -1;
            using (frmLogin f = new frmLogin())
            {
                Timer t = new Timer { Interval = 500 };
                t.Tick += (s, e) => { t.Stop(); f.DialogResult = DialogResult.Abort; };
                f.Shown += (s, e) => { ((Button)f.Controls["btnConfirm"]).PerformClick(); t.Start(); };
                Assert.Equal(DialogResult.Abort, f.ShowDialog());
                t.Dispose();
            }
            Assert.Equal(-1, frmLogin.nGubun);
        }

        // ID+PW is refused by the stand-in with code 5 (its message box is answered OK here), which
        // clsStart treats as a login error.
        [Fact]
        public void Login_Refused()
        {
            using (TestWork.AnswerOk())
                new frmLogin("tester", "secret").Dispose();
            Assert.Equal(5, frmLogin.nGubun);
        }

        static readonly string sBin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string sRoot = Path.GetFullPath(Path.Combine(sBin, "..", "..", "..")), sServer = Path.Combine(sRoot, "stubs", "update-server");

        // An app folder as installed: SmartUpdate.exe, its UpdateUrl on 127.0.0.1:nPort (a free port) and
        // dest.sh, a destination that writes the arguments it is started with to "started".
        static string NewApp(out int nPort)
        {
            string sApp = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sApp);
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0); l.Start();
            nPort = ((System.Net.IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            File.Copy(Path.Combine(sBin, "SmartUpdate.exe"), Path.Combine(sApp, "SmartUpdate.exe"));
            File.WriteAllText(Path.Combine(sApp, "SmartUpdate.exe.config"),
                File.ReadAllText(Path.Combine(sRoot, "SmartUpdate", "App.config")).Replace("127.0.0.1:8000", "127.0.0.1:" + nPort));
            File.WriteAllText(Path.Combine(sApp, "dest.sh"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/started\"\n");
            Process.Start("chmod", "+x " + Path.Combine(sApp, "dest.sh")).WaitForExit();
            return sApp;
        }

        // Runs the update mode in sApp and returns the arguments that the destination was started with. Its
        // message box (bBox) is in that process, out of TestWork.AnswerOk's reach: Return on the display answers it.
        static string RunUpdate(string sApp, bool bBox)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "SmartUpdate.exe @@args=Update @@destination=dest.sh @@result=True") { UseShellExecute = false, WorkingDirectory = sApp };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_PATH"] = sBin;
            Process p = Process.Start(psi);
            for (int i = 0; bBox && i < 60 && !p.WaitForExit(1000); i++) Process.Start("xdotool", "key Return").WaitForExit();
            Assert.True(p.WaitForExit(60000));
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(sApp, "started")); i++) System.Threading.Thread.Sleep(100);
            string sArgs = File.ReadAllText(Path.Combine(sApp, "started")).Trim();
            File.Delete(Path.Combine(sApp, "started"));
            return sArgs;
        }

        // Update mode against stubs/update-server on 127.0.0.1: downloads and unzips what Version.ini
        // names, writes Version.ini, starts the destination; a second run downloads nothing.
        [Fact]
        public void UpdateMode_DownloadsNewerFilesThenStartsDestination()
        {
            string sApp = NewApp(out int nPort);
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + nPort + " --bind 127.0.0.1 --directory " + sServer) { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50; i++) { try { new TcpClient("127.0.0.1", nPort).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); } }
                Assert.Equal("@@args=Update @@result=True", RunUpdate(sApp, false));
                Assert.True(File.Exists(Path.Combine(sApp, "UpdateNotice.txt")));
                Assert.True(File.Exists(Path.Combine(sApp, "Resource Data", "UPDATE_SAMPLE.RES")));
                Assert.Equal(File.ReadAllText(Path.Combine(sServer, "Version.ini")), File.ReadAllText(Path.Combine(sApp, "Version.ini")));
                File.Delete(Path.Combine(sApp, "UpdateNotice.txt"));
                Assert.Equal("@@args=Update @@result=True", RunUpdate(sApp, false));
                Assert.False(File.Exists(Path.Combine(sApp, "UpdateNotice.txt")));
            }
            finally { server.Kill(); }
        }

        // Update mode with the download server stopped: the box "다운로드 중 이상발생...Version.ini" comes up
        // and the destination is started again with @@result=False.
        [Fact]
        public void UpdateMode_ServerDownStartsDestinationWithResultFalse()
        {
            Assert.Equal("@@args=Update @@result=False", RunUpdate(NewApp(out int nPort), true));
        }
    }
}
