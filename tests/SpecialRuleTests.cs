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
        static System.Collections.IEnumerable RunRule(string sRule, string sLog, CLS_JG_MYNAE[] aMynae, S_TASK[] aTask)
        {
            clsBizCheckSpecial cSpecial = new clsBizCheckSpecial();
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            JG_MYNAE_Collection cMynae = new JG_MYNAE_Collection();
            foreach (CLS_JG_MYNAE sMynae in aMynae) cMynae.Add(sMynae);
            typeof(clsBizCheckSpecial).GetField("s_Mynae", bf).SetValue(cSpecial, cMynae);
            typeof(clsBizCheckSpecial).GetField("nSujinCnt", bf).SetValue(cSpecial, aMynae.Length);
            FieldInfo fLog = typeof(clsBizCheckSpecial).GetField(sLog, bf);
            fLog.SetValue(cSpecial, Activator.CreateInstance(fLog.FieldType));
            typeof(clsBizCheckSpecial).GetField("strRuleNum", bf).SetValue(cSpecial, sRule);
            typeof(clsBizCheckSpecial).GetField("cIsSort", bf).SetValue(cSpecial, 'N');
            foreach (S_TASK sTask in aTask) sTask.cRuleNo = sRule;

            Assert.Equal(0, typeof(clsBizCheckSpecial).GetMethod("tr_expert_check_" + sRule, bf).Invoke(cSpecial, new object[] { aTask }));
            return (System.Collections.IEnumerable)fLog.GetValue(cSpecial);
        }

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
            S_TASK[] aTask = { new S_TASK { sItem = new CLS_JG_JRNAE { cSpecSeqNo = "00001", cDivCd = "KK048", lLnNo = 1, lMdcnExecFreq = 1, fDdMqtyExecFreq = 1 } } };

            Assert.Single(RunRule("0503010001", "clMsgLog", new[] { new CLS_JG_MYNAE() }, aTask));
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
