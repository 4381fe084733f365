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
        // Login form: an empty field stops before the sign-in; ID+PW is refused by the stand-in with
        // code 5 (its message box is answered OK here), which clsStart treats as a login error.
        [Theory]
        [InlineData("", "", -1)]
        [InlineData("tester", "secret", 5)]
        public void Login_EmptyFieldOrRefusal(string sId, string sPw, int nGubun)
        {
            frmLogin.nGubun = -1;
            using (TestWork.AnswerOk())
                new frmLogin(sId, sPw).Dispose();
            Assert.Equal(nGubun, frmLogin.nGubun);
        }

        // Update mode against stubs/update-server on 127.0.0.1: downloads and unzips what Version.ini
        // names, writes Version.ini, starts the destination; a second run downloads nothing.
        [Fact]
        public void UpdateMode_DownloadsNewerFilesThenStartsDestination()
        {
            string sBin = AppDomain.CurrentDomain.BaseDirectory, sRoot = sBin;
            while (!Directory.Exists(Path.Combine(sRoot, "stubs", "update-server"))) sRoot = Path.GetDirectoryName(sRoot);
            string sServer = Path.Combine(sRoot, "stubs", "update-server");
            string sApp = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sApp);
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0); l.Start();
            int nPort = ((System.Net.IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            File.Copy(Path.Combine(sBin, "SmartUpdate.exe"), Path.Combine(sApp, "SmartUpdate.exe"));
            File.WriteAllText(Path.Combine(sApp, "SmartUpdate.exe.config"),
                File.ReadAllText(Path.Combine(sRoot, "008_SmartCheck", "App.config")).Replace("127.0.0.1:8000", "127.0.0.1:" + nPort));
            File.WriteAllText(Path.Combine(sApp, "dest.sh"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/started\"\n");
            Process.Start("chmod", "+x " + Path.Combine(sApp, "dest.sh")).WaitForExit();
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + nPort + " --bind 127.0.0.1 --directory " + sServer) { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50; i++) { try { new TcpClient("127.0.0.1", nPort).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); } }
                Action run = () =>
                {
                    ProcessStartInfo psi = new ProcessStartInfo("mono", "SmartUpdate.exe @@args=Update @@destination=dest.sh @@result=True") { UseShellExecute = false, WorkingDirectory = sApp };
                    psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                    psi.EnvironmentVariables["MONO_PATH"] = sBin;
                    Process p = Process.Start(psi);
                    Assert.True(p.WaitForExit(60000));
                    for (int i = 0; i < 50 && !File.Exists(Path.Combine(sApp, "started")); i++) System.Threading.Thread.Sleep(100);
                    Assert.Equal("@@args=Update @@result=True", File.ReadAllText(Path.Combine(sApp, "started")).Trim());
                    File.Delete(Path.Combine(sApp, "started"));
                };
                run();
                Assert.True(File.Exists(Path.Combine(sApp, "UpdateNotice.txt")));
                Assert.True(File.Exists(Path.Combine(sApp, "Resource Data", "UPDATE_SAMPLE.RES")));
                Assert.Equal(File.ReadAllText(Path.Combine(sServer, "Version.ini")), File.ReadAllText(Path.Combine(sApp, "Version.ini")));
                File.Delete(Path.Combine(sApp, "UpdateNotice.txt"));
                run();
                Assert.False(File.Exists(Path.Combine(sApp, "UpdateNotice.txt")));
            }
            finally { server.Kill(); }
        }
    }
}
