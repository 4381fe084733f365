using System;
using System.IO;
using System.Linq;
using BizLoadBase;
using clsReference;
using Mono.Data.Sqlite;
using Torvero;
using Torvero.BizSamLoad;
using Xunit;

namespace SmartCheck.Tests
{
    // data/SAMPLE.SAM: version 089 claim of institution 12312345, header + one statement (serial 00001).
    // 1-based byte positions (setChung/tChungInfo, setMyungStd060):
    //  header(346) 1 version, 7 claim no, 17 form H010, 21 institution, 30 insurance, 33-35 kind/field/type,
    //              36 yyyymm, 42 count, 48.. amounts(12), 246 claim day, 254 name, 274 writer,
    //              294 writer's resident no. (left blank: CG0011), 307 exam approval no.
    //  A(348) 1 claim no, 11 serial, 16 kind, 17 form, 21 institution, 106 patient, 126 resident no., 179.. amounts(10)
    //  B(46) 17 main/sub, 18 diagnosis, 24 dept, 28 start day;  C(202) 17 item, 21 line, 25 class, 26 code,
    //  35 cost, 45 per day, 52 days, 64 amount, 94 date;  D(62) 17 prescription no, 30 days, 35 line, 39 class, 40 code
    // data/SAMPLE.TRS: T05 companion (chasu 2, chart CH0001, hospital codes HOSP001/HOSP002).
    [Collection("TrPublic")]
    public class ClaimLoadTests
    {
        static int Load(string sWork, clsLayout cSL, out STRUCT_LST stLST)
        {
            clsLoadBase clsPBT = TestWork.EngineMode(sWork);

            STRUCT_LST st = new STRUCT_LST();
            clsSamLoadV060 cSam = new clsSamLoadV060 { DTSFileName = Path.Combine(sWork, "SAMPLE"), cYkiho = "12312345" };
            cSam.dataJubsu += s => st = s;
            int nRet;
            using (TestWork.AnswerOk()) nRet = cSam.loadStdSamFile(Path.Combine(sWork, "SAMPLE.SAM"), cSL, clsPBT);
            stLST = st;
            return nRet;
        }

        static string NewWork(bool bTrs)
        {
            string sWork = TestWork.New("claim");
            foreach (string sExt in bTrs ? new[] { ".SAM", ".TRS" } : new[] { ".SAM" })
                File.Copy(Path.Combine(TestWork.Dir, "data", "SAMPLE" + sExt), Path.Combine(sWork, "SAMPLE" + sExt));
            return sWork;
        }

        [Fact]
        public void ClaimFile_LoadsWithLayoutChecks()
        {
            string sWork = NewWork(false);
            clsLayout cSL = new clsLayout();
            Assert.Equal(10, Load(sWork, cSL, out STRUCT_LST stLST));

            Assert.Equal("HONG GILDONG", cSL.cZMyungList[0].cSujin.Trim());
            Assert.Equal("J00", cSL.cZSangList[0].cSang.Trim());
            Assert.Equal(18410, cSL.cZJinList[0].mCost);
            Assert.Equal("642102570", cSL.cZChubangList[0].cCode.Trim());
            Assert.Contains(cSL.outputs, o => o.cTaskid == "CG0011" && o.cTaskGbn == "6");
            Assert.Equal(1, stLST.nGunsu);
            Assert.Equal("202502", stLST.cChungyymm);

            // The engine's mode writes the claim to SQLite, not to EDT files.
            using (SqliteConnection db = new SqliteConnection("URI=file:" + Path.Combine(sWork, "DB", "Data.db3")))
            {
                db.Open();
                Assert.Equal("2501000001", new SqliteCommand("SELECT cChungnum FROM MD_CGNAE WHERE cChungnum = '2501000001'", db).ExecuteScalar());
                Assert.Equal("AA154", new SqliteCommand("SELECT cCode FROM MD_JRNAE WHERE cChungnum = '2501000001'", db).ExecuteScalar().ToString().Trim());
            }
            Assert.Empty(Directory.GetFiles(sWork, "*.EDT"));
        }

        [Fact]
        public void DetailOfOtherInstitution_RejectsTheLine()
        {
            string sWork = NewWork(false), sSam = Path.Combine(sWork, "SAMPLE.SAM");
            string[] sLines = File.ReadAllLines(sSam);
            sLines[1] = sLines[1].Substring(0, 20) + "99999999" + sLines[1].Substring(28);
            File.WriteAllLines(sSam, sLines);

            Assert.Equal(3, Load(sWork, new clsLayout(), out _));
        }

        // The psychiatric flat-rate header check on a care type 5 (outpatient) header whose billing unit (position 32)
        // is filled in: neither billing-unit error (CGJ022 outpatient, CGJ023 inpatient).
        [Fact]
        public void PsychiatricHeader_CareType5WithBillingUnitPasses()
        {
            string sWork = NewWork(false), sSam = Path.Combine(sWork, "SAMPLE.SAM");
            string[] sLines = File.ReadAllLines(sSam);
            sLines[0] = sLines[0].Substring(0, 31) + "1" + sLines[0].Substring(32, 2) + "5" + sLines[0].Substring(35);
            File.WriteAllLines(sSam, sLines);
            clsLayout cSL = new clsLayout();
            Assert.Equal(10, Load(sWork, cSL, out _));

            var cCL = new Torvero.BizCheckLayout.clsBizCheckLayout();
            BizLoadBase.clsLoadBase clsPBT = TestWork.EngineMode(sWork);
            cCL.InitTables(clsPBT);
            cCL.CheckChungguseoJungsin(cSL.cZChung);
            cSL.outputs.Clear();
            cCL.Write_Error_DTSFile(cSL, clsPBT);
            Assert.Contains(cSL.outputs, o => o.cTaskid.StartsWith("CGJ"));
            Assert.DoesNotContain(cSL.outputs, o => o.cTaskid == "CGJ022" || o.cTaskid == "CGJ023");
        }

        // A 38-byte Korean-medicine (auto insurance) diagnosis line ends with the hospital department (33) and group (36).
        [Fact]
        public void JaboHanbangDiagnosis38_ReadsHospitalDepartments()
        {
            clsLayout cSL = new clsLayout();
            bool bNext = true;
            Assert.True(new clsSamLoadV060().setMyungStdJaboHanbangSangbyung("2501000001000012J00   0120250201KM1KMG", cSL, "00001", ref bNext));
            Assert.Equal("KM1", cSL.cZSangList[0].cHosKwamok);
            Assert.Equal("KMG", cSL.cZSangList[0].cHosGroupKwamok);
        }

        [Fact]
        public void TrsFile_IsMergedIntoTheRecords()
        {
            clsLayout cSL = new clsLayout();
            Assert.Equal(10, Load(NewWork(true), cSL, out STRUCT_LST stLST));

            Assert.Equal("2", stLST.cChasu);
            Assert.Equal("CH0001", cSL.cZMyungList[0].cChart);
            Assert.Equal(15, cSL.cZMyungList[0].nGasanyul);
            Assert.Equal("HOSP001", cSL.cZJinList[0].cHosCode);
            Assert.Equal("HOSP002", cSL.cZChubangList[0].cHosCode);
        }

        // A type 1 claim with D at position 7 of its claim number carries the treatment line number at position 20 of the
        // claim line, as in the fixed-width TRS; the pipe-delimited T05 line once was compared at 21 and rejected.
        [Fact]
        public void TrsTreatmentLine_TypeOneClaimWithD_ComparesLineAt20()
        {
            clsLayout cSL = new clsLayout();
            cSL.cZChung.cJinGu = "1";
            cSL.cZChung.cChungnum = "250100D001";
            cSL.cZJinList.Add(new clsZJin());
            StreamReader srTrs = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(
                "250100D001|3|00001|0001|1|01|001|001|01|HOSP001|DR001|DR002\r\n")));
            string sMsg = "";
            Assert.True(new clsSamLoadTRS { sVer = "T05" }.Read_Line_2(ref srTrs, cSL, "250100D00100001C0100001AA154", "C", ref sMsg));
            Assert.Equal("HOSP001", cSL.cZJinList[0].cHosCode);
        }

        // A TRS header whose version code is in lower case ("t05") is still read with the T05 fields.
        [Fact]
        public void TrsFile_LowerCaseVersionIsMerged()
        {
            string sWork = NewWork(true), sTrs = Path.Combine(sWork, "SAMPLE.TRS");
            string[] sLines = File.ReadAllLines(sTrs);
            sLines[0] = "t" + sLines[0].Substring(1);
            File.WriteAllLines(sTrs, sLines);
            clsLayout cSL = new clsLayout();
            Assert.Equal(10, Load(sWork, cSL, out _));

            Assert.Equal("CH0001", cSL.cZMyungList[0].cChart);
            Assert.Equal("HOSP001", cSL.cZJinList[0].cHosCode);
        }
    }
}
