/*
 * Drives the real engine form end to end. A shared fixture starts it on its own STA thread with a
 * message loop, points its folders at test directories through TrPublic and the current user's
 * registry, and tears it all down after the class. Tests talk to it as a client would: Send packs
 * a pipe-separated request into a WM_COPYDATA message and hands it straight to the form's WndProc.
 * The ReturnFlag comes from the message result and the output from files under Dir/R. Other tests
 * reach the form's private fields and click handlers by reflection, running on the UI thread
 * through Do.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GarviVik;
using Xunit;

// WinForms forms, message boxes and TrPublic are process-wide: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartCheck.Tests
{
    /// <summary>
    /// One engine form (SmartCheckEngine) on its own UI thread; messages reach its WndProc as
    /// WM_COPYDATA, as the client sends them. Message boxes it raises are closed as a user would.
    /// </summary>
    public class EngineFixture : IDisposable
    {
        /// <summary>
        /// Set on the UI thread before the ready event fires, so it is non-null once the
        /// constructor returns.
        /// </summary>
        public Form Engine;
        public readonly string Dir = TestWork.Dir;
        readonly Thread ui;
        /// <summary>
        /// Held for the fixture's whole life and disposed first in Dispose.
        /// </summary>
        readonly IDisposable ok = TestWork.AnswerOk();

        public EngineFixture()
        {
            Torvero.TrPublic.AppPath = Dir;
            // Writes two values under the current user's key: PredictionData is the shared test
            // directory and TransData a new folder from TestWork.New; Dispose deletes both.
            using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin")) { k.SetValue("PredictionData", Dir); k.SetValue("TransData", TestWork.New("engine")); }
            var ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                // The form type is looked up by name in clsPrediction's assembly, and the true
                // argument allows its non-public constructor; creating and showing it here ties
                // its window handle to this thread.
                Engine = (Form)Activator.CreateInstance(typeof(clsPrediction).Assembly.GetType("GarviVik.SmartCheckEngine"), true);
                Engine.Show();
                ready.Set();
                // Application.Run with no form keeps the message loop going until ExitThread, so
                // closing the form alone does not end it.
                Application.Run();
            });
            ui.IsBackground = true;
            // WinForms needs a single-threaded apartment, and the state must be set before Start;
            // as a background thread it cannot keep the test process alive.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Blocks until the form is shown, so Engine and its handle exist before any test sends
            // to it.
            ready.WaitOne();
        }

        /// <summary>
        /// Control.Invoke runs f on the UI thread and blocks for its result, which comes back as
        /// object and is cast to T.
        /// </summary>
        public T Do<T>(Func<T> f) => (T)Engine.Invoke(f);

        /// <summary>WM_COPYDATA (ANSI) to the form's WndProc; returns m.Result as ReturnFlag. R\x = result file x.</summary>
        public ReturnFlag Send(string sLine) => Do(() =>
        {
            // A result path written as R\name becomes Dir/R/name, so R\k1.txt turns into the
            // k1.txt file under Dir/R.
            sLine = sLine.Replace("R\\", Dir + "/R/");
            // Builds a COPYDATASTRUCT by hand: dwData at offset 0, cbData at IntPtr.Size and
            // lpData at 2 × IntPtr.Size, so three pointer-sized slots cover it on 32-bit and
            // 64-bit; cbData counts the text plus its terminating NUL.
            IntPtr pData = Marshal.StringToHGlobalAnsi(sLine), pCds = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(pCds, IntPtr.Zero);
            Marshal.WriteInt32(pCds, IntPtr.Size, sLine.Length + 1);
            Marshal.WriteIntPtr(pCds, 2 * IntPtr.Size, pData);
            // 0x4a is WM_COPYDATA; Message is a struct, so it is held in an array for the
            // reflective call.
            object[] arg = { Message.Create(Engine.Handle, 0x4a, IntPtr.Zero, pCds) };
            // WndProc is protected on Form; fetching it from Form and invoking it on Engine still
            // runs the engine's override, and the by-ref Message is written back into arg[0],
            // where the result is read.
            typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Engine, arg);
            return (ReturnFlag)(int)((Message)arg[0]).Result;
        });

        /// <summary>
        /// Reads a private instance field of the engine form by name on the calling thread; Click
        /// and the button test call it inside Do.
        /// </summary>
        public object Field(string sName) => Engine.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Engine);

        /// <summary>
        /// Calls a private event handler on the UI thread with the named control as sender and
        /// EventArgs.Empty, so Button_Click, shared by several buttons, sees which one was clicked.
        /// </summary>
        public void Click(string sHandler, string sControl) => Do(() => Engine.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Engine, new[] { Field(sControl), EventArgs.Empty }));

        public string Result(string sName) => File.ReadAllText(Path.Combine(Dir, "R", sName));

        public void Dispose()
        {
            ok.Dispose();
            // BeginInvoke posts the close and the loop exit to the UI thread without waiting for
            // them to run.
            Engine.BeginInvoke((Action)(() => { Engine.Close(); Application.ExitThread(); }));
            // port and EngineExcute go beside the host program (Application.StartupPath)
            File.Delete(Path.Combine(Application.StartupPath, "port"));
            // Removes the files the engine wrote beside the host program at start, which the start
            // test checks.
            File.Delete(Path.Combine(Application.StartupPath, "EngineExcute"));
            // Removes both registry values; false lets a missing value pass without an exception.
            using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin")) { k.DeleteValue("PredictionData", false); k.DeleteValue("TransData", false); }
        }
    }

    /// <summary>
    /// Shares the TrPublic collection with MasterDataTests, which also sets TrPublic paths.
    /// </summary>
    [Collection("TrPublic")]
    public class EngineTests : IClassFixture<EngineFixture>
    {
        readonly EngineFixture e;
        public EngineTests(EngineFixture fixture) { e = fixture; }

        [Fact]
        public void Start_LoadsMasterRunsSelfTestAndWritesPort()
        {
            // The fixture's start left EngineExcute and a port file beside the host program; the
            // port is at least 8081, and the first log file in Dir/Log records a successful load.
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "EngineExcute")));
            Assert.True(int.Parse(File.ReadAllText(Path.Combine(Application.StartupPath, "port"))) >= 8081);
            Assert.Contains("SmartCheck Engine Load Success", File.ReadAllText(Directory.GetFiles(Path.Combine(e.Dir, "Log"), "*.Log")[0]));
        }

        [Fact]
        public void SignInRefused_DataCheckNeedsCertification()
        {
            // The first field of each request is its kind: kind 0 is refused with Unpaid, and
            // kinds 1 and 2 on the sample claim return CERTIFICATION instead of running the check.
            Assert.Equal(ReturnFlag.Unpaid, e.Send("0|100|11301100|user|pw"));
            Assert.Equal(ReturnFlag.CERTIFICATION, e.Send("1|100|11301100|||R\\k1.txt|Sample\\ADMINCHK.SAM"));
            Assert.Equal(ReturnFlag.CERTIFICATION, e.Send("2|100|11301100|||R\\k2.txt|Sample\\ADMINCHK.SAM"));
        }

        // The engine's 점검 on a claim file (checkData, file mode), the result written to R/sResult.
        ReturnFlag CheckData(string sClaim, string sResult)
        {
            // Builds the check directly rather than through Send: the claim and result paths are
            // rooted at Dir, and File selects the file mode.
            var p = new clsPrediction { PredictionData = e.Dir + sClaim, ResultPath = e.Dir + "/R/" + sResult, DataCheckGbn = clsPrediction.DataCheck.File };
            // objectInstance receives the engine's own clsLoad before checkData, which then runs
            // on the UI thread with that same instance.
            p.objectInstance((BizLoadBase.clsLoadBase)e.Field("clsLoad"));
            return e.Do(() => p.checkData((BizLoadBase.clsLoadBase)e.Field("clsLoad")));
        }

        [Fact]
        public void CheckData_WritesFindingsListAndMem()
        {
            Assert.Equal(ReturnFlag.Success, CheckData("/Sample/ADMINCHK.SAM", "check.txt"));
            // Besides the result file, the check records claim 2501000001 with N in the month's
            // LST list, and keeps a MEM copy identical to the result in the claim's folder.
            Assert.Contains("|CG0011|", e.Result("check.txt"));
            Assert.Contains("2501000001|N|", File.ReadAllText(e.Dir + "/ClaimData/CCYYMM/202501.LST"));
            Assert.Equal(e.Result("check.txt"), File.ReadAllText(e.Dir + "/ClaimData/CCYYMM/ADMINCHK/2501000001.MEM"));
        }

        // data/SANJAEM010.1 (+ M010.2, M020.1..5): 산재 claim M110 of one outpatient statement, care period, diagnosis J00,
        // AA154 and the drug 645700210 (its master row from 20250101 is pay type 2), a prescription and a special note.
        // Its header agrees with the statement: no ERS finding. A copy whose header counts 2 statements gets ERS001 alone.
        [Fact]
        public void CheckData_SanjaeClaimLoadsIntoIATables()
        {
            Assert.Equal(ReturnFlag.Success, CheckData("/data/SANJAEM010.1", "sanjae.txt"));
            Assert.Contains("00001|||3|2|645700210|||JR0025|", e.Result("sanjae.txt"));
            Assert.DoesNotContain("|ERS", e.Result("sanjae.txt"));
            Directory.CreateDirectory(e.Dir + "/sanjae2");
            // Copies every SANJAEM0* part, so the altered header is checked with the same
            // statements.
            foreach (string sFile in Directory.GetFiles(e.Dir + "/data", "SANJAEM0*")) File.Copy(sFile, e.Dir + "/sanjae2/" + Path.GetFileName(sFile), true);
            string sHead = File.ReadAllText(e.Dir + "/sanjae2/SANJAEM010.1");
            // Replaces the six characters at offsets 158 to 163 with 000002, so the header counts
            // 2 statements against the single one in the files.
            File.WriteAllText(e.Dir + "/sanjae2/SANJAEM010.1", sHead.Substring(0, 158) + "000002" + sHead.Substring(164));
            Assert.Equal(ReturnFlag.Success, CheckData("/sanjae2/SANJAEM010.1", "sanjae2.txt"));
            Assert.Contains("|ERS001|청구서와 명세서의 건수가 불일치합니다.(청구서 건수 : 2  명세세 건수 : 1)", e.Result("sanjae2.txt"));
            Assert.DoesNotContain("|ERS002|", e.Result("sanjae2.txt"));
            // Opens the work database directly to see that rows for claim 2025010009 landed in
            // each IA table, and that the drug row got its ATC code.
            using (var db = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + Torvero.TrPublic.TransPath + "/DB/Data.db3"))
            {
                db.Open();
                foreach (string sTable in new[] { "IA_CGNAE", "IA_CGNAE_G", "IA_MYNAE", "IA_MSANG", "IA_JRNAE", "IA_CBNAE", "IA_SPECIAL" })
                    Assert.NotEqual(0L, new Mono.Data.Sqlite.SqliteCommand("SELECT COUNT(*) FROM " + sTable + " WHERE cChungnum = '2025010009'", db).ExecuteScalar());
                Assert.Equal("N02BE01", new Mono.Data.Sqlite.SqliteCommand("SELECT cATCCode FROM IA_JRNAE WHERE cCode = '645700210'", db).ExecuteScalar());
            }
        }

        // A Korean-medicine claim (header + K020.1-4) checked against the shipped Korean-medicine masters:
        // fee 40011, drug 651901180 and diagnoses M545/S335 are found there; fee 40099 is not (JR0071).
        [Fact]
        public void CheckData_KoreanMedicineClaimUsesHanbangMaster()
        {
            Assert.Equal(ReturnFlag.Success, CheckData("/data/HANBANGH010", "hanbang.txt"));
            string[] lines = File.ReadAllLines(Path.Combine(e.Dir, "R", "hanbang.txt"));
            Assert.Contains(lines, l => l.Contains("|40099|") && l.Contains("|JR0071|"));
            // A line naming 40011, 651901180, M545 or S335 would mean that code was not found in
            // the masters.
            Assert.DoesNotContain(lines, l => l.Contains("|40011|") || l.Contains("|651901180|") || l.Contains("|M545|") || l.Contains("|S335|"));
        }

        [Fact]
        public void Kind3_MessageViewEachGbn()
        {
            // Kind 3 takes a gbn from 1 to 4 and a code, and writes what it finds; each gbn is
            // checked on a code whose result must contain a known value.
            Assert.Equal(ReturnFlag.Success, e.Send("3|100|11301100|||1|0101010001|R\\g1.txt"));
            Assert.Contains("J00", e.Result("g1.txt"));
            Assert.Equal(ReturnFlag.Success, e.Send("3|100|11301100|||2|0907030001|R\\g2.txt"));
            Assert.Contains("642102570", e.Result("g2.txt"));
            Assert.Equal(ReturnFlag.Success, e.Send("3|100|11301100|||3|0907030001|R\\g3.txt"));
            Assert.Contains("고시", e.Result("g3.txt"));
            Assert.Equal(ReturnFlag.Success, e.Send("3|100|11301100|||4|010101|R\\g4.txt"));
            Assert.StartsWith("01010100|", e.Result("g4.txt").TrimStart('\uFEFF'));
            // A code that matches nothing still returns Success, with an empty result file.
            Assert.Equal(ReturnFlag.Success, e.Send("3|100|11301100|||1|ABCDEF|R\\g0.txt"));
            Assert.Equal("", e.Result("g0.txt").TrimStart('\uFEFF'));
        }

        [Fact]
        public void Kind4And5_ReceptionStateAndErrorList()
        {
            Assert.Equal(ReturnFlag.Success, e.Send("4|100|11301100|||202501|R\\k4.txt"));
            Assert.Contains("2501000001|", e.Result("k4.txt"));
            // A month with no claims yields NotExist_ResultFile rather than an empty file, and so
            // does an unknown claim number for kind 5.
            Assert.Equal(ReturnFlag.NotExist_ResultFile, e.Send("4|100|11301100|||209912|R\\k4x.txt"));
            Assert.Equal(ReturnFlag.Success, e.Send("5|100|11301100|||2501000001|R\\k5.txt"));
            Assert.Contains("CG0011", e.Result("k5.txt"));
            Assert.Equal(ReturnFlag.NotExist_ResultFile, e.Send("5|100|11301100|||9999999999|R\\k5x.txt"));
        }

        [Fact]
        public void Kind6And7_ExceptionSetAndList()
        {
            // Kind 6 sets an exception for gbn 1 and code 0101010001, and gbn 9 is rejected with
            // Error_GubunValue; the kind 7 list then must contain the entry just set, so these
            // steps run in this order.
            Assert.Equal(ReturnFlag.Success, e.Send("6|100|11301100|||1|0101010001|0"));
            Assert.Equal(ReturnFlag.Error_GubunValue, e.Send("6|100|11301100|||9|0101010001|0"));
            Assert.Equal(ReturnFlag.Success, e.Send("7|100|11301100|||R\\k7.txt"));
            Assert.Contains("1|0101010001|", e.Result("k7.txt"));
        }

        [Fact]
        public void Kind8And9Refused_Kind10WritesMac()
        {
            // Kinds 8 and 9 are refused with Unpaid; kind 10 writes a result that must contain a
            // colon.
            Assert.Equal(ReturnFlag.Unpaid, e.Send("8|100|11301100|||R\\k8.txt"));
            Assert.Equal(ReturnFlag.Unpaid, e.Send("9|100|11301100|||"));
            Assert.Equal(ReturnFlag.Success, e.Send("10|100|11301100|||R\\k10.txt|"));
            Assert.Contains(":", e.Result("k10.txt"));
        }

        [Fact]
        public void ButtonsAndTray()
        {
            // Each click goes through the shared Button_Click handler with a different control as
            // sender.
            e.Click("Button_Click", "btnView");
            Assert.Equal("진행사항 숨기기", e.Do(() => ((Button)e.Field("btnView")).Text));
            // The RST file is deleted first, so its presence afterwards shows the prediction
            // button wrote it.
            File.Delete(e.Dir + "/Log/ADMINCHK.RST");
            e.Click("Button_Click", "btnPrediction");
            Assert.True(File.Exists(e.Dir + "/Log/ADMINCHK.RST"));
            Assert.NotEqual(0, e.Do(() => ((ListBox)e.Field("lbMsg")).Items.Count));
            e.Click("Button_Click", "btnBaseLoad");
            Assert.StartsWith("마스터 동기화 완료", e.Do(() => ((ListBox)e.Field("lbMsg")).Items[((ListBox)e.Field("lbMsg")).Items.Count - 1].ToString()));
            // btnClose clears ShowInTaskbar, and cmsShow from the tray menu sets it again.
            e.Click("Button_Click", "btnClose");
            Assert.False(e.Do(() => e.Engine.ShowInTaskbar));
            e.Click("cmsShow_Click", "cmsShow");
            Assert.True(e.Do(() => e.Engine.ShowInTaskbar));
        }
    }
}
