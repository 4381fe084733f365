/*
 * Runs three expert checks over an array of S_TASK rows. Each check walks the rows of the current
 * rule number (strRuleNum) in runs of adjacent rows that share the first five characters of
 * sItem.cSpecSeqNo. When cIsSort is 'Y' the array is sorted first. On the first row of each run,
 * the check collects run-wide facts through helper lookups and keeps them in locals for the rest
 * of the run. Each row whose two execution frequencies multiply to a positive value is then judged
 * against those facts, and the outcome is recorded through tr_expert_jrnae_jojung_insert,
 * tr_expert_jrnae_apit_rtn or tr_expert_change_code with a result code. The second and third
 * checks also scan the whole run beforehand to total frequencies, and may cap or zero them on the
 * way.
 */
namespace Torvero.BizCheckSpecial
{
    
  public partial class clsBizCheckSpecial
  {
    /************************************************************/
    /* Expert Rule : 0401010002
    */
    /************************************************************/
    int tr_expert_check_0401010002(S_TASK[]  sPrmTaskArr)
    {
      // Rule 0401010002 picks, for each row, at most one of four outcomes from the run's facts.
      // The array must hold at least one element, because element 0 is read unconditionally.
      int       i = 0;
      // The char flags start at 'X' and are set to 'Y' or 'N' on each run's first row, so 'X' is
      // seen only if that setup never ran.
      char      cIsActMdcn ='X';
      int       cIsAdmDa   =0;
      char      cIsPrecb   ='X';
      char      cIsClsStop ='X';
      char      cClsCls     =' ';
      // Set per run from tr_expert_spl_org_adm_term with "4" and cast to int; below only its sign
      // matters (below 1 or above 0).
      int       nMdsDeveCnt =0;

      int       nColIdx;
      S_TASK    rowTask;

      // Holds the sequence number of the run in progress. It starts as five spaces, so a first row
      // whose sequence number is also five spaces skips the run setup and is judged with the
      // initial values (cClsCls ' ', flags 'X').
      string    strSpecSeq = "".PadRight(5);

      // tr_expert_process_sort receives the shared field nTaskCnt by ref. The grouping below only
      // joins rows that are adjacent, so rows must be next to each other to count as one run.
      if (cIsSort == 'Y')
      {
        tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
      }

      i=0;

      rowTask         = sPrmTaskArr[i+0];

      nColIdx         = i;

      nMdsDeveCnt       = 0;

      while (true)
      {
        // A row opens a new run when its rule number (10 chars) or its sequence number (5 chars)
        // differs from the current one; a different rule number ends the whole check instead.
        if ((TrFuncs.StrNCmp(rowTask.cRuleNo,      strRuleNum, 10) 
          != 0) 
          || (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, strSpecSeq, 5) 
          != 0))
        {
          if (TrFuncs.StrNCmp(rowTask.cRuleNo,      strRuleNum, 10) 
           != 0)
          {
            break;
          }

          // nColIdx keeps the index of the run's first row. Only the 04010115 check uses it; the
          // other checks pass the current index i.
          nColIdx = i;

          if (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, strSpecSeq, 5) != 0)
          {
            TrFuncs.StrNCpy(ref strSpecSeq, rowTask.sItem.cSpecSeqNo, 5);

            cIsActMdcn   = 'X';
            cIsPrecb     = 'X';
            cIsClsStop   = 'X';

            // Each lookup is made once per run, with the run's first row, and its Y/N answer
            // applies to every later row of that run.
            if (tr_expert_sunhaeng_exists(rowTask, "0401010003",
              "X", "Y") != 0)
            {
              cIsActMdcn = 'Y';
            }
            else
            {
              cIsActMdcn = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401010001",
              "X", "Y") != 0)
            {
              cIsPrecb = 'Y';
            }
            else
            {
              cIsPrecb = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401010004",
              "X", "Y") != 0)
            {
              cIsClsStop = 'Y';
            }
            else
            {
              cIsClsStop = 'N';
            }

            nMdsDeveCnt    = (int)tr_expert_spl_org_adm_term(rowTask, "4");

            cClsCls        = tr_Expert_ge_clause_cls(
                                        rowTask.sItem.cSpecSeqNo);

            // Count from tr_expert_jikgoon_cnt with CONST_LEN_KWA_PHAR; the class '2' checks split
            // on whether it is below 1 or above 0.
            cIsAdmDa       = tr_expert_jikgoon_cnt(rowTask, 
                                     CONST_LEN_KWA_PHAR);
          }
        }

        /*
         ***************************
         * 基础检查实施             *
         ***************************
         */
        if (rowTask.sItem.fDdMqtyExecFreq
              * rowTask.sItem.lMdcnExecFreq > 0)
        {
          // Only rows whose fDdMqtyExecFreq times lMdcnExecFreq is positive get here, e.g. 2 × 3 =
          // 6; a zero in either, or opposite signs, skips every check. This block takes clause
          // classes other than '2', and class '2' only with cIsActMdcn 'Y'. The three later checks
          // all need class '2' with 'N' and have disjoint count tests, so a row takes at most one
          // of the four paths.
          if (cClsCls            != '2' 
            || (cClsCls          == '2' 
            &&  cIsActMdcn       == 'Y'))
          {
            /*
             ***************************
             * 处方可以合并             *
             ***************************
             */
            if (cIsClsStop         == 'Y')
            {
              // Both frequencies are zeroed before the call, so tr_expert_jrnae_jojung_insert
              // receives the row with zeros under code 04010108.
              rowTask.sItem.lMdcnExecFreq = 0;
              rowTask.sItem.fDdMqtyExecFreq = 0;

              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010108", "B", "X");
            }
            else
            {
              /*
              ***************************
              * 处方不能合并             *
              ***************************
              * IPIT_TRT.order_cnt 与 处方天数 相等
              * 后_相同处置方法_处方天数为ALL,_审查方法=A
              */
              if (TrFuncs.StrCmp(rowTask.sItem.cDivCd,"J5170001") == 0)
              {
                // For this cDivCd the run is passed to tr_expert_jrnae_apit_rtn from the current
                // index with "ALL" and "A" and code 04010112. Every other cDivCd goes to
                // tr_expert_change_code with 2, "1" and 04010105.
                tr_expert_jrnae_apit_rtn(sPrmTaskArr, i,
                    strSpecSeq, "ALL", "A", 0, "04010112", "B", "X");
              }
              else
              {
                /*
                ***************************
                * 按剂野审查，强制改变为   *
                * 一着只审查一个            *
                ***************************
                */
                tr_expert_change_code(rowTask, 2, "1",
                    "04010105", "B", "N");
              }
            }
          }

          /*
          ***************************
          * 非基麻剂 无同疾病不同处置 *
          ***************************
          */
          if (cClsCls            == '2' 
            && cIsActMdcn        == 'N' 
            && nMdsDeveCnt       < 1)
          {
            // Reached when nMdsDeveCnt is zero or negative.
            tr_expert_jrnae_apit_rtn(sPrmTaskArr, i,
                strSpecSeq, "ALL", "A", 0, "04010111", "B", "X");
          }

          /*
          ***************************
          * 非基麻剂 有同疾病不同处置 *
          ***************************
          */
          if (cClsCls            == '2' 
            && cIsActMdcn        == 'N' 
            && nMdsDeveCnt       > 0 
            && cIsAdmDa          < 1)
          {
            // With nMdsDeveCnt above zero the outcome splits on cIsAdmDa. Below 1 zeroes the
            // frequencies and inserts 04010106. Above 0 with cIsPrecb 'N' takes the next check,
            // and above 0 with cIsPrecb 'Y' records nothing. Example: nMdsDeveCnt 3 and cIsAdmDa 0
            // give 04010106.
            rowTask.sItem.lMdcnExecFreq = 0;
            rowTask.sItem.fDdMqtyExecFreq = 0;

            tr_expert_jrnae_jojung_insert(rowTask,
                "04010106", "B", "X");
          }

          /*
          ***************************
          * 非基麻剂 有同疾病不同处置 *
          * 有入院证明                 *
          ***************************
          */
          if (cClsCls            == '2' 
            && cIsActMdcn        == 'N' 
            && nMdsDeveCnt       > 0 
            && cIsAdmDa          > 0 
            && cIsPrecb         == 'N')
          {
            // Passes nColIdx, the run's first row, instead of i, so every row of the run that
            // reaches here makes the same call from the same start index.
            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nColIdx,
                strSpecSeq, "ALL", "A", 0, "04010115", "B", "X");
          }
        }

        // Past the last element a default S_TASK takes rowTask's place. The loop's only exit is
        // the rule-number break, so the next pass ends only if that default task's rule number
        // compares unequal to strRuleNum.
        i++;

        if (i >= sPrmTaskArr.Length)
        {
          rowTask = new S_TASK();
        }
        else
        {
          rowTask = sPrmTaskArr[i];
        }
      }

      // Returns 0 on the path that leaves the loop; outcomes go out through the helper calls.
      return(0);
    }

    /************************************************************/
    /* Expert Rule : 0401020001
    */
    /************************************************************/
    int tr_expert_check_0401020001(S_TASK[]  sPrmTaskArr)
    {
      // Rule 0401020001 works in two stages per run. On the run's first row it collects flags and
      // counts, then scans the whole run once (j from i) to total its frequencies. After that,
      // each row with a positive frequency product goes through one else-if chain, where the first
      // matching test chooses the code.
      char      cIsActMdcn  = 'X';
      char      cIsJikmk    = 'X';
      char      cIsAdmDa    = 'X';
      char      cIsInsp     = 'X';
      char      cIsInspTy   = 'X';

      // Per-run result of tr_expert_spl_org_adm_term with "4"; it is compared with zero, EXIT_ERR
      // and the run's lMdcnExecFreq total.
      int       nMdsDeveCnt = 0;
      int       cInOutDa    = 0;

      // nUpChulNum and nUpDdNum total lMdcnExecFreq × fDdMqtyExecFreq over the run, split by
      // whether cDivCd matches cKafCd. fPreJiKmMdcn1Num and 2Num (further down) total
      // lMdcnExecFreq alone under the same split.
      double    nUpChulNum  = 0.0;
      double    nUpDdNum    = 0.0;
      char      cClsCls     = ' ';

      double    fCnsReqNum  = 0.0;
      // Per-run results of tr_expert_sunhaeng_exists in mode "T"; fInsp7Nakwan and fInsp8Nakwan
      // below use mode "A" instead.
      double    fInsp1Nakwan = 0.0;
      double    fInsp2Nakwan = 0.0;
      double    fInsp3Nakwan = 0.0;
      double    fInsp4Nakwan = 0.0;

      double    fPreJiKmMdcn1Num = 0.0;
      double    fPreJiKmMdcn2Num = 0.0;

      // Filled per run by tr_Expert_ge_get_from_end_date and compared with fixed strings to choose
      // between branches.
      string    cToday, cBeforeDay, cAfterDay;

      int       nKyInspCnt      = 0;

      double    fInsp7Nakwan    = 0;
      double    fInsp8Nakwan    = 0;
      int       nIpitCnt        = 0;
      int       cHosp           = 0;

      S_TASK    colTask;
      S_TASK    rowTask;

      string    cKafCd          ;
      string    cHospGrp = "".PadRight(5);

      if (cIsSort													== 'Y')
      {
        tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
      }

      int i=0;

      rowTask         = sPrmTaskArr[i+0];

      colTask         = sPrmTaskArr[i+0];

      cKafCd          = "";
      cAfterDay       = "";
      cToday          = "";
      cBeforeDay      = "";

      // cKafCd stays J1500001 for the whole check and decides which of the two split totals a row
      // feeds.
      TrFuncs.StrNCpy(ref cKafCd, "J1500001", 8);

      nMdsDeveCnt       = 0;

      int j;

      while (true)
      {
        if ((TrFuncs.StrNCmp(rowTask.cRuleNo, 	 strRuleNum, 10) 
          != 0) 
          || (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, cHospGrp, 5) 
          != 0))
        {
          if (TrFuncs.StrNCmp(rowTask.cRuleNo, 	 strRuleNum, 10) 
           != 0)
          {
            break;
          }

          if (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, cHospGrp, 5) != 0)
          {
                        
            TrFuncs.StrNCpy(ref cHospGrp, rowTask.sItem.cSpecSeqNo, 5);

            // Clause class of the run; class '2' selects most of the separate branches below.
            cClsCls = tr_Expert_ge_clause_cls(cHospGrp);

            tr_Expert_ge_get_from_end_date(rowTask.sItem,
                      ref cToday, ref cBeforeDay);

            // Class '1' uses cBeforeDay for the cAfterDay comparisons, and any other class uses
            // cToday.
            if (cClsCls        == '1')
            {
                cAfterDay      = cBeforeDay;
            }
            else
            {
                cAfterDay      = cToday;
            }

            nKyInspCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i,
                    "CNT", "X", "A");

            // Reset right before the scan that adds to them, so totals from the previous run do
            // not carry over.
            nUpChulNum    = 0;
            nUpDdNum      = 0;

            fInsp7Nakwan     = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020002", "X", "A");

            fInsp8Nakwan     = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020003", "X", "A");

            nIpitCnt     = tr_expert_max_naewon_cnt(rowTask);

            // cIsAdmDa, cIsInspTy, cIsJikmk and cIsInsp are only ever set to 'Y' below. They stay
            // 'X' when their lookups fail, and because every test compares with 'Y', 'X' counts as
            // no.
            cIsJikmk     = 'X';
            cIsInspTy    = 'X';
            cIsInsp      = 'X';
            cIsActMdcn   = 'X';
            cIsAdmDa     = 'X';

            nMdsDeveCnt  = tr_expert_spl_org_adm_term(rowTask, "4");

            cInOutDa     = tr_Expert_ge_inoutday(cHospGrp);

            fCnsReqNum   = tr_expert_medi_cnt(sPrmTaskArr, i, 
                  "0401020001", "T");

            if (tr_expert_sunhaeng_exists(rowTask, "0401010003", 
                "X", "Y") != 0)
            {
              cIsActMdcn = 'Y';
            }
            else
            {
              cIsActMdcn = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401020001", 
                "X", "Y") != 0)
            {
              cIsAdmDa = 'Y';
            }

            if (tr_expert_precb_fetch(sPrmTaskArr, i, "0401020001", 
                "X", "Y") != 0)
            {
              cIsInspTy = 'Y';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0402010001", 
                "X", "Y") != 0)
            {
              cIsJikmk = 'Y'; 
            }

            // cIsJikmk becomes 'Y' if either lookup succeeds; tr_expert_precb_fetch is called only
            // when tr_expert_sunhaeng_exists did not already set it.
            if (cIsJikmk         != 'Y' 
             && tr_expert_precb_fetch(sPrmTaskArr, i, "0402010001", 
                                "X", "Y") != 0)
            {
              cIsJikmk = 'Y';
            }

            fInsp1Nakwan = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020002", "X", "T");
            fInsp2Nakwan = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020003", "X", "T");
            fInsp3Nakwan = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020004", "X", "T");
            fInsp4Nakwan = tr_expert_sunhaeng_exists(rowTask, 
                   "0401020005", "X", "T");

            // cIsInsp is 'Y' when fInsp3Nakwan is nonzero and 0401020006 exists, or fInsp4Nakwan
            // is nonzero and 0401020007 exists. It later picks code 04010212 and subtracts
            // fInsp3/4Nakwan from fInsp1/2Nakwan.
            if (fInsp3Nakwan != 0 
             && tr_expert_sunhaeng_exists(rowTask, "0401020006", 
                                "X", "Y") != 0)
            {
              cIsInsp = 'Y'; 
            }

            if (cIsInsp != 'Y'
             && fInsp4Nakwan != 0 
             && tr_expert_sunhaeng_exists(rowTask, "0401020007", 
                                "X", "Y") != 0)
            {
              cIsInsp = 'Y'; 
            }

            // The scan starts at the run's first row and moves forward while the rule and sequence
            // numbers still match, or until the array ends.
            colTask							= rowTask;
            j										= i;

            fPreJiKmMdcn1Num		= 0;
            fPreJiKmMdcn2Num		= 0;

            cHosp        = tr_expert_get_hosp_dept(rowTask);

            while (TrFuncs.StrNCmp(colTask.cRuleNo, 	strRuleNum, 10) == 0
               &&  TrFuncs.StrNCmp(colTask.sItem.cSpecSeqNo, cHospGrp, 5) == 0)
            {
              // When cToday compares greater than the fixed string, a class '2' run without
              // cIsActMdcn 'Y' has every row's frequencies zeroed with code 04010206. Those rows
              // add nothing to the totals, because the totals are summed only in the else-if
              // branch.
              if (TrFuncs.StrNCmp(cToday, "20010700", 8) > 0 
               && cClsCls          == '2' 
               && cIsActMdcn       != 'Y')
              {
                colTask.sItem.lMdcnExecFreq = 0;
                colTask.sItem.fDdMqtyExecFreq = 0;

                tr_expert_jrnae_jojung_insert(colTask,
                     "04010206", "B", "X");
              }
              else if (colTask.sItem.fDdMqtyExecFreq 
                            * colTask.sItem.lMdcnExecFreq > 0)
              {
                  // The cap applies only inside a window: cAfterDay before one fixed string, or
                  // nKyInspCnt at most 1 with cHosp below 2, or cBeforeDay before another fixed
                  // string with nKyInspCnt at most 1. Inside it, a daily quantity above 1 is cut
                  // to 1 when nMdsDeveCnt is nonzero, cIsAdmDa is 'Y', and nMdsDeveCnt is at least
                  // the lMdcnExecFreq total from earlier rows. Example: nMdsDeveCnt 5 with earlier
                  // rows summing 3 caps; an earlier sum of 6 does not.
                  if (TrFuncs.StrCmp(cAfterDay, "19990801") < 0 
                   || (nKyInspCnt    <= 1 && cHosp < 2)
                   || (TrFuncs.StrNCmp(cBeforeDay, "20000701", 8) < 0 
                   && nKyInspCnt    <= 1))
                  {
                    if (nMdsDeveCnt	!= 0 
                     && nMdsDeveCnt	>= fPreJiKmMdcn1Num + fPreJiKmMdcn2Num 
                     && cIsAdmDa 		== 'Y' 
                     && colTask.sItem.fDdMqtyExecFreq > 1)
                    {
                      // The capped value 1 is what the product totals below use for this row.
                      colTask.sItem.fDdMqtyExecFreq = 1;

                      tr_expert_jrnae_jojung_insert(colTask,
                          "04010203", "B", "X");
                    }
                  }

                // Rows whose cDivCd matches cKafCd add to the 1Num totals and nUpChulNum; all
                // other rows add to the 2Num totals and nUpDdNum.
                if (TrFuncs.StrNCmp(colTask.sItem.cDivCd, cKafCd, 8) == 0)
                {
                          fPreJiKmMdcn1Num += colTask.sItem.lMdcnExecFreq;
                }
                else
                {
                          fPreJiKmMdcn2Num += colTask.sItem.lMdcnExecFreq;
                }

                if (TrFuncs.StrNCmp(colTask.sItem.cDivCd, cKafCd, 8) == 0)
                {
                  nUpChulNum = nUpChulNum 
                              + colTask.sItem.lMdcnExecFreq 
                              * colTask.sItem.fDdMqtyExecFreq;
                }
                else
                {
                  nUpDdNum = nUpDdNum
                            + colTask.sItem.lMdcnExecFreq 
                            * colTask.sItem.fDdMqtyExecFreq;
                }
              }

              // Leaving the scan at the array end only stops the scan; the outer loop keeps its
              // own index i.
              j++;
              if (j >= sPrmTaskArr.Length)
              {
                break;
              }
              colTask = sPrmTaskArr[j];
            }
          }
        }

        // Each row is judged with the run-wide values from the setup and the scan, so every row of
        // a run faces the same thresholds.
        if (rowTask.sItem.fDdMqtyExecFreq 
                            * rowTask.sItem.lMdcnExecFreq > 0)
        {
          /*
          ****************************
          * 确保有在院证明           *
          ****************************
          */
          if (nMdsDeveCnt  == 0)
          {
            // A zero nMdsDeveCnt gives 04010213 and ends the chain for this row.
            tr_expert_jrnae_jojung_insert(rowTask,
                "04010213", "B", "X");  
          }
          else
          if ((nMdsDeveCnt     != EXIT_ERR) 
            && (fPreJiKmMdcn1Num + fPreJiKmMdcn2Num > nMdsDeveCnt))
          {
            // Reached when nMdsDeveCnt is not EXIT_ERR and the run's lMdcnExecFreq total is
            // larger, e.g. 7 against 5. With cHosp below 2 it inserts 04010201. With cHosp 2 or
            // more it inserts 04010201 only when cBeforeDay is before the fixed string; otherwise
            // it records nothing but still ends the chain.
            if (cHosp        < 2)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010201", "B", "X");
            }
            else if (TrFuncs.StrNCmp(cBeforeDay,"20000701", 8) < 0)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010201", "B", "X");

            }
          }
          else
          if (cIsAdmDa         != 'Y'
            && cIsInspTy       != 'Y')
          {
            // From here nMdsDeveCnt is nonzero and is either EXIT_ERR or at least the total.
            // Without cIsAdmDa 'Y' the code is 04010214, or 04010202 when tr_expert_precb_fetch
            // had set cIsInspTy to 'Y'.
            tr_expert_jrnae_jojung_insert(rowTask,
                "04010214", "B", "X");
          }
          else
          if (cIsAdmDa         != 'Y' 
             && cIsInspTy      == 'Y')
          {
            tr_expert_jrnae_jojung_insert(rowTask,
                "04010202", "B", "X");
          }
          else
          if (cHosp        >= 2 
             && TrFuncs.StrNCmp(cBeforeDay, "20000701", 8) >= 0)
          {
            // From here on cIsAdmDa is 'Y', because both other cases were taken above. Here only
            // class '2' runs whose product total exceeds fCnsReqNum get 04010217.
            if (cClsCls          == '2' 
              && nUpChulNum + nUpDdNum > fCnsReqNum)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010217", "B", "X");
            }
          }
          else
          if (nKyInspCnt      >= 2 
             && TrFuncs.StrCmp(cAfterDay, "19990801") >= 0)
          {
            if (cHosp        >= 2 
               && TrFuncs.StrNCmp(cBeforeDay, "20000701", 8) >= 0)
            {
              if (cClsCls          == '2')
              {
                if (nUpChulNum + nUpDdNum > fCnsReqNum)
                {
                  tr_expert_jrnae_jojung_insert(rowTask,
                            "04010217", "B", "X");
                }
              }
            }
            else
            if ((nKyInspCnt >  1 && cHosp < 3) 
              || (nKyInspCnt >  1 && cHosp >= 2 && TrFuncs.StrNCmp(cBeforeDay, 
                                   "20000701", 8) <  0))
            {
              // In class '2' the product total is tested against nIpitCnt first (04010215); only
              // when it does not exceed nIpitCnt is it tested against fCnsReqNum (04010217).
              if (cClsCls          == '2')
              {
                if (fInsp1Nakwan     == 0 && fInsp2Nakwan     == 0)
                {
                  if (nUpChulNum + nUpDdNum > nIpitCnt)
                  {
                    tr_expert_jrnae_jojung_insert(rowTask,
                               "04010215", "B", "X");
                  }
                  else
                  if (fCnsReqNum < (nUpChulNum + nUpDdNum))
                  {
                    tr_expert_jrnae_jojung_insert(rowTask,
                               "04010217", "B", "X");
                  }
                }

                if (fInsp1Nakwan != 0 || fInsp2Nakwan != 0)
                {
                  if (nUpChulNum        > 0)
                  {
                    // Example: nUpChulNum 4, fInsp7Nakwan 2 and fInsp8Nakwan 3 give 4 + 3 = 7.
                    // With nIpitCnt 6 on a row whose cDivCd is J1500001, 04010216 is inserted, and
                    // the next test may add 04010215 or 04010217 for the same row.
                    if (nIpitCnt < (nUpChulNum 
                      + (fInsp7Nakwan   > fInsp8Nakwan 
                        ? fInsp7Nakwan : fInsp8Nakwan)) 
                      && TrFuncs.StrCmp(rowTask.sItem.cDivCd, 
                                        "J1500001") == 0)
                    {
                      tr_expert_jrnae_jojung_insert(rowTask,
                             "04010216", "B", "X");
                    }
                  }

                  if (nUpChulNum + nUpDdNum > nIpitCnt)
                  {
                    tr_expert_jrnae_jojung_insert(rowTask, 
                            "04010215", "B", "X");
                  }
                  else
                  if (fCnsReqNum < (nUpChulNum + nUpDdNum))
                  {
                    tr_expert_jrnae_jojung_insert(rowTask, 
                            "04010217", "B", "X");
                  }
                }
              }
              else
              {
                // Outside class '2' the same totals are measured against nKyInspCnt instead of
                // nIpitCnt and fCnsReqNum.
                if ( fInsp1Nakwan == 0 && fInsp2Nakwan == 0 
                   && nUpChulNum + nUpDdNum > nKyInspCnt)
                {
                  tr_expert_jrnae_jojung_insert(rowTask,
                      "04010215", "B", "X");
                }

                if (fInsp1Nakwan != 0 || fInsp2Nakwan != 0)
                {
                  // When nUpChulNum is 0, nUpDdNum alone is compared. Otherwise, on rows whose
                  // cDivCd is J1500001, nUpChulNum plus the larger of fInsp7Nakwan and
                  // fInsp8Nakwan is checked, and the full total is checked as well.
                  if (nUpChulNum        == 0 
                    && nUpDdNum        != 0)
                  {
                    if (nUpDdNum        > nKyInspCnt)
                    {
                      tr_expert_jrnae_jojung_insert(rowTask,
                             "04010215", "B", "X");
                    }
                  }
                  else
                  {
                    if (nUpChulNum + (fInsp7Nakwan 

                        > fInsp8Nakwan ? fInsp7Nakwan : fInsp8Nakwan) 
                        > nKyInspCnt 
                        && TrFuncs.StrCmp(rowTask.sItem.cDivCd, 
													"J1500001") == 0)
                    {
                      tr_expert_jrnae_jojung_insert(rowTask,
                          "04010216", "B", "X");
                    }

                    if (nUpChulNum + nUpDdNum > nKyInspCnt)
                    {
                      tr_expert_jrnae_jojung_insert(rowTask,
                          "04010215", "B", "X");
                    }
                  }
                }
              }
            }
          }
          else
          if (cClsCls            == '2')
          {
            // For class '2' rows not caught earlier, an lMdcnExecFreq total above cInOutDa gives
            // 04010204, or above fCnsReqNum gives 04010205. Only after both fail do cKafCd rows
            // get the inspection-based test.
            if (fPreJiKmMdcn1Num + fPreJiKmMdcn2Num > cInOutDa)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010204", "B", "X");
            }
            else
            if (fPreJiKmMdcn1Num + fPreJiKmMdcn2Num > fCnsReqNum)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010205", "B", "X");
            }
            else
            if (TrFuncs.StrNCmp(rowTask.sItem.cDivCd, cKafCd,	8) == 0)
            {
              if (fInsp1Nakwan != 0 || fInsp2Nakwan != 0)
              {
                // fRowInsp1 and fRowInsp2 start from fInsp1Nakwan and fInsp2Nakwan and, when
                // cIsInsp is 'Y', have fInsp3Nakwan and fInsp4Nakwan taken off. The larger one (a
                // tie goes to fRowInsp1) is added to fPreJiKmMdcn1Num and compared with cInOutDa.
                // Example: 4 and 6 minus 1 and 3 give 3 and 3, so fRowInsp1 is used; with
                // fPreJiKmMdcn1Num 5 the sum 8 exceeds cInOutDa 7.
                double fRowInsp1 = fInsp1Nakwan;
                double fRowInsp2 = fInsp2Nakwan;

                if (cIsInsp == 'Y')
                {
                  fRowInsp1 -= fInsp3Nakwan;
                  fRowInsp2 -= fInsp4Nakwan;
                }

                if (fRowInsp2 <= fRowInsp1)
                {
                  if (fPreJiKmMdcn1Num + fRowInsp1 > cInOutDa)
                  {
                    // cIsInsp 'Y' always gives 04010212; otherwise the code says which count was
                    // larger, 04010207 for fRowInsp1 and 04010208 for fRowInsp2.
                    tr_expert_jrnae_jojung_insert(rowTask,
                      cIsInsp == 'Y' ? "04010212" : "04010207", 
                      "B", "X");
                  }
                }
                else
                {
                  if (fPreJiKmMdcn1Num + fRowInsp2 > cInOutDa)
                  {
                    tr_expert_jrnae_jojung_insert(rowTask,
                      cIsInsp == 'Y' ? "04010212" : "04010208", 
                      "B", "X");
                  }
                }
              }
              else if (cIsJikmk == 'Y')
              {
                // With no inspection counts, a cIsJikmk 'Y' run gives 04010206.
                tr_expert_jrnae_jojung_insert(rowTask,
                    "04010206", "B", "X");
              }
            }
          }
          else
          {
            // For other classes with no inspection counts, an lMdcnExecFreq total above 1 gives
            // 04010203.
            if (fInsp1Nakwan == 0 && fInsp2Nakwan == 0 
                && (fPreJiKmMdcn1Num + fPreJiKmMdcn2Num > 1))
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                "04010203", "B", "X");
            }

            if (fInsp1Nakwan != 0 || fInsp2Nakwan != 0)
            {
              // When both split totals are nonzero, only fPreJiKmMdcn2Num above 1 triggers
              // 04010203; otherwise the combined total above 1 does.
              if (fPreJiKmMdcn1Num != 0 && fPreJiKmMdcn2Num != 0)
              {
                if (fPreJiKmMdcn2Num > 1)
                {
                  tr_expert_jrnae_jojung_insert(rowTask,
                    "04010203", "B", "X");
                }
              }
              else
              if (fPreJiKmMdcn1Num + fPreJiKmMdcn2Num > 1)
              {
                tr_expert_jrnae_jojung_insert(rowTask,
                  "04010203", "B", "X");
              }

              if (TrFuncs.StrNCmp(rowTask.sItem.cDivCd, cKafCd, 8) == 0)
              {
                if (fPreJiKmMdcn1Num != 0 && fPreJiKmMdcn2Num != 0)
                {
                  // Only fDdMqtyExecFreq is zeroed here; lMdcnExecFreq is left unchanged before
                  // 04010205 is inserted.
                  rowTask.sItem.fDdMqtyExecFreq = 0;
                                            tr_expert_jrnae_jojung_insert(rowTask,
                        "04010205", "B", "X");
                }
                else
                if (fPreJiKmMdcn1Num != 0 && fPreJiKmMdcn2Num == 0)
                {
                  // A run whose frequencies all come from cKafCd rows sends the row to
                  // tr_expert_change_code with 3, "6" and 04010204 instead of an insert.
                  tr_expert_change_code(rowTask, 3, 
                                        "6", "04010204", 
                                        "B", "X");
                }
              }
            }
          }
        }

        // Same end-of-array handling as the first check: a default S_TASK must fail the
        // rule-number comparison for the loop to stop.
        i++;

        if (i >= sPrmTaskArr.Length)
        {
          rowTask = new S_TASK();
        }
        else
        {
          rowTask = sPrmTaskArr[i];
        }
      }

      // Returns 0 on the path that leaves the loop.
      return(0);
    }

    /************************************************************/
    /* Expert Rule : 0401020002
    */
    /************************************************************/
    int tr_expert_check_0401020002(S_TASK[]  sPrmTaskArr)
    {
      // Rule 0401020002 walks the runs the same way. On each run's first row it sets Y/N flags,
      // day counts and a request count, then scans the run once to cap daily quantities and total
      // lMdcnExecFreq into cCLSMDCNLE8. Every row of the run is then measured against that total.
      char      fInsp20       = 'X';
      char      fKaglyangjung = 'X';
      char      fKyangwon     = 'X';
      char      cIsActMdcn  = 'X';
      char      cIsMdsCtStop = 'X';

      // Per-run day counts from tr_Expert_ge_inoutday and tr_Expert_ge_trt_day; nInPitDay must be
      // above 0 for any capping or summing to happen.
      int       cInOutDa    = 0;
      int       nInPitDay   = 0;
      double    fCnsReqNum  = 0.0;
      // Run total of lMdcnExecFreq, collected only when the run meets the cap condition.
      double    cCLSMDCNLE8 = 0.0;

      char      cClsCls     = ' ';

      string    cToday, cBeforeDay;
      int       cIsDtrEtcIs = 0;
      // Sequence number of the run in progress; it starts as five spaces, as in the first check.
      string    cLe8DayChk  = "".PadRight(5);

      S_TASK    colTask;
      S_TASK    rowTask;

      if (cIsSort													== 'Y')
      {
        tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
      }

      int i = 0;

      rowTask         = sPrmTaskArr[i+0];

      colTask         = sPrmTaskArr[i+0];

      cInOutDa        = 0;
      nInPitDay       = 0;
      fCnsReqNum      = 0;
      cCLSMDCNLE8     = 0;
      cIsDtrEtcIs     = 0;
      cToday          = "";
      cBeforeDay      = "";

      int j;

      while (true)
      {
        if ((TrFuncs.StrNCmp(rowTask.cRuleNo,      strRuleNum, 10) 
          != 0) 
          || (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, cLe8DayChk, 5) 
          != 0))
        {
          if (TrFuncs.StrNCmp(rowTask.cRuleNo,      strRuleNum, 10) 
           != 0)
          {
            break;
          }

          if (TrFuncs.StrNCmp(rowTask.sItem.cSpecSeqNo, cLe8DayChk, 5) != 0)
          {
            TrFuncs.StrNCpy(ref cLe8DayChk, rowTask.sItem.cSpecSeqNo,5);

            cIsMdsCtStop  = 'X';
            cIsActMdcn    = 'X';
            fKyangwon     = 'X';
            fKaglyangjung = 'X';
            fInsp20       = 'X';

            // Both counts are looked up by sequence number rather than by row, so they hold for
            // the whole run.
            cInOutDa     = tr_Expert_ge_inoutday(cLe8DayChk);
            nInPitDay    = (int)tr_Expert_ge_trt_day(cLe8DayChk);

            if (tr_expert_sunhaeng_exists(rowTask, "0401010003",
                "X", "Y") != 0)
            {
              cIsActMdcn = 'Y'; 
            }
            else
            {
              cIsActMdcn = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401020008",
                "X", "Y") != 0)
            {
              fKaglyangjung = 'Y';
            }
            else
            {
              fKaglyangjung = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401020009",
                "X", "Y") != 0)
            {
              fKyangwon = 'Y';
            }
            else
            {
              fKyangwon = 'N';
            }

            if (tr_expert_sunhaeng_exists(rowTask, "0401020010",
                "X", "Y") != 0)
            {
              cIsMdsCtStop = 'Y';
            }
            else
            {
              cIsMdsCtStop = 'N';
            }

            tr_Expert_ge_get_from_end_date(rowTask.sItem,
                                           ref cToday, ref cBeforeDay);

            cClsCls = tr_Expert_ge_clause_cls(rowTask.sItem.cSpecSeqNo);

            // Count from tr_expert_jikgoon_cnt with CONST_LEN_KWA_PHAR; only whether it is above 0
            // is tested.
            cIsDtrEtcIs   = tr_expert_jikgoon_cnt(rowTask, 
                                                  CONST_LEN_KWA_PHAR);

            fCnsReqNum    = tr_expert_medi_cnt(sPrmTaskArr, i, 
                                              "0401020001", "T");

            if (tr_expert_sunhaeng_exists(rowTask, "0401020001",
                "X", "Y") != 0)
            {
              fInsp20 = 'Y';
            }

            // fInsp20 becomes 'Y' if either lookup finds 0401020001; tr_expert_precb_fetch runs
            // only when the first lookup missed.
            if (fInsp20          != 'Y' 
              && tr_expert_precb_fetch(sPrmTaskArr, i, "0401020001",
                                 "X", "Y") != 0)
            {
              fInsp20 = 'Y';
            }

            colTask									= rowTask;

            j				  								= i;

            // Reset before each scan so the total covers one run only.
            cCLSMDCNLE8     = 0;

            while (TrFuncs.StrNCmp(colTask.cRuleNo,      strRuleNum, 10) == 0 
                && TrFuncs.StrNCmp(colTask.sItem.cSpecSeqNo, cLe8DayChk, 5) == 0)
            {
              // The condition uses only run-wide values, so in a given run either every scanned
              // row is capped and summed or none is; in the second case cCLSMDCNLE8 stays 0.
              if (cClsCls	        == '2' 
               && nInPitDay         > 0 
               && cIsDtrEtcIs       > 0 
               && cIsActMdcn        == 'N'
               && fInsp20           == 'Y')
              {

                if (colTask.sItem.fDdMqtyExecFreq > 1)
                {
                  // A daily quantity above 1 becomes 1 with code 04010210. lMdcnExecFreq is added
                  // to the total whether or not the row was capped.
                  colTask.sItem.fDdMqtyExecFreq = 1;

                  tr_expert_jrnae_jojung_insert(colTask,
                        "04010210", "B", "X");
                }
                cCLSMDCNLE8	+= colTask.sItem.lMdcnExecFreq;

              }

              j++;
              if (j >= sPrmTaskArr.Length)
              {
                break;
              }

              colTask = sPrmTaskArr[j];
            }
									  
            colTask							= rowTask;

            j				  = i;

          }
        }

        // Each row is judged with the run's values, including the cCLSMDCNLE8 total from the scan.
        if (rowTask.sItem.fDdMqtyExecFreq 
                              * rowTask.sItem.lMdcnExecFreq > 0)
        {
          // Classes other than '2', or class '2' with cIsActMdcn 'Y', either zero the row
          // (cIsMdsCtStop 'Y', code 04010211) or go to tr_expert_change_code with 2, "1" and
          // 04010207.
          if (cClsCls	        != '2' 
            || (cClsCls	        == '2' 
              && cIsActMdcn      == 'Y'))
          {
            if (cIsMdsCtStop     == 'Y')
            {
              rowTask.sItem.lMdcnExecFreq = 0;
              rowTask.sItem.fDdMqtyExecFreq = 0;

              tr_expert_jrnae_jojung_insert(rowTask,
                "04010211", "B", "X");
            }
            else
            {
              tr_expert_change_code(rowTask, 2, 
                  "1", "04010207", "B", "N");
            }
          }
          else if (cClsCls	     == '2')
          {
            // Reached only for class '2' with cIsActMdcn not 'Y'. A non-positive nInPitDay inserts
            // 04010213, and the if/else below still runs: its first test fails, so the else block
            // compares a cCLSMDCNLE8 of 0, because the scan needed nInPitDay above 0.
            if (nInPitDay      <= 0)
            {
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010213", "B", "X");
            }

            if (nInPitDay      > 0 
              && cIsDtrEtcIs   > 0 
              && fInsp20       != 'Y')
            {
              // Positive days and a positive cIsDtrEtcIs without fInsp20 give 04010214 in place of
              // the total checks.
              tr_expert_jrnae_jojung_insert(rowTask,
                  "04010214", "B", "X");
            }
            else
            {
              // Example with cInOutDa 10 and fCnsReqNum 6: a total of 12 gives 04010218 and 8
              // gives 04010217. A total of 5 goes on to the last test, which needs cDivCd J5500001
              // and fKaglyangjung or fKyangwon 'Y' to give 04010218.
              if (cCLSMDCNLE8  > cInOutDa)
              {
                tr_expert_jrnae_jojung_insert(rowTask,
                    "04010218", "B", "X");
              }

              if (cCLSMDCNLE8  <= cInOutDa 
               && cCLSMDCNLE8  > fCnsReqNum)
              {
                tr_expert_jrnae_jojung_insert(rowTask,
                    "04010217", "B", "X");
              }

              /*
               * 阶级2 <= 入院日数 且 阶级2 <= fCnsReqNum
               * 第20无阶
               */   
              if (cCLSMDCNLE8  <= cInOutDa 
               && cCLSMDCNLE8  <= fCnsReqNum 
               && TrFuncs.StrCmp(rowTask.sItem.cDivCd, "J5500001") == 0)
              {
                if ((fKaglyangjung  == 'Y' || fKyangwon == 'Y'))
                {
                  tr_expert_jrnae_jojung_insert(rowTask,
                      "04010218", "B", "X");
                }
              }
            }
          }
        }

        // Same end-of-array handling as the other checks; only the rule-number break ends the
        // loop.
        i++;

        if (i >= sPrmTaskArr.Length)
        {
          rowTask = new S_TASK();
        }
        else
        {
          rowTask = sPrmTaskArr[i];
        }
      }

      // Returns 0 on the path that leaves the loop; the checks report their findings through the
      // helper calls.
      return(0);
    }
  }
}
