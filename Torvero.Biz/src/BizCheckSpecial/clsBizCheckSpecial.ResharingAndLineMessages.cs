/*
 * Loads the TASK and PREC rule entries for one claim line and writes the message and adjustment
 * records the rule checks produce. For TASK and PREC alike, rule numbers come from a master code
 * lookup, a hard-coded rule step, and the '|'-separated cTaskId of the line. Each entry goes into
 * the shared atask/aprec arrays at the counters nTask_DasangACnt/nTask_SunhaengRCnt and points
 * back to the line through sItem. tr_expert_jrnae_msg appends one message to clMsgLog, skipping
 * duplicates. tr_expert_jrnae_msg2 cuts the quantity or days of a line, logs the adjusted line to
 * clJojLog and creates the cut-off part. tr_expert_process_sort reorders task arrays in one of
 * eight modes and returns the '|'-separated spec sequence numbers it grouped.
 */
using System;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// [설명]
        /// 분류코드에 해당하는 규칙(TASK, PREC)을 적재한다.
        /// </summary>
        /// <param name="sPrmItmt"></param>
        private void tr_expert_item_resharing(CLS_JG_JRNAE sPrmItmt)
        {
            string cDfStDt;
            int FI = 0;
            int ls;

            cDfStDt = "";
            string yDfStDt = "";
            // Both date strings start empty and are filled through ref by
            // tr_Expert_ge_get_from_end_date.
            tr_Expert_ge_get_from_end_date(sPrmItmt, ref cDfStDt, ref yDfStDt);

            ls = TrFuncs.LenX(sPrmItmt.cDivCd);

            System.Collections.Generic.List<STRUCT_EM_BSUBD_CODE> _ems_bsubd_code = new System.Collections.Generic.List<STRUCT_EM_BSUBD_CODE>();
            // The lookup is keyed by the first character of the classification type code, the
            // trimmed classification code and the first 8 characters of cUnCostChgDt. Its
            // serialized result is turned into a list, so an empty result skips the TASK loop
            // below.
            _ems_bsubd_code.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBD_CODE>(clsLB.get_master_bsubd(sPrmItmt.cDivTypeCd[0], sPrmItmt.cDivCd.Trim(), ' ', TrFuncs.MidX(sPrmItmt.cUnCostChgDt, 1, 8))));

            for (int i = 0; i < _ems_bsubd_code.Count; i++) {                
                // cTaskId holds rule numbers packed in fixed 10-character slots read at 1-based
                // positions 1, 11, 21 and so on. The loop ends at the first blank or empty slot;
                // for example, a 20-character value plus padding yields two rule numbers.
                for (int j = 1; ; j+=10) {
                    string temp = TrFuncs.MidX(_ems_bsubd_code[i].cTaskId, j, 10);
                    if (String.IsNullOrWhiteSpace(temp)) { 
                        break; 
                    }
                    else {
                        // Array slots are created only on first use and reused when already
                        // present. The array must already be long enough for the running counter.
                        if (atask[nTask_DasangACnt] == null) atask[nTask_DasangACnt] = new S_TASK();
                        
                        TrFuncs.StrNCpy(ref atask[nTask_DasangACnt].cRuleNo, temp, 10);

                        // The check is a substring search on the accumulated '|'-joined list, so a
                        // rule number is appended to sRule_Name once. A duplicate still gets its
                        // own atask entry.
                        if (sRule_Name.IndexOf(atask[nTask_DasangACnt].cRuleNo) == -1)
                        {
                            TrFuncs.StrNCat(ref sRule_Name, atask[nTask_DasangACnt].cRuleNo, 10);
                            TrFuncs.StrCat(ref sRule_Name, "|");
                        }

                        atask[nTask_DasangACnt].sItem = sPrmItmt;
                        // The counter is class state, so entries from earlier calls stay in place
                        // and this call appends after them.
                        nTask_DasangACnt++;
                    }
                }
            }

            // Hard-coded TASK rules run after the master entries and before the line's own cTaskId
            // tokens. FI is passed by ref as the count the helper works on.
            tr_expert_task_hardcoding_sharing(sPrmItmt, ref FI);

            // The line's own rule list is split on '|'. Unlike the master slots, these tokens keep
            // their full length and are not cut to 10 characters.
            string[] aTask = sPrmItmt.cTaskId.Split("|".ToCharArray());

            for (int i = 0; i < aTask.Length; i++)
            {
                // Processing stops at the first empty token, so a trailing '|' or an empty cTaskId
                // adds nothing. Tokens after an empty one are ignored.
                if (aTask[i].Length == 0) break;

                string temp = aTask[i];

                if (sRule_Name.IndexOf(temp) == -1)
                {
                    TrFuncs.StrCat(ref sRule_Name, temp);
                    TrFuncs.StrCat(ref sRule_Name, "|");
                }

                if (atask[nTask_DasangACnt] == null) atask[nTask_DasangACnt] = new S_TASK();

                atask[nTask_DasangACnt].cRuleNo = temp;
                atask[nTask_DasangACnt].sItem = sPrmItmt;

                nTask_DasangACnt++;
            }

            // A fresh dictionary replaces any earlier one, so cPrecId only holds the PREC rule
            // numbers gathered by this call.
            sPrmItmt.cPrecId = new System.Collections.Specialized.StringDictionary();

            /////////////////// PREC 시작

            System.Collections.Generic.List<STRUCT_EM_BSUBS_CODE> _ems_bsubs_code = new System.Collections.Generic.List<STRUCT_EM_BSUBS_CODE>();
            // Same master lookup pattern as for TASK, but the classification code is passed
            // untrimmed here.
            _ems_bsubs_code.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS_CODE>(clsLB.get_master_bsubs(sPrmItmt.cDivTypeCd[0], sPrmItmt.cDivCd, ' ', TrFuncs.MidX(sPrmItmt.cUnCostChgDt, 1, 8))));

            for (int i = 0; i < _ems_bsubs_code.Count; i++)
            {
                // Same 10-character slot walk as the TASK loop, ending at the first blank slot.
                for (int j = 1; ; j += 10)
                {
                    string temp = TrFuncs.MidX(_ems_bsubs_code[i].cTaskId, j, 10);                    
                    if (String.IsNullOrWhiteSpace(temp))
                    {
                        break;
                    }
                    else
                    {
                        if (aprec[nTask_SunhaengRCnt] == null) aprec[nTask_SunhaengRCnt] = new S_PREC();
                        TrFuncs.StrNCpy(ref aprec[nTask_SunhaengRCnt].cRuleNo, temp, 10);

                        aprec[nTask_SunhaengRCnt].sItem = sPrmItmt;

                        // StringDictionary.Add throws ArgumentException if the key is already
                        // present, so a rule number repeated across the master slots stops this
                        // method at that point.
                        sPrmItmt.cPrecId.Add(aprec[nTask_SunhaengRCnt].cRuleNo, "");
                        nTask_SunhaengRCnt++;
                    }
                }
            }
            
            // The count is reset before the PREC hard-coding step so it starts from zero, not from
            // the value the TASK step left.
            FI = 0;

            tr_expert_prec_hardcoding_sharing(sPrmItmt, ref FI);

            // The tokens are taken from cTaskId as it stands after the PREC hard-coding call,
            // split on '|' and stopped at the first empty token.
            string[] aPrec = sPrmItmt.cTaskId.Split("|".ToCharArray());

            for (int i = 0; i < aPrec.Length; i++)
            {
                if (aPrec[i].Length == 0) break;

                string temp = aPrec[i];

                if (aprec[nTask_SunhaengRCnt] == null) aprec[nTask_SunhaengRCnt] = new S_PREC();
                aprec[nTask_SunhaengRCnt].cRuleNo = temp;
                aprec[nTask_SunhaengRCnt].sItem = sPrmItmt;

                // The indexer adds or overwrites the key, so a token already gathered from the
                // master does not throw here.
                sPrmItmt.cPrecId[temp] = "";

                nTask_SunhaengRCnt++;
            }

            return;

            /////////////////// PREC 끝
        }

        /// <summary>
        /// [설명]
        /// 급여연월일에 의한 현재 급여규칙명 클래스를 판단하여 하드코딩한다.
        /// </summary>
        /// <param name="sPrmItmt"></param>
        /// <param name="ipTaskCnt"></param>
        private void tr_expert_task_hardcoding_sharing(CLS_JG_JRNAE sPrmItmt, ref int ipTaskCnt)
        {
		    // A line with zero or negative amount whose cPrscAdmType starts with "1" gets no
		    // hard-coded TASK rules, and the count is left unchanged.
		    if(sPrmItmt.lAmt <= 0 && TrFuncs.StrNCmp(sPrmItmt.cPrscAdmType, "1", 1) == 0) return; /* 임시반 환자의 본인부담액 */
		    
		    // All other lines go to the general hard-coded TASK step, which receives the count by
		    // ref.
		    tr_expert_gem_task_hrdcding(sPrmItmt, ref ipTaskCnt);
	    }

        /// <summary>
        /// [설명]
        /// 급여연월일에 의한 현재 급여규칙명 클래스를 판단하여 하드코딩한다.
        /// </summary>
        /// <param name="sPrmItmt"></param>
        /// <param name="ipPrecCnt"></param>
        private void tr_expert_prec_hardcoding_sharing(CLS_JG_JRNAE sPrmItmt, ref int ipPrecCnt)
        {
            // PREC hard-coding has no precondition and always delegates.
            tr_expert_gem_prec_hrdcding(sPrmItmt, ref ipPrecCnt);
        }

        /// <summary>
        /// [설명]
        /// 메세지 체크 및 조정바운드 명세서 적재
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="cMesg"></param>
        /// <param name="cSame"></param>
        /// <param name="cMsgGbn"></param>
        private void tr_expert_jrnae_msg(S_TASK sPrmTask, string cMesg, string cSame, char cMsgGbn)
        {
            // No message is written when daily quantity times days is zero or negative. For
            // example, 2.0 × 0 days gives 0 and the method returns.
            if (sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq <= 0) return;

            cls_mesg_01 cls_mesg = new cls_mesg_01();
            // The fields below are cut and right-padded to fixed widths. For example, a
            // 5-character message code becomes 8 characters ending in three spaces, and a longer
            // one is cut to its first 8.
            cls_mesg.cSpecSeqNo = sPrmTask.sItem.cSpecSeqNo;		// 음영수가 일련번호
            cls_mesg.cLnNo = sPrmTask.sItem.lLnNo;                  // 줄 번호
            cls_mesg.cMsgCd = TrFuncs.MidX(cMesg, 1, 8).PadRight(8);                // 메세지코드
            cls_mesg.cSubtaskId = TrFuncs.MidX(sPrmTask.cRuleNo, 1, 8).PadRight(8);  // 하위 규칙 ID
            cls_mesg.cSameFlag = TrFuncs.MidX(cSame, 1, 1).PadRight(1);              // 동질화구분

            cls_mesg.cCfrRsltCd = TrFuncs.MidX(sPrmTask.sItem.cCfrRsltCd, 1, 3).PadRight(3);      // 확인결과코드
            cls_mesg.cMprscGrantNo = sPrmTask.sItem.cMprscGrantNo.Trim();  // 투약처방전교부번호
            cls_mesg.cDivCd = sPrmTask.sItem.cDivCd;                    // 분류코드
            cls_mesg.f_un_cost = sPrmTask.sItem.fUnCost;             // 입력단가
            cls_mesg.f_dd_mqty_exec_freq = sPrmTask.sItem.fDdMqtyExecFreq;      // 입력투약량
            cls_mesg.l_mdcn_exec_freq = sPrmTask.sItem.lMdcnExecFreq;       // 입력투약일수
            // The diagnosis start date is taken from the last entry of s_Mynae, so that list must
            // not be empty when this runs.
            cls_mesg.cDiagFrDt = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;              // 명세서진료시작일

            cls_mesg.cMsgStep = cMsgGbn;                              // 메시지 자동수정단계 포인트

            // Duplicates are judged by the equality cls_mesg_01 defines for Contains. An equal
            // message already logged is not added again and is not counted.
            if (clMsgLog.Count > 0 && clMsgLog.Contains(cls_mesg))
                return;
            clMsgLog.Add(cls_mesg);
            // nChung_MsgCnt rises only when a message is actually appended, so it tracks clMsgLog
            // growth from this method.
            nChung_MsgCnt += 1;
        }


        /// <summary>
        /// [설명]
        /// 메세지 체크 및 조정바운드 명세서 적재
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="dOver"></param>
        /// <param name="cGubn"></param>
        /// <param name="cItemCode"></param>
        /// <param name="cApit"></param>
        /// <param name="cReas"></param>
        /// <param name="cSame"></param>
        /// <param name="dMax"></param>
        private void tr_expert_jrnae_msg2(S_TASK sPrmTask, double dOver, string cGubn, string cItemCode, string cApit,
                                                        string cReas, string cSame, double dMax)
        {
            long lMdcnExecFreq = 0;
            double fDdMqtyExecFreq = 0;

            string x2 = "";

            string cDivCd = "";

            // Only the first character of cGubn picks the mode, so cGubn must not be empty. 'D'
            // cuts the daily quantity, 'T' cuts the days, and 'A' or any other character works on
            // the total.
            switch (cGubn[0])
            {
                case 'D':
                    // A zero dMax, or one above the current daily quantity, is replaced by that
                    // quantity, so dMax never exceeds what the line holds.
                    if (dMax == 0 || dMax > sPrmTask.sItem.fDdMqtyExecFreq)
                        dMax = sPrmTask.sItem.fDdMqtyExecFreq;

                    sPrmTask.sItem.fDdMqtyExecFreq -= dOver;
                    // The cut part is dMax minus the reduced quantity. Example: quantity 3, dOver
                    // 1, dMax 0 gives dMax 3, the line keeps 2, and the cut quantity is 1 with
                    // days unchanged.
                    fDdMqtyExecFreq = dMax - sPrmTask.sItem.fDdMqtyExecFreq;
                    lMdcnExecFreq = sPrmTask.sItem.lMdcnExecFreq;
                    break;
                case 'T':
                    // dMax is capped by the day count the same way as in the 'D' mode.
                    if (dMax == 0 || dMax > sPrmTask.sItem.lMdcnExecFreq)
                        dMax = sPrmTask.sItem.lMdcnExecFreq;

                    sPrmTask.sItem.lMdcnExecFreq -= (long)dOver;
                    lMdcnExecFreq = (long)(dMax - sPrmTask.sItem.lMdcnExecFreq);
                    fDdMqtyExecFreq = sPrmTask.sItem.fDdMqtyExecFreq;
                    break;

                case 'A':

                default:
                    // In this mode quantity times days is treated as one total, and dMax is capped
                    // by that total.
                    fDdMqtyExecFreq = sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq;
                    if (dMax == 0 || dMax > fDdMqtyExecFreq)
                        dMax = fDdMqtyExecFreq;

                    sPrmTask.sItem.fDdMqtyExecFreq = 1;
                    sPrmTask.sItem.lMdcnExecFreq = (long)(fDdMqtyExecFreq - dOver);

                    fDdMqtyExecFreq = 1;
                    lMdcnExecFreq = (long)(dMax - sPrmTask.sItem.lMdcnExecFreq);
                    break;
            }

            // 정정사유코드, 전체 코드 변경. 
            x2 = TrFuncs.MidX(cReas, 1, 1).PadRight(1) + "1";
            // The first character of the reason code plus "1" marks the code change applied to the
            // line's current classification code before the adjusted line is logged.
            tr_expert_change_code(sPrmTask, 1, sPrmTask.sItem.cDivCd, cApit, x2, cSame);

            // For type "A" or "1", when cItemCode from its 6th character on begins with "000",
            // only its first 5 characters are kept and padded to 8. Example: "12345000" becomes
            // "12345   ".
            if (sPrmTask.sItem.cDivTypeCd == "A" && TrFuncs.StrNCmp(TrFuncs.MidX(cItemCode, 6), "000", 3) == 0)
                cDivCd = TrFuncs.MidX(cItemCode, 1, 5).PadRight(8); //각 코드는 9Byte이지만 8바이트로 구성하고 있음.

            if (sPrmTask.sItem.cDivTypeCd == "1" && TrFuncs.StrNCmp(TrFuncs.MidX(cItemCode, 6), "000", 3) == 0)
                cDivCd = TrFuncs.MidX(cItemCode, 1, 5).PadRight(8); //각 코드는 9Byte이지만 8바이트로 구성하고 있음.

            // The line's own reason code becomes the reason character plus "2". Its PR adjustment
            // number rises by one for each call on the same line.
            x2 = TrFuncs.MidX(cReas, 1, 1).PadRight(1) + "2";
            sPrmTask.sItem.lLnNoPrAdjstNo += 1;      //		// PR처리
            sPrmTask.sItem.cEadjReasonCd = x2;

            // The adjustment record captures the line after the cut above, so its quantity, days
            // and amount are the values that remain.
            cls_apit_01 cls_apit = new cls_apit_01();
            cls_apit.cSpecSeqNo = sPrmTask.sItem.cSpecSeqNo;  //      // 음영수가 일련번호
            cls_apit.cLnNo = sPrmTask.sItem.lLnNo;            //    // 입력라인번호
            cls_apit.cEadjReasonCd = x2.PadRight(2);  //   // 전체대체사유코드

            cls_apit.cLnNoPrAdjstNo = sPrmTask.sItem.lLnNoPrAdjstNo;  //     // 라인번호PR조정

            // Both branches fill the same fields. They differ only in the classification code: the
            // shortened code from above when the "000" rule matched, otherwise cItemCode as given,
            // padded to 9.
            if (sPrmTask.sItem.cDivTypeCd == "1" && TrFuncs.StrNCmp(TrFuncs.MidX(cItemCode, 6), "000", 3) == 0
                || sPrmTask.sItem.cDivTypeCd == "A" && TrFuncs.StrNCmp(TrFuncs.MidX(cItemCode, 6), "000", 3) == 0)
            {
                cls_apit.cDivTypeCd = sPrmTask.sItem.cDivTypeCd.PadRight(1);     //  // 분류구분코드
                cls_apit.cDivCd = cDivCd.PadRight(9);
                cls_apit.cClauseCd = sPrmTask.sItem.cSpecClauseCd.PadRight(2);  // 행위항목코드
                cls_apit.cItemCd = sPrmTask.sItem.cSpecItemCd.PadRight(2); // 행위항목코드
                cls_apit.cUnCost = sPrmTask.sItem.fUnCost;    // 입력단가
                cls_apit.cDdMqtyExecFreq = sPrmTask.sItem.fDdMqtyExecFreq;  //     // 입력투약량
                cls_apit.cMdcnExecFreq = sPrmTask.sItem.lMdcnExecFreq;   //     // 입력투약일수
                cls_apit.cAmt = sPrmTask.sItem.lAmt;    //    // 금액

            }
            else
            {
                cls_apit.cDivTypeCd = sPrmTask.sItem.cDivTypeCd.PadRight(1);     //  // 분류구분코드
                // cItemCode is used whole here. PadRight only pads and never cuts, so a longer
                // code keeps its full length.
                cls_apit.cDivCd = cItemCode.PadRight(9);          // 분류코드
                cls_apit.cClauseCd = sPrmTask.sItem.cSpecClauseCd.PadRight(2);  // 행위항목코드
                cls_apit.cItemCd = sPrmTask.sItem.cSpecItemCd.PadRight(2);  // 행위항목코드
                cls_apit.cUnCost = sPrmTask.sItem.fUnCost;    // 입력단가
                cls_apit.cDdMqtyExecFreq = sPrmTask.sItem.fDdMqtyExecFreq;  //     // 입력투약량
                cls_apit.cMdcnExecFreq = sPrmTask.sItem.lMdcnExecFreq;   //     // 입력투약일수
                cls_apit.cAmt = sPrmTask.sItem.lAmt;    //    // 금액
            }
            cls_apit.cIIiType = sPrmTask.sItem.cIIiType.PadRight(1);     //  //I I유형
            cls_apit.cSubtaskId = cApit.PadRight(8);  //  // 규칙ID
            cls_apit.cSameFlag = cSame.PadRight(1);  //  // 동질화 플래그
            cls_apit.cUnCostChgDt = sPrmTask.sItem.cUnCostChgDt.PadRight(8);  // 약가변경일
            cls_apit.cOrgCode = sPrmTask.sItem.cOrgCode.PadRight(9);   //  // 본 시스템에서 사용하는 의료기관코드
            cls_apit.cMprscGrantNo = sPrmTask.sItem.cMprscGrantNo.Trim();  //  // 처방전교부번호
            // Like the message path, this reads the last s_Mynae entry and needs the list to be
            // non-empty.
            cls_apit.cDiagFrDt = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;   //  // 진료시작일자

            // 수진조정내역
            clJojLog.Add(cls_apit);

            // nSujin_JojCnt counts adjustment records. Unlike the message log, no duplicate check
            // is made, so each call adds one.
            nSujin_JojCnt += 1;

            // The cut-off quantity and days computed in the switch are passed on with cItemCode to
            // create the separated item.
            tr_expert_create_aitmt(sPrmTask, cItemCode, fDdMqtyExecFreq, lMdcnExecFreq);
        }

        /// <summary>
        /// Reorders the first iCount tasks in place according to the sort mode iGubn and returns a
        /// '|'-separated list of spec sequence numbers (empty for modes 1 and 4 to 8). On return
        /// iCount is replaced by ipOrgCnt. For modes 4 to 8 this ends up as described at each case,
        /// and for modes 2 and 3 it is the number of table-type specs found.
        /// </summary>
        private string tr_expert_process_sort(S_TASK[] sPrmTask, ref int iCount,
            int iGubn)
        {
            
            S_TASK[] atask2;
            S_TASK[] atask3;

            int cnt_0,
                i, j;
            int ipSameCnt = 0, ipOrgCnt = 0;

            string cTmp0,
                cTmp_spec_seq_no,
                cTmpDivCd,
                cOneSeqNo,
                ooo,
                cTmp1,
                cTmp2,
                cRetChr;
            cTmp0 = "";
            cTmp_spec_seq_no = "";
            cTmpDivCd = "";
            cOneSeqNo = "";
            ooo = "";
            cTmp1 = "";
            cTmp2 = "";
            cRetChr = "";
            int cFlag = 0;

             // The comparer is built from the current s_Mynae list and nSujinCnt. It is used only
             // by the Array.Sort calls in modes 2 and 3.
             System.Collections.IComparer _comparer  = new tr_expert_SortPtaskItemSort(s_Mynae, nSujinCnt);                

             // ipSameCnt keeps the incoming count, because iCount is a ref value that may be
             // overwritten below.
             ipSameCnt = iCount;

            // A single task needs no sorting. iCount becomes 0 unless its spec's clause class is
            // '1', and the return value is that spec number plus "|". The method returns here,
            // before the final iCount assignment.
            if (ipSameCnt == 1)
            {
                if (tr_Expert_ge_clause_cls(sPrmTask[0].sItem.cSpecSeqNo) != '1') iCount = 0;
                TrFuncs.StrCat(ref cRetChr, sPrmTask[0].sItem.cSpecSeqNo);
                TrFuncs.StrCat(ref cRetChr, "|");
                return cRetChr;
            }

            // Modes 1 and 4 to 7 share a pattern. They sort the whole range, then re-sort each run
            // of equal 5-character spec prefixes, then re-sort each run of equal spec number and
            // classification code, with the sub-mode of each step varying by case.
            switch (iGubn)
            {
                case 1:
                    /* tr_expert_gy01 정렬시에는 OCS순서를 따르지 않음 */
                    cnt_0 = 0;
                    ipOrgCnt = iCount;
                    // tr_expert_task_sort takes an inclusive end index, so ipSameCnt - 1 covers
                    // every task.
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);

                    // i runs one past the last task so the final group is flushed when i ==
                    // ipSameCnt. cnt_0 starts at -1 and rises each step, so at a boundary it holds
                    // the last index of the group relative to cFlag. Example: prefixes A, A, B
                    // split at i = 2 with cnt_0 = 1, sorting positions 0 to 1.
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || TrFuncs.StrNCmp(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5) != 0)
                        {
                            // The sorter works from index 0, so the tail from cFlag is copied out,
                            // sorted over 0..cnt_0, and copied back to the same position.
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            // Inside case 1 iGubn is always 1, so sub-mode 3 is the branch used.
                            if (iGubn == 1)
                            {
                                tr_expert_task_sort(atask3, 0, cnt_0, 3);
                            }
                            else
                            {
                                tr_expert_task_sort(atask3, 0, cnt_0, 5);
                            }

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[0].sItem.cDivCd, 9);
                    // The second pass splits wherever the spec number or the classification code
                    // changes. It compares whole strings with string.Compare instead of a
                    // 5-character prefix, and sorts each run with sub-mode 4.
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || ( string.Compare(cTmpDivCd,sPrmTask[i].sItem.cSpecSeqNo  /*문자열 크기 비교함수 : strcmp */) != 0 || string.Compare((cTmp_spec_seq_no), (sPrmTask[i].sItem.cDivCd)) != 0))
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 4);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[i].sItem.cDivCd, 9);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    break;
                case 2:
                    /* 기존의 정렬루틴 */
                    /* 복수의 명세서는 복수의 음영수가 구성되기 때문에 */
                    /* 음영수가 하나로 처리하지 않는다. */
                    /* 이 자리에서 음영수별로 정렬을 한다. */
                    /***************************************************/
                    for (i = 0; i < ipSameCnt; i++)
                    {
                        /* 정렬이 된 경우에는 더 이상 처리하지 않음 */
                        if (cRetChr.IndexOf(sPrmTask[i].sItem.cSpecSeqNo) == -1)
                        {
                            // The seen check is a substring search on cRetChr, so each spec number
                            // is classified only once.
                            cOneSeqNo = sPrmTask[i].sItem.cSpecSeqNo;
                            TrFuncs.StrNCat(ref cRetChr, cOneSeqNo, 5);
                            TrFuncs.StrCat(ref cRetChr, "|");
                            // Specs fall into three lists: clause class '1' (table type),
                            // fixed-rate result '0', and the rest. The fixed-rate and other lists
                            // store the whole spec number, while the table list stores 5
                            // characters.
                            if (tr_Expert_ge_clause_cls(sPrmTask[i].sItem.cSpecSeqNo) == '1')
                            {
                                /* 테이블형은 맨 나중에 온다 */
                                TrFuncs.StrNCat(ref cTmp2, cOneSeqNo, 5);
                                TrFuncs.StrCat(ref cTmp2, "|");
                            }
                            else if ('0' == tr_Expert_ge_fixed_rate(sPrmTask[i].sItem))
                            {
                                /* 정액비율 */
                                TrFuncs.StrCat(ref cTmp1, cOneSeqNo);
                                TrFuncs.StrCat(ref cTmp1, "|");
                            }
                            else
                            {
                                /* 정률 */
                                TrFuncs.StrCat(ref cTmp0, cOneSeqNo);
                                TrFuncs.StrCat(ref cTmp0, "|");
                            }
                        }
                    }

                    // The returned order is the rest first, then fixed-rate, then table-type
                    // specs.
                    cRetChr = "";
                    TrFuncs.StrCat(ref cRetChr, cTmp0);
                    TrFuncs.StrCat(ref cRetChr, cTmp1);
                    TrFuncs.StrCat(ref cRetChr, cTmp2);

                    j = cnt_0 = cFlag = 0;

                    // atask2 starts as a full copy, so positions not overwritten below keep their
                    // original tasks.
                    atask2 = new S_TASK[sPrmTask.Length];
                    Array.Copy(sPrmTask, atask2, sPrmTask.Length);

                    if (cTmp1.Length > 0 || cTmp0.Length > 0)
                    {
                        for (i = 0; i < ipSameCnt; i++)
                        {
                            // Tasks of non-table specs are packed to the front in their current
                            // order and then sorted together with the comparer over positions 0 to
                            // cFlag - 1.
                            if ( cTmp1.IndexOf(sPrmTask[i].sItem.cSpecSeqNo) > -1 || cTmp0.IndexOf(sPrmTask[i].sItem.cSpecSeqNo) > -1)
                            {
                                atask2[cFlag++] = sPrmTask[i];
                            }
                        }

                        Array.Sort(atask2, 0, cFlag, _comparer);
                    }

                    if (cTmp2.Length > 0)
                    {
                        // cnt_0 marks where the table-type block begins, right after the packed
                        // non-table tasks.
                        cnt_0 = cFlag;
                        //총 (테이블 정액 설정된) 명세서 건수를 알고 있다.
                        //그 명세서 건수만큼 음영수 체크한다.
                        string[] aTmp = cTmp2.Split("|".ToCharArray());

                        for (j = 0; j < aTmp.Length; j++)
                        {
                            // Table specs are processed in the order they were first seen,
                            // stopping at the first empty token from the trailing '|'.
                            if (aTmp[j].Length == 0) break;

                            string pt = aTmp[j];

                            ooo = pt;
                            // In this mode ipOrgCnt starts at 0 and counts table-type specs, and
                            // that count becomes the returned iCount.
                            ipOrgCnt += 1;
                            /* 해당 명세서에 해당하는 음영수만 찾아서 복사한다. */
                            for (i = 0; i < ipSameCnt; i++)
                            {
                                // Tasks are matched on the 5-character spec prefix and appended
                                // after the non-table block.
                                if (TrFuncs.StrNCmp(ooo, sPrmTask[i].sItem.cSpecSeqNo, 5) == 0)
                                {
                                    atask2[cFlag++] = sPrmTask[i];
                                }
                            }
                        }
                        // Only the table-type block is sorted, so non-table tasks stay ahead of
                        // it.
                        Array.Sort(atask2, cnt_0, cFlag - cnt_0, _comparer); 
                    }

                    // The first ipSameCnt entries of the rearranged copy are written back.
                    for (i = 0; i < ipSameCnt; i++)
                    {
                        sPrmTask[i] = atask2[i];
                    }

                    break;
                case 3:
                    for (i = 0; i < ipSameCnt; i++)
                    {
                        if (cRetChr.IndexOf(sPrmTask[i].sItem.cSpecSeqNo) == -1)
                        {
                            cOneSeqNo = sPrmTask[i].sItem.cSpecSeqNo;
                            TrFuncs.StrNCat(ref cRetChr, cOneSeqNo, 5);
                            TrFuncs.StrCat(ref cRetChr, "|");
                            if (tr_Expert_ge_clause_cls(sPrmTask[i].sItem.cSpecSeqNo) == '1')
                            {
                                /* 테이블형은 맨 나중에 온다 */
                                ipOrgCnt += 1;
                                TrFuncs.StrNCat(ref cTmp2, cOneSeqNo, 5);
                                TrFuncs.StrCat(ref cTmp2, "|");
                            }
                            else if ('0' == tr_Expert_ge_fixed_rate(sPrmTask[i].sItem))
                            {
                                /* 정액비율 */
                                TrFuncs.StrCat(ref cTmp1, cOneSeqNo);
                                TrFuncs.StrCat(ref cTmp1, "|");
                            }
                            else
                            {
                                /* 정률 */
                                TrFuncs.StrCat(ref cTmp0, cOneSeqNo);
                                TrFuncs.StrCat(ref cTmp0, "|");
                            }
                        }
                    }

                    // Unlike mode 2, the whole first iCount tasks are sorted with the comparer in
                    // one step, with no table-type grouping. The three lists only shape the
                    // returned string.
                    Array.Sort(sPrmTask, 0, iCount, _comparer);

                    cRetChr = "";
                    if (cTmp0.Length > 0)
                    {
                        TrFuncs.StrCat(ref cRetChr, cTmp0);
                    }
                    if (cTmp1.Length > 0)
                    {
                        TrFuncs.StrCat(ref cRetChr, cTmp1);
                    }
                    // When table-type specs exist, one more "|" is added after their list.
                    if (cTmp2.Length > 0)
                    {
                        TrFuncs.StrCat(ref cRetChr, cTmp2);
                        TrFuncs.StrCat(ref cRetChr, "|");
                    }
                    break;

                // Same two-pass grouping as mode 1, using sub-mode 5 for prefix groups and 4 for
                // spec and code groups. iCount is left unchanged.
                case 4:
                    cnt_0 = 0;
                    ipOrgCnt = iCount;
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || TrFuncs.StrNCmp(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 5);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[0].sItem.cDivCd, 9);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || string.Compare(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo) != 0 || string.Compare(cTmp_spec_seq_no, (sPrmTask[i].sItem.cDivCd)) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);
                            tr_expert_task_sort(atask3, 0, cnt_0, 4);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);
                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[i].sItem.cDivCd, 9);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    break;

                // Same two-pass grouping with sub-modes 7 then 4. iCount is left unchanged.
                case 5:
                    cnt_0 = 0;
                    ipOrgCnt = iCount;
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || TrFuncs.StrNCmp(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 7);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[0].sItem.cDivCd, 9);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || string.Compare(cTmpDivCd,sPrmTask[i].sItem.cSpecSeqNo) != 0 || string.Compare(cTmp_spec_seq_no, (sPrmTask[i].sItem.cDivCd)) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 4);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[i].sItem.cDivCd, 9);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    break;
                // Same two-pass grouping with sub-modes 8 then 3. iCount is left unchanged.
                case 6:
                    cnt_0 = 0;
                    ipOrgCnt = iCount;
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || TrFuncs.StrNCmp(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 8);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[0].sItem.cDivCd, 9);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || string.Compare(cTmpDivCd,sPrmTask[i].sItem.cSpecSeqNo) != 0 || string.Compare(cTmp_spec_seq_no, (sPrmTask[i].sItem.cDivCd)) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 3);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            TrFuncs.StrNCpy(ref cTmp_spec_seq_no, sPrmTask[i].sItem.cDivCd, 9);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    break;
                // Only the prefix-group pass runs here, with sub-mode 8, and there is no spec and
                // code pass. iCount is left unchanged.
                case 7:
                    cnt_0 = 0;
                    ipOrgCnt = iCount;
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    j = cFlag = 0;
                    cnt_0 = -1;
                    TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[0].sItem.cSpecSeqNo, 5);
                    for (i = 0; i <= ipSameCnt; i++)
                    {
                        if (i == ipSameCnt || TrFuncs.StrNCmp(cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5) != 0)
                        {
                            atask3 = new S_TASK[sPrmTask.Length - cFlag];
                            Array.Copy(sPrmTask, cFlag, atask3, 0, sPrmTask.Length - cFlag);

                            tr_expert_task_sort(atask3, 0, cnt_0, 8);

                            Array.Copy(atask3, 0, sPrmTask, cFlag, sPrmTask.Length - cFlag);

                            if (i == ipSameCnt) break;
                            TrFuncs.StrNCpy(ref cTmpDivCd, sPrmTask[i].sItem.cSpecSeqNo, 5);
                            cnt_0 = -1;
                            cFlag = i;
                        }
                        cnt_0 += 1;
                    }
                    break;
                // Only the whole-range sort with sub-mode 2 runs. ipOrgCnt is never set in this
                // mode or for any unlisted iGubn, so iCount comes back as 0.
                case 8:
                    tr_expert_task_sort(sPrmTask, 0, ipSameCnt - 1, 2);
                    break;
                default:
                    break;
            }
            // Modes 1 and 4 to 7 return the original count. Modes 2 and 3 return the table-type
            // spec count. Mode 8 and any other value return 0.
            iCount = ipOrgCnt;
            return cRetChr;

        }
    }
}
