/*
 * Runs three rule checks over a sorted S_TASK array and defines the IComparer classes used to
 * order tasks. Each check optionally sorts the caller's array when the shared cIsSort flag is 'Y',
 * then walks forward from index 0 while the next task's 10-character rule number still equals
 * strRuleNum. Per-group values (sibling rule existence or gender) are looked up only when the
 * 5-character spec sequence number or the rule number changes. Each task then gets a message or an
 * adjustment insert. Several comparers resolve ties by scanning a JG_MYNAE_Collection for the
 * task's spec sequence number and reading one character from the matching entry.
 */
using System;
using System.Collections;
using clsReference;
using System.Collections.Generic;
using TankSecurity;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// clsBizCheckSpecial의 요약 설명입니다.
    /// 예측 그룹 중 특정인 규칙확인을 하는 데이터판단로직 부분의 처리  
    /// </summary>
    public partial class clsBizCheckSpecial
    {

        /// <summary>
        /// <b>description</b> : 
        ///          선행 규칙(0001, 0002)의 존재 여부에 따라 메시지 또는 업무조정 처리
        /// </summary>
        /// <param name="sPrmTaskArr">
        ///            업무구조체
        /// </param>
        /// <returns> 처리결과</returns>
        private int tr_expert_check_4821020001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;

            int i;
            double nAS;
            double nBY;
            // These two strings hold the key of the last group looked up; starting them as padded
            // blanks means a task with non-blank fields always triggers the first lookup.
            string s_spec_clause_cd = "".PadRight(5);
            string s_rul_num = "".PadRight(10);

            // Value ///////////////////////////////////////////////////////////////////////
            nAS = (double)0;
            // Zero means absent; if the first task happened to match the blank keys, both siblings
            // stay counted as absent.
            nBY = (double)0;

            i = 0;
            sTask = sPrmTaskArr[i];



            // //////////////////////////////////////////////////////////////////////
            // S_TASK를 대상으로 순차검색을 시행한다. 
            // //////////////////////////////////////////////////////////////////////
            // 기준값이 존재하지 않는경우 Sort실시
            if (this.cIsSort == 'Y')
            {
                // Only runs when cIsSort is 'Y'. The class field nTaskCnt is passed by reference,
                // so the sort may change the count other checks see.
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, (int)1);
            }

            i = 0;
            // Requires a non-empty array; an empty one throws here on index 0.
            sTask = sPrmTaskArr[i];

            // Because this is a do-while, the first task is processed even if its rule number
            // differs from strRuleNum. The loop stops at the first following task that does not
            // match, even if later tasks would match again.
            do
            {
                // Consecutive tasks sharing both keys reuse the previous nAS/nBY instead of
                // repeating the lookups.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_spec_clause_cd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, s_rul_num, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_spec_clause_cd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_rul_num, sTask.cRuleNo, (int)10);

                    // Appends "0001" and "0002" to the six characters MidX takes from cRuleNo, so
                    // both lookups ask about sibling rules of the same family. Only whether each
                    // result is zero matters below.
                    nAS = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nBY = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }


                #region 등록안함(검사명 + 코드로 처리함.)
                // Neither sibling rule exists, so a message keyed by the family piece plus
                // CONST_STR_PREC_01 is raised for every task of the group.
                if (nAS == 0 && nBY == 0)
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }
                #endregion
                #region 0001 규칙은 없고 0002 규칙만 있음 --> 업무조정
                else if (nAS == 0 && nBY > 0 && sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Reached only when 0002 exists, 0001 does not, and the trimmed spec clause
                    // code is not "U". If both exist, or only 0001 exists, nothing is written for
                    // the task.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                #endregion

                #region 한번의 경고로 처리 완료시 break;
                //++ 1개씩 증가하여 다음 업무로 이동한다.
                i = i + 1;
                // The bounds check comes before reading the next element, so reaching the array
                // end exits the loop instead of throwing.
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
                #endregion
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            // Returns 0 on every path; results are delivered only through the message and
            // adjustment calls.
            return 0;
        }


        /// <summary>
        /// <b>description</b> : 
        ///          남성인 경우 업무조정 처리
        /// @param S_TASK[] sPrmTaskArr 업무구조체
        /// @return int 처리결과
        /// </summary>
        private int tr_expert_check_4900100001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;

            int i;



            // With the default 'N', no adjustment happens until a lookup returns 'M'.
            char cGender = 'N';
            string s_spec_clause_cd = "".PadRight(5);
            string s_rul_num = "".PadRight(10);

            // //////////////////////////////////////////////////////////////////////
            // S_TASK를 대상으로 순차검색을 시행한다. 
            // //////////////////////////////////////////////////////////////////////
            // 기준값이 존재하지 않는경우 Sort실시
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, (int)1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_spec_clause_cd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, s_rul_num, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_spec_clause_cd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_rul_num, sTask.cRuleNo, (int)10);


                    // Gender is fetched once per spec/rule group and reused for the consecutive
                    // tasks of that group.
                    cGender = this.tr_Expert_gc_get_sex(sTask);

                }


                #region 남성일경우
                // Only 'M' triggers the insert; any other returned character skips the task.
                if (cGender == 'M')
                {
                    // Uses the same family key and "B"/"X" arguments as the 0002-only branch of
                    // tr_expert_check_4821020001.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                #endregion


                #region 한번의 경고로 처리 완료시 break;
                //++ 1개씩 증가하여 다음 업무로 이동한다.
                i = i + 1;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
                #endregion
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }


        /// <summary>
        /// <b>description</b> : 
        ///          여성인 경우 업무조정 처리
        /// @param S_TASK[] sPrmTaskArr 업무구조체
        /// @return int 처리결과
        /// </summary>
        private int tr_expert_check_4900200001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;

            int i;



            char cGender = 'N';
            string s_spec_clause_cd = "".PadRight(5);
            string s_rul_num = "".PadRight(10);

            // //////////////////////////////////////////////////////////////////////
            // S_TASK를 대상으로 순차검색을 시행한다. 
            // //////////////////////////////////////////////////////////////////////
            // 기준값이 존재하지 않는경우 Sort실시
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, (int)1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_spec_clause_cd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, s_rul_num, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_spec_clause_cd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_rul_num, sTask.cRuleNo, (int)10);


                    // Fetched once per spec/rule group, as in the male check.
                    cGender = this.tr_Expert_gc_get_sex(sTask);

                }


                #region 여성일경우
                // Only 'W' triggers the insert; 'M', the 'N' default or any other value skips the
                // task.
                if (cGender == 'W')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                #endregion


                #region 한번의 경고로 처리 완료시 break;
                //++ 1개씩 증가하여 다음 업무로 이동한다.
                i = i + 1;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
                #endregion
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }

        /// <summary>
        /// <b>description</b> : 
        ///          업무 항목 정렬 비교자
        /// </summary>
        private class tr_expert_SortPtaskItemSort : System.Collections.IComparer
        {
            /// <summary>
            /// Only the first nSujinCnt entries of s_Mynae are scanned, so the count must not
            /// exceed the collection's size.
            /// </summary>
            int nSujinCnt;
            JG_MYNAE_Collection s_Mynae;

            public tr_expert_SortPtaskItemSort(JG_MYNAE_Collection aryMyung, int nMyungCnt)
            {
                s_Mynae = aryMyung;
                nSujinCnt = nMyungCnt;
            }

            int System.Collections.IComparer.Compare(object sPrmTaskA, object sPrmTaskB)
            {
                int iRet;

                // /  > 가이드분류코드 비교
                iRet = TrFuncs.StrNCmp(((S_TASK)sPrmTaskA).sItem.cDivCd, ((S_TASK)sPrmTaskB).sItem.cDivCd, 9);
                // Compares the first 9 characters of the division code; the negation puts larger
                // codes first.
                if (iRet != 0)
                {
                    return (-1 * iRet);
                }

                // /  > 피검사자 채혈간격 비교
                if ((iRet = (int)(((S_TASK)sPrmTaskA).sItem.fDdMqtyExecFreq - ((S_TASK)sPrmTaskB).sItem.fDdMqtyExecFreq)) != 0)
                {
                    // The frequency difference is truncated to int, so gaps under 1 count as
                    // equal. For example, 2.7 vs 2.2 gives 0 and falls through. The negation puts
                    // higher frequencies first.
                    return (-1 * iRet);
                }

                // /  > 같은 타스크유형 내에서의 기준정렬순서 > 검사코드 > 임상그룹명
                if (tr_expert_clause_cls2(((S_TASK)sPrmTaskA).sItem.cSpecSeqNo) == '1')
                {
                    // Only A's class is tested for '1'. When B is '1' and A is not, the comparison
                    // continues to the rate codes.
                    if (tr_expert_clause_cls2(((S_TASK)sPrmTaskB).sItem.cSpecSeqNo) == '2')
                    {

                        return -1;
                    }


                    // An A of class '1' ties with any B not of class '2', so the rate codes are
                    // never consulted for it.
                    return 0;

                }

                // Each side's rate code is the first character of cDmdFamtFrtType from the first
                // matching entry, or 'X' when no entry matches.
                char cA = tr_expert_fixed_rate2(((S_TASK)sPrmTaskA).sItem);
                char cB = tr_expert_fixed_rate2(((S_TASK)sPrmTaskB).sItem);


                if (cA == cB)          //  > 같다.
                {
                    return 0;
                }
                else if (cA == '9')    //  > 작다.
                {
                    return -1;
                }

                // '9' sorts ahead of every other code; otherwise plain character order applies.
                // For example, A='3', B='9' returns 1, while A='3', B='X' returns a negative
                // value, so unmatched tasks follow digit codes.
                return (cB == '9') ? 1 : cA.CompareTo(cB);                //  > 크다.
            }




            /// <summary>
            /// Linear scan where the first entry whose 5-character spec sequence number matches
            /// wins.
            /// </summary>
            private char tr_expert_fixed_rate2(CLS_JG_JRNAE itmt)
            {

                for (int i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(itmt.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                    {
                        return s_Mynae[i].cDmdFamtFrtType[0];
                    }
                }

                return 'X';
            }

            /// <summary>
            /// Same scan as tr_expert_fixed_rate2 but reads cAppSmlClauseCls; 'X' means no entry
            /// matched.
            /// </summary>
            private char tr_expert_clause_cls2(string cSeqNo)
            {
                for (int i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(cSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        return s_Mynae[i].cAppSmlClauseCls[0];
                }

                return 'X';
            }
        }

        #region SortSort모듈
        /// <summary>
        /// Orders ascending by subtask sequence number, 10-character rule number, 5-character spec
        /// sequence number, and the eighth division-code character, then by frequency descending.
        /// </summary>
        public class SortISanSort : System.Collections.IComparer
        {

            public SortISanSort()
            {
            } // SortSort


            int System.Collections.IComparer.Compare(object x, object y)
            {
                int iRet;
                S_TASK sTaskA;
                S_TASK sTaskB;

                sTaskA = (S_TASK)x;
                sTaskB = (S_TASK)y;

                // The subtask difference is cast to int, and only the sign of that int decides the
                // order.
                iRet = (int)(sTaskA.lSubtaskSeqNo - sTaskB.lSubtaskSeqNo);
                if (iRet == 0)
                {
                    iRet = TrFuncs.StrNCmp(sTaskA.cRuleNo, sTaskB.cRuleNo, (int)10);
                    if (iRet == 0)
                    {
                        iRet = TrFuncs.StrNCmp(sTaskA.sItem.cSpecSeqNo, sTaskB.sItem.cSpecSeqNo, 5);
                        if (iRet == 0)
                        {
                            // Reads index 7, so every division code compared here needs at least
                            // eight characters.
                            iRet = sTaskA.sItem.cDivCd[7] - sTaskB.sItem.cDivCd[7];
                            if (iRet == 0)
                            {

                                // B minus A puts the higher frequency first; truncation to int
                                // makes gaps under 1 ties.
                                iRet = (int)(sTaskB.sItem.fDdMqtyExecFreq - sTaskA.sItem.fDdMqtyExecFreq);
                            }
                        }
                    }
                }

                return iRet;
            }
        }

        /// <summary>
        /// Same ordering as tr_expert_SortPtaskItemSort, except the division code is compared on 5
        /// characters and there is no frequency step.
        /// </summary>
        public class SortBloodSub : System.Collections.IComparer
        {
            int nSujinCnt;
            JG_MYNAE_Collection s_Mynae;

            public SortBloodSub(JG_MYNAE_Collection aryMyung, int nMyungCnt)
            {
                s_Mynae = aryMyung;
                nSujinCnt = nMyungCnt;
            }

            int System.Collections.IComparer.Compare(object x, object y)
            {
                int iRet;
                char cA, cB;
                S_TASK sTaskA;
                S_TASK sTaskB;

                sTaskA = (S_TASK)x;
                sTaskB = (S_TASK)y;

                // /  > 가이드분류코드 비교
                iRet = TrFuncs.StrNCmp(sTaskA.sItem.cDivCd, sTaskB.sItem.cDivCd, 5);
                if (iRet != 0)
                {
                    // Negated, so larger 5-character division codes sort first.
                    return (-1 * iRet);
                }

                // /  > 같은 타스크유형 내에서의 기준정렬순서 > 검사코드 > 임상그룹명
                if (tr_expert_clause_cls2(sTaskA.sItem.cSpecSeqNo) == '1')
                {
                    if (tr_expert_clause_cls2(sTaskB.sItem.cSpecSeqNo) == '2')
                    {

                        return -1;
                    }

                    // As in the private comparer, an A of class '1' ties with any B not of class
                    // '2'.
                    return 0;
                }

                cA = tr_expert_fixed_rate2(sTaskA.sItem);
                cB = tr_expert_fixed_rate2(sTaskB.sItem);

                if (cA == cB)          //  > 같다.
                {
                    return 0;
                }
                else if (cA == '9')    //  > 작다.
                {
                    return -1;
                }

                // '9' first, then character order; for example, '1' vs 'X' is negative, so tasks
                // without a matching entry ('X') follow digit codes.
                return (cB == '9') ? 1 : cA.CompareTo(cB);                //  > 크다.

            }

            private char tr_expert_fixed_rate2(CLS_JG_JRNAE itmt)
            {
                int i;

                for (i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(itmt.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                    {
                        return s_Mynae[i].cDmdFamtFrtType[0];
                    }
                }

                return 'X';
            }

            private char tr_expert_clause_cls2(string cSeqNo)
            {
                int i;

                for (i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(cSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        return s_Mynae[i].cAppSmlClauseCls[0];
                }

                return 'X';
            }
        }

        /// <summary>
        /// Orders by 5-character spec sequence number, normalised to -1 or 1, then by the sixth
        /// division-code character.
        /// </summary>
        public class Sort06010100Sort : System.Collections.IComparer
        {

            public Sort06010100Sort()
            {
            } // SortSort


            int System.Collections.IComparer.Compare(object x, object y)
            {
                int iRet;

                S_TASK sTaskA;
                S_TASK sTaskB;

                sTaskA = (S_TASK)x;
                sTaskB = (S_TASK)y;

                iRet = TrFuncs.StrNCmp(sTaskA.sItem.cSpecSeqNo, sTaskB.sItem.cSpecSeqNo, 5);
                if (iRet > 0)
                {
                    return 1;
                }
                else if (iRet < 0)
                {
                    return -1;
                }

                // Raw character difference: '3' against '1' returns 2. This needs division codes
                // of at least six characters.
                iRet = sTaskA.sItem.cDivCd[5] - sTaskB.sItem.cDivCd[5];


                return iRet;
            }
        }

        /// <summary>
        /// Orders ascending by spec sequence number, the first five division-code characters, then
        /// the eighth character, with no normalisation of the returned values.
        /// </summary>
        public class SortCastSort : System.Collections.IComparer
        {
            public SortCastSort()
            {
            } // SortSort

            int System.Collections.IComparer.Compare(object x, object y)
            {
                int iRet;
                S_TASK sTaskA;
                S_TASK sTaskB;

                sTaskA = (S_TASK)x;
                sTaskB = (S_TASK)y;

                iRet = TrFuncs.StrNCmp(sTaskA.sItem.cSpecSeqNo, sTaskB.sItem.cSpecSeqNo, 5);
                if (iRet == 0)
                {
                    iRet = TrFuncs.StrNCmp(sTaskA.sItem.cDivCd, sTaskB.sItem.cDivCd, 5);
                    if (iRet == 0)
                    {
                        iRet = sTaskA.sItem.cDivCd[7] - sTaskB.sItem.cDivCd[7];
                    }
                }

                return iRet;
            }
        }
        #endregion

        #region private struct s_in_date {
        /// <summary>
        /// Holds a pair of strings, cFr and cTo.
        /// </summary>
        private struct S_IN_DATE
        {
            public string cFr;
            public string cTo;
        }
        #endregion

        #region private struct base_item
        /// <summary>
        /// Pairs a string code with a double total.
        /// </summary>
        private struct base_item
        {
            public string code;
            public double total;
        }
        #endregion
    }
}
