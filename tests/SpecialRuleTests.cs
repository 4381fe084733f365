using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BizLoadBase;
using BizMasterObject;
using Torvero;
using Torvero.BizCheckSpecial;
using Torvero.BizSamLoad;
using Xunit;

namespace SmartCheck.Tests
{
    [Collection("TrPublic")]
    public class SpecialRuleTests
    {
        // data/SPECIAL.SAM: one statement, one lab line B1010 (master: rule 1105010001, message 11050101).
        // sDose replaces the line's dose field (bytes 55-63, 5+4 digits), then the claim is loaded and checked as the engine does.
        static string[] Check(clsBizCheckSpecial cSpecial, string sDose, Action fMaster = null)
        {
            string sWork = TestWork.New("special");
            string[] sLines = File.ReadAllLines(Path.Combine(TestWork.Dir, "data", "SPECIAL.SAM"));
            sLines[3] = sLines[3].Substring(0, 54) + sDose + sLines[3].Substring(63);
            File.WriteAllLines(Path.Combine(sWork, "SPECIAL.SAM"), sLines);

            clsLoadBase clsPBT = TestWork.EngineMode(sWork);
            fMaster?.Invoke();

            clsLayout cSL = new clsLayout();
            clsSamLoadV060 cSam = new clsSamLoadV060();
            cSam.DTSFileName = Path.Combine(sWork, "SPECIAL");
            cSam.cYkiho = TrPublic.loginInfo.cYkiho;
            cSam.dataJubsu += s => { };
            using (TestWork.AnswerOk()) Assert.Equal(10, cSam.loadStdSamFile(Path.Combine(sWork, "SPECIAL.SAM"), cSL, clsPBT));

            cSpecial.DTSFileName = cSam.DTSFileName;
            Assert.Equal(0, cSpecial.tr_Expert_main(cSL.cZChung.cChungnum, cSL.cZChung.cYkiho, clsPBT, cSL));
            Directory.Delete(sWork, true);
            return cSL.outputs.Select(o => o.cIlyun + "|" + o.nLine + "|" + o.cCode.Trim() + "|" + o.cTaskid + "|" + o.cTaskGbn).ToArray();
        }

        [Fact]
        public void FractionalLabDose_IsFlagged_SameAfterDisposeWithEngine()
        {
            clsBizCheckSpecial cSpecial = new clsBizCheckSpecial();
            string[] sFirst = Check(cSpecial, "000005000");
            Assert.Contains("00001|1|B1010|11050101|1", sFirst);

            cSpecial.DisposeWithEngine();
            Assert.Equal(sFirst, Check(cSpecial, "000005000"));
        }

        [Fact]
        public void WholeLabDose_IsNotFlagged()
        {
            Assert.DoesNotContain(Check(new clsBizCheckSpecial(), "000010000"), s => s.Contains("|11050101|"));
        }

        // A pre-review rule listed both for the code and for its group code (prefix B1) is taken once, not thrown on.
        [Fact]
        public void PreReviewRuleOnCodeAndGroup_DoesNotAbortCheck()
        {
            Check(new clsBizCheckSpecial(), "000010000", () =>
            {
                clsBsubs cBsubs = (clsBsubs)typeof(clsLoadBase).GetField("cBsubs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                foreach (string sCode in new[] { "B1010", "B1" })
                    cBsubs.BSUBS_CODE_HASH[sCode] = new List<STRUCT_EM_BSUBS_CODE> { new STRUCT_EM_BSUBS_CODE { cGubun = "1", cCheGubun = "0", bDelete = "N",
                        cIsGroup = sCode == "B1" ? "Y" : "N", cdApplyStart = "20070101", cdApplyEnd = "99991231", cTaskId = "0907030001" } };
            });
        }

        // Runs one rule's handler on its tasks as tr_expert_gem_exp_job hands them over, over the given statements; gives the rule's log (clJojLog or clMsgLog).
        // fSetup may set more of the checker's fields (through Set) before the handler runs.
        static System.Collections.IEnumerable RunRule(string sRule, string sLog, CLS_JG_MYNAE[] aMynae, S_TASK[] aTask, Action<clsBizCheckSpecial> fSetup = null)
        {
            clsBizCheckSpecial cSpecial = WithStatements(aMynae);
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            foreach (string sAnyLog in new[] { "clJojLog", "clMsgLog" })
                Set(cSpecial, sAnyLog, Activator.CreateInstance(typeof(clsBizCheckSpecial).GetField(sAnyLog, bf).FieldType));
            FieldInfo fLog = typeof(clsBizCheckSpecial).GetField(sLog, bf);
            Set(cSpecial, "strRuleNum", sRule);
            Set(cSpecial, "cIsSort", 'N');
            foreach (S_TASK sTask in aTask) sTask.cRuleNo = sRule;
            fSetup?.Invoke(cSpecial);

            Assert.Equal(0, typeof(clsBizCheckSpecial).GetMethod("tr_expert_check_" + sRule, bf).Invoke(cSpecial, new object[] { aTask }));
            return (System.Collections.IEnumerable)fLog.GetValue(cSpecial);
        }

        static clsBizCheckSpecial WithStatements(CLS_JG_MYNAE[] aMynae)
        {
            clsBizCheckSpecial cSpecial = new clsBizCheckSpecial();
            JG_MYNAE_Collection cMynae = new JG_MYNAE_Collection();
            foreach (CLS_JG_MYNAE sMynae in aMynae) cMynae.Add(sMynae);
            Set(cSpecial, "s_Mynae", cMynae);
            Set(cSpecial, "nSujinCnt", aMynae.Length);
            return cSpecial;
        }

        static void Set(clsBizCheckSpecial cSpecial, string sField, object oValue) =>
            typeof(clsBizCheckSpecial).GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cSpecial, oValue);

        static object Call(clsBizCheckSpecial cSpecial, string sMethod, Type[] aTypes, params object[] aArg) =>
            typeof(clsBizCheckSpecial).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, aTypes, null).Invoke(cSpecial, aArg);

        // Earlier prescriptions of rule sRule, one line each for the given statements (read by tr_expert_sunhaeng_exists); gives the rows.
        static S_PREC[] PriorUse(clsBizCheckSpecial cSpecial, string sRule, params string[] sSeqs)
        {
            S_PREC[] aPrec = (S_PREC[])typeof(clsBizCheckSpecial).GetField("aprec", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cSpecial);
            for (int n = 0; n < sSeqs.Length; n++)
                aPrec[n] = new S_PREC { cRuleNo = sRule, sItem = new CLS_JG_JRNAE { cSpecSeqNo = sSeqs[n], cDivTypeCd = "3", lMdcnExecFreq = 1, fDdMqtyExecFreq = 1 } };
            Set(cSpecial, "nTask_SunhaengRCnt", sSeqs.Length);
            return aPrec;
        }

        static S_TASK Task(string sSeq, int nLine, long lDays, double fDose, string sDivCd = null) =>
            new S_TASK { sItem = new CLS_JG_JRNAE { cSpecSeqNo = sSeq, lLnNo = nLine, lMdcnExecFreq = lDays, fDdMqtyExecFreq = fDose, cDivCd = sDivCd ?? new CLS_JG_JRNAE().cDivCd } };

        // The log's entries as "serial|line|code" (code: cSubtaskId of an adjustment, cMsgCd of a message).
        static string[] Entries(System.Collections.IEnumerable cLog, string sCode = "cSubtaskId") => cLog.Cast<object>()
            .Select(o => o.GetType().GetField("cSpecSeqNo").GetValue(o) + "|" + o.GetType().GetField("cLnNo").GetValue(o) + "|"
                + ((string)o.GetType().GetField(sCode).GetValue(o)).Trim()).ToArray();

        [Fact]
        public void WeekRule_MoreThan31Statements_IsChecked()
        {
            // Rule 1402950001 keeps one week key per statement of the patient; 32 statements once overran its 31 slots.
            S_TASK[] aTask = Enumerable.Range(1, 32).Select(n => new S_TASK {
                sItem = new CLS_JG_JRNAE { cSpecSeqNo = n.ToString("00000"), lLnNo = 1, lMdcnExecFreq = 1, fDdMqtyExecFreq = 1 } }).ToArray();

            Assert.Equal(32, RunRule("1402950001", "clJojLog", new[] { new CLS_JG_MYNAE() }, aTask).Cast<object>().Count());
        }

        [Fact]
        public void ElderlyDoseRule_YoungerFirstStatement_LaterStatementIsChecked()
        {
            // Rule 3117570001 adjusts patients of 65 or more taking over 3 a day; a younger patient in the first statement once ended the check.
            CLS_JG_MYNAE[] aMynae = { new CLS_JG_MYNAE { cSpecSeqNo = "00001", cDiagFrDt = "20240101", cPatJuminNo = "8503151000000" },
                new CLS_JG_MYNAE { cSpecSeqNo = "00002", cDiagFrDt = "20240101", cPatJuminNo = "5003151000000" } };
            S_TASK[] aTask = new[] { "00001", "00002" }.Select(sSeq => new S_TASK {
                sItem = new CLS_JG_JRNAE { cSpecSeqNo = sSeq, lLnNo = 1, lMdcnExecFreq = 1, fDdMqtyExecFreq = 4 } }).ToArray();

            Assert.Single(RunRule("3117570001", "clJojLog", aMynae, aTask));
        }

        [Fact]
        public void DoubleDoseRule_StatementAfterClauseOneStatement_IsChecked()
        {
            // Rule 3618060001 leaves out a statement of clause class 1; the next statement's two division codes on one prescription still get the message.
            CLS_JG_MYNAE[] aMynae = { new CLS_JG_MYNAE { cSpecSeqNo = "00001", cAppSmlClauseCls = "1" }, new CLS_JG_MYNAE { cSpecSeqNo = "00002" } };
            S_TASK[] aTask = new[] { "00001A", "00002B", "00002C" }.Select((s, n) => new S_TASK {
                sItem = new CLS_JG_JRNAE { cSpecSeqNo = s.Substring(0, 5), cMprscGrantNo = (n == 0 ? "A" : "B").PadRight(13), cDivCd = s.Substring(5), lLnNo = n + 1, lMdcnExecFreq = 1, fDdMqtyExecFreq = 1 } }).ToArray();

            Assert.Single(RunRule("3618060001", "clMsgLog", aMynae, aTask));
        }

        [Fact]
        public void RadiationRule_TotalRestartsPerStatement()
        {
            // Rule 3222250001 sums the executions of a statement; 15 then 10 in two statements once summed to 25 (over 21) and gave the second 02.
            S_TASK[] aTask = new[] { 15, 10 }.Select((n, i) => new S_TASK {
                sItem = new CLS_JG_JRNAE { cSpecSeqNo = (i + 1).ToString("00000"), lLnNo = 1, lMdcnExecFreq = n, fDdMqtyExecFreq = 1 } }).ToArray();

            Assert.Equal(new[] { "32222501", "32222501" }, RunRule("3222250001", "clJojLog", new[] { new CLS_JG_MYNAE() }, aTask).Cast<object>()
                .Select(o => ((string)o.GetType().GetField("cSubtaskId").GetValue(o)).Trim()));
        }

        [Fact]
        public void OutpatientLabRule_DivisionDigitWithoutBucket_DoesNotAbortCheck()
        {
            // Rule 0503010001 sums KK04x lines by their last digit into 7 buckets; "KK048" once ran past them and threw
            // instead of getting the message for codes other than KK042 and KK045.
            Assert.Single(RunRule("0503010001", "clMsgLog", new[] { new CLS_JG_MYNAE() }, new[] { Task("00001", 1, 1, 1, "KK048") }));
        }

        [Fact]
        public void PrescriptionTopicalCodes_OnlyForOriginA()
        {
            // A type-2 ear drop (class 611) takes 3234010001 for origin 'A' only; origin 'C' once took it too.
            string[] Codes(string sCors)
            {
                CLS_JG_JRNAE sItem = new CLS_JG_JRNAE { cPrscAdmType = "2 ", cDivTypeCd = "3", cMdcCors = sCors, cMedcEftDivNo = "611", cMainCompnCd = "100000ATE" };
                object[] aArg = { sItem, 0 };
                typeof(clsBizCheckSpecial).GetMethod("tr_expert_gem_prcb_hrdcding", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new clsBizCheckSpecial(), aArg);
                Assert.Equal(sItem.cPrecBId.Count, (int)aArg[1]);
                return sItem.cPrecBId.Keys.Cast<string>().ToArray();
            }

            Assert.Contains("3234010001", Codes("A"));
            Assert.DoesNotContain("3234010001", Codes("C"));
        }

        [Fact]
        public void IngredientRules_CheckEveryTaskAfterTheirSort()
        {
            // Rules 3219320001, 3219340001 and 3219350001 sort their tasks first; the task first before the sort was
            // once checked twice and the one first after it never. Without their diagnoses each task gets 01.
            CLS_JG_MYNAE[] aMynae = { new CLS_JG_MYNAE { cSpecSeqNo = "00001" }, new CLS_JG_MYNAE { cSpecSeqNo = "00002" } };
            foreach (string sRule in new[] { "3219320001", "3219340001", "3219350001" })
                Assert.Equal(new[] { "00001|1|" + sRule.Substring(0, 6) + "01", "00002|1|" + sRule.Substring(0, 6) + "01" },
                    Entries(RunRule(sRule, "clJojLog", aMynae, new[] { Task("00002", 1, 1, 1), Task("00001", 1, 1, 1) }, c =>
                    {
                        Set(c, "cIsSort", 'Y');
                        Set(c, "nTaskCnt", 2);
                    })).OrderBy(e => e));
        }

        [Fact]
        public void AdolescentUlcerDoseRule_PatientGroupWithoutDiagnosis_TakesTheDoseCheck()
        {
            // Rule 3219170001: a patient of group V001 (MT002) without the diagnosis goes on to the daily dose check (over 4: 02).
            System.Collections.IEnumerable cLog = RunRule("3219170001", "clJojLog", new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001" } },
                new[] { Task("00001", 1, 1, 5) }, c => Set(c, "h_Specials", new System.Collections.Hashtable {
                    ["00001"] = new List<CLS_SPECIAL> { new CLS_SPECIAL { cCode = "MT002", vcSpecial = "V001" } } }));
            Assert.Equal(new[] { "00001|1|32191702" }, Entries(cLog));
        }

        [Fact]
        public void SpecialistSurchargeRule_EachGroupFlagsFromItsOwnStart()
        {
            // Rule 0902010001: with a prior 0902010001 use, both specialist lines (AA254, AB254) are over their limit, and
            // each group's 09020107 goes on the claim's lines from that group on; the second group once began again at
            // the first line and flagged it twice.
            System.Collections.IEnumerable cLog = RunRule("0902010001", "clJojLog",
                new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001", cAppSmlClauseCls = "1", cDiagFrDt = "20240301", cDiagToDt = "20240331" } },
                new[] { Task("00001", 1, 1, 1, "AA2540000"), Task("00001", 2, 1, 1, "AB2540000") }, c =>
                {
                    Set(c, "arHoliday", new System.Collections.Hashtable());
                    Set(c, "dtLoadHoliday", DateTime.Now);
                    PriorUse(c, "0902010001", "00001");
                });
            Assert.Equal(new[] { "00001|1|09020107", "00001|2|09020107", "00001|2|09020107" }, Entries(cLog).OrderBy(e => e));
        }

        [Fact]
        public void WeekCount_EachStatementCountsItsOwnVisits()
        {
            // Two visits a week: days 1-3 of the first statement count 2, day 10 of the second 1 (once 3, the first one's
            // count and window carried on).
            clsBizCheckSpecial cSpecial = WithStatements(new[] {
                new CLS_JG_MYNAE { cSpecSeqNo = "00001", cAppSmlClauseCls = "2", cSecVistDt = "1110000000000000000000000000000" },
                new CLS_JG_MYNAE { cSpecSeqNo = "00002", cAppSmlClauseCls = "2", cSecVistDt = "0000000001000000000000000000000" } });
            int[] iCount = { 2, 2, 0 };
            Call(cSpecial, "tr_expert_week_chk", new[] { typeof(string[]), typeof(int[]) }, new[] { "00001", "00002" }, iCount);
            Assert.Equal(new[] { 2, 1 }, iCount.Take(2));
        }

        [Fact]
        public void SpecialPersonDoseRule_TotalRestartsPerClaim()
        {
            // Rule 1402760001 limits a claim's total to 20; 15 in each of two claims once summed to 30 and gave the second 01.
            CLS_JG_MYNAE[] aMynae = { new CLS_JG_MYNAE { cSpecSeqNo = "00001" }, new CLS_JG_MYNAE { cSpecSeqNo = "00002" } };
            Assert.Empty(RunRule("1402760001", "clMsgLog", aMynae, new[] { Task("00001", 1, 15, 1), Task("00002", 1, 15, 1) }));
        }

        [Fact]
        public void KoreanMedicineRule_SumsEveryItemOfTheGroup()
        {
            // Rule 0118010001: two AH400 lines of a one-month inpatient claim sum to 2, over the month count 1 (01180103);
            // only the first line was once summed.
            Assert.Equal(new[] { "00001|1|01180103", "00001|2|01180103" }, Entries(RunRule("0118010001", "clMsgLog",
                new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001", cAppSmlClauseCls = "1", cDiagFrDt = "20240301", cDiagToDt = "20240331" } },
                new[] { Task("00001", 1, 1, 1, "AH400"), Task("00001", 2, 1, 1, "AH400") }), "cMsgCd"));
        }

        [Fact]
        public void SalineRule_PatientOfAgeAtTheStartOnly_GetsTheMessage()
        {
            // Rule 0507030001: a patient of 8 at the first treatment day and 9 at the last gets 05070302 on the J0043 line,
            // from the day count up to the birthday at the first day; both counts once read the last day.
            System.Data.DataTable dtJikss = new System.Data.DataTable();
            foreach (string sCol in new[] { "cAdptFrDt", "cAdptToDt", "cGnlNopCd", "lNopCnt" }) dtJikss.Columns.Add(sCol);
            dtJikss.Rows.Add("20000101", "99991231", "71", "1");
            System.Collections.IEnumerable cLog = RunRule("0507030001", "clMsgLog", new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001",
                    cAppSmlClauseCls = "1", cDiagFrDt = "20240301", cDiagToDt = "20240331", cPatJuminNo = "1503153000000", lVscn = 31 } },
                new[] { Task("00001", 1, 1, 1, "J0043") }, c => Set(c, "dtJikss", dtJikss));
            Assert.Equal(new[] { "00001|1|05070302" }, Entries(cLog, "cMsgCd"));
        }

        [Fact]
        public void ExceptionDays_InpatientRangeCountsBothEnds()
        {
            // A one-day inpatient range (clause class 1) is one exception day; it once counted 0.
            clsBizCheckSpecial cSpecial = WithStatements(new[] {
                new CLS_JG_MYNAE { cSpecSeqNo = "00001", cAppSmlClauseCls = "1", cDiagFrDt = "20240301", cDiagToDt = "20240301" } });
            Assert.Equal(1, Call(cSpecial, "tr_Expert_lm_adm_exclusive_cnt", new[] { typeof(S_TASK), typeof(string) }, Task("00001", 1, 1, 1), "AA100|"));
        }

        [Fact]
        public void InfantNursingRule_DaysOverLimit_FlagTheGroupNotTheNextRecord()
        {
            // Rule 1400250001: a patient who turns 10 on 20240315 may have 17 days to 20240331; 10 + 10 days exceed them.
            // The 14002502 message goes on the group's first line; past the last group it once went to an empty record and threw.
            System.Collections.IEnumerable cLog = RunRule("1400250001", "clMsgLog", new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001",
                    cAppSmlClauseCls = "1", cDiagFrDt = "20240301", cDiagToDt = "20240331", cPatJuminNo = "1403153000000" } },
                new[] { Task("00001", 1, 10, 1, "AA100"), Task("00001", 2, 10, 1, "AA100") });
            Assert.Equal(new[] { "00001|1|14002502" }, Entries(cLog, "cMsgCd").Where(e => e.EndsWith("14002502")));
        }

        [Fact]
        public void AntibioticRule_SurgeryOfOnePatient_OthersStillChecked()
        {
            // Rule 0926380001: both patients had the second prior treatment (0926380002) and not the first; the first patient's
            // surgery leaves out only that patient, where it once ended the whole check.
            CLS_JG_MYNAE[] aMynae = { new CLS_JG_MYNAE { cSpecSeqNo = "00001", lSusulCnt = 1 }, new CLS_JG_MYNAE { cSpecSeqNo = "00002", lSusulCnt = 0 } };
            System.Collections.IEnumerable cLog = RunRule("0926380001", "clJojLog", aMynae, new[] { Task("00001", 1, 1, 1), Task("00002", 1, 1, 1) },
                c => PriorUse(c, "0926380002", "00001", "00002"));
            Assert.Equal(new[] { "00002|1|09263801" }, Entries(cLog));
        }

        [Fact]
        public void DoseByFormRule_SeveralForms_TakesTheFirstTestedFormsCode()
        {
            // Rule 0926150001: a child of 3 with all four earlier forms and a daily quantity of 1 takes the code of the form
            // tested first (injection, 0.16: 09261506); it once came from whichever allowed value the hash order gave first.
            System.Collections.IEnumerable cLog = RunRule("0926150001", "clJojLog", new[] { new CLS_JG_MYNAE { cSpecSeqNo = "00001",
                    cDiagFrDt = "20240301", cPatJuminNo = "2003153000000" } }, new[] { Task("00001", 1, 1, 1) }, c =>
                {
                    S_PREC[] aPrec = PriorUse(c, "0926150001", "00001", "00001", "00001", "00001");
                    for (int n = 1; n < 4; n++) aPrec[n].cRuleNo = "092615000" + (n + 1);
                });
            Assert.Equal(new[] { "00001|1|09261506" }, Entries(cLog));
        }

        [Fact]
        public void RuleTable_FindsEveryHandler()
        {
            string[] sRules = typeof(clsBizCheckSpecial).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(m => m.Name.StartsWith("tr_expert_check_") && m.Name.Length == 26 && m.Name.Substring(16).All(char.IsDigit))
                .Select(m => m.Name.Substring(16)).ToArray();
            Array table = (Array)typeof(clsBizCheckSpecial).GetField("mdtable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new clsBizCheckSpecial());
            FieldInfo fFunc = table.GetType().GetElementType().GetField("func");

            Assert.Equal(sRules.Length, table.Length);
            foreach (string sRule in sRules)
            {
                int nPos = Array.BinarySearch(table, sRule, new FindFunc());
                Assert.True(nPos >= 0, sRule);
                Assert.Equal("tr_expert_check_" + sRule, ((Delegate)fFunc.GetValue(table.GetValue(nPos))).Method.Name);
            }
        }
    }
}
