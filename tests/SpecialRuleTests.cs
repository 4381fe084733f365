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

        [Fact]
        public void WeekRule_MoreThan31Statements_IsChecked()
        {
            // Rule 1402950001 keeps one week key per statement of the patient; 32 statements once overran its 31 slots.
            clsBizCheckSpecial cSpecial = new clsBizCheckSpecial();
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            JG_MYNAE_Collection cMynae = new JG_MYNAE_Collection();
            cMynae.Add(new CLS_JG_MYNAE());
            typeof(clsBizCheckSpecial).GetField("s_Mynae", bf).SetValue(cSpecial, cMynae);
            FieldInfo fLog = typeof(clsBizCheckSpecial).GetField("clJojLog", bf);
            fLog.SetValue(cSpecial, Activator.CreateInstance(fLog.FieldType));
            typeof(clsBizCheckSpecial).GetField("strRuleNum", bf).SetValue(cSpecial, "1402950001");
            typeof(clsBizCheckSpecial).GetField("cIsSort", bf).SetValue(cSpecial, 'N');
            S_TASK[] aTask = Enumerable.Range(1, 32).Select(n => new S_TASK { cRuleNo = "1402950001",
                sItem = new CLS_JG_JRNAE { cSpecSeqNo = n.ToString("00000"), lLnNo = 1, lMdcnExecFreq = 1, fDdMqtyExecFreq = 1 } }).ToArray();

            Assert.Equal(0, typeof(clsBizCheckSpecial).GetMethod("tr_expert_check_1402950001", bf).Invoke(cSpecial, new object[] { aTask }));
            Assert.Equal(32, ((System.Collections.ICollection)fLog.GetValue(cSpecial)).Count);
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
