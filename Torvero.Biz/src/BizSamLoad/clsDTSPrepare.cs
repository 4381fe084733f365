/*
 * Turns claim record objects into pipe-delimited text lines, buffers them in public ArrayLists,
 * writes those lists through caller-assigned StreamWriters and bulk-loads .EDT files into database
 * tables. Each Link method formats one record and appends one string to one list.
 * CreateChungDTSFile and CreateDTSFile copy the lists to writers picked by a numeric type.
 * LoadDTSFile builds file names from DTSFileName and a table prefix, loads each non-empty file
 * through TankDTS.DTSLoad or TankSQLite, and then deletes it. The lists and writers are shared
 * state left to the caller: nothing here opens, flushes, closes or clears them, and the writers
 * must be assigned before the Create methods run.
 */
namespace Torvero.BizSamLoad
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;

    public class clsDTSPrepare
    {
        /// <summary>
        /// Output writers supplied from outside. Which list goes to which writer depends on the
        /// type passed to CreateChungDTSFile or CreateDTSFile. sw00 only ever receives alJChung.
        /// sw01 receives alJGashoS for types 4 and 5, but alJMyung for type 8 and the remaining
        /// types. sw06 is used by type 4 alone. If a branch uses a writer that is still null,
        /// WriteLine throws a NullReferenceException, and neither Create method catches it.
        /// </summary>
        public StreamWriter sw00;
        public StreamWriter sw01;
        public StreamWriter sw02;
        public StreamWriter sw03;
        public StreamWriter sw04;
        public StreamWriter sw05;
        public StreamWriter sw06;
        /// <summary>
        /// Buffers of finished lines, one string per successful Link call, filled by the Link
        /// methods and read by the Create methods. Each element is already a string, so ToString
        /// hands the line back unchanged. Nothing in this class removes entries, so filling twice
        /// or calling a Create method twice writes the earlier rows again. alJChung is written by
        /// CreateChungDTSFile for every type and by CreateDTSFile only for type 0.
        /// </summary>
        public ArrayList alJChung = new ArrayList();
        /// <summary>
        /// alJMyung, alJSang and alJJin are written by CreateDTSFile for every type except 0. Their
        /// writer shifts with the type: for types 4 and 5 they go to sw02, sw03 and sw04, and for
        /// other types they start at sw01. For type 8, alJJin moves to sw05.
        /// </summary>
        public ArrayList alJMyung = new ArrayList();
        public ArrayList alJSang = new ArrayList();
        public ArrayList alJJin = new ArrayList();
        /// <summary>
        /// Filled by ChubangLinkJabo, ChubangLinkS and ChubangLink, whose lines have 25, 20 and 26
        /// fields. CreateDTSFile writes this list for type 4 and for every other type except 0, 2,
        /// 5, 7 and 8. For those five types its rows stay in memory.
        /// </summary>
        public ArrayList alJChubang = new ArrayList();
        /// <summary>
        /// Written by CreateDTSFile for every type except 0. Its writer is sw04, sw05 or sw06
        /// depending on the type.
        /// </summary>
        public ArrayList alJSpecial = new ArrayList();
        /// <summary>
        /// Filled only by ChungGanhoLinkS and written only by CreateChungDTSFile for types 4 and 5,
        /// to sw01. For any other type its rows are kept but never written.
        /// </summary>
        public ArrayList alJGashoS = new ArrayList();
        /// <summary>
        /// Filled only by JinLink_DRG and written only by CreateDTSFile for type 8, to sw03.
        /// </summary>
        public ArrayList alDjin = new ArrayList();
        /// <summary>
        /// Private and never reassigned in this class, so every line that takes a slot from it gets
        /// the same value in that position.
        /// </summary>
        private string strSpace = "";
        public string cYkiho = string.Empty;
        /// <summary>
        /// Base path for the .EDT files that LoadDTSFile reads and deletes. Each name is this
        /// value, an underscore, a table name and ".EDT", so a base of "out" with table MD_MYNAE
        /// gives "out_MD_MYNAE.EDT". Only LoadDTSFile reads it, so it must be set before that call.
        /// </summary>
        public string DTSFileName { get; set; }

        /// <summary>
        /// Raised only by LoadDTSFile: once for the header file and once per table step. Every
        /// raise is guarded by a null check, so a run with no subscriber simply skips reporting.
        /// </summary>
        public event progress_delegate ProgressChange;

        public clsDTSPrepare()
        {
        }

        /// <summary>
        /// Formats one clsJChubang record into 25 pipe-separated fields, in the order of the Append
        /// calls, and adds the line to alJChubang. Each value becomes text through string
        /// concatenation, so a null field turns into an empty slot rather than an error. Inserting
        /// or removing an Append shifts every later field in every line. Any exception, for example
        /// from a null je, is caught and reported only as false.
        /// </summary>
        public bool ChubangLinkJabo(clsJChubang je)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(je.cYkiho + "|");
                builder.Append(je.cChungnum + "|");
                builder.Append(je.cIlyun + "|");
                builder.Append(je.cChebangNum + "|");
                builder.Append(je.nLine + "|");
                builder.Append(je.nIlsu + "|");
                builder.Append(je.cGubun + "|");
                builder.Append(je.cCode + "|");
                builder.Append(je.nHwetu + "|");
                builder.Append(je.nIltu + "|");
                builder.Append(je.nChongtu + "|");
                builder.Append(je.mCost + "|");
                builder.Append(je.mAmount + "|");
                builder.Append(je.cTuyeRoute + "|");
                builder.Append(je.cATCCode + "|");
                builder.Append(je.cEffectCode + "|");
                builder.Append(je.cEffectBunru + "|");
                builder.Append(je.vcDanwi + "|");
                builder.Append(je.vcKukek + "|");
                builder.Append(je.cHosCode + "|");
                builder.Append(je.cKwamok + "|");
                builder.Append(je.cHosKwamok + "|");
                builder.Append(je.cHosGroupKwamok + "|");
                builder.Append(je.cHosDoctor + "|");
                // The last field is appended without a separator, so a line has one fewer pipe
                // than fields: 24 pipes for 25 fields.
                builder.Append(je.cHosDoctor2);
                // The line is added only after it is fully built, so a failure at any earlier
                // Append leaves the list unchanged.
                this.alJChubang.Add(builder.ToString());
                return true;
            }
            catch
            {
                // false is the only failure signal. The exception itself is discarded, so the
                // caller learns only that no row was added.
                return false;
            }
        }

        /// <summary>
        /// A shorter, 20-field layout for the same list. It stops at vcKukek and leaves out the
        /// hospital code, the department fields and the doctor fields. All three Chubang variants
        /// append to alJChubang and share one output writer, so mixing variants in one run mixes
        /// line layouts in that output.
        /// </summary>
        public bool ChubangLinkS(clsJChubang jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.cChebangNum + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.nIlsu + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                // vcCodeName appears only in this layout, between cCode and nHwetu. The other two
                // Chubang layouts go straight from cCode to nHwetu.
                builder.Append(jj.vcCodeName + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek);
                this.alJChubang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats one clsChungGanho record into 8 pipe-separated fields and adds it to alJGashoS,
        /// which no other method fills. Like the other Link methods, it turns any exception into
        /// false and adds nothing in that case.
        /// </summary>
        public bool ChungGanhoLinkS(clsChungGanho jc)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jc.cYkiho + "|");
                builder.Append(jc.cChungNum + "|");
                builder.Append(jc.nLine + "|");
                builder.Append(jc.cChungGigan + "|");
                builder.Append(jc.cGanhoLevel + "|");
                builder.Append(jc.cBdCaRate + "|");
                builder.Append(jc.nBedCnt + "|");
                builder.Append(jc.nCareCnt);
                this.alJGashoS.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats one claim-level record into one of four layouts chosen by nGubun and adds the
        /// line to alJChung. 6 and 7 give 28 fields, 9 gives 41 and 4 or 5 give 38. Every other
        /// value, including 0 and numbers outside 1..9, takes the last branch with 43 fields, or 42
        /// for 8. The layout used is not stored with the line, so rows built with different nGubun
        /// values end up side by side in one list.
        /// </summary>
        public bool ChungLink(clsJChung jc, int nGubun)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // 6 and 7: the only layout with cJabo_code, placed after cSamkiho. It carries
                // mJinChong, mBonin and mChung but not mChong or the other amount fields.
                if ((nGubun == 6) || (nGubun == 7))
                {
                    builder.Append(jc.cYkiho + "|");
                    builder.Append(jc.cChungnum + "|");
                    builder.Append(jc.cSamkiho + "|");
                    builder.Append(jc.cJabo_code + "|");
                    builder.Append(jc.cVersion + "|");
                    builder.Append(jc.cMversion + "|");
                    builder.Append(jc.cSusik + "|");
                    builder.Append(jc.cReceive + "|");
                    builder.Append(jc.cBohum + "|");
                    builder.Append(jc.cChungGubun + "|");
                    builder.Append(jc.cChungDan + "|");
                    builder.Append(jc.cJinGu + "|");
                    builder.Append(jc.cBunya + "|");
                    builder.Append(jc.cJinType + "|");
                    builder.Append(jc.cIpGubun + "|");
                    builder.Append(jc.cJinyymm + "|");
                    builder.Append(jc.nGunsu + "|");
                    builder.Append(jc.mJinChong + "|");
                    builder.Append(jc.mBonin + "|");
                    builder.Append(jc.mChung + "|");
                    builder.Append(jc.cdChungday + "|");
                    builder.Append(jc.cChungName + "|");
                    builder.Append(jc.cJobName + "|");
                    builder.Append(jc.cJobJumin + "|");
                    builder.Append(jc.cViExeCode + "|");
                    builder.Append(jc.vcMemo + "|");
                    builder.Append(jc.cChasu + "|");
                    // A fixed last field, the same in every row and in all four branches. It is
                    // appended without a separator, so the line ends on it.
                    builder.Append("N");
                }
                else if (nGubun == 9)
                {
                    // 9 builds the same field list as the fall-through branch below, but without
                    // cIpGubun and without mBohoonBonin. That gives 41 fields instead of 43, and
                    // both keep vcExmRecNum and the dCha fields.
                    builder.Append(jc.cYkiho + "|");
                    builder.Append(jc.cChungnum + "|");
                    builder.Append(jc.cSamkiho + "|");
                    builder.Append(jc.cVersion + "|");
                    builder.Append(jc.cMversion + "|");
                    builder.Append(jc.cSusik + "|");
                    builder.Append(jc.cReceive + "|");
                    builder.Append(jc.cBohum + "|");
                    builder.Append(jc.cChungGubun + "|");
                    builder.Append(jc.cChungDan + "|");
                    builder.Append(jc.cJinGu + "|");
                    builder.Append(jc.cBunya + "|");
                    builder.Append(jc.cJinType + "|");
                    builder.Append(jc.cJinyymm + "|");
                    builder.Append(jc.nGunsu + "|");
                    builder.Append(jc.mChong + "|");
                    builder.Append(jc.mBonin + "|");
                    builder.Append(jc.mSelfOver + "|");
                    builder.Append(jc.mChung + "|");
                    builder.Append(jc.mSupport + "|");
                    builder.Append(jc.mJangae + "|");
                    builder.Append(jc.mJinChong + "|");
                    builder.Append(jc.mBohoonChung + "|");
                    builder.Append(jc.mBaekBoninChong + "|");
                    builder.Append(jc.mBaekUnderChong + "|");
                    builder.Append(jc.mBaekUnderBonin + "|");
                    builder.Append(jc.mBaekUnderChung + "|");
                    builder.Append(jc.mBaekUnderBhChung + "|");
                    builder.Append(jc.dChaIlsu + "|");
                    builder.Append(jc.dChaDoctor + "|");
                    builder.Append(jc.dChaJisu + "|");
                    builder.Append(jc.mChasuChung + "|");
                    builder.Append(jc.cdChungday + "|");
                    builder.Append(jc.cChungName + "|");
                    builder.Append(jc.cJobName + "|");
                    builder.Append(jc.cJobJumin + "|");
                    builder.Append(jc.vcExmRecNum + "|");
                    builder.Append(jc.cViExeCode + "|");
                    builder.Append(jc.vcMemo + "|");
                    builder.Append(jc.cChasu + "|");
                    builder.Append("N");
                }
                else if ((nGubun == 4) || (nGubun == 5))
                {
                    // 4 and 5 have a shape of their own. cGubun takes the place of cBohum, and
                    // cdChungday follows cJinyymm directly. Each of the six groups Ip, We, IpC,
                    // WeC, IpH and WeH contributes three fields in the order JinGu, Gunsu, Chung,
                    // 18 in all, before nGunsu and mChung.
                    builder.Append(jc.cYkiho + "|");
                    builder.Append(jc.cChungnum + "|");
                    builder.Append(jc.cSamkiho + "|");
                    builder.Append(jc.cVersion + "|");
                    builder.Append(jc.cMversion + "|");
                    builder.Append(jc.cSusik + "|");
                    builder.Append(jc.cReceive + "|");
                    builder.Append(jc.cGubun + "|");
                    builder.Append(jc.cChungGubun + "|");
                    builder.Append(jc.cJinyymm + "|");
                    builder.Append(jc.cdChungday + "|");
                    builder.Append(jc.cJinGu + "|");
                    builder.Append(jc.cIpGubun + "|");
                    builder.Append(jc.cIpJinGu + "|");
                    builder.Append(jc.nIpGunsu + "|");
                    builder.Append(jc.nIpChung + "|");
                    builder.Append(jc.cWeJinGu + "|");
                    builder.Append(jc.nWeGunsu + "|");
                    builder.Append(jc.nWeChung + "|");
                    builder.Append(jc.cIpCJinGu + "|");
                    builder.Append(jc.nIpCGunsu + "|");
                    builder.Append(jc.nIpCChung + "|");
                    builder.Append(jc.cWeCJinGu + "|");
                    builder.Append(jc.nWeCGunsu + "|");
                    builder.Append(jc.nWeCChung + "|");
                    builder.Append(jc.cIpHJinGu + "|");
                    builder.Append(jc.nIpHGunsu + "|");
                    builder.Append(jc.nIpHChung + "|");
                    builder.Append(jc.cWeHJinGu + "|");
                    builder.Append(jc.nWeHGunsu + "|");
                    builder.Append(jc.nWeHChung + "|");
                    builder.Append(jc.nGunsu + "|");
                    builder.Append(jc.mChung + "|");
                    builder.Append(jc.cChungName + "|");
                    builder.Append(jc.cJobName + "|");
                    builder.Append(jc.vcMemo + "|");
                    builder.Append(jc.cChasu + "|");
                    builder.Append("N");
                }
                else
                {
                    // Fall-through for every nGubun not named above. With nGubun 1 the line has 13
                    // leading fields, cIpGubun, then 29 more up to the fixed last field, 43 in
                    // all.
                    builder.Append(jc.cYkiho + "|");
                    builder.Append(jc.cChungnum + "|");
                    builder.Append(jc.cSamkiho + "|");
                    builder.Append(jc.cVersion + "|");
                    builder.Append(jc.cMversion + "|");
                    builder.Append(jc.cSusik + "|");
                    builder.Append(jc.cReceive + "|");
                    builder.Append(jc.cBohum + "|");
                    builder.Append(jc.cChungGubun + "|");
                    builder.Append(jc.cChungDan + "|");
                    builder.Append(jc.cJinGu + "|");
                    builder.Append(jc.cBunya + "|");
                    builder.Append(jc.cJinType + "|");
                    // nGubun 8 skips this slot, so every later field moves one position to the
                    // left and the line has 42 fields instead of 43.
                    if (nGubun != 8)
                    {
                        builder.Append(jc.cIpGubun + "|");
                    }
                    builder.Append(jc.cJinyymm + "|");
                    builder.Append(jc.nGunsu + "|");
                    builder.Append(jc.mChong + "|");
                    builder.Append(jc.mBonin + "|");
                    builder.Append(jc.mSelfOver + "|");
                    builder.Append(jc.mChung + "|");
                    builder.Append(jc.mSupport + "|");
                    builder.Append(jc.mJangae + "|");
                    builder.Append(jc.mJinChong + "|");
                    builder.Append(jc.mBohoonChung + "|");
                    builder.Append(jc.mBaekBoninChong + "|");
                    // mBohoonBonin appears in this layout but not in the 9 layout, which goes
                    // straight from mBaekBoninChong to mBaekUnderChong.
                    builder.Append(jc.mBohoonBonin + "|");
                    builder.Append(jc.mBaekUnderChong + "|");
                    builder.Append(jc.mBaekUnderBonin + "|");
                    builder.Append(jc.mBaekUnderChung + "|");
                    builder.Append(jc.mBaekUnderBhChung + "|");
                    builder.Append(jc.dChaIlsu + "|");
                    builder.Append(jc.dChaDoctor + "|");
                    builder.Append(jc.dChaJisu + "|");
                    builder.Append(jc.mChasuChung + "|");
                    builder.Append(jc.cdChungday + "|");
                    builder.Append(jc.cChungName + "|");
                    builder.Append(jc.cJobName + "|");
                    builder.Append(jc.cJobJumin + "|");
                    builder.Append(jc.vcExmRecNum + "|");
                    builder.Append(jc.cViExeCode + "|");
                    builder.Append(jc.vcMemo + "|");
                    builder.Append(jc.cChasu + "|");
                    builder.Append("N");
                }
                // One line per call, whichever branch ran.
                this.alJChung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The 26-field layout. It matches ChubangLinkJabo except for nRepeat between nIlsu and
        /// cGubun, so every field from cGubun on sits one position later than in that layout.
        /// </summary>
        public bool ChubangLink(clsJChubang ju)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(ju.cYkiho + "|");
                builder.Append(ju.cChungnum + "|");
                builder.Append(ju.cIlyun + "|");
                builder.Append(ju.cChebangNum + "|");
                builder.Append(ju.nLine + "|");
                builder.Append(ju.nIlsu + "|");
                builder.Append(ju.nRepeat + "|");
                builder.Append(ju.cGubun + "|");
                builder.Append(ju.cCode + "|");
                builder.Append(ju.nHwetu + "|");
                builder.Append(ju.nIltu + "|");
                builder.Append(ju.nChongtu + "|");
                builder.Append(ju.mCost + "|");
                builder.Append(ju.mAmount + "|");
                builder.Append(ju.cTuyeRoute + "|");
                builder.Append(ju.cATCCode + "|");
                builder.Append(ju.cEffectCode + "|");
                builder.Append(ju.cEffectBunru + "|");
                builder.Append(ju.vcDanwi + "|");
                builder.Append(ju.vcKukek + "|");
                builder.Append(ju.cHosCode + "|");
                builder.Append(ju.cKwamok + "|");
                builder.Append(ju.cHosKwamok + "|");
                builder.Append(ju.cHosGroupKwamok + "|");
                builder.Append(ju.cHosDoctor + "|");
                builder.Append(ju.cHosDoctor2);
                this.alJChubang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the claim-level rows. Every alJChung line goes to sw00 in list order, and for
        /// iType 4 or 5 every alJGashoS line then goes to sw01. For any other iType sw01 is not
        /// touched, so it may be left unassigned. The result is always 0, and a write failure is
        /// not caught, so it surfaces as an exception.
        /// </summary>
        public int CreateChungDTSFile(int iType)
        {
            // Rows go out in the order they were added, one WriteLine per row, so line k of the
            // output is the k-th successful Link call's line.
            for (int i = 0; i < this.alJChung.Count; i++)
            {
                this.sw00.WriteLine(this.alJChung[i].ToString());
            }
            if ((iType == 4) || (iType == 5))
            {
                for (int j = 0; j < this.alJGashoS.Count; j++)
                {
                    this.sw01.WriteLine(this.alJGashoS[j].ToString());
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes the detail lists to the writers for one iType. iType 0 writes only alJChung to
        /// sw00, the same rows CreateChungDTSFile writes there, so calling both with 0 writes them
        /// twice. Types 4 and 5 start at sw02, leaving sw01 to the alJGashoS rows, while type 8 and
        /// every other type start at sw01. Lists that a branch does not name are left unwritten,
        /// and the result is always 0.
        /// </summary>
        public int CreateDTSFile(int iType)
        {
            int nRow;
            if (iType == 0)
            {
                for (nRow = 0; nRow < this.alJChung.Count; nRow++)
                {
                    this.sw00.WriteLine(this.alJChung[nRow].ToString());
                }
            }
            else if ((iType == 4) || (iType == 5))
            {
                // Types 4 and 5: alJMyung, alJSang and alJJin go to sw02, sw03 and sw04, in that
                // order.
                for (nRow = 0; nRow < this.alJMyung.Count; nRow++)
                {
                    this.sw02.WriteLine(this.alJMyung[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJSang.Count; nRow++)
                {
                    this.sw03.WriteLine(this.alJSang[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJJin.Count; nRow++)
                {
                    this.sw04.WriteLine(this.alJJin[nRow].ToString());
                }
                // Type 5 writes alJSpecial to sw05 and never writes alJChubang. Type 4 puts
                // alJChubang on sw05 and moves alJSpecial to sw06. The same list therefore lands
                // on a different writer depending on the type.
                if (iType == 5)
                {
                    for (nRow = 0; nRow < this.alJSpecial.Count; nRow++)
                    {
                        this.sw05.WriteLine(this.alJSpecial[nRow].ToString());
                    }
                }
                else
                {
                    for (nRow = 0; nRow < this.alJChubang.Count; nRow++)
                    {
                        this.sw05.WriteLine(this.alJChubang[nRow].ToString());
                    }
                    for (nRow = 0; nRow < this.alJSpecial.Count; nRow++)
                    {
                        this.sw06.WriteLine(this.alJSpecial[nRow].ToString());
                    }
                }
            }
            else if (iType == 8)
            {
                // Type 8 is the only branch that writes alDjin, on sw03. It writes alJSpecial on
                // sw04 and then alJJin last, on sw05, and it never writes alJChubang.
                for (nRow = 0; nRow < this.alJMyung.Count; nRow++)
                {
                    this.sw01.WriteLine(this.alJMyung[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJSang.Count; nRow++)
                {
                    this.sw02.WriteLine(this.alJSang[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alDjin.Count; nRow++)
                {
                    this.sw03.WriteLine(this.alDjin[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJSpecial.Count; nRow++)
                {
                    this.sw04.WriteLine(this.alJSpecial[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJJin.Count; nRow++)
                {
                    this.sw05.WriteLine(this.alJJin[nRow].ToString());
                }
            }
            else
            {
                // Every other type (1, 2, 3, 6, 7, 9 and any value not handled above): alJMyung,
                // alJSang and alJJin go to sw01, sw02 and sw03.
                for (nRow = 0; nRow < this.alJMyung.Count; nRow++)
                {
                    this.sw01.WriteLine(this.alJMyung[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJSang.Count; nRow++)
                {
                    this.sw02.WriteLine(this.alJSang[nRow].ToString());
                }
                for (nRow = 0; nRow < this.alJJin.Count; nRow++)
                {
                    this.sw03.WriteLine(this.alJJin[nRow].ToString());
                }
                // 2 and 7 write alJSpecial to sw04 and leave alJChubang unwritten. All other types
                // here write alJChubang to sw04 and alJSpecial to sw05. For iType 3, for example,
                // the writers used are sw01 through sw05.
                if ((iType == 2) || (iType == 7))
                {
                    for (nRow = 0; nRow < this.alJSpecial.Count; nRow++)
                    {
                        this.sw04.WriteLine(this.alJSpecial[nRow].ToString());
                    }
                }
                else
                {
                    for (nRow = 0; nRow < this.alJChubang.Count; nRow++)
                    {
                        this.sw04.WriteLine(this.alJChubang[nRow].ToString());
                    }
                    for (nRow = 0; nRow < this.alJSpecial.Count; nRow++)
                    {
                        this.sw05.WriteLine(this.alJSpecial[nRow].ToString());
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Formats one clsJJin record into the 42-field base layout and adds it to alJJin. Compared
        /// with the other Jin layouts it carries nHwetu, mBaseCost, mYakdiff, the license pair and
        /// the four Denture fields. It ends with three fixed 0 fields and a strSpace slot. The
        /// record supplies 38 of the 42 values.
        /// </summary>
        public bool JinLink(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.mBaseCost + "|");
                builder.Append(jj.mYakdiff + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cLicense + "|");
                builder.Append(jj.vcLicense_Num + "|");
                builder.Append(jj.cDentureRU + "|");
                builder.Append(jj.cDentureLU + "|");
                builder.Append(jj.cDentureRL + "|");
                builder.Append(jj.cDentureLL + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                // Only these two fields are trimmed, so surrounding blanks are removed here but
                // kept in every other field. Unlike plain concatenation, Trim needs a non-null
                // value: a null makes it throw, and the catch turns that into false with no row
                // added.
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                // Three literal 0 fields, the same in every row and not read from jj. They fill
                // positions 39 to 41.
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The shortest Jin layout, six fields ending in cCode with no trailing separator. It is
        /// the only method that feeds alDjin. No field is trimmed here, so null fields simply
        /// become empty slots.
        /// </summary>
        public bool JinLink_DRG(clsJDJin dj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(dj.cYkiho + "|");
                builder.Append(dj.cChungnum + "|");
                builder.Append(dj.cIlyun + "|");
                builder.Append(dj.nLine + "|");
                builder.Append(dj.cHang + "|");
                builder.Append(dj.cCode + "");
                this.alDjin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats a record into 35 fields for alJJin. Against JinLink it keeps nHwetu but drops
        /// mBaseCost, mYakdiff and the four Denture fields, and it closes with two fixed 0 fields
        /// and a strSpace slot instead of three zeros. It uses the same Trim on the two cHos
        /// department fields.
        /// </summary>
        public bool JinLink_DRG_H(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cLicense + "|");
                builder.Append(jj.vcLicense_Num + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Also 35 fields, but nHwetu is replaced by cPlusMinus, which comes after mAmount rather
        /// than before it. Position 13 holds mAmount here, where JinLink_DRG_H has nHwetu, and
        /// position 14 holds cPlusMinus, where that layout has mAmount. The rest of the order
        /// matches JinLink_DRG_H.
        /// </summary>
        public bool JinLink_KM(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.cPlusMinus + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cLicense + "|");
                builder.Append(jj.vcLicense_Num + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// JinLink without the four Denture fields: 38 fields, with mGasanAmt directly after
        /// vcLicense_Num. The order, the three trailing zeros and the strSpace slot otherwise match
        /// JinLink.
        /// </summary>
        public bool JinLink_PC(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.mBaseCost + "|");
                builder.Append(jj.mYakdiff + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cLicense + "|");
                builder.Append(jj.vcLicense_Num + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// JinLink with one more field, nBSRate, between mYakdiff and cdChangeday, for 43 fields.
        /// Every field after mYakdiff sits one position later than in JinLink.
        /// </summary>
        public bool JinLink_PG(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.mBaseCost + "|");
                builder.Append(jj.mYakdiff + "|");
                builder.Append(jj.nBSRate + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cLicense + "|");
                builder.Append(jj.vcLicense_Num + "|");
                builder.Append(jj.cDentureRU + "|");
                builder.Append(jj.cDentureLU + "|");
                builder.Append(jj.cDentureRL + "|");
                builder.Append(jj.cDentureLL + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// JinLink without cLicense and vcLicense_Num: 40 fields, so the Denture fields follow
        /// cdChangeday directly.
        /// </summary>
        public bool JinLinkJabo(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.nHwetu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.mBaseCost + "|");
                builder.Append(jj.mYakdiff + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.cDentureRU + "|");
                builder.Append(jj.cDentureLU + "|");
                builder.Append(jj.cDentureRL + "|");
                builder.Append(jj.cDentureLL + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 33 fields: the JinLink_KM order with cPlusMinus after mAmount, but without the license
        /// pair and so with mGasanAmt right after cdChangeday. Two fixed 0 fields and a strSpace
        /// slot close it.
        /// </summary>
        public bool JinLinkJabo_H(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nIltu + "|");
                builder.Append(jj.nChongtu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.cPlusMinus + "|");
                builder.Append(jj.cdChangeday + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek + "|");
                builder.Append(jj.cHosGubun + "|");
                builder.Append(jj.cHosCode + "|");
                builder.Append(jj.cHosDoctor + "|");
                builder.Append(jj.cHosDoctor2 + "|");
                builder.Append(jj.cKwamok + "|");
                builder.Append(jj.cHosKwamok.Trim() + "|");
                builder.Append(jj.cHosGroupKwamok.Trim() + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "");
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 28 fields built on vcCodeName, cCheGigan, nCheQty and nCheIlsu instead of nIltu,
        /// nChongtu and nHwetu. It has no hospital fields and no Trim, so it does not fail on null
        /// strings. The line ends on vcKukek with no trailing separator.
        /// </summary>
        public bool JinLinkS(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.vcCodeName + "|");
                builder.Append(jj.cCheGigan + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nCheQty + "|");
                builder.Append(jj.nCheIlsu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.cDentureRU + "|");
                builder.Append(jj.cDentureLU + "|");
                builder.Append(jj.cDentureRL + "|");
                builder.Append(jj.cDentureLL + "|");
                // Unlike the other Jin layouts, the strSpace slot here sits mid-line, between
                // cDentureLL and mGasanAmt, which keeps mGasanAmt at position 21.
                builder.Append(this.strSpace + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek);
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// JinLinkS without the four Denture fields and without the mid-line strSpace slot: 23
        /// fields, with mGasanAmt right after mAmount.
        /// </summary>
        public bool JinLinkS_H(clsJJin jj)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jj.cYkiho + "|");
                builder.Append(jj.cChungnum + "|");
                builder.Append(jj.cIlyun + "|");
                builder.Append(jj.nLine + "|");
                builder.Append(jj.cHang + "|");
                builder.Append(jj.cMok + "|");
                builder.Append(jj.cGubun + "|");
                builder.Append(jj.cCode + "|");
                builder.Append(jj.vcCodeName + "|");
                builder.Append(jj.cCheGigan + "|");
                builder.Append(jj.cJH + "|");
                builder.Append(jj.mCost + "|");
                builder.Append(jj.nCheQty + "|");
                builder.Append(jj.nCheIlsu + "|");
                builder.Append(jj.mAmount + "|");
                builder.Append(jj.mGasanAmt + "|");
                builder.Append(jj.cSusul + "|");
                builder.Append(jj.cTuyeRoute + "|");
                builder.Append(jj.cATCCode + "|");
                builder.Append(jj.cEffectCode + "|");
                builder.Append(jj.cEffectBunru + "|");
                builder.Append(jj.vcDanwi + "|");
                builder.Append(jj.vcKukek);
                this.alJJin.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the .EDT files for one claim kind into tables in a fixed order: the header file
        /// first, then a numbered list of data tables and, with bErrChk, check-result tables. Each
        /// file is loaded only if it has content and is then deleted, even when its bulk load
        /// failed. A failed SQLite insert returns 7 at once and leaves that file and all later ones
        /// on disk. Otherwise the result is 0, since failed bulk loads in local mode do not change
        /// it.
        /// </summary>
        public int LoadDTSFile(int iGubun, bool bErrChk)
        {
            // Running progress counter. After the last table step it equals nStepTotal - nStepCut,
            // the total announced by the first raise; for MD with the check that is 12.
            int nStep = 0;
            int nStepTotal = 0;
            int nStepCut = 0;
            // Only one of load and sqlite is created, chosen by blLocal. Every later use is guarded
            // by the same flag, so the other one stays null.
            TankDTS.DTSLoad load = null;
            TankSQLite sqlite = null;
            string cPath = string.Empty;
            string cConName = string.Empty;
            string cPre = string.Empty;
            // Connection settings, read once from the shared login info and passed by ref to every
            // BulkLoad call. Any value BulkLoad writes back through a ref parameter is what the
            // next call receives.
            string cServerName = TrPublic.loginInfo.sServer;
            string cDB = TrFuncs.RCutX(TrPublic.loginInfo.sHospDBName, 2);
            string cUserId = TrPublic.loginInfo.sDBUser;
            string cPass = TrPublic.loginInfo.sDBPass;
            // These start as true and false and are carried by ref from call to call, so any
            // change BulkLoad makes to them for one file applies to the following files.
            bool blMessage = true;
            bool blSchemaExist = false;
            string cTblName = string.Empty;
            if (TrPublic.loginInfo.blLocal)
            {
                load = new TankDTS.DTSLoad();
            }
            else
            {
                sqlite = new TankSQLite();
            }
            // Each case sets the table prefix, nStepTotal (the total number of progress steps with the
            // error check) and nStepCut (the steps dropped without it). nStepTotal - nStepCut must equal 1 plus
            // the number of case labels used in the matching loop below.
            switch (iGubun)
            {
                case 1:
                    cPre = "MD";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;

                case 2:
                    cPre = "KM";
                    nStepTotal = 10;
                    nStepCut = ((bErrChk == true) ? 0 : 5);
                    break;

                case 3:
                    cPre = "PC";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;

                case 4:
                    cPre = "IA";
                    nStepTotal = 14;
                    nStepCut = ((bErrChk == true) ? 0 : 7);
                    break;

                case 5:
                    cPre = "IKM";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;

                case 6:
                    cPre = "CAR";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;

                case 7:
                    cPre = "CKM";
                    nStepTotal = 10;
                    nStepCut = ((bErrChk == true) ? 0 : 5);
                    break;

                case 8:
                    cPre = "DRG";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;

                case 9:
                    cPre = "PG";
                    nStepTotal = 12;
                    nStepCut = ((bErrChk == true) ? 0 : 6);
                    break;
            }
            if (this.ProgressChange != null)
            {
                // The first progress call passes the step total nStepTotal - nStepCut. That total is the
                // header step plus each loop step. For example, for MD without the error check it
                // is 12 - 6 = 6, which is 1 header step plus 5 table steps. nStep is pre-incremented
                // so that the steps count from 1.
                this.ProgressChange(++nStep, "자료를 저장하고 있습니다.", " 청구내역 자료정리 작업중", nStepTotal - nStepCut, true, true, true, true);
            }
            FileInfo info = null;
            // IA and IKM share one header table and file, IA_CGNAE, and CAR and CKM share
            // CAR_CGNAE. Every other prefix gets its own: PG, for example, gives table PG_CGNAE
            // and the file DTSFileName + "_PG_CGNAE.EDT".
            if ((cPre == "IA") || (cPre == "IKM"))
            {
                cTblName = "IA_CGNAE";
                info = new FileInfo(this.DTSFileName + "_IA_CGNAE.EDT");
            }
            else if ((cPre == "CAR") || (cPre == "CKM"))
            {
                cTblName = "CAR_CGNAE";
                info = new FileInfo(this.DTSFileName + "_CAR_CGNAE.EDT");
            }
            else
            {
                cTblName = cPre + "_CGNAE";
                info = new FileInfo(this.DTSFileName + "_" + cPre + "_CGNAE.EDT");
            }
            // Unlike the loops below, there is no Exists check here. FileInfo.Length throws
            // FileNotFoundException when the header file is missing, and nothing in this method
            // catches it, so the header file must exist, even if it is empty.
            if (info.Length > 0L)
            {
                // FullName gives the absolute path, which both loaders receive.
                cPath = info.FullName;
                if (TrPublic.loginInfo.blLocal)
                {
                    // The result of this call is not checked, so in local mode the method goes on
                    // to the tables whatever the header load reported.
                    load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist);
                }
                else if (!sqlite.BInsert(cTblName, cPath))
                {
                    // Returning here skips the Delete below, so the header file stays on disk and
                    // no data table is touched.
                    return 7;
                }
            }
            // Runs whether or not anything was loaded, so an empty header file is removed too.
            info.Delete();
            // Each case repeats the same load-and-delete loop body and differs only in its table
            // list, so a change to how one file is loaded has to be made in all six copies.
            switch (iGubun)
            {
                case 1:
                case 3:
                    // The loop runs from 1 up to nStepTotal - nStepCut - 1, so bErrChk decides whether the
                    // check-result tables are loaded. With iGubun 1 and bErrChk false, 12 - 6 = 6
                    // gives steps 1..5, the data tables only. With bErrChk true, 12 - 0 = 12 gives
                    // steps 1..11, which adds the five *MSG tables.
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_CBNAE";
                                cConName = " 원외처방내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 10:
                                cTblName = cPre + "_CBMSG";
                                cConName = " 원외처방내역 점검결과내역 자료정리 작업중";
                                break;

                            case 11:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        // Later raises pass an empty caption and 0 as the total, and two of the
                        // four flags differ from the first raise. Only cConName changes from step
                        // to step.
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        // A check-result file that was not written (modes 3, 4 and 6 keep the
                        // results in memory) is skipped like an empty one.
                        info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        cPath = info.FullName;
                        // Exists is tested first because Length throws for a missing file. With
                        // both checks, a missing or zero-length file is only deleted, and the step
                        // still counts toward progress.
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                // On a failed bulk load the loop calls TrFuncs.btnOk with a fixed
                                // caption and moves on to the next table. The failed file is still
                                // deleted at the end of the step.
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                // Unlike the bulk-load path, a SQLite failure stops the whole
                                // method with 7, before this file's Delete runs.
                                return 7;
                            }
                        }
                        info.Delete();
                    }
                    break;

                case 2:
                case 7:
                    // For KM and CKM, nStepTotal is 10 and nStepCut is 5 or 0. That gives steps 1..4 without
                    // the error check and 1..9 with it. This list has no CBNAE or CBMSG entry, in
                    // line with CreateDTSFile writing no prescription rows for types 2 and 7.
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        // For CKM the names use the CKM prefix, for example CKM_MYNAE read from
                        // DTSFileName + "_CKM_MYNAE.EDT", even though its header went to
                        // CAR_CGNAE.
                        info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        cPath = info.FullName;
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                return 7;
                            }
                        }
                        info.Delete();
                    }
                    break;

                case 8:
                    // DRG: nStepTotal is 12 and nStepCut is 6 or 0, so steps run 1..5 or 1..11.
                    // Step 5 loads the extra DRG_JRNAE_H table, so it loads even without the error
                    // check. Its check-result counterpart DRG_JRMSG_H comes last, at step 11. This
                    // list has no CBNAE or CBMSG step.
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_JRNAE_H";
                                cConName = " 행위별진료내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 10:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;

                            case 11:
                                cTblName = cPre + "_JRMSG_H";
                                cConName = " 행위별진료내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        // For DRG every file name follows its table name, so DRG_JRNAE_H is read
                        // from DTSFileName + "_DRG_JRNAE_H.EDT".
                        info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        cPath = info.FullName;
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                return 7;
                            }
                        }
                        info.Delete();
                    }
                    break;

                case 4:
                    // For IA, nStepTotal is 14 and nStepCut is 7 or 0. That gives steps 1..6, the care-claim
                    // table plus the data tables, or steps 1..13, which adds the check-result
                    // tables including CGMSG_G. The step numbers must stay in step with the case
                    // labels below. A label beyond the range is never reached, and a missing label
                    // reloads the previous cTblName.
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                // Step 1 loads IA_CGNAE_G from DTSFileName + "_IA_CGNAE_G.EDT",
                                // the same file name that the first IKM step reads.
                                cTblName = cPre + "_CGNAE_G";
                                cConName = " 간병인청구내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_CBNAE";
                                cConName = " 원외처방내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_CGMSG_G";
                                cConName = " 간병인청구 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 10:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 11:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 12:
                                cTblName = cPre + "_CBMSG";
                                cConName = " 원외처방내역 점검결과내역 자료정리 작업중";
                                break;

                            case 13:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        cPath = info.FullName;
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                return 7;
                            }
                        }
                        info.Delete();
                    }
                    break;

                case 5:
                    // For IKM, nStepTotal is 12 and nStepCut is 6 or 0, so steps run 1..5 or 1..11.
                    // Prescription tables are left out here, as they are for the other KM types.
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                cTblName = cPre + "_CGNAE_G";
                                cConName = " 간병인청구내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_CGMSG_G";
                                cConName = " 간병인청구 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 10:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 11:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        // IKM step 1 reads the IA-named file but loads it into IKM_CGNAE_G,
                        // because cTblName keeps the IKM prefix. Every later step reads a file
                        // named after its own table. With a base of "out", step 1 reads
                        // out_IA_CGNAE_G.EDT and step 2 reads out_IKM_MYNAE.EDT.
                        if (nTblStep == 1)
                        {
                            info = new FileInfo(this.DTSFileName + "_IA_CGNAE_G.EDT");
                        }
                        else
                        {
                            info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        }
                        cPath = info.FullName;
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                return 7;
                            }
                        }
                        // At step 1 this deletes the shared _IA_CGNAE_G.EDT file.
                        info.Delete();
                    }
                    break;

                // iGubun 6 (CAR) also lands here, since no case label above names it. With
                // nStepTotal 12 it loads CAR_MYNAE through CAR_SPMSG, including CAR_CBNAE and
                // CAR_CBMSG, which the CKM list leaves out.
                default:
                    // The default branch covers PG (9), and any iGubun outside 1..9. For PG, nStepTotal
                    // is 12 and nStepCut is 6 or 0, so steps run 1..5 or 1..11. For an unlisted
                    // iGubun, nStepTotal and nStepCut stay 0, so this loop does not run. cPre is also empty
                    // in that case, so the header file name becomes DTSFileName + "__CGNAE.EDT".
                    for (int nTblStep = 1; nTblStep < (nStepTotal - nStepCut); nTblStep++)
                    {
                        switch (nTblStep)
                        {
                            case 1:
                                cTblName = cPre + "_MYNAE";
                                cConName = " 일반내역 자료정리 작업중";
                                break;

                            case 2:
                                cTblName = cPre + "_MSANG";
                                cConName = " 상병내역 자료정리 작업중";
                                break;

                            case 3:
                                cTblName = cPre + "_JRNAE";
                                cConName = " 진료내역 자료정리 작업중";
                                break;

                            case 4:
                                cTblName = cPre + "_CBNAE";
                                cConName = " 원외처방내역 자료정리 작업중";
                                break;

                            case 5:
                                cTblName = cPre + "_SPECIAL";
                                cConName = " 특정내역 자료정리 작업중";
                                break;

                            case 6:
                                cTblName = cPre + "_CGMSG";
                                cConName = " 청구 점검결과내역 자료정리 작업중";
                                break;

                            case 7:
                                cTblName = cPre + "_MYMSG";
                                cConName = " 일반내역 점검결과내역 자료정리 작업중";
                                break;

                            case 8:
                                cTblName = cPre + "_MSMSG";
                                cConName = " 상병내역 점검결과내역 자료정리 작업중";
                                break;

                            case 9:
                                cTblName = cPre + "_JRMSG";
                                cConName = " 진료내역 점검결과내역 자료정리 작업중";
                                break;

                            case 10:
                                cTblName = cPre + "_CBMSG";
                                cConName = " 원외처방내역 점검결과내역 자료정리 작업중";
                                break;

                            case 11:
                                cTblName = cPre + "_SPMSG";
                                cConName = " 특정내역 점검결과내역 자료정리 작업중";
                                break;
                        }
                        if (this.ProgressChange != null)
                        {
                            this.ProgressChange(++nStep, string.Empty, cConName, 0, true, false, true, false);
                        }
                        info = new FileInfo(this.DTSFileName + "_" + cTblName + ".EDT");
                        cPath = info.FullName;
                        if (info.Exists && info.Length != 0L)
                        {
                            if (TrPublic.loginInfo.blLocal)
                            {
                                if (!load.BulkLoad(ref cPath, ref cTblName, ref cServerName, ref cDB, ref cUserId, ref cPass, ref blMessage, ref blSchemaExist))
                                {
                                    TrFuncs.btnOk("작업실패", "확인");
                                }
                            }
                            else if (!sqlite.BInsert(cTblName, cPath))
                            {
                                return 7;
                            }
                        }
                        info.Delete();
                    }
                    break;
            }
            // Reached after every step has run, including steps whose bulk load failed in local
            // mode. 7 is the only other result.
            return 0;
        }

        /// <summary>
        /// Formats one clsJMyung record into the 63-field base layout and adds it to alJMyung.
        /// Values are concatenated as they are, except cHosKwamok and cHosGroupKwamok, which are
        /// trimmed and so must not be null. A null there, or a null jm, ends in false with no row
        /// added.
        /// </summary>
        public bool MyungLink(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cBojangKiho + "|");
                builder.Append(jm.cBohoJonggu + "|");
                builder.Append(jm.cGongsang + "|");
                builder.Append(jm.cJenggu + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJnum + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cPath + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.mChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mSelfOver + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.mSupport + "|");
                builder.Append(jm.mJangae + "|");
                builder.Append(jm.mDebul + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBohoonChung + "|");
                builder.Append(jm.mYakdiff + "|");
                builder.Append(jm.mSujinChong + "|");
                builder.Append(jm.mBaekBoninChong + "|");
                builder.Append(jm.mBohoonBonin + "|");
                builder.Append(jm.mBaekUnderChong + "|");
                builder.Append(jm.mBaekUnderBonin + "|");
                builder.Append(jm.mBaekUnderChung + "|");
                builder.Append(jm.mBaekUnderBhChung + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cLicense_Num + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                // Positions 57 to 60 hold a strSpace slot and three constant 0 fields, not values
                // from jm. vcMemo, nCheIlsu and nCheGunsu then fill positions 61 to 63, the last
                // one without a trailing separator.
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(jm.vcMemo + "|");
                builder.Append(jm.nCheIlsu + "|");
                builder.Append(jm.nCheGunsu);
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 60-field layout. Against MyungLink it leaves out cJenggu, cdIpwonil, vcNewon, mYakdiff
        /// and mSujinChong, and moves cResult ahead of nYoyang. It adds cIPath, cDrgNum,
        /// cDrgBugaCode, mHangwiChong, mBhBaekBonin and mUnPayChong. The tail is a strSpace slot
        /// and two 0 fields, and the final 0 is written with 0.ToString(), which gives the same "0"
        /// text with no separator.
        /// </summary>
        public bool MyungLink_DRG(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cBojangKiho + "|");
                builder.Append(jm.cBohoJonggu + "|");
                builder.Append(jm.cGongsang + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJnum + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.cPath + "|");
                builder.Append(jm.cIPath + "|");
                builder.Append(jm.cDrgNum + "|");
                builder.Append(jm.cDrgBugaCode + "|");
                builder.Append(jm.mChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mSelfOver + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.mSupport + "|");
                builder.Append(jm.mHangwiChong + "|");
                builder.Append(jm.mJangae + "|");
                builder.Append(jm.mDebul + "|");
                builder.Append(jm.mBhBaekBonin + "|");
                builder.Append(jm.mUnPayChong + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBohoonChung + "|");
                builder.Append(jm.mBaekBoninChong + "|");
                builder.Append(jm.mBohoonBonin + "|");
                builder.Append(jm.mBaekUnderChong + "|");
                builder.Append(jm.mBaekUnderBonin + "|");
                builder.Append(jm.mBaekUnderChung + "|");
                builder.Append(jm.mBaekUnderBhChung + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cLicense_Num + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0.ToString());
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 56 fields: MyungLink without cPath, mYakdiff and mSujinChong. Its tail is only a
        /// strSpace slot and two 0 fields, so vcMemo, nCheIlsu and nCheGunsu are not written.
        /// </summary>
        public bool MyungLink_KM(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cBojangKiho + "|");
                builder.Append(jm.cBohoJonggu + "|");
                builder.Append(jm.cGongsang + "|");
                builder.Append(jm.cJenggu + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJnum + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.mChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mSelfOver + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.mSupport + "|");
                builder.Append(jm.mJangae + "|");
                builder.Append(jm.mDebul + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBohoonChung + "|");
                builder.Append(jm.mBaekBoninChong + "|");
                builder.Append(jm.mBohoonBonin + "|");
                builder.Append(jm.mBaekUnderChong + "|");
                builder.Append(jm.mBaekUnderBonin + "|");
                builder.Append(jm.mBaekUnderChung + "|");
                builder.Append(jm.mBaekUnderBhChung + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cLicense_Num + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0.ToString());
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 58 fields in an order of its own. It has no cJenggu, and cdGesiil moves up beside
        /// cdIpwonil. cSuGubun, cBohoja, nTuIlsu and nCheIlsu follow cResult. The amount block has
        /// no mSelfOver, mSupport, mSujinChong or mBaek fields but adds mUnPayChong and
        /// mHangwiChong. The tail is a strSpace slot, three 0 fields and nCheGunsu.
        /// </summary>
        public bool MyungLink_PC(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cBojangKiho + "|");
                builder.Append(jm.cBohoJonggu + "|");
                builder.Append(jm.cGongsang + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJnum + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cPath + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.cSuGubun + "|");
                builder.Append(jm.cBohoja + "|");
                builder.Append(jm.nTuIlsu + "|");
                builder.Append(jm.nCheIlsu + "|");
                builder.Append(jm.mChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.mJangae + "|");
                builder.Append(jm.mDebul + "|");
                builder.Append(jm.mUnPayChong + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBohoonChung + "|");
                builder.Append(jm.mHangwiChong + "|");
                builder.Append(jm.mYakdiff + "|");
                builder.Append(jm.mBohoonBonin + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cLicense_Num + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(jm.nCheGunsu);
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The longest Myung layout, 68 fields. It inserts cHwanjaBun and cDrgNum after cJenggu,
        /// moves cChart up after nAge, and adds mPogwal, mHangwiChong, mPogwalChong, mPrePogwal and
        /// mPrePogwalChong after the mBaek fields. It has no mBohoonBonin. It ends with a strSpace
        /// slot, three 0 fields, nCheIlsu and nCheGunsu, without vcMemo.
        /// </summary>
        public bool MyungLink_PG(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cBojangKiho + "|");
                builder.Append(jm.cBohoJonggu + "|");
                builder.Append(jm.cGongsang + "|");
                builder.Append(jm.cJenggu + "|");
                builder.Append(jm.cHwanjaBun + "|");
                builder.Append(jm.cDrgNum + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJnum + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cPath + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.mChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mSelfOver + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.mSupport + "|");
                builder.Append(jm.mJangae + "|");
                builder.Append(jm.mDebul + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBohoonChung + "|");
                builder.Append(jm.mYakdiff + "|");
                builder.Append(jm.mSujinChong + "|");
                builder.Append(jm.mBaekBoninChong + "|");
                builder.Append(jm.mBaekUnderChong + "|");
                builder.Append(jm.mBaekUnderBonin + "|");
                builder.Append(jm.mBaekUnderChung + "|");
                builder.Append(jm.mBaekUnderBhChung + "|");
                builder.Append(jm.mPogwal + "|");
                builder.Append(jm.mHangwiChong + "|");
                builder.Append(jm.mPogwalChong + "|");
                builder.Append(jm.mPrePogwal + "|");
                builder.Append(jm.mPrePogwalChong + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cLicense_Num + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(jm.nCheIlsu + "|");
                builder.Append(jm.nCheGunsu);
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 42 fields with no cName, cJnum, cBojangKiho, cBohoJonggu, cGongsang or cLicense_Num.
        /// After cdIpwonil it carries vcSago_num and vcJigeup_num, and its only amounts are
        /// mYakdiff, mJinChong, mBonin and mChung. The tail is a strSpace slot, one 0 field,
        /// nCheIlsu and nCheGunsu.
        /// </summary>
        public bool MyungLinkJabo(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cJenggu + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.vcSago_num + "|");
                builder.Append(jm.vcJigeup_num + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.cPath + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.mYakdiff + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(jm.nCheIlsu + "|");
                builder.Append(jm.nCheGunsu);
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 36 fields: MyungLinkJabo without cJenggu, cPath and mYakdiff. It ends on a strSpace slot
        /// instead of the 0, nCheIlsu and nCheGunsu tail.
        /// </summary>
        public bool MyungLinkJabo_H(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cdIpwonil + "|");
                builder.Append(jm.vcSago_num + "|");
                builder.Append(jm.vcJigeup_num + "|");
                builder.Append(jm.cSujin + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.nYoyang + "|");
                builder.Append(jm.nNewon + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.mJinChong + "|");
                builder.Append(jm.mBonin + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cHosPatientType + "|");
                builder.Append(jm.cHosConNum + "|");
                builder.Append(jm.cHosType + "|");
                builder.Append(jm.cHosKwamok.Trim() + "|");
                builder.Append(jm.cHosGroupKwamok.Trim() + "|");
                builder.Append(jm.cHosDoctor + "|");
                builder.Append(jm.cHosDoctor2 + "|");
                builder.Append(jm.cHosSimsaja + "|");
                builder.Append(jm.nDisCount + "|");
                builder.Append(this.strSpace + "");
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 40 fields from a separate set. cGubun follows cSusik, and then come cdApplyDay,
        /// vcEstName, cJinGigan, nJinIlsu, nTuIlsu, the Icu pair, cJinGubun and cCaScope, with
        /// mJeryo, mHangwi and mChung as amounts. No cHos field is written, so nothing is trimmed.
        /// </summary>
        public bool MyungLinkS(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cGubun + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.cdApplyDay + "|");
                builder.Append(jm.vcEstName + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJinGigan + "|");
                builder.Append(jm.nJinIlsu + "|");
                builder.Append(jm.nTuIlsu + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cIcuIpwon + "|");
                builder.Append(jm.nIcuIpwonIlsu + "|");
                builder.Append(jm.cJinGubun + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.cCaScope + "|");
                builder.Append(jm.mJeryo + "|");
                builder.Append(jm.mHangwi + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.nGasanyul + "|");
                // Positions 30 to 36 are fixed filler except nCheIlsu at 34: two strSpace slots,
                // two 0 fields, nCheIlsu, a 0 and another strSpace. cJusang, cSusul, cChart and
                // nCheGunsu then take positions 37 to 40.
                builder.Append(this.strSpace + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(0 + "|");
                builder.Append(0 + "|");
                builder.Append(jm.nCheIlsu + "|");
                builder.Append(0 + "|");
                builder.Append(this.strSpace + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cChart + "|");
                builder.Append(jm.nCheGunsu);
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The first 29 fields of MyungLinkS unchanged, then cJusang, cSusul and cChart directly,
        /// 32 in all. None of the filler slots is written, and neither nCheIlsu nor nCheGunsu is.
        /// </summary>
        public bool MyungLinkS_H(clsJMyung jm)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jm.cYkiho + "|");
                builder.Append(jm.cChungnum + "|");
                builder.Append(jm.cIlyun + "|");
                builder.Append(jm.cSusik + "|");
                builder.Append(jm.cGubun + "|");
                builder.Append(jm.cChungGubun + "|");
                builder.Append(jm.cPreJubsunum + "|");
                builder.Append(jm.cPreIlyun + "|");
                builder.Append(jm.cPreJibul + "|");
                builder.Append(jm.cName + "|");
                builder.Append(jm.cJumin + "|");
                builder.Append(jm.nAge + "|");
                builder.Append(jm.cdApplyDay + "|");
                builder.Append(jm.vcEstName + "|");
                builder.Append(jm.cKwamok + "|");
                builder.Append(jm.cdGesiil + "|");
                builder.Append(jm.cJinGigan + "|");
                builder.Append(jm.nJinIlsu + "|");
                builder.Append(jm.nTuIlsu + "|");
                builder.Append(jm.vcNewon + "|");
                builder.Append(jm.cIcuIpwon + "|");
                builder.Append(jm.nIcuIpwonIlsu + "|");
                builder.Append(jm.cJinGubun + "|");
                builder.Append(jm.cResult + "|");
                builder.Append(jm.cCaScope + "|");
                builder.Append(jm.mJeryo + "|");
                builder.Append(jm.mHangwi + "|");
                builder.Append(jm.mChung + "|");
                builder.Append(jm.nGasanyul + "|");
                builder.Append(jm.cJusang + "|");
                builder.Append(jm.cSusul + "|");
                builder.Append(jm.cChart + "");
                this.alJMyung.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats one clsJSang record into 17 fields for alJSang: the key fields, nLine, cSangGbn,
        /// cSang, cKwamok, cDetailKwamok, cdGesiil, the license pair, the four Denture fields and
        /// the two cHos fields. Unlike the Jin and Myung methods, no field is trimmed, so null
        /// values only become empty slots. The last field has no trailing separator.
        /// </summary>
        public bool SangLink(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cDetailKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cLicense + "|");
                builder.Append(js.cLicense_Num + "|");
                builder.Append(js.cDentureRU + "|");
                builder.Append(js.cDentureLU + "|");
                builder.Append(js.cDentureRL + "|");
                builder.Append(js.cDentureLL + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 12 fields: SangLink without cDetailKwamok and the four Denture fields.
        /// </summary>
        public bool SangLink_DRG(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cLicense + "|");
                builder.Append(js.cLicense_Num + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The same 12 fields in the same order as SangLink_DRG. Each method has its own copy, so a
        /// change to one layout does not carry over to the other.
        /// </summary>
        public bool SangLink_KM(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cLicense + "|");
                builder.Append(js.cLicense_Num + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 11 fields: the SangLink_DRG order without cdGesiil, so cLicense follows cKwamok
        /// directly.
        /// </summary>
        public bool SangLink_PC(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cLicense + "|");
                builder.Append(js.cLicense_Num + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 18 fields: SangLink with cSangYN inserted after cSang, which moves every later field one
        /// position to the right.
        /// </summary>
        public bool SangLink_PG(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cSangYN + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cDetailKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cLicense + "|");
                builder.Append(js.cLicense_Num + "|");
                builder.Append(js.cDentureRU + "|");
                builder.Append(js.cDentureLU + "|");
                builder.Append(js.cDentureRL + "|");
                builder.Append(js.cDentureLL + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 15 fields: SangLink without cLicense and cLicense_Num, so the Denture fields follow
        /// cdGesiil.
        /// </summary>
        public bool SangLinkJabo(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cDetailKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cDentureRU + "|");
                builder.Append(js.cDentureLU + "|");
                builder.Append(js.cDentureRL + "|");
                builder.Append(js.cDentureLL + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 10 fields: the key fields, nLine, cSangGbn, cSang, cKwamok, cdGesiil and the two cHos
        /// fields, with no license or Denture fields.
        /// </summary>
        public bool SangLinkJabo_H(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(js.cKwamok + "|");
                builder.Append(js.cdGesiil + "|");
                builder.Append(js.cHosKwamok + "|");
                builder.Append(js.cHosGroupKwamok);
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The shortest Sang layout, 7 fields: the key fields, nLine, cSangGbn and cSang, then a
        /// strSpace slot in the last position.
        /// </summary>
        public bool SangLinkS(clsJSang js)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(js.cYkiho + "|");
                builder.Append(js.cChungnum + "|");
                builder.Append(js.cIlyun + "|");
                builder.Append(js.nLine + "|");
                builder.Append(js.cSangGbn + "|");
                builder.Append(js.cSang + "|");
                builder.Append(this.strSpace + "");
                this.alJSang.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formats one clsJSpecial record into 9 fields for alJSpecial, with cDanwi before
        /// cChebangnum and vcSpecial last, without a trailing separator.
        /// </summary>
        public bool SpecialLink(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.cChebangnum + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 8 fields: SpecialLink without cChebangnum. SpecialLinkJabo_H and SpecialLinkS_H build
        /// exactly the same line.
        /// </summary>
        public bool SpecialLink_DRG(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 9 fields like SpecialLink, but cChebangnum comes before cDanwi. Positions 5 and 6
        /// therefore hold swapped values compared with SpecialLink and SpecialLinkS.
        /// </summary>
        public bool SpecialLinkJabo(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cChebangnum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The same 8-field line as SpecialLink_DRG.
        /// </summary>
        public bool SpecialLinkJabo_H(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The same 9 fields, in the same order, as SpecialLink.
        /// </summary>
        public bool SpecialLinkS(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.cChebangnum + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The same 8-field line as SpecialLink_DRG and SpecialLinkJabo_H.
        /// </summary>
        public bool SpecialLinkS_H(clsJSpecial jp)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(jp.cYkiho + "|");
                builder.Append(jp.cChungnum + "|");
                builder.Append(jp.cIlyun + "|");
                builder.Append(jp.nIndexNum + "|");
                builder.Append(jp.cDanwi + "|");
                builder.Append(jp.nLine + "|");
                builder.Append(jp.cCode + "|");
                builder.Append(jp.vcSpecial + "");
                this.alJSpecial.Add(builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
