using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SmartCheck.Tests
{
    // A work folder holding a copy of the engine's SQLite file, and an OK for the error boxes that the
    // layout check shows when the hospital's SQL Server is not there (from a background thread, since
    // the box may run its loop on any test thread).
    static class TestWork
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        public static string New(string sPrefix)
        {
            string sWork = Path.Combine(Path.GetTempPath(), sPrefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sWork, "DB"));
            File.Copy(Path.Combine(Dir, "DB", "Data.db3"), Path.Combine(sWork, "DB", "Data.db3"));
            return sWork;
        }

        // The engine's mode (files, memory and SQLite) with the master data loaded as the engine loads it.
        public static BizLoadBase.clsLoadBase EngineMode(string sWork)
        {
            Torvero.TrPublic.AppPath = Dir;
            Torvero.TrPublic.TransPath = sWork;
            Torvero.TrPublic.loginInfo.blLocal = false;
            Torvero.TrPublic.loginInfo.iUseGubun = 6;
            Torvero.TrPublic.loginInfo.cYkiho = "12312345";
            BizLoadBase.clsLoadBase clsPBT = new BizLoadBase.clsLoadBase();
            clsPBT.CreateDetailTables();
            clsPBT.CreateSpecialTables();
            Xunit.Assert.True(clsPBT.LoadData(Torvero.TrPublic.loginInfo.cYkiho, false) && clsPBT.LoadXSpecial() && clsPBT.SmartcheckLoadData());
            return clsPBT;
        }

        public static IDisposable AnswerOk() => new System.Threading.Timer(o =>
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated) f.BeginInvoke((Action)f.Close);
            }
            catch (InvalidOperationException) { }
        }, null, 200, 200);
    }
}
