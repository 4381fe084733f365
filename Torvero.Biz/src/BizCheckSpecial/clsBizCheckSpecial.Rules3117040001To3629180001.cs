/*
 * Each method checks the run of tasks whose rule number matches strRuleNum, starting at index 0 of
 * the array it is given, and records results through tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg. When cIsSort is 'Y', the array is first passed to tr_expert_process_sort,
 * and then element 0 is read again. Condition flags from tr_expert_sang_exists_check are looked up
 * once per run of items that share a five-character specification number. The condition codes are
 * the rule-number prefix plus a four-digit suffix. Each item is then tested against dose,
 * day-count or age thresholds, and the test picks a result code made of the same prefix plus a
 * shorter suffix. Every method returns 0, and an empty array fails at the first index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Torvero;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Tests each item of the rule against three condition groups, a running day total per
        /// specification and a dose per item worked out from a strength table. At most one of four
        /// result codes is recorded per item.
        /// </summary>
        private int tr_expert_check_3117040001(S_TASK[]  sPrmTaskArr) {
            // Condition flags for the current specification. Each holds what
            // tr_expert_sang_exists_check returned and is only ever compared with 'Y'.
            char    _bIecok     = 'N';
            char    _bKeite     = 'N';
            char    _bFlaxi     = 'N';
            S_TASK  _xProc;
            int     _nTaskCnt;
            // Starts as five spaces, so the first item normally differs and triggers the flag
            // lookup. An item whose specification number is also blank would keep the 'N'
            // defaults.
            string  _strCurSpecNo   = "".PadRight(5);
            string  _strRuleRtn01, _strRuleRtn02, _strRuleRtn03, _strRuleRtn04;
            string  _strRuleCond01, _strRuleCond02, _strRuleCond03;
            // _fTotalQty sums lMdcnExecFreq over the current specification, while _fQty1Mfu is the
            // strength picked for the current item only.
            double  _fTotalQty      = 0.0;
            double  _fQty1Mfu       = 0.0;


            _nTaskCnt   = 0;
            // Element 0 supplies the rule number used to build every code below, so all items of
            // the pass share the same codes.
            _xProc      = sPrmTaskArr[_nTaskCnt];

            // Result codes are the prefix MidX takes from the rule number plus a suffix. If that
            // prefix is 311704, then _strRuleRtn02 is 31170402.
            _strRuleRtn01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _strRuleRtn02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";
            _strRuleRtn03   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "03";
            _strRuleRtn04   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "04";

            // Condition codes carry four-digit suffixes and are handed to
            // tr_expert_sang_exists_check to test the specification against one condition group
            // each.
            _strRuleCond01  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";
            _strRuleCond02  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002";
            _strRuleCond03  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003";


            // The sort may reorder the array, which is why element 0 is read again before the pass
            // starts.
            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            ///  사용일수, 약품분류 체크
            _nTaskCnt   = 0;
            // The first item is always processed. The loop condition only governs the items after
            // it.
            _xProc  = sPrmTaskArr[_nTaskCnt];
            do {
                // Flags and the day total are refreshed only when the specification number differs
                // from the previous item's. A specification that reappears after another one
                // therefore restarts its total at zero.
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X"); //internal
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond02, "I", "X"); //musculoskeletal
                    _bFlaxi   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond03, "I", "X"); //derma
                    _fTotalQty = 0.0;
                }
                // The running total of days restarts for each specification number, so the items
                // of that specification count towards the 60-day limit.
                _fTotalQty  = _fTotalQty + _xProc.sItem.lMdcnExecFreq;

                //1회투여량
                switch(_xProc.sItem.cMainCompnCd) {
                    // Strength per unit, chosen by main component code. Any other code yields 0,
                    // so neither dose check below can fire for that item.
                    case "209301ATB": _fQty1Mfu = 10.0; break;
                    case "209304ATE": _fQty1Mfu = 12.5; break;
                    case "209302ATB": _fQty1Mfu = 20.0; break;
                    case "209305ATE": _fQty1Mfu = 25.0; break;
                    default: _fQty1Mfu = 0.0; break;
                }


                // Branches are tried in order, and at most one code is recorded per item. An item
                // flagged only by the _bKeite group still lands in this first branch, because the
                // test reads only the internal and dermatology flags.
                if (_bIecok!='Y' && _bFlaxi!='Y') {                             //내과근질환이 아니고, 피부질환이 아니면
                    tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn01, "B", "X");			//  조정진료-병재진료
                } else if (_fTotalQty>60 && _bKeite!='Y'                                //사용일수가 60일 초과이고, 정형외과질환이 아니 면
                    && this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, _nTaskCnt, "03"
                                                         , "X", "A") <= 0	
                    && this.tr_expert_special_fetch(_xProc, 'I', "JT001", "PSYC", true)!='Y') {
                        // Reached when the running total is above 60, _bKeite is off,
                        // tr_expert_existkwamok_kwamokcnt returns zero or less for "03", and the
                        // special fetch is not 'Y'. For example, items of 30 days each give totals
                        // of 30, 60 and 90, so only the third item qualifies. Because this branch
                        // comes before the dose branches, a qualifying item gets code 02 and skips
                        // its dose check.
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn02, "B", "X");	//      조정진료-장기투여
                } else if (_bFlaxi=='Y') {                                              // 피부질환이면
                    // Daily units times strength. Three units of the 25 strength give 75, which is
                    // above 60, so code 04 is recorded. Two units of 25 give 50 and pass.
                    if (_xProc.sItem.fDdMqtyExecFreq*_fQty1Mfu>60) {                    // 1회투여량이 60mg을 초과하면
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn04, "B", "X");	//  조정진료-1회용량초과
                    }
                } else if (_bIecok=='Y') {                                              // 내과질환이면
                    // The internal limit is lower. Two units of 25 give 50, which is not above 50,
                    // while three units of 20 give 60 and record code 03. Dermatology is tested
                    // first, so an item flagged for both uses the limit of 60.
                    if (_xProc.sItem.fDdMqtyExecFreq*_fQty1Mfu>50) {                    // 1회투여량이 50mg을 초과하면
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn03, "B", "X");	// 조정진료-1회용량초과
                    }
                }

                // Stops at the end of the array. Otherwise the loop goes on only while the next
                // item's cRuleNo matches strRuleNum over ten characters, so the first item of
                // another rule ends the pass.
                _nTaskCnt ++;
                if (_nTaskCnt>=sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            } while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            // Outcomes are reported only through the insert calls. The return value carries no
            // result.
            return (0);
        }
        /// <summary>
        /// Unlike the other checks, codes here are built from each item's own rule number. The flag
        /// lookup also restarts when the rule number changes, even inside one specification.
        /// </summary>
        private int tr_expert_check_3222070001(S_TASK[]  sPrmTaskArr) {
            char    _bIecok     = 'N';
            char    _bKeite     = 'N';
            S_TASK  _xProc;
            int     _nTaskCnt;
            string  _strCurSpecNo   = "".PadRight(5);
            // Ten spaces, matching the ten-character StrNCmp width used for rule numbers.
            string  _strCurRule     = "".PadRight(10);
            // Set once per group and applied to every item of it, until the specification or the
            // rule number changes.
            bool    _bClauseSkip    = false;


            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];
            // The sort may reorder the array, so element 0 is read again after it.
            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            /// 수술구분별 지시사항 Process
            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];		        // 판단하는 약품
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0 ||
                    TrFuncs.StrNCmp(_xProc.cRuleNo        ,_strCurRule  , 10)!=0) {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5); 																	/// 수술번호
                    TrFuncs.StrNCpy(ref _strCurRule, _xProc.cRuleNo, 10); 																	/// 규칙번호
                    // A specification of clause type '1' is skipped; later specifications are
                    // still examined.
                    _bClauseSkip = tr_Expert_ge_clause_cls(_xProc.sItem.cSpecSeqNo)=='1';
                    // Both flags query the same 0001 condition code and differ only in the third
                    // argument, 'I' versus 'B'.
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo,1,6) + "0001", "I", "X"); //내과계 증상(근골격계)
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo,1,6) + "0001", "B", "X"); 	//정형 
                }

                // Nothing is recorded for a skipped clause or when _bIecok is 'Y'. Every other
                // item gets exactly one of the two codes below.
                if (!_bClauseSkip && _bIecok!='Y')
                {
                    // Code 02 needs the _bKeite flag together with one of five listed component
                    // codes, compared on their first nine characters. An item with the flag but an
                    // unlisted code falls to the else branch and gets the CONST_STR_PREC_01 code.
                    if (_bKeite=='Y' &&
                        (TrFuncs.StrNCmp(_xProc.sItem.cMainCompnCd, "101801ACH", 9)==0 ||
                        TrFuncs.StrNCmp(_xProc.sItem.cMainCompnCd, "101804ACH", 9)==0 ||
                        TrFuncs.StrNCmp(_xProc.sItem.cMainCompnCd, "101804AGN", 9)==0 ||
                        TrFuncs.StrNCmp(_xProc.sItem.cMainCompnCd, "220901ATB", 9)==0 ||
                        TrFuncs.StrNCmp(_xProc.sItem.cMainCompnCd, "220902ATB", 9)==0))
                    {
                        tr_expert_jrnae_jojung_insert(_xProc, TrFuncs.MidX(_xProc.cRuleNo,1,6) + "02", "B", "X");	// 정형외과질환 조정진료
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(_xProc, TrFuncs.MidX(_xProc.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");	// 조정진료 재활치료실체크
                    }
                }


                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Looks up four condition groups and an age value per specification, and sums a daily
        /// quantity for each item. It then sends threshold messages whose codes depend on whether a
        /// slice of the rule number taken by RMidX equals CONST_STR_PREC_01.
        /// </summary>
        private int tr_expert_check_3629070001(S_TASK[]  sPrmTaskArr) {
            char        _bIecok        = 'N';
            char        _bKeite        = 'N';
            char        _bKek          = 'N';
            char        _bKang         = 'N';
            S_TASK      _xProc;
            int			_nTaskCnt, _nSujinCnt;
            // Holds what tr_Expert_gc_get_age returns for the current specification. The branches
            // below compare it only with 2.
            int         _nSujinLevel   = 0;
            string      _strCurSpecNo  = "".PadRight(5);
            string      _strSangNo01, _strSangNo02, _strSangNo03, _strSangNo04, _strSangNo05, _strSangNo06;
            string      _strRuleCond01, _strRuleCond02, _strRuleCond03, _strRuleCond04;
            double      _fDdQty;
            // Both lists are created once per call and passed by reference to every
            // tr_expert_iltu_sum call in the pass. They are not reset when the specification
            // changes.
            ArrayList   _lstDose1 = new ArrayList(), _lstDose2 = new ArrayList();

            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];
            _nSujinCnt  = 0;

            // Six result codes built from the prefix. _strSangNo06 is shared by both _bKek
            // branches.
            _strSangNo01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _strSangNo02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";
            _strSangNo03   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "03";
            _strSangNo04   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "04";
            _strSangNo05   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "05";
            _strSangNo06   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "06";

            _strRuleCond01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";
            _strRuleCond02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002";
            _strRuleCond03   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003";
            _strRuleCond04   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0004";


            // The sort may reorder the array, so element 0 is read again below before the pass.
            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);


            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];

            /// 조건 Check
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);	                // 수술번호
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X"); // 내과계 증상(근골격계)
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond02, "I", "X"); // 정형 
                    _bKek     = this.tr_expert_sang_exists_check(_xProc, _strRuleCond03, "I", "X"); // 비뇨기계  
                    _bKang    = this.tr_expert_sang_exists_check(_xProc, _strRuleCond04, "I", "X"); // 항생제
                    // 환자 나이 계산 
                    _nSujinLevel = tr_Expert_gc_get_age(_xProc);
                }

                // Computed for every item with the mode argument '2', including items that end up
                // in the first branch.
                _fDdQty = this.tr_expert_iltu_sum(_xProc, ref _lstDose1, ref _lstDose2, '2');

                // Only this first test reads _bKang. An item whose only flag is _bKang passes it
                // but matches no later branch, so it gets nothing.
                if (_bIecok!='Y' && _bKeite!='Y' && _bKek!='Y' && _bKang!='Y') {
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo01, "B", "X");		                    //진료위의
                } else if (TrFuncs.RMidX(_xProc.cRuleNo.Trim(), 1, 2) == CONST_STR_PREC_01) {
                    // In this block _bKeite is tried first, then _bIecok, then _bKek. For example,
                    // a _bKeite item with fDdMqtyExecFreq of 15 is under 20, so it can only send
                    // code 01, and only if its summed quantity is above 7.
                    if (_bKeite=='Y') {
                        if (_xProc.sItem.fDdMqtyExecFreq>20) {		                                        // 일 20mL 초과
                            tr_expert_jrnae_msg(_xProc, _strSangNo04, "N", '1');	            // 투약유무
                        } else if (_fDdQty>7) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo01, "N", '1');		                    // 진료위의
                        }
                    } else if (_bIecok=='Y') {			                                                    // 내과계 증상
                        // The per-dose test runs before the summed test. A value of 6 sends 03 and
                        // skips the sum. A value of 4 with a sum of 6 sends 02.
                        if (_xProc.sItem.fDdMqtyExecFreq>5) {		                                        // 5mg/Kg 초과
                            tr_expert_jrnae_msg(_xProc, _strSangNo03, "N", '1');                            // 투약유무
                        } else if (_fDdQty>5) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo02, "N", '1');			                // 진료위의
                        }
                    } else if (_bKek=='Y') {	
                        // Both conditions must hold. An age value of 3 with a sum of 6 sends 06,
                        // while an age value of 2 sends nothing.
                        if (_nSujinLevel > 2 && _fDdQty > 5) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo06, "N", '1');		                    // 투약유무
                        }
                    }
                } else if (_bKeite=='Y') {                                                                              // 정형
                    // Outside the block above, the _bKeite per-dose limit is 10 and its code is
                    // 05. The same value of 15 that passed under the limit of 20 now sends 05.
                    if (_xProc.sItem.fDdMqtyExecFreq>10) {			                                        // 10mg/Kg 초과
                        tr_expert_jrnae_msg(_xProc, _strSangNo05, "N", '1');			                    // 투약유무
                    } else if (_fDdQty>7) {			            
                        tr_expert_jrnae_msg(_xProc, _strSangNo01, "N", '1');		                        // 진료위의
                    }
                } else if (_bKek=='Y') {						                                                // 비뇨기계                    
                    // Here _bKek is tested before _bIecok, the reverse of the block above. An item
                    // with both flags therefore gets only the _bKek check.
                    if (_nSujinLevel>2 && _fDdQty>5) {
                        tr_expert_jrnae_msg(_xProc, _strSangNo06, "N", '1');		                        // 투약유무
                    }
                } else if (_bIecok=='Y') { 			                                                        // 내과계 증상			
                    // This _bIecok branch has no per-dose test. Only a summed quantity above 5
                    // sends 02.
                    if (_fDdQty>5) {
                        tr_expert_jrnae_msg(_xProc, _strSangNo02, "N", '1');			                    // 진료위의
                    }
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Uses the same flags, age lookup, summed quantity and branch layout as
        /// tr_expert_check_3629070001. The only difference is the last _bIecok branch, which adds a
        /// per-dose test with its own code, 07.
        /// </summary>
        private int tr_expert_check_3629080001(S_TASK[]  sPrmTaskArr) {
            char        _bIecok         = 'N';
            char        _bKeite         = 'N';
            char        _bKek           = 'N';
            char        _bKang          = 'N';
            S_TASK      _xProc;
            int			_nTaskCnt, _nSujinCnt;
            int         _nSujinLevel    = 0;
            string      _strCurSpecNo   = "".PadRight(5);
            string      _strSangNo01, _strSangNo02, _strSangNo03, _strSangNo04, _strSangNo05, _strSangNo06, _strSangNo07;
            string      _strRuleCond01, _strRuleCond02, _strRuleCond03, _strRuleCond04;
            double      _fDdQty;
            ArrayList   _lstDose1 = new ArrayList(), _lstDose2 = new ArrayList();

            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];
            _nSujinCnt  = 0;

            _strSangNo01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _strSangNo02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";
            _strSangNo03   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "03";
            _strSangNo04   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "04";
            _strSangNo05   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "05";
            _strSangNo06   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "06";
            // _strSangNo07 is used only by that extra per-dose branch.
            _strSangNo07   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "07";

            _strRuleCond01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";
            _strRuleCond02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002";
            _strRuleCond03   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003";
            _strRuleCond04   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0004";


            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);


            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];

            /// 조건 Check
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);	                // 수술번호
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X");   // 내과계 증상(근골격계)
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond02, "I", "X");   // 정형 
                    _bKek     = this.tr_expert_sang_exists_check(_xProc, _strRuleCond03, "I", "X");   // 비뇨기계  
                    _bKang    = this.tr_expert_sang_exists_check(_xProc, _strRuleCond04, "I", "X");   // 항생제
                    // The age value is read once per specification and reused for all of its
                    // items.
                    _nSujinLevel = tr_Expert_gc_get_age(_xProc);
                }

                _fDdQty = this.tr_expert_iltu_sum(_xProc, ref _lstDose1, ref _lstDose2, '2');

                if (_bIecok!='Y' && _bKeite!='Y' && _bKek!='Y' && _bKang!='Y') {
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo01, "B", "X");		                    // 진료위의
                } else if (TrFuncs.RMidX(_xProc.cRuleNo.Trim(), 1, 2) == CONST_STR_PREC_01) {
                    if (_bKeite=='Y') {// 정형
                        if (_xProc.sItem.fDdMqtyExecFreq>20) {		                                    // 일 20mL 초과
                            tr_expert_jrnae_msg(_xProc, _strSangNo04, "N", '1');	                    // 투약유무
                        } else if (_fDdQty>7) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo01, "N", '1');		                // 진료위의
                        }
                    } else if (_bIecok=='Y') {			                                                // 내과계 증상
                        if (_xProc.sItem.fDdMqtyExecFreq>5) {		                                    // 5mg/Kg 초과
                            tr_expert_jrnae_msg(_xProc, _strSangNo03, "N", '1');                        // 투약유무
                        } else if (_fDdQty>5) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo02, "N", '1');			            // 진료위의
                        }
                    } else if (_bKek=='Y') {	
                        if (_nSujinLevel > 2 && _fDdQty > 5) {
                            tr_expert_jrnae_msg(_xProc, _strSangNo06, "N", '1');		                // 투약유무
                        }
                    }
                } else if (_bKeite=='Y') {                                                              // 정형          
                    if (_xProc.sItem.fDdMqtyExecFreq>10) {			                                // 10mg/Kg 초과
                        tr_expert_jrnae_msg(_xProc, _strSangNo05, "N", '1');			                // 투약유무
                    } else if (_fDdQty>7) {			            
                        tr_expert_jrnae_msg(_xProc, _strSangNo01, "N", '1');		                    // 진료위의
                    }
                } else if (_bKek=='Y') {						                                        // 비뇨기계                    
                    if (_nSujinLevel>2 && _fDdQty>5) {
                        tr_expert_jrnae_msg(_xProc, _strSangNo06, "N", '1');		                    // 투약유무
                    }
                } else if (_bIecok=='Y') { 			                                                    // 내과계 증상			
                    // A per-dose value of 3 is above 2.5 and sends 07 without the summed check. A
                    // value of 2 with a sum of 6 sends 02.
                    if (_xProc.sItem.fDdMqtyExecFreq>2.5) {                                             // 2.5mg/Kg 초과 
                        tr_expert_jrnae_msg(_xProc, _strSangNo07, "N", '1');			                // 투약유무
                    } else if (_fDdQty>5) {			                                                        // 5mg/Kg 초과
                        tr_expert_jrnae_msg(_xProc, _strSangNo02, "N", '1');			                    // 진료위의
                    }
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Flags one condition group per specification, then checks each item's daily units against
        /// a strength table with a limit of 250.
        /// </summary>
        private int tr_expert_check_3629090001(S_TASK[]  sPrmTaskArr) {
            char    _bQtynhSw   = 'N';
            S_TASK  _xProc;
            int			_nTaskCnt;
            string  _strCurSpecNo   = "".PadRight(5);

            // Reassigned for every item by the switch below, so no strength carries over from a
            // previous item.
            int         _nQty = 0;
            string  _strSangNo01, _strSangNo02;
            string  _strRuleCond01;

            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];

            _strSangNo01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _strSangNo02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";

            _strRuleCond01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";


            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);


            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];
            /// 조건 Check
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    // 수술번호
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);	
                    _bQtynhSw   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X");
                }

                // Unlisted codes get a strength of 0, and a 0 strength never exceeds the limit.
                switch (_xProc.sItem.cMainCompnCd)
                {
                    // Two units of the 125 strength give 250, which is not above 250. Three units
                    // give 375 and record code 02. Two units of the 250 strength give 500.
                    case "235601ATB" : _nQty = 125 ; break ;
                    case "235602ATB" : _nQty = 250 ; break ;
                    default : _nQty = 0 ; break ;
                }


                // Items of a specification that fails the condition lookup get code 01 whatever
                // their dose. The dose check runs only for flagged specifications.
                if (_bQtynhSw!='Y') {
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo01, "B", "X");	// 진료위의
                } else if (_xProc.sItem.fDdMqtyExecFreq*_nQty>250) {// 투약량 250mg 초과
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo02, "B", "X");	// 투약량 조정
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// For each specification, looks up one condition group, calls tr_expert_sunhaeng_exists
        /// with the same condition code and reads an age value. Each item then gets at most one of
        /// three codes.
        /// </summary>
        private int tr_expert_check_3629100001(S_TASK[]  sPrmTaskArr) {
            char        _bStexSw        = 'N';
            S_TASK      _xProc;
            int			_nTaskCnt;
            int         _nSujinLevel   = 0;
            string      _strCurSpecNo  = "".PadRight(5);


            string  _strSangNo01, _strSangNo02;
            string  _strRuleCond01;
            // Holds the number returned by tr_expert_sunhaeng_exists. Below, only whether it
            // equals 0.0 matters.
            double  _fGoneQty   = 0.0;

            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];

            _strSangNo01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _strSangNo02   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";

            _strRuleCond01   = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";



            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];
            /// 조건 Check
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo, _strCurSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);	                            // 수술번호

                    _bStexSw     = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X");          // 스테로이드제재
                    // Uses the same 0001 code as the flag lookup, with the arguments 'X' and 'Y'.
                    _fGoneQty    = this.tr_expert_sunhaeng_exists(_xProc, _strRuleCond01, "X", "Y");             // 선행상병
                    _nSujinLevel = this.tr_Expert_gc_get_age(_xProc);
                }


                if (_bStexSw != 'Y') 
                {
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo01, "B", "X");	// 진료위의
                }
                else if (_fGoneQty==0.0)
                {
                    // When the earlier lookup returned zero, this code is recorded for every
                    // flagged item of the specification.
                    tr_expert_jrnae_jojung_insert(_xProc, _strSangNo02, "B", "X");	// 조정진료 선행상병
                }
                else if (TrFuncs.StrNCmp(_xProc.cRuleNo, "3629100001", 10) == 0 && _nSujinLevel<3)
                {
                    // This code is written out in full. It applies only when the item's rule
                    // number is exactly 3629100001 over ten characters and the age value is below
                    // 3. Flagged items with any other rule number that reach this point get
                    // nothing.
                    tr_expert_jrnae_jojung_insert(_xProc, "36291003", "B", "X");	// 조정진료
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Checks four condition groups per specification plus a strength table per item. It
        /// inserts an entry when no group matches, and sends messages when the daily or total
        /// amount passes the limit for the _bKeite or _bSur group.
        /// </summary>
        private int tr_expert_check_3629150001(S_TASK[]  sPrmTaskArr) {
            char   _bIecok     = 'N';
            char   _bKeite     = 'N';
            char   _bSur       = 'N';
            char   _bJi        = 'N';
            S_TASK _xProc;
            int	   _nTaskCnt;
            string _strCurSpecNo = "".PadRight(5);
            string _strRuleCond01, _strRuleCond02, _strRuleCond03, _strRuleCond04;
            string _strRuleRtn01, _strRuleRtn02;
            double _fTotalQty    = 0.0;
            double _fQty1Ml      = 0.0;


            _nTaskCnt     = 0;
            _xProc        = sPrmTaskArr[_nTaskCnt];

            _strRuleRtn01 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01  ;
            _strRuleRtn02 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";

            _strRuleCond01  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";
            _strRuleCond02  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002";
            _strRuleCond03  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003";
            _strRuleCond04  = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0004";


            // The sort may reorder the array, so element 0 is read again below.
            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            ///  사용일수, 약품분류 체크
            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X"); //내과계 증상(근골격계)
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond02, "I", "X"); //정형 
                    _bSur     = this.tr_expert_sang_exists_check(_xProc, _strRuleCond03, "I", "X"); //수술요법                                                                            
                    _bJi      = this.tr_expert_sang_exists_check(_xProc, _strRuleCond04, "I", "X"); //치과   
                    tr_expert_sunhaeng_exists(_xProc, _strRuleCond01, "X", "T");
                }

                // Unlisted codes get a strength of 0.
                switch(_xProc.sItem.cMainCompnCd) {
                    // Strength per unit. Any other component gives 0, so neither amount check
                    // below can pass for it.
                    case "159903ACH": _fQty1Ml = 50;  break;
                    case "159905ATB": _fQty1Ml = 150; break;
                    case "159905ACH": _fQty1Ml = 150; break;
                    default: _fQty1Ml = 0; break;
                }


                // The first branch also requires _fTotalQty to be 0.0. An item flagged only by
                // _bIecok or _bJi falls through every branch and gets nothing.
                if (_bIecok!='Y' && _bKeite!='Y' && _bSur!='Y' && _bJi!='Y' && _fTotalQty==0.0) {
                    //내과계, 정형, 수술, 치과 아니면
                    tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn01, "B", "X");		//	조정진료
                } else if (_bKeite=='Y' && _fQty1Ml*_xProc.sItem.fDdMqtyExecFreq>150) {   //	정형인경우 1일 용량
                    // The daily amount is strength times daily units. 50 × 4 = 200 is above 150
                    // and sends 02, while 150 × 1 = 150 does not. A _bKeite item under the limit
                    // still goes on to the _bSur test.
                    tr_expert_jrnae_msg(_xProc, _strRuleRtn02, "N", '1');	                //	조정진료
                } else if (_bSur=='Y' && _fQty1Ml*_xProc.sItem.fDdMqtyExecFreq*_xProc.sItem.lMdcnExecFreq>450) { //	수술 처방인경우
                    // The total amount is also multiplied by lMdcnExecFreq. 150 × 1 × 4 = 600 is
                    // above 450 and sends a message with code 01, the same code the first branch
                    // inserts.
                    tr_expert_jrnae_msg(_xProc, _strRuleRtn01, "N", '1');		            //	조정진료
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Keeps a running count per specification from lMdcnExecFreq and tests each item against
        /// four condition groups, a per-dose limit of 1 and several count limits. When the login
        /// type is '4', it also sends a message for every item.
        /// </summary>
        private int tr_expert_check_3629160001(S_TASK[]  sPrmTaskArr) {
            char    _bKang      = 'N';
            char    _bKeite     = 'N';
            char    _bKek       = 'N';
            char    _bJi        = 'N';
            S_TASK  _xProc;
            int	    _nTaskCnt;
            // Reset when the specification changes and increased by every item, including the
            // current one before it is tested. For example, items of 4 and 4 give a count of 8 at
            // the second item.
            long    _lDcnt      = 0L;
            string  _strCurSpecNo = "".PadRight(5);

            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];
            string  _strRuleRtn01 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01  ;
            string  _strRuleRtn02 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "02";
            string  _strRuleRtn03 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "03";
            string  _strRuleRtn04 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "04";
            string  _strRuleRtn05 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "05";
            string  _strRuleRtn06 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "06";

            string  _strRuleCond01 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001";
            string  _strRuleCond02 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002";
            string  _strRuleCond03 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003";
            string  _strRuleCond04 = TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0004";



            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            ///  사용일수, 약품분류 체크
            _nTaskCnt   = 0;

            _xProc  = sPrmTaskArr[_nTaskCnt];
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo,_strCurSpecNo, 5)!=0) {
                    _lDcnt = 0;
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);
                    _bKang    = this.tr_expert_sang_exists_check(_xProc, _strRuleCond01, "I", "X"); //항생제
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, _strRuleCond02, "I", "X"); //정형 
                    _bKek     = this.tr_expert_sang_exists_check(_xProc, _strRuleCond03, "I", "X"); //비뇨기과                                                                            
                    _bJi      = this.tr_expert_sang_exists_check(_xProc, _strRuleCond04, "I", "X"); //치과   
                }
                _lDcnt = _lDcnt + _xProc.sItem.lMdcnExecFreq;


                // Branch order decides the result. The per-dose test runs for any flagged item,
                // and any item without the _bKek flag stops at code 06, so the count branches
                // below are reached only when _bKek is set.
                if (_bKang!='Y' && _bKeite!='Y' && _bKek!='Y' && _bJi!='Y') {
                    //항생제, 정형, 비뇨기과, 치과 아니면
                    tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn01, "B", "X");		            //	조정진료
                } else if (_xProc.sItem.fDdMqtyExecFreq>1) {                                        // 1회 복용량을 초과
                    tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn02, "B", "X");	                //	조정진료
                } else if (_bKek!='Y') {                                                            // 비뇨기과 처방이 아닌경우
                    tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn06, "B", "X");	                //	조정진료
                } else if (_bJi=='Y') {                                                             // 치과처방인경우
                    // With counts of 6 and 5, the second item reaches 11 and records 05 if it gets
                    // this far.
                    if (_lDcnt > 10) {                                                              // 처방횟수가 10회를 초과하면
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn05, "B", "X");	            //	조정진료
                    }
                } else if (_bKeite=='Y' || _bKek=='Y') {                                            // 정형, 비뇨기과 처방인경우
                    if (_lDcnt > 7) {                                                               // 처방횟수가 7회를 초과하면
                        // A running count of 8 records 04. A count of 7 records nothing.
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn04, "B", "X");	            //	조정진료
                    }
                } else if (_bKang=='Y') {                                                           // 항생제처방인경우
                    if (_lDcnt > 5) {                                                               // 처방횟수가 5회를 초과하면
                        tr_expert_jrnae_jojung_insert(_xProc, _strRuleRtn03, "B", "X");	            //	조정진료
                    }
                }

                // Compares with the string "4" and runs after the branches for every item. An item
                // can therefore receive both an inserted code and this message with code 01.
                if (TrPublic.loginInfo.cJong == '4'.ToString()) {                                   // 의료기관이 약국이면
                    tr_expert_jrnae_msg(_xProc, _strRuleRtn01, "N", '1');	                        //	조정진료(사유발생처리)
                }

                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
        /// <summary>
        /// Checks three condition groups per specification, where _bKeite needs both the 0002 and
        /// the 0003 group. It records an entry or a message depending on the flags and the item's
        /// clause code.
        /// </summary>
        private int tr_expert_check_3629180001(S_TASK[]  sPrmTaskArr) {
            char   _bIecok    = 'N';
            char   _bKeite    = 'N';
            char   _bKek      = 'N';
            S_TASK _xProc;
            int	   _nTaskCnt;
            string _strCurSpecNo = "".PadRight(5);

            _nTaskCnt   = 0;
            _xProc      = sPrmTaskArr[_nTaskCnt];


            // The sort may reorder the array, so element 0 is read again below.
            if (cIsSort=='Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            ///  사용일수, 약품분류 체크
            _nTaskCnt   = 0;
            _xProc  = sPrmTaskArr[_nTaskCnt];
            do {
                if (TrFuncs.StrNCmp(_xProc.sItem.cSpecSeqNo, _strCurSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref _strCurSpecNo, _xProc.sItem.cSpecSeqNo, 5);
                    _bIecok   = this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0001", "I", "X"); //내과계 증상(근골격계)
                    _bKeite   = this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0002", "I", "X"); //정형 
                    _bKek     = this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0004", "I", "X"); //비뇨기계  
                    // The 0003 lookup runs only when 0002 matched, and its result replaces the
                    // flag. A 0002 miss keeps the first result, and a 0002 match leaves whatever
                    // the 0003 lookup returned.
                    if (_bKeite == 'Y')																			//정형인경우만 체크
                        _bKeite =  this.tr_expert_sang_exists_check(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + "0003", "I", "X");
                }


                //처방약품과 질병간 체크
                if (_bIecok!='Y' && _bKeite!='Y' && _bKek!='Y') {                                       // 내과, 정형, 비뇨기과가 아닌경우
                    // Items matching none of the three groups get this entry whatever their clause
                    // code.
                    tr_expert_jrnae_jojung_insert(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");	// 조정진료
                } else if (_xProc.sItem.cSpecClauseCd.Trim()!="U") {                    // 동의서 불필요 이면
                    // A message is sent only when _bIecok is off and _bKeite or _bKek is on. Any
                    // item with _bIecok set gets nothing here.
                    if (_bIecok!='Y') {                                                 // 내과가 아닌경우
                        if (_bKeite=='Y' || _bKek=='Y') {                               // 정형이거나 비뇨기과인경우
                            tr_expert_jrnae_msg(_xProc, TrFuncs.MidX(_xProc.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');	    // 조정진료(사유발생처리)
                        }
                    }
                }

                // Like the other checks, the pass ends at the end of the array or at the first
                // item whose rule number differs from strRuleNum.
                _nTaskCnt ++;
                if(_nTaskCnt >= sPrmTaskArr.Length) break;
                _xProc  = sPrmTaskArr[_nTaskCnt];
            }  while (TrFuncs.StrNCmp(_xProc.cRuleNo, strRuleNum, 10)==0);


            return (0);
        }
    }
}
