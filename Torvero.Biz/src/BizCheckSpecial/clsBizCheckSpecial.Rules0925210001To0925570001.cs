/*
 * Runs a series of checks on claim task rows, one method per rule number. Each check either
 * inserts an adjustment through tr_expert_jrnae_jojung_insert or raises a message through
 * tr_expert_jrnae_msg. Every method first sorts the array in place when the shared flag cIsSort is
 * 'Y', calling tr_expert_process_sort with the shared count nTaskCnt by reference. It then walks
 * rows from index 0 while each row's cRuleNo matches the shared strRuleNum over 10 characters.
 * When a new 5-character cSpecSeqNo appears, the method runs its history and class lookups once
 * and keeps the results in locals for that statement's later rows. Each method reads element 0
 * before looping, so the array must hold at least one row, and each returns 0.
 */
using System;
using System.Windows.Forms;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Adds quantity × frequency (fDdMqtyExecFreq × lMdcnExecFreq) into paired totals: cc/cd
        /// for codes beginning R3421, ce/cf for R3422 and ch/cg for R3423. It then picks one suffix
        /// from which prefix groups appear together: 02 for R3421 with R3422, 03 for R3421 with
        /// R3423, 04 for R3422 with R3423, and CONST_STR_PREC_01 when all three appear.
        /// </summary>
        private int tr_expert_check_0925210001(S_TASK[] sPrmTaskArr)
        {
            // sTaskPre advances one row per outer pass, while sTaskPos is a separate cursor that
            // only the inner loop moves.
            S_TASK         sTaskPre, sTaskPos;

            int            n, pos_row;

	        // The totals are set only here, outside both loops, so nothing clears them between
	        // rows or statements.
	        double         d_cc=0, d_cd=0, d_ce=0, d_cf=0, d_cg=0, d_ch=0;   /*용량합계*/

	        string         gstr_spec_seqno = "".PadRight(5);

	        // The sort runs before any row is read, so both cursors see the sorted order; nTaskCnt
	        // goes by ref, so the sort can change the shared count.
	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Both cursors start at row 0, so the walk expects the rule's rows to begin at the
            // head of the sorted array rather than searching for strRuleNum.
            pos_row = n = 0;

            sTaskPre = sPrmTaskArr[n];
            sTaskPos = sPrmTaskArr[pos_row];

	        /*스파이날 케인*/
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
		        }

		        // The inner loop reads the row at pos_row and then advances, stopping at the
		        // array's end or at the first row of another rule; pos_row is never rewound, so
		        // later outer passes resume from where it stopped.
		        do 
                {
			        // Codes of exactly 5 trimmed characters, and codes whose RMidX(…,1,3) part is
			        // 010 or 050, add to cc/ce/ch; all other codes add to cd/cf/cg. The tests
			        // below always read each pair together (cc or cd, and so on), so this split
			        // never changes the suffix chosen.
			        if ( sTaskPos.sItem.cDivCd.Trim().Length == 5 ) 
                    {
				        switch ( sTaskPos.sItem.cDivCd.Trim() ) 
                        {
                            case "R3421":
                                // Example: quantity 0.5 with frequency 3 adds 1.5 to d_cc; rows
                                // with any other code prefix fall to default and add nothing.
                                d_cc += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            case "R3422":
                                d_ce += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            case "R3423":
                                d_ch += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            default:
                                break;
			            }
		            } 
                    else if ( TrFuncs.RMidX(sTaskPos.sItem.cDivCd.Trim(),1,3) == "010" || 
                              TrFuncs.RMidX(sTaskPos.sItem.cDivCd.Trim(),1,3) == "050" ) 
                    {
				        switch ( TrFuncs.MidX(sTaskPos.sItem.cDivCd,1,5) ) 
                        {
                            case "R3421":
                                d_cc += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            case "R3422":
                                d_ce += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            case "R3423":
                                d_ch += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                                break;
                            default:
                                break;
			            }
		            } 
                    else
                    {
				       switch ( TrFuncs.MidX(sTaskPos.sItem.cDivCd,1,5) ) 
                       {
                           case "R3421":
                               d_cd += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                               break;
                           case "R3422":
                               d_cf += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                               break;
                           case "R3423":
                               d_cg += sTaskPos.sItem.fDdMqtyExecFreq*sTaskPos.sItem.lMdcnExecFreq;
                               break;
                           default:
                               break;
			            }
		            }
        		
			        pos_row += 1;
			        // The bound is checked before the next row is read, so pos_row never indexes
			        // past the end; on break, sTaskPos keeps the last row.
			        if ( pos_row >= sPrmTaskArr.Length ) 
                    {
				        break;
			        }

			        sTaskPos = sPrmTaskArr[pos_row];
		        } while ( TrFuncs.StrNCmp( sTaskPos.cRuleNo, strRuleNum, 10)==0 );

		        // Worked case: cc=2, ce=1 and all others 0 means R3421 with R3422 and no R3423, so
		        // suffix 02 is inserted and the goto skips the remaining tests, giving at most one
		        // adjustment per pass.
		        if ( d_cc > 0 || d_cd > 0 ) 
                {
			        if ( ( d_ce > 0 || d_cf > 0 ) && !( d_ch > 0 || d_cg > 0 ) ) 
                    {
				        // The adjustment code is the MidX(cRuleNo,1,6) part of the outer row's
				        // rule number with a suffix appended; "B" and "X" are passed the same way
				        // by every adjustment in these rules.
				        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "B", "X");
				        goto ExamSaveEscape;
			        }	
		        }	
		        if ( d_ch > 0 || d_cg > 0 ) 
                {
			        if ( ( d_cc > 0 || d_cd > 0 ) && !( d_ce > 0 || d_cf > 0 ) ) 
                    {
				        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X");
				        goto ExamSaveEscape;
			        }
		        }	
		        if ( d_ch > 0 || d_cg > 0 ) 
                {
			        if ( ( d_ce > 0 || d_cf > 0 ) && !( d_cc > 0 || d_cd > 0 ) ) 
                    {
				        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"04", "B", "X");
				        goto ExamSaveEscape;
			        }
		        }	
		        // This three-way case is reached once every pair test above has failed, since
		        // each pair test skips rows where the third group is also present.
		        if ( d_cc > 0 || d_cd > 0 ) 
                {
			        if ( d_ce > 0 || d_cf > 0 ) 
                    {
				        if ( d_ch > 0 || d_cg > 0 ) 
                        {
					        // No goto is needed here because the exit label follows directly; if
					        // only one prefix group is present, none of the four tests fires.
					        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "B", "X");
				        }
			        }
		        }

// The label is the shared exit of the decision block, and every path still advances n.
ExamSaveEscape:

		        n++;
		        // This pattern, used by all the methods, checks the bound first, then reads the
		        // row, then lets the while test compare that new row's rule number, so the walk
		        // ends at the array's end or at the first row of another rule.
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];

	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }

        /// <summary>
        /// Keeps a per-statement running total of quantity × frequency and, on each new statement,
        /// asks tr_expert_sang_exists_check for sub-rule 0001 in mode "I". Without that history
        /// every row gets 01. With it, a total above 2 gives 04 or 03 depending on whether
        /// tr_expert_special_fetch for JT001 returns 'Y'. A total above 1 on a row whose own
        /// quantity is exactly 2 gives 02, but only when that fetch is not 'Y'.
        /// </summary>
        private int tr_expert_check_0925230001(S_TASK[] sPrmTaskArr)
        {
            char heart_yn = 'N';

     	    S_TASK         sTaskPre;
	        int            n;

	        // d_cc is reset for each statement, so the limit applies to the running total of
	        // that statement's rows.
	        double         d_cc=0;   /*용량합계*/

	        string         gstr_spec_seqno = "".PadRight(5);

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*로헤퍼삼*/
	        do 
            {
		        // gstr_spec_seqno begins as five padded spaces, so the first row's statement
		        // number counts as a change and runs the history lookup.
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        d_cc = 0;
			        heart_yn = tr_expert_sang_exists_check(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "I", "X");
		        }
	  
                // The check below uses the total up to and including this row. Example: two rows
                // of quantity 1 × frequency 2 give 2 after the first row, which is not above 2 and
                // has quantity 1 rather than 2, so no action. After the second row the total is 4,
                // which takes the above-2 branch.
                d_cc += sTaskPre.sItem.fDdMqtyExecFreq*sTaskPre.sItem.lMdcnExecFreq;

                // A row without history gets 01 whatever its total; the volume tests apply only
                // when heart_yn is 'Y'.
                if ( heart_yn != 'Y' ) 
                {
                    tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"01", "B", "X");
                }
                else								        /*심장내과인경우*/
                if ( d_cc > 2 ) 
                {								        /*삼분복용*/
                    // The special fetch is not cached, so it is called again for each row that
                    // reaches this branch.
                    if ( tr_expert_special_fetch(sTaskPre,'I', "JT001", "B", true) != 'Y' ) 
                    {	
                        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"04", "B", "X"); 
                    }
                    else 
                    {
                        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X");
                    }
                }
                else 
                if ( d_cc > 1 && sTaskPre.sItem.fDdMqtyExecFreq == 2 )
                {								        /*이분복용*/
                    if ( tr_expert_special_fetch(sTaskPre,'I', "JT001", "B", true) != 'Y' ) 
                    {	
                        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "B", "X"); 
                    }
                }

                n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];

	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }
        /// <summary>
        /// Adds lMdcnExecFreq alone, without the quantity factor, into a count kept per statement
        /// and rule. Each row gets suffix 01 once the running count passes 2. Example: three rows
        /// of frequency 1 give counts 1, 2 and 3, so the third row and any later row of that
        /// statement are adjusted.
        /// </summary>
        private int tr_expert_check_0925280001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskPre;
            int n;
            string gstr_spec_seqno = "".PadRight(5);
            long gl_divsum = 0;
            string gstr_rule_num = string.Empty;

            /** 수술 **/

            n = 0;
            // Reading row 0 here already needs a non-empty array; the value is replaced once the
            // sort has run.
            sTaskPre = sPrmTaskArr[n];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            n = 0;
            sTaskPre = sPrmTaskArr[n];

            do
            {
                // The count restarts when either the statement number or the rule number changes,
                // so one statement's rows are counted together only while the rule number stays
                // the same.
                if (TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ||
                    TrFuncs.StrNCmp(sTaskPre.cRuleNo, gstr_rule_num, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref gstr_rule_num, sTaskPre.cRuleNo, 10);
                    gl_divsum = 0;

                }

                gl_divsum += sTaskPre.sItem.lMdcnExecFreq;

                if (gl_divsum > 2)
                {
                    tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "01", "B", "X");
                }


                n++;
                if (n >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTaskPre = sPrmTaskArr[n];

            } while (TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// On each new statement or rule, reads two history counts from tr_expert_sunhaeng_exists
        /// for sub-rules 0001 and 0002. If either count is positive, every row of that statement
        /// gets 01. Otherwise only rows whose trimmed code is S5070, S5070010 or S5070050 get 02,
        /// and other rows get nothing.
        /// </summary>
        private int tr_expert_check_0925320001(S_TASK[] sPrmTaskArr)
        {
            S_TASK      sTaskPre;
	        int         n;

	        double           d_endo=0, d_gene=0;   /*용량합계*/

	        string         gstr_spec_seqno = "".PadRight(5);
	        string         gstr_rule_num = "".PadRight(10);

	        if (cIsSort == 'Y') 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*que-trm*/
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 || 
                     TrFuncs.StrNCmp(sTaskPre.cRuleNo, gstr_rule_num, 10) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        TrFuncs.StrNCpy( ref gstr_rule_num, sTaskPre.cRuleNo, 10);
			        // Both lookups run once per statement and rule; the doubles carry their
			        // results to every later row of the same statement.
			        d_endo = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "X", "Y");
			        d_gene = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0002", "X", "Y");
		        }

		        if ( d_endo > 0 || d_gene > 0 ) 
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"01", "B", "X"); 
		        }
                else 
                if ( sTaskPre.sItem.cDivCd.Trim() == "S5070" || 
                     sTaskPre.sItem.cDivCd.Trim() == "S5070010" || 
                     sTaskPre.sItem.cDivCd.Trim() == "S5070050" ) 
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "B", "X");
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];

	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }
        /// <summary>
        /// Inserts a CONST_STR_PREC_01 adjustment on each row unless tr_Expert_ge_clause_cls
        /// returns '1' for the statement. Rows whose rule number is 3399130001 are adjusted
        /// whatever the class.
        /// </summary>
        private int tr_expert_check_0925340001(S_TASK[] sPrmTaskArr)
        {
            char ge_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        string         gstr_spec_seqno = "".PadRight(5);
	        string         gstr_rule_num = "".PadRight(10);

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        if ( cIsSort == 'Y' ) {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*위내시경류약*/
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 || 
                     TrFuncs.StrNCmp(sTaskPre.cRuleNo, gstr_rule_num, 10) != 0 ) {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        TrFuncs.StrNCpy( ref gstr_rule_num, sTaskPre.cRuleNo, 10);
			        // The statement and rule numbers are both copied here, so the class is looked
			        // up once per statement and rule.
			        ge_yn = tr_Expert_ge_clause_cls(sTaskPre.sItem.cSpecSeqNo);
		        }
		        
                // Example: class '2' adjusts the row, while class '1' adjusts it only when the
                // row's rule number equals 3399130001 over 10 characters.
                if ( ge_yn != '1' || TrFuncs.StrNCmp(sTaskPre.cRuleNo, "3399130001", 10) == 0 )
                {
        	        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "B", "X");		/* 약제심사조정*/
                }

                n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];

	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }

        /// <summary>
        /// Raises warnings rather than adjustments. When the statement's class is not '1', each row
        /// gets message CONST_STR_PREC_01. When the class is '1' but the 0001 history count is
        /// zero, the row gets message 02. Class '1' with a positive count produces nothing.
        /// </summary>
        private int tr_expert_check_0925360001(S_TASK[] sPrmTaskArr)
        {
            char ge_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        double           d_cnt=0;

	        string         gstr_spec_seqno = "".PadRight(5);

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*내시경시 통증약제*/
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        // d_cnt and ge_yn are refreshed only on a statement change and hold for that
			        // statement's later rows.
			        d_cnt = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "X", "Y");
			        ge_yn = tr_Expert_ge_clause_cls(sTaskPre.sItem.cSpecSeqNo);
		        }

		        if (ge_yn != '1') 
                {
			        tr_expert_jrnae_msg(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "X", '1');  /* '경고 1, 5월 이내 내시경 미실시'*/
		        }
                else 
                if ( d_cnt == 0 ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "X", '1');  /* '경고 2, 내시경 시행일 수술 적용 불가'*/
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];

	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }
        /// <summary>
        /// On each new statement, reads two history counts in mode "T". It raises message 09253801
        /// when the first count is positive, otherwise 09253802 when the second is, and nothing
        /// when neither is. The message codes are fixed strings here, not built from the row's rule
        /// number.
        /// </summary>
        private int tr_expert_check_0925380001(S_TASK[] sPrmTaskArr)
        {
            S_TASK         sTaskPre;
	        int            n;

	        double     d_jt001 = 0;
	        double     d_cnt=0;

	        string         gstr_spec_seqno = "".PadRight(5);

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];
            do 
            {
                // The loop has no exit test of its own and leaves only here, once a row's rule
                // number stops matching strRuleNum; the outer condition is always true in that
                // case, so the inner check is reached.
                if (TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
                    d_jt001 = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "0001", "X", "T");
                    d_cnt = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "0002", "X", "T");
		        }

                if (d_jt001 > 0)
                {
                    tr_expert_jrnae_msg(sTaskPre, "09253801", "X", '1');
                }
                else if (d_cnt > 0)
                {
                    tr_expert_jrnae_msg(sTaskPre, "09253802", "X", '1');
                }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        // Past the last row, a new S_TASK takes the place of sTaskPre, and the loop
			        // must then leave through the rule check at its top.
			        sTaskPre = new S_TASK();
		        } 
                else 
                {
			        sTaskPre = sPrmTaskArr[n];
		        }
	        } while ( true ); 

            return 0;
        }

        /// <summary>
        /// Looks up history in mode "I" for sub-rules 0001 (i_yn) and 0002 (o_yn) and applies the
        /// first matching branch. Quantity above 2 gives 03. A code starting S5572 with o_yn gives
        /// O_Gateway. o_yn with a MidX(cDivCd,7,1) character of 1 or 5 gives O_Gateway1. No history
        /// at all gives message I_Gateway with "N". The whole check is skipped when strRule_Exam_OK
        /// is "N".
        /// </summary>
        private int tr_expert_check_0925410001(S_TASK[] sPrmTaskArr)
        {
            char i_yn = 'N' ;
            char o_yn = 'N' ;
            S_TASK         sTaskPre, sTaskPos;
	        int            n,pos;

	        string         gstr_spec_seqno = "".PadRight(5);
	        string         I_Gateway = "", O_Gateway = "", O_Gateway1 = "";
	        string         I_SangRule = "", O_SangRule = "";

	        // The early return comes before any row is read, so a disabled rule also skips the
	        // sort.
	        if ( strRule_Exam_OK == "N" ) 
            {
                return 0;
            }

            pos = n  = 0;
            sTaskPre = sPrmTaskArr[n];
            sTaskPos = sPrmTaskArr[pos];

            o_yn = 'N';
		
	        /*물리치료*/
            I_Gateway = TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01;
            O_Gateway = TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01;
            O_Gateway1 = TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02";
            I_SangRule = TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001";
            O_SangRule = TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0002";

            if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        i_yn = tr_expert_sang_exists_check(sTaskPre, I_SangRule, "I", "X");
			        o_yn = tr_expert_sang_exists_check(sTaskPre, O_SangRule, "I", "X");
		        }
			
                // Example: quantity 3 gives 03 even when o_yn is 'Y', since the first matching
                // branch wins and each row takes at most one action.
                if ( sTaskPre.sItem.fDdMqtyExecFreq > 2 ) 
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X"); /* '고주파일경우, 2회 이상'*/
                }
                else
                if ( TrFuncs.StrNCmp(sTaskPre.sItem.cDivCd,"S5572",5) == 0 && o_yn == 'Y' )
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, O_Gateway, "B", "X"); /* '내원적용불가'*/
                }
                else
                if ( o_yn == 'Y' && 
                     ( TrFuncs.MidX(sTaskPre.sItem.cDivCd,7,1) == "1" || 
                       TrFuncs.MidX(sTaskPre.sItem.cDivCd,7,1) == "5" ) )
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, O_Gateway1, "B", "X"); /* '통원일경우*/
		        }
                else
                if ( i_yn != 'Y' && o_yn != 'Y' ) 
                {
                        tr_expert_jrnae_msg(sTaskPre, I_Gateway, "N", '1'); /* '2월 이내 물리치료 미실시' */
   	            }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
            } while (TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// On each new statement, runs three lookups: a history check for 0001 in mode "B", and
        /// history counts for 0001 and 0002. It raises message 09254301 when the check is 'Y',
        /// otherwise 09254302 for a positive first count, otherwise 09254303 for a positive second
        /// count.
        /// </summary>
        private int tr_expert_check_0925430001(S_TASK[] sPrmTaskArr)
        {
            char o_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        string         gstr_spec_seqno = "".PadRight(5);
	        double          d_cnt=0, d_cnt1=0;

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*물리치료 실시시 외래진료대상*/
	        do 
            {
		        // Every row after the first already matches strRuleNum inside this loop, so the
		        // rule test can only add a trigger for row 0.
		        if ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                     TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        o_yn = tr_expert_sang_exists_check(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001","B", "X");
                    d_cnt = tr_expert_sunhaeng_exists(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "X", "Y");
			        d_cnt1 = tr_expert_sunhaeng_exists(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0002", "X", "Y");
		        }

		        if ( o_yn == 'Y' ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, "09254301", "X", '1');
		        }
                else if ( d_cnt > 0 ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, "09254302", "X", '1');
		        }
                else if ( d_cnt1 > 0 ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, "09254303", "X", '1');
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0); 

            return 0;
        }
        /// <summary>
        /// Checks the same sub-rule 0001 twice, in mode "I" and in mode "B". Missing "I" history
        /// raises message CONST_STR_PREC_01. "I" history together with "B" history raises message
        /// 02. "I" history alone raises nothing.
        /// </summary>
        private int tr_expert_check_0925440001(S_TASK[] sPrmTaskArr)
        {
            char i_yn = 'N';
            char o_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        string         gstr_spec_seqno = "".PadRight(5);

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

	        /*고주파수술급*/
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                     TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        i_yn = tr_expert_sang_exists_check(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "I", "X");
			        o_yn = tr_expert_sang_exists_check(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001", "B", "X");
		        }

		        if ( i_yn != 'Y' ) 
                {
			        tr_expert_jrnae_msg(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "X", '1');
		        }
                else
                if ( o_yn == 'Y' ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "X", '1');
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10)==0 );

            return 0;
        }

        /// <summary>
        /// On each new statement, passes every statement number seen so far to tr_expert_week_chk
        /// to get the limit ln_week. It also fetches a clause date, a history check, two history
        /// counts and an MT002 special fetch. Rows whose date falls before a fixed cut-off get 03,
        /// 04 or 01. Rows on or after it get 02 once the quantity total passes 1.
        /// </summary>
        private int tr_expert_check_0925490001(S_TASK[] sPrmTaskArr)
        {
            char inp_yn = 'N';
            char save_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        // d_divsum is set only here and is not cleared on a new statement, so it totals
	        // positive quantity × frequency across every row visited in this call.
	        double    d_divsum = 0;
	        double     d_cnt=0, d_cnt1=0;           /*수술횟수*/

	        // Every statement number seen so far is appended to gstr_ft_weekly, which has a slot for
	        // every task, so it holds every statement of the rule.
	        int         ln_week = 0;

	        int[] ln_ft_weekly;
	        int[] ln_fa_weekly;
	        string[] gstr_ft_weekly;

	        int         gi_week = 0;

	        string         gstr_spec_seqno = "".PadRight(5);
	        string         sClause_Date = string.Empty;

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

            /*도수치료 10회*/

            ln_ft_weekly = new int[31];
            ln_fa_weekly = new int[31];
            gstr_ft_weekly = new string[Math.Max(31, sPrmTaskArr.Length)];
            for (int i = 0; i < 31; i++)
            {
                ln_ft_weekly[i] = 0;
                ln_fa_weekly[i] = 0;
                gstr_ft_weekly[i] = "";
            }
	        do 
            {
		        if ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                     TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
                    // The post-increment stores the statement number at the old index before
                    // ln_fa_weekly[0] takes the new count. Example: after the third statement,
                    // slots 0 to 2 are filled and ln_fa_weekly[0] is 3.
                    TrFuncs.StrNCpy(ref gstr_ft_weekly[gi_week++], gstr_spec_seqno, 5);
			        ln_fa_weekly[0] = gi_week;
                    ln_fa_weekly[1] = 1;
			        ln_week = tr_expert_week_chk(gstr_ft_weekly, ln_fa_weekly);

			        sClause_Date = tr_Expert_ge_get_from_end_date(sTaskPre.sItem);

			        inp_yn = tr_expert_sang_exists_check(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001","I",  "X");
			        d_cnt = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001",  "X", "Y");
                    d_cnt1 = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0002",  "X", "Y");

                    // This overload of tr_expert_special_fetch takes a code and a pipe-separated
                    // list, and its 'Y'/'N' result gates the older-date branches below.
                    save_yn = tr_expert_special_fetch(sTaskPre, "MT002","V191|V192|V193|V194", false);

		        }

		        // Only positive products are added, so rows with zero or negative quantity leave
		        // the total unchanged.
		        if ( sTaskPre.sItem.fDdMqtyExecFreq*sTaskPre.sItem.lMdcnExecFreq > 0 ) 
                {					/*용량이 0이상인경우*/
			        d_divsum += sTaskPre.sItem.fDdMqtyExecFreq*sTaskPre.sItem.lMdcnExecFreq;
		        }
                
                // The clause date is compared with a fixed eight-character date literal over 8
                // characters, so it must use the same form; a lesser value selects the older
                // branch.
                if (TrFuncs.StrNCmp(sClause_Date,"20150801",8) < 0) 
		        	{
			            // Older-branch examples: no "I" history, d_cnt 0, d_cnt1 0 and save_yn 'N'
			            // give 03; the same with d_cnt1 2 give 04; save_yn 'Y' with d_divsum 5 and
			            // ln_week 4 give 01. Any other combination takes no action.
			            if ( inp_yn != 'Y' && d_cnt == 0 && d_cnt1 <= 0 && save_yn == 'N') 
                        {									/*타원이력없음*/
				            tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X");
				            goto ExamSaveEscape;
			            }
                        else 
			            if ( inp_yn != 'Y' && d_cnt == 0 && d_cnt1 > 0 && save_yn == 'N') 
                        {	/*타원이력없음*/
				            tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"04", "B", "X");
				            goto ExamSaveEscape;
			            }
			            else
			            if (save_yn == 'Y' && d_divsum > ln_week)
			            {
				            tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6) + "01", "B", "X");
				            goto ExamSaveEscape;
			            }
			        }
		        else
        
                if (d_divsum > 1)
                {			/*진료이력있음 */
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "B", "X");
			        goto ExamSaveEscape;
		        }

	ExamSaveEscape:  
		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// On each new statement, reads a day count from tr_Expert_ge_inoutday, a history check and
        /// a history count for 0001, and restarts the quantity total. It inserts 03 when the count
        /// is positive and the days are fewer than total plus count; otherwise it inserts 01 when
        /// the history is missing.
        /// </summary>
        private int tr_expert_check_0925500001(S_TASK[] sPrmTaskArr)
        {
            char inp_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        int         gl_day = 0;

	        double    d_divsum = 0;
	        double     d_endo = 0;           /*수술횟수*/
	        int         gi_week = 0;
	        int[] ln_ft_weekly, ln_fa_weekly;
	        string[] gstr_ft_weekly;

	        string         gstr_spec_seqno = "".PadRight(5);
	        
            
	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        n = 0;
            sTaskPre = sPrmTaskArr[n];

            ln_ft_weekly = new int[31];
            ln_fa_weekly = new int[31];
            gstr_ft_weekly = new string[Math.Max(31, sPrmTaskArr.Length)];

            for (int i = 0; i < 31; i++)
            {
                ln_ft_weekly[i] = 0;
                ln_fa_weekly[i] = 0;
                gstr_ft_weekly[i] = "";
            }
	        /*자하수*/
	        do 
            {
		        // As in the rules above, the rule test can only fire for row 0, since later rows
		        // already match strRuleNum.
		        if ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                     TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);

                    TrFuncs.StrNCpy(ref gstr_ft_weekly[gi_week++], gstr_spec_seqno, 5);

                    gl_day = tr_Expert_ge_inoutday(sTaskPre.sItem.cSpecSeqNo);
                    // The total restarts for each statement, unlike the running total in the
                    // weekly rule above.
                    d_divsum = 0;

			        inp_yn = tr_expert_sang_exists_check(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001",  "I", "X");
			        d_endo = tr_expert_sunhaeng_exists(sTaskPre,TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001",  "X", "Y");
		        }

		        if ( sTaskPre.sItem.fDdMqtyExecFreq*sTaskPre.sItem.lMdcnExecFreq > 0 ) 
                {					/*용량이 0이상인경우*/
			        d_divsum += sTaskPre.sItem.fDdMqtyExecFreq*sTaskPre.sItem.lMdcnExecFreq;
		        }

		        // Example: gl_day 5, d_endo 2 and two rows of 2. After the first row 2+2=4 is not
		        // above 5, so the history check decides. After the second row 4+2=6 exceeds 5, so
		        // 03 is inserted.
		        if ( d_endo > 0 && gl_day < ( d_divsum + d_endo) ) 
                {		
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X");		/*내시경시행을 병합*/
		        }
                else
                if ( inp_yn != 'Y' ) 
                {								/*타원이력없음*/
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"01", "B", "X");
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// On each new statement, reads a history check for 0001 in mode "I" and history counts for
        /// 0001 and 0002. Without the history, each row gets message 09255301. With it, a positive
        /// count from either lookup raises 09255302.
        /// </summary>
        private int tr_expert_check_0925530001(S_TASK[] sPrmTaskArr)
        {
            char inp_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        double         d_cnt=0, d_cnt1=0;

	        string         gstr_spec_seqno = "".PadRight(5);

	        if (cIsSort == 'Y') 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
	        n = 0;
            sTaskPre = sPrmTaskArr[n];


	        /*통증주사*/
	        do 
            {
		        if ( TrFuncs.StrNCmp( sTaskPre.cRuleNo, strRuleNum, 10) != 0 ||
                     TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);

                    inp_yn = tr_expert_sang_exists_check(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "0001", "I", "X");
                    d_cnt = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "0001", "X", "Y");
                    d_cnt1 = tr_expert_sunhaeng_exists(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + "0002", "X", "Y");
		        }

		        if ( inp_yn != 'Y' ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, "09255301", "X", '1');				/* '1월 이내 외래진료 없음!'*/
		        }
                else 
                if ( d_cnt > 0 || d_cnt1 > 0 ) 
                {
			        tr_expert_jrnae_msg(sTaskPre, "09255302", "X", '1');				/* '외래진료 당일 수술 적용 불가'*/
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// Raises message CONST_STR_PREC_01 on each row when the statement's class from
        /// tr_Expert_ge_clause_cls is not '1' and no "I" history exists. Both conditions must hold.
        /// </summary>
        private int tr_expert_check_0925540001(S_TASK[] sPrmTaskArr)
        {
            char inp_yn = 'N';
            char rad_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        string         gstr_spec_seqno = "".PadRight(5);

            n = 0;
            sTaskPre = sPrmTaskArr[n];
            string sRuleNo = TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + CONST_STR_PREC_01;

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

	        /*잔시테스트*/
	        n = 0;
            sTaskPre = sPrmTaskArr[n];
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        rad_yn = tr_Expert_ge_clause_cls(sTaskPre.sItem.cSpecSeqNo);
                    // The history check passes the fixed rule number 0925540001, not the MidX
                    // prefix plus 0001 used by the other rules.
                    inp_yn = tr_expert_sang_exists_check(sTaskPre, "0925540001", "I", "X");
		        }

		        if ( rad_yn != '1' && inp_yn != 'Y' ) 
                {
        	        tr_expert_jrnae_msg(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "X", '1');	/* '경고1, 급여기준 위반'*/
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
	        } while ( TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// On each new statement, reads a history check and a history count, both for sub-rule
        /// 0001. The first matching branch applies: a positive count gives CONST_STR_PREC_01; a
        /// code starting Q7701 with quantity above 1 gives 02; missing history gives 03.
        /// </summary>
        private int tr_expert_check_0925570001(S_TASK[] sPrmTaskArr)
        {
            char inp_yn = 'N';

            S_TASK         sTaskPre;
	        int            n;

	        double         d_cnt=0;

	        string         gstr_spec_seqno = "".PadRight(5);

	        n = 0;
            sTaskPre = sPrmTaskArr[n];
            string sRuleNo = TrFuncs.MidX(sTaskPre.cRuleNo, 1, 6) + CONST_STR_PREC_01;

	        if ( cIsSort == 'Y' ) 
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


	        /*함번잠복히스*/
	        n = 0;
            sTaskPre = sPrmTaskArr[n];
	        do 
            {
		        if ( TrFuncs.StrNCmp(sTaskPre.sItem.cSpecSeqNo, gstr_spec_seqno, 5) != 0 ) 
                {
			        TrFuncs.StrNCpy( ref gstr_spec_seqno, sTaskPre.sItem.cSpecSeqNo, 5);
			        inp_yn = tr_expert_sang_exists_check(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001",  "I", "X");
			        d_cnt = tr_expert_sunhaeng_exists(sTaskPre,TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"0001",  "X", "Y");
		        }

		        if ( d_cnt > 0 ) 
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+CONST_STR_PREC_01, "B", "X");	/* 급여대상제외*/
                }
                else 
                if ( TrFuncs.StrNCmp(sTaskPre.sItem.cDivCd, "Q7701",5) == 0 && sTaskPre.sItem.fDdMqtyExecFreq > 1 ) 
                {	/*혈액검사*/
                    tr_expert_jrnae_jojung_insert(sTaskPre, TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"02", "B", "X"); /* 횟수제한*/
                }
                else 
                if ( inp_yn != 'Y' ) 
                {
			        tr_expert_jrnae_jojung_insert(sTaskPre,  TrFuncs.MidX(sTaskPre.cRuleNo,1,6)+"03", "B", "X"); /* '1월 이내 '*/
		        }

		        n++;
		        if ( n >= sPrmTaskArr.Length ) 
                {
			        break;
		        }

		        sTaskPre = sPrmTaskArr[n];
            } while (TrFuncs.StrNCmp(sTaskPre.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    }
}
