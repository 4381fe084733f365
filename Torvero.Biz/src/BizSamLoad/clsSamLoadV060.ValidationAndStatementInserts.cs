/*
 * Normalises parsed rows held in a clsLayout and passes them, parent row by parent row, to cDts
 * link methods. For each cZMyungList entry a setAndinsert method validates it, moves it into
 * cJMyung, then walks the Sang, Chubang, Jin, DJin and Special lists: each child row is validated
 * in place, copied into a reused holder and linked. The parent row is linked last. Shared cursors
 * (nMyungCnt, nSangCnt, nChuCnt, nJinCnt, nDJinCnt, nSpecialCnt) tell the validators and movers
 * which row to read, so every loop sets its cursor before calling them. The first false result
 * ends the run.
 */
using System;
using TankSecurity;


namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Clamps the cZMyungList row at nMyungCnt in place: cSusik is upper-cased, a blank vcNewon
        /// is filled, and each checked amount, day count and rate is raised to 0 if negative. The
        /// caller must set nMyungCnt first, because this method reads the shared cursor and takes
        /// no index. No path returns false. vcNewon and cSusik must be non-null, since Trim and
        /// ToUpper are called on them.
        /// </summary>
        private bool MyungValidation(clsLayout cSL)
        {

            // A vcNewon that is empty or only whitespace is replaced by a fixed string of zeros. A
            // non-blank value is kept exactly as read, untrimmed.
            if (cSL.cZMyungList[nMyungCnt].vcNewon.Trim() == string.Empty)
            {
                cSL.cZMyungList[nMyungCnt].vcNewon = "0000000000000000000000000000000";
            }
            cSL.cZMyungList[nMyungCnt].cSusik = cSL.cZMyungList[nMyungCnt].cSusik.ToUpper();
            // Every check from here on follows the same rule: a negative value becomes 0, while
            // zero and positive values are kept. For example, nYoyang of -3 becomes 0 and 5 stays
            // 5.
            if (cSL.cZMyungList[nMyungCnt].nYoyang < 0)
            {
                cSL.cZMyungList[nMyungCnt].nYoyang = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].nNewon < 0)
            {
                cSL.cZMyungList[nMyungCnt].nNewon = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mChong = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mBonin < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBonin = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mSelfOver < 0)
            {
                cSL.cZMyungList[nMyungCnt].mSelfOver = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mChung < 0)
            {
                cSL.cZMyungList[nMyungCnt].mChung = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mSupport < 0)
            {
                cSL.cZMyungList[nMyungCnt].mSupport = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mJangae < 0)
            {
                cSL.cZMyungList[nMyungCnt].mJangae = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mDebul < 0)
            {
                cSL.cZMyungList[nMyungCnt].mDebul = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mJinChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mJinChong = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mBohoonChung < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBohoonChung = 0;
            }
            if (cSL.cZMyungList[nMyungCnt].mYakdiff < 0)
            {
                cSL.cZMyungList[nMyungCnt].mYakdiff = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mSujinChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mSujinChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBaekBoninChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBaekBoninChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBohoonBonin < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBohoonBonin = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBaekUnderChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBaekUnderChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBaekUnderBonin < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBaekUnderBonin = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBaekUnderChung < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBaekUnderChung = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBaekUnderBhChung < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBaekUnderBhChung = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nGasanyul < 0)
            {
                cSL.cZMyungList[nMyungCnt].nGasanyul = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nDisCount < 0)
            {
                cSL.cZMyungList[nMyungCnt].nDisCount = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nCheIlsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nCheIlsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nCheGunsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nCheGunsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mPogwal < 0)
            {
                cSL.cZMyungList[nMyungCnt].mPogwal = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mHangwiChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mHangwiChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mPogwalChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mPogwalChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mPrePogwal < 0)
            {
                cSL.cZMyungList[nMyungCnt].mPrePogwal = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mPrePogwalChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mPrePogwalChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mBhBaekBonin < 0)
            {
                cSL.cZMyungList[nMyungCnt].mBhBaekBonin = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mUnPayChong < 0)
            {
                cSL.cZMyungList[nMyungCnt].mUnPayChong = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nTuIlsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nTuIlsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nCheIlsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nCheIlsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nJinIlsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nJinIlsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].nIcuIpwonIlsu < 0)
            {
                cSL.cZMyungList[nMyungCnt].nIcuIpwonIlsu = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mJeryo < 0)
            {
                cSL.cZMyungList[nMyungCnt].mJeryo = 0;
            }

            if (cSL.cZMyungList[nMyungCnt].mHangwi < 0)
            {
                cSL.cZMyungList[nMyungCnt].mHangwi = 0;
            }

            return true;
        }

        /// <summary>
        /// Upper-cases cSang and cSangYN of the cZSangList row at nSangCnt in place. Both must be
        /// non-null. The caller sets nSangCnt first, and the method always returns true.
        /// </summary>
        private bool SangValidation(clsLayout cSL)
        {

            cSL.cZSangList[nSangCnt].cSang = cSL.cZSangList[nSangCnt].cSang.ToUpper();
            cSL.cZSangList[nSangCnt].cSangYN = cSL.cZSangList[nSangCnt].cSangYN.ToUpper();

            return true;
        }

        /// <summary>
        /// Normalises the cZChubangList row at nChuCnt in place. cGubun and cCode are upper-cased,
        /// and nIlsu, nRepeat, nIltu, nChongtu and mAmount are raised to 0 when negative. nHwetu
        /// and mCost are not checked here. Always returns true.
        /// </summary>
        private bool ChuValidation(clsLayout cSL)
        {
            cSL.cZChubangList[nChuCnt].cGubun = cSL.cZChubangList[nChuCnt].cGubun.ToUpper();
            cSL.cZChubangList[nChuCnt].cCode = cSL.cZChubangList[nChuCnt].cCode.ToUpper();

            if (cSL.cZChubangList[nChuCnt].nIlsu < 0)
            {
                cSL.cZChubangList[nChuCnt].nIlsu = 0;
            }
            if (cSL.cZChubangList[nChuCnt].nRepeat < 0)
            {
                cSL.cZChubangList[nChuCnt].nRepeat = 0;
            }
            if (cSL.cZChubangList[nChuCnt].nIltu < 0)
            {
                cSL.cZChubangList[nChuCnt].nIltu = 0;
            }
            if (cSL.cZChubangList[nChuCnt].nChongtu < 0)
            {
                cSL.cZChubangList[nChuCnt].nChongtu = 0;
            }
            // On the 산재 path, datamoveZToJChubangS recomputes mAmount from the counts and mCost,
            // so this clamped value is not carried into cJChubang there.
            if (cSL.cZChubangList[nChuCnt].mAmount < 0)
            {
                cSL.cZChubangList[nChuCnt].mAmount = 0.0;
            }

            return true;
        }

        /// <summary>
        /// Normalises the cZJinList row at nJinCnt in place. The codes are upper-cased, and
        /// cPlusMinus and cdChangeday go through TrFuncs.ValidASCIIStr. Cost, dose and amount
        /// fields are raised to 0 when negative, with the cGubun exception for mAmount described
        /// below. It is public, unlike the other row validators, and always returns true.
        /// </summary>
        public bool JinValidation(clsLayout cSL)
        {
            cSL.cZJinList[nJinCnt].cGubun = cSL.cZJinList[nJinCnt].cGubun.ToUpper();
            cSL.cZJinList[nJinCnt].cCode = cSL.cZJinList[nJinCnt].cCode.ToUpper();
            cSL.cZJinList[nJinCnt].cPlusMinus = TrFuncs.ValidASCIIStr(cSL.cZJinList[nJinCnt].cPlusMinus);
            cSL.cZJinList[nJinCnt].cdChangeday = TrFuncs.ValidASCIIStr(cSL.cZJinList[nJinCnt].cdChangeday);

            // A negative mAmount is kept only when the type starts with 'C'. Every other type is
            // clamped to zero, an empty cGubun included.
            if (cSL.cZJinList[nJinCnt].mAmount < 0 && (cSL.cZJinList[nJinCnt].cGubun.Length == 0 || cSL.cZJinList[nJinCnt].cGubun[0] != 'C'))
            {
                cSL.cZJinList[nJinCnt].mAmount = 0;
            }
            // Unlike mAmount, the fields mCost, nIltu, nChongtu, nHwetu, mBaseCost, mYakdiff and
            // mGasanAmt are clamped whatever cGubun is. So a row whose cGubun starts with 'C' can
            // keep a negative mAmount while its mCost is 0.
            if (cSL.cZJinList[nJinCnt].mCost < 0)
            {
                cSL.cZJinList[nJinCnt].mCost = 0.00;
            }
            if (cSL.cZJinList[nJinCnt].nIltu < 0)
            {
                cSL.cZJinList[nJinCnt].nIltu = 0.0;
            }
            if (cSL.cZJinList[nJinCnt].nChongtu < 0)
            {
                cSL.cZJinList[nJinCnt].nChongtu = 0;
            }
            if (cSL.cZJinList[nJinCnt].nHwetu < 0)
            {
                cSL.cZJinList[nJinCnt].nHwetu = 0.0;
            }
            if (cSL.cZJinList[nJinCnt].mBaseCost < 0)
            {
                cSL.cZJinList[nJinCnt].mBaseCost = 0;
            }
            if (cSL.cZJinList[nJinCnt].mYakdiff < 0)
            {
                cSL.cZJinList[nJinCnt].mYakdiff = 0;
            }
            if (cSL.cZJinList[nJinCnt].mGasanAmt < 0)
            {
                cSL.cZJinList[nJinCnt].mGasanAmt = 0.0;
            }
            return true;
        }

        /// <summary>
        /// Only upper-cases cCode of the cZDJinList row at nDJinCnt; no numeric field is clamped.
        /// Always returns true.
        /// </summary>
        public bool DJinValidation(clsLayout cSL)
        {
            cSL.cZDJinList[nDJinCnt].cCode = cSL.cZDJinList[nDJinCnt].cCode.ToUpper();
            return true;
        }

        #region 일원

        /// <summary>
        /// General path. For every cZMyungList entry it validates the row and moves it into a new
        /// cJMyung. It then links the Sang rows (unless cJinGu starts with '8'), the Chubang rows
        /// (unless nGubun is k치과), the Jin rows (subject to the cJinGu/cVersion test) and the
        /// Special rows. Finally it calls update_Setting_JMyung and links the parent. Sang, Jin and
        /// parent links pick a variant for k치과, k병원 or k약국, with a default for other types.
        /// </summary>
        private bool setAndinsertJMyung(clsLayout cSL)
        {
            // Returns false at the first failed step without touching later entries. An empty
            // cZMyungList links nothing and returns true.
            for (int x = 0; x < cSL.cZMyungList.Count; x++)
            {
                // The cursor must be set before MyungValidation, which reads nMyungCnt rather than
                // x.
                nMyungCnt = x;

                // A fresh cJMyung per parent row. The child movers copy its cYkiho, cChungnum and
                // cIlyun, so the parent must be moved before any child row.
                cJMyung = new clsJMyung();

                if (!MyungValidation(cSL))
                {
                    return false;
                }

                // datamoveZToJMyung takes the index x explicitly while the validator reads
                // nMyungCnt; both name the same row because nMyungCnt was just set to x.
                if (!datamoveZToJMyung(x, cSL))
                {
                    return false;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- Start

                //              주상병
                if (cSL.cZChung.cJinGu[0] != '8')
                {
                    // Sang rows are skipped entirely when the first character of cZChung.cJinGu is
                    // '8', so cJinGu must hold at least one character. One cJSang is reused for
                    // every row.
                    cJSang = new clsJSang();
                    // Each child scan starts at index 0 and stops at the first row whose cIlyun
                    // differs from the parent's, so only the leading run of matching rows is
                    // handled. Example: with parent cIlyun "0001" and Sang cIlyun values "0001",
                    // "0001", "0002", "0001", the first two are linked and the scan stops at
                    // "0002". An empty list links nothing.
                    for (int y = 0; y < cSL.cZSangList.Count; y++)
                    {
                        nSangCnt = y;
                        if (cSL.cZMyungList[x].cIlyun != cSL.cZSangList[y].cIlyun)
                        {
                            break;
                        }

                        if (!SangValidation(cSL))
                        {
                            return false;
                        }
                        // The holder is reused for every row, so Clear runs before each move,
                        // ahead of the fields being filled again.
                        cJSang.Clear();
                        if (!datamoveZToJSang(cJSang, cSL))
                        {
                            return false;
                        }
                        // The Sang link follows nGubun: k치과 uses SangLink_KM, k병원 uses
                        // SangLink_PC, k약국 uses SangLink_PG, and any other value uses SangLink.
                        switch (cSL.cZChung.nGubun)
                        {
                            case (int)nsGubun.k.k치과:
                                if (!cDts.SangLink_KM(cJSang))
                                {
                                    return false;
                                }
                                break;
                            case (int)nsGubun.k.k병원:
                                if (!cDts.SangLink_PC(cJSang))
                                {
                                    return false;
                                }
                                break;
                            case (int)nsGubun.k.k약국:
                                if (!cDts.SangLink_PG(cJSang))
                                {
                                    return false;
                                }
                                break;
                            default:
                                if (!cDts.SangLink(cJSang))
                                {
                                    return false;
                                }
                                break;
                        }
                    }
                }

                //              처방전
                cJChubang = new clsJChubang();
                // Chubang rows are not linked at all for k치과. Every other nGubun uses the single
                // ChubangLink, with no per-type variant.
                if (cSL.cZChung.nGubun != (int)nsGubun.k.k치과)
                {
                    for (int y = 0; y < cSL.cZChubangList.Count; y++)
                    {
                        nChuCnt = y;

                        if (cSL.cZMyungList[x].cIlyun != cSL.cZChubangList[y].cIlyun)
                        {
                            break;
                        }

                        if (!ChuValidation(cSL))
                        {
                            return false;
                        }
                        cJChubang.Clear();
                        if (!datamoveZToJChubang(cJChubang, cSL))
                        {
                            return false;
                        }

                        if (!cDts.ChubangLink(cJChubang))
                        {
                            return false;
                        }
                    }
                }

                //              진료
                if ((cSL.cZChung.cJinGu[0] != '5' && cSL.cZChung.cJinGu[0] != '7')
                    || (cSL.cZChung.cJinGu[0] == '5' && TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0))
                {
                    // Jin rows are linked when cJinGu starts with neither '5' nor '7', or when it
                    // starts with '5' and StrNCmp of cVersion against "068" over 3 characters is
                    // not negative. A '7' therefore never links Jin rows. A '5' links them, for
                    // example, when cVersion is "068", which compares equal.
                    cJJin = new clsJJin();

                    for (int y = 0; y < cSL.cZJinList.Count; y++)
                    {
                        // The cursor is set before JinValidation and movedataFromZToJJin, which
                        // both read nJinCnt.
                        nJinCnt = y;

                        if (cSL.cZMyungList[x].cIlyun != cSL.cZJinList[y].cIlyun)
                        {
                            break;
                        }

                        if (!JinValidation(cSL))
                        {
                            return false;
                        }
                        cJJin.Clear();
                        if (!movedataFromZToJJin(cJJin, cSL))
                        {
                            return false;
                        }

                        // Same per-type selection as for Sang rows: JinLink_KM, JinLink_PC,
                        // JinLink_PG, or JinLink for other nGubun values.
                        switch (cSL.cZChung.nGubun)
                        {
                            case (int)nsGubun.k.k치과:
                                if (!cDts.JinLink_KM(cJJin))
                                {
                                    return false;
                                }
                                break;
                            case (int)nsGubun.k.k병원:
                                if (!cDts.JinLink_PC(cJJin))
                                {
                                    return false;
                                }
                                break;
                            case (int)nsGubun.k.k약국:
                                if (!cDts.JinLink_PG(cJJin))
                                {
                                    return false;
                                }
                                break;
                            default:
                                if (!cDts.JinLink(cJJin))
                                {
                                    return false;
                                }
                                break;
                        }
                    }
                }

                //              특기사항
                int res = 0;
                // The int from moveDataSpecial decides each row's fate: -1 ends the run with
                // false, 0 skips the row, and any other value links it. The shown moveDataSpecial
                // returns 1, so every matching row is linked.
                cJSpecial = new clsJSpecial();

                for (int y = 0; y < cSL.cZSpecialList.Count; y++)
                {
                    nSpecialCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZSpecialList[nSpecialCnt].cIlyun)
                    {
                        break;
                    }

                    cJSpecial.Clear();
                    res = moveDataSpecial(cJSpecial, cSL);
                    if (res == -1)
                    {
                        return false;
                    }
                    if (res != 0)
                    {
                        // Special rows for k치과 go through SpecialLink_DRG, the same method the DRG
                        // path uses; every other nGubun uses SpecialLink.
                        if (cSL.cZChung.nGubun == (int)nsGubun.k.k치과)
                        {
                            if (!cDts.SpecialLink_DRG(cJSpecial))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!cDts.SpecialLink(cJSpecial))
                            {
                                return false;
                            }
                        }
                    }

                }

                // Runs after every child row of this parent is linked and before the parent itself
                // is linked.
                update_Setting_JMyung();
                // The parent link is chosen by nGubun in the same way as the Sang and Jin links:
                // MyungLink_KM, MyungLink_PC, MyungLink_PG, or MyungLink otherwise.
                switch (cSL.cZChung.nGubun)
                {
                    case (int)nsGubun.k.k치과:
                        if (!cDts.MyungLink_KM(cJMyung))
                        {
                            return false;
                        }
                        break;
                    case (int)nsGubun.k.k병원:
                        if (!cDts.MyungLink_PC(cJMyung))
                        {
                            return false;
                        }
                        break;
                    case (int)nsGubun.k.k약국:
                        if (!cDts.MyungLink_PG(cJMyung))
                        {
                            return false;
                        }
                        break;
                    default:
                        if (!cDts.MyungLink(cJMyung))
                        {
                            return false;
                        }
                        break;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- End
            }

            return true;
        }

        /// <summary>
        /// 산재
        /// </summary>
        /// <param name="cSL"></param>
        /// <returns></returns>
        private bool setAndinsertJMyungSanjae(clsLayout cSL)
        {
            // 20090901 - 1명의 명세서를 가져다 사용 하므로, 배열에서 1개만 가져다 쓰도록 수정.
            nMyungCnt = 0;
            // Only the first cZMyungList entry is handled: nMyungCnt is 0 and every child scan
            // compares against cZMyungList[0].cIlyun, so the list must hold at least one row. The
            // order is Sang, Jin, Chubang, Special, then the parent, using the S-suffixed movers
            // and links.
            cJMyung = new clsJMyung();

            if (!MyungValidation(cSL))
            {
                return false;
            }

            // datamoveZToJMyungS fills cJMyung for this path, and the child movers read their keys
            // from it.
            if (!datamoveZToJMyungS(0, cSL))
            {
                return false;
            }
            // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- Start

            //              주상병
            cJSang = new clsJSang();
            // Sang rows are linked here through SangLinkS for every nGubun, with no cJinGu test
            // and no per-type variant.
            for (int x = 0; x < cSL.cZSangList.Count; x++)
            {
                nSangCnt = x;

                if (cSL.cZMyungList[0].cIlyun != cSL.cZSangList[x].cIlyun)
                {
                    break;
                }

                if (!SangValidation(cSL))
                {
                    return false;
                }
                cJSang.Clear();
                if (!datamoveZToJSangS(cJSang, cSL))
                {
                    return false;
                }
                if (!cDts.SangLinkS(cJSang))
                {
                    return false;
                }
            }

            //              진료
            cJJin = new clsJJin();

            // Jin link choice: JinLinkS_H for k한방병원, JinLinkS for every other nGubun.
            for (int x = 0; x < cSL.cZJinList.Count; x++)
            {
                nJinCnt = x;
                if (cSL.cZMyungList[0].cIlyun != cSL.cZJinList[x].cIlyun)
                {
                    break;
                }

                if (!JinValidation(cSL))
                {
                    return false;
                }
                cJJin.Clear();
                if (!movedataFromZToJJinS(cJJin, cSL))
                {
                    return false;
                }

                if ((cSL.cZChung.nGubun == (int)nsGubun.k.k한방병원))
                {
                    if (!cDts.JinLinkS_H(cJJin))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!cDts.JinLinkS(cJJin))
                    {
                        return false;
                    }
                }
            }

            //              처방전
            if (cSL.cZChung.nGubun != (int)nsGubun.k.k한방병원)
            {
                // Chubang rows are skipped for k한방병원. For other types each row's mAmount is
                // recomputed in datamoveZToJChubangS rather than copied.
                cJChubang = new clsJChubang();

                for (int x = 0; x < cSL.cZChubangList.Count; x++)
                {
                    nChuCnt = x;
                    if (cSL.cZMyungList[0].cIlyun != cSL.cZChubangList[x].cIlyun)
                    {
                        break;
                    }

                    if (!ChuValidation(cSL))
                    {
                        return false;
                    }

                    cJChubang.Clear();
                    if (!datamoveZToJChubangS(cJChubang, cSL))
                    {
                        return false;
                    }

                    if (!cDts.ChubangLinkS(cJChubang))
                    {
                        return false;
                    }
                }
            }

            //              특기사항
            cJSpecial = new clsJSpecial();

            for (int x = 0; x < cSL.cZSpecialList.Count; x++)
            {
                nSpecialCnt = x;
                if (cSL.cZMyungList[0].cIlyun != cSL.cZSpecialList[x].cIlyun)
                {
                    break;
                }

                // moveDataSpecialS returns a bool, so each matching row is either linked or ends
                // the run. There is no skip value here, unlike moveDataSpecial's int result.
                if (!moveDataSpecialS(cJSpecial, cSL))
                {
                    return false;
                }

                // k한방병원 uses the _H Special and parent links; every other nGubun uses the plain S
                // links.
                if (cSL.cZChung.nGubun == (int)nsGubun.k.k한방병원)
                {
                    if (!cDts.SpecialLinkS_H(cJSpecial))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!cDts.SpecialLinkS(cJSpecial))
                    {
                        return false;
                    }
                }

            }

            // 20090901 추가.
            update_Setting_JMyung();

            switch (cSL.cZChung.nGubun)
            {
                case (int)nsGubun.k.k한방병원:
                    if (!cDts.MyungLinkS_H(cJMyung))
                    {
                        return false;
                    }
                    break;
                default:
                    if (!cDts.MyungLinkS(cJMyung))
                    {
                        return false;
                    }
                    break;
            }
            // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- End

            return true;
        }

        /// <summary>
        /// round by drg
        /// </summary>
        /// <param name="cSL"></param>
        /// <returns></returns>
        private bool setAndinsertJMyungDRG(clsLayout cSL)
        {
            // DRG path. It follows the same per-parent flow as the general path but has no cJinGu
            // or cVersion test and no Chubang rows, and it adds the cZDJinList rows. Every link is
            // a DRG method regardless of nGubun: SangLink_DRG, JinLink_DRG_H for Jin rows,
            // JinLink_DRG for DJin rows, SpecialLink_DRG and MyungLink_DRG.
            for (int x = 0; x < cSL.cZMyungList.Count; x++)
            {
                nMyungCnt = x;

                cJMyung = new clsJMyung();

                if (!MyungValidation(cSL))
                {
                    return false;
                }

                if (!datamoveZToJMyung(x, cSL))
                {
                    return false;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- Start

                //              주상병
                cJSang = new clsJSang();
                // Sang rows are linked for every parent row here, using the same leading-run rule
                // on cIlyun.
                for (int y = 0; y < cSL.cZSangList.Count; y++)
                {
                    nSangCnt = y;
                    if (cSL.cZMyungList[x].cIlyun != cSL.cZSangList[y].cIlyun)
                    {
                        break;
                    }

                    if (!SangValidation(cSL))
                    {
                        return false;
                    }
                    cJSang.Clear();
                    if (!datamoveZToJSang(cJSang, cSL))
                    {
                        return false;
                    }
                    if (!cDts.SangLink_DRG(cJSang))
                    {
                        return false;
                    }
                }

                //              진료
                cJJin = new clsJJin();

                for (int y = 0; y < cSL.cZJinList.Count; y++)
                {
                    nJinCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZJinList[y].cIlyun)
                    {
                        break;
                    }

                    if (!JinValidation(cSL))
                    {
                        return false;
                    }
                    cJJin.Clear();
                    if (!movedataFromZToJJin(cJJin, cSL))
                    {
                        return false;
                    }
                    // Ordinary Jin rows go to JinLink_DRG_H; the DJin rows below go to JinLink_DRG
                    // with a clsJDJin holder.
                    if (!cDts.JinLink_DRG_H(cJJin))
                    {
                        return false;
                    }
                }

                // DJin rows get only DJinValidation before movedataFromZToDJin, and the scan stops
                // at the first row whose cIlyun differs from the parent's.
                cJDJin = new clsJDJin();
                for (int y = 0; y < cSL.cZDJinList.Count; y++)
                {
                    nDJinCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZDJinList[y].cIlyun)
                    {
                        break;
                    }

                    if (!DJinValidation(cSL))
                    {
                        return false;
                    }
                    cJDJin.Clear();
                    if (!movedataFromZToDJin(cJDJin, cSL))
                    {
                        return false;
                    }
                    if (!cDts.JinLink_DRG(cJDJin))
                    {
                        return false;
                    }
                }

                //              특기사항
                int res = 0;
                cJSpecial = new clsJSpecial();

                for (int y = 0; y < cSL.cZSpecialList.Count; y++)
                {
                    nSpecialCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZSpecialList[nSpecialCnt].cIlyun)
                    {
                        break;
                    }

                    cJSpecial.Clear();
                    // Same contract as the general path: -1 fails, 0 skips, any other value links.
                    res = moveDataSpecial(cJSpecial, cSL);
                    if (res == -1)
                    {
                        return false;
                    }
                    if (res != 0)
                    {
                        if (!cDts.SpecialLink_DRG(cJSpecial))
                        {
                            return false; 
                        }
                    }

                }
                // 20090901 추가.
                update_Setting_JMyung();
                if (!cDts.MyungLink_DRG(cJMyung))
                {
                    return false;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- End
            }

            return true;
        }

        /// <summary>
        /// Jabo path. For every cZMyungList entry it links Sang, Chubang, Jin and Special rows,
        /// then the parent. When nGubun is k한방의원, each link switches to its _H variant and Chubang
        /// rows are skipped; every other nGubun uses the plain Jabo links. There is no cJinGu test
        /// here.
        /// </summary>
        private bool setAndinsertJMyungJabo(clsLayout cSL)
        {
            for (int x = 0; x < cSL.cZMyungList.Count; x++)
            {
                nMyungCnt = x;

                cJMyung = new clsJMyung();

                if (!MyungValidation(cSL))
                {
                    return false;
                }

                if (!datamoveZToJMyung(x, cSL))
                {
                    return false;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- Start

                //              주상병
                cJSang = new clsJSang();
                for (int y = 0; y < cSL.cZSangList.Count; y++)
                {
                    nSangCnt = y;
                    if (cSL.cZMyungList[x].cIlyun != cSL.cZSangList[y].cIlyun)
                    {
                        break;
                    }

                    if (!SangValidation(cSL))
                    {
                        return false;
                    }
                    cJSang.Clear();
                    if (!datamoveZToJSang(cJSang, cSL))
                    {
                        return false;
                    }
                    // Sang link choice: SangLinkJabo_H for k한방의원, SangLinkJabo otherwise.
                    if ((cSL.cZChung.nGubun == (int)nsGubun.k.k한방의원))
                    {
                        if (!cDts.SangLinkJabo_H(cJSang))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!cDts.SangLinkJabo(cJSang))
                        {
                            return false;
                        }
                    }
                }

                //              처방전
                if (cSL.cZChung.nGubun != (int)nsGubun.k.k한방의원)
                {
                    // Reached for every nGubun except k한방의원; the rows go to ChubangLinkJabo.
                    cJChubang = new clsJChubang();

                    for (int y = 0; y < cSL.cZChubangList.Count; y++)
                    {
                        nChuCnt = y;

                        if (cSL.cZMyungList[x].cIlyun != cSL.cZChubangList[y].cIlyun)
                        {
                            break;
                        }

                        if (!ChuValidation(cSL))
                        {
                            return false;
                        }
                        cJChubang.Clear();
                        if (!datamoveZToJChubang(cJChubang, cSL))
                        {
                            return false;
                        }

                        if (!cDts.ChubangLinkJabo(cJChubang))
                        {
                            return false;
                        }
                    }
                }

                //              진료
                cJJin = new clsJJin();

                for (int y = 0; y < cSL.cZJinList.Count; y++)
                {
                    nJinCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZJinList[y].cIlyun)
                    {
                        break;
                    }

                    if (!JinValidation(cSL))
                    {
                        return false;
                    }
                    cJJin.Clear();
                    if (!movedataFromZToJJin(cJJin, cSL))
                    {
                        return false;
                    }

                    // Jin link choice: JinLinkJabo_H for k한방의원, JinLinkJabo otherwise.
                    if (cSL.cZChung.nGubun == (int)nsGubun.k.k한방의원)
                    {
                        if (!cDts.JinLinkJabo_H(cJJin))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!cDts.JinLinkJabo(cJJin))
                        {
                            return false;
                        }
                    }
                }

                //              특기사항
                int res = 0;
                cJSpecial = new clsJSpecial();

                for (int y = 0; y < cSL.cZSpecialList.Count; y++)
                {
                    nSpecialCnt = y;

                    if (cSL.cZMyungList[x].cIlyun != cSL.cZSpecialList[nSpecialCnt].cIlyun)
                    {
                        break;
                    }

                    cJSpecial.Clear();
                    // -1 fails, 0 skips, any other value links, as in the general path.
                    res = moveDataSpecial(cJSpecial, cSL);
                    if (res == -1)
                    {
                        return false;
                    }
                    if (res != 0)
                    {
                        if (cSL.cZChung.nGubun == (int)nsGubun.k.k한방의원)
                        {
                            if (!cDts.SpecialLinkJabo_H(cJSpecial))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!cDts.SpecialLinkJabo(cJSpecial))
                            {
                                return false;
                            }
                        }
                    }

                }
                // 20090901 추가.
                update_Setting_JMyung();
                // 20090902 - 한방의원 추가
                switch (cSL.cZChung.nGubun)
                {
                    // k한방의원 uses MyungLinkJabo_H; every other nGubun uses MyungLinkJabo.
                    case (int)nsGubun.k.k한방의원:
                        if (!cDts.MyungLinkJabo_H(cJMyung))
                        {
                            return false;
                        }
                        break;
                    default:
                        if (!cDts.MyungLinkJabo(cJMyung))
                        {
                            return false;
                        }
                        break;
                }
                // Add Data 는 병원 코드별 처리하는 것으로 분리한다.-------------------- End
            }

            return true;
        }
        #endregion

        #region 데이터 이동

        /// <summary>
        /// Builds a Sang row for linking. The keys cYkiho, cChungnum and cIlyun come from the
        /// current cJMyung, so that must be filled first. The other fields come trimmed from
        /// cZSangList[nSangCnt]. Used by the general, DRG and Jabo paths, and always returns true.
        /// </summary>
        private bool datamoveZToJSang(clsJSang cJSang, clsLayout cSL)
        {
            cJSang.cYkiho = cJMyung.cYkiho.Trim();
            cJSang.cChungnum = cJMyung.cChungnum.Trim();
            cJSang.cIlyun = cJMyung.cIlyun.Trim();
            cJSang.nLine = cSL.cZSangList[nSangCnt].nLine;
            cJSang.cSangGbn = cSL.cZSangList[nSangCnt].cSangGbn.Trim();
            // Spaces are removed inside the code as well as at the ends; for example "J 45 9"
            // becomes "J459".
            cJSang.cSang = cSL.cZSangList[nSangCnt].cSang.Replace(" ", "").Trim();
            cJSang.cSangYN = cSL.cZSangList[nSangCnt].cSangYN.Trim();
            cJSang.cKwamok = cSL.cZSangList[nSangCnt].cKwamok.Trim();
            cJSang.cLicense = cSL.cZSangList[nSangCnt].cLicense.Trim();
            // The license number is stored as secCryp.Encrypt of the trimmed value, not as the
            // plain value.
            cJSang.cLicense_Num = secCryp.Encrypt(cSL.cZSangList[nSangCnt].cLicense_Num.Trim());
            // A non-empty cDenture is cut with TrFuncs.MidX into four 8-character pieces starting
            // at positions 1, 9, 17 and 25, which fill RU, LU, RL and LL in that order. When
            // cDenture is empty, the four fields are not assigned here.
            if (cSL.cZSangList[nSangCnt].cDenture.Length != 0)
            {
                cJSang.cDentureRU = TrFuncs.MidX(cSL.cZSangList[nSangCnt].cDenture, 1, 8);
                cJSang.cDentureLU = TrFuncs.MidX(cSL.cZSangList[nSangCnt].cDenture, 9, 8);
                cJSang.cDentureRL = TrFuncs.MidX(cSL.cZSangList[nSangCnt].cDenture, 17, 8);
                cJSang.cDentureLL = TrFuncs.MidX(cSL.cZSangList[nSangCnt].cDenture, 25, 8);
            }
            cJSang.cDetailKwamok = cSL.cZSangList[nSangCnt].cDetailKwamok.Trim();
            cJSang.cdGesiil = cSL.cZSangList[nSangCnt].cdGesiil.Trim();
            cJSang.cHosKwamok = cSL.cZSangList[nSangCnt].cHosKwamok.Trim();
            cJSang.cHosGroupKwamok = cSL.cZSangList[nSangCnt].cHosGroupKwamok.Trim();

            return true;
        }

        /// <summary>
        /// 산재 Sang mover. It sets only the cJMyung keys, nLine, cSangGbn and the space-stripped
        /// cSang. No license, subject, date or cDenture fields are filled.
        /// </summary>
        private bool datamoveZToJSangS(clsJSang cJSang, clsLayout cSL)
        {
            cJSang.cYkiho = cJMyung.cYkiho.Trim();
            cJSang.cChungnum = cJMyung.cChungnum.Trim();
            cJSang.cIlyun = cJMyung.cIlyun.Trim();
            cJSang.nLine = cSL.cZSangList[nSangCnt].nLine;
            
            cJSang.cSangGbn = cSL.cZSangList[nSangCnt].cSangGbn.Trim();  // 산재에서는 "상"구분
            
            cJSang.cSang = cSL.cZSangList[nSangCnt].cSang.Replace(" ", "").Trim();

            return true;
        }

        /// <summary>
        /// 산재 Chubang mover. It copies the row at nChuCnt with trimmed strings and derives mAmount
        /// instead of copying it. Always returns true.
        /// </summary>
        private bool datamoveZToJChubangS(clsJChubang cJChubang, clsLayout cSL)
        {
            cJChubang.cYkiho = cJMyung.cYkiho.Trim();
            cJChubang.cChungnum = cJMyung.cChungnum.Trim();
            cJChubang.cIlyun = cJMyung.cIlyun.Trim();
            cJChubang.cChebangNum = cSL.cZChubangList[nChuCnt].cChebangNum.Trim();
            cJChubang.nLine = cSL.cZChubangList[nChuCnt].nLine;
            cJChubang.nIlsu = cSL.cZChubangList[nChuCnt].nIlsu;
            cJChubang.cGubun = cSL.cZChubangList[nChuCnt].cGubun.Trim();
            cJChubang.cCode = cSL.cZChubangList[nChuCnt].cCode.Replace(" ", "").Trim();
            cJChubang.vcCodeName = cSL.cZChubangList[nChuCnt].vcCodeName.Trim();
            cJChubang.nHwetu = cSL.cZChubangList[nChuCnt].nHwetu;
            cJChubang.nIltu = cSL.cZChubangList[nChuCnt].nIltu;
            cJChubang.nChongtu = cSL.cZChubangList[nChuCnt].nChongtu;
            cJChubang.mCost = cSL.cZChubangList[nChuCnt].mCost;
            // The amount is TrFuncs.RoundUp applied to nHwetu × nIltu × nChongtu × mCost. Example:
            // nHwetu 1, nIltu 3, nChongtu 5 and mCost 100 give 1500 before RoundUp. ChuValidation
            // does not clamp nHwetu or mCost, so a negative value in either makes the product
            // negative.
            cJChubang.mAmount = TrFuncs.RoundUp(cJChubang.nHwetu * cJChubang.nIltu * cJChubang.nChongtu * cJChubang.mCost);
            cJChubang.cTuyeRoute = cSL.cZChubangList[nChuCnt].cTuyeRoute.Trim();
            cJChubang.cATCCode = cSL.cZChubangList[nChuCnt].cATCCode.Trim();
            cJChubang.cEffectCode = cSL.cZChubangList[nChuCnt].cEffectCode.Trim();
            cJChubang.cEffectBunru = cSL.cZChubangList[nChuCnt].cEffectBunru.Trim();
            cJChubang.vcDanwi = cSL.cZChubangList[nChuCnt].vcDanwi.Trim();
            cJChubang.vcKukek = cSL.cZChubangList[nChuCnt].vcKukek.Trim();
            cJChubang.cKwamok = cSL.cZChubangList[nChuCnt].cKwamok.Trim();

            return true;
        }

        /// <summary>
        /// 산재 Special mover. Here cIlyun comes trimmed from the Special row itself, whereas
        /// moveDataSpecial takes it from cJMyung; the other fields are copied the same way. Always
        /// returns true.
        /// </summary>
        private bool moveDataSpecialS(clsJSpecial cJSpecial, clsLayout cSL)
        {
            cJSpecial.cYkiho = cJMyung.cYkiho.Trim();
            cJSpecial.cChungnum = cJMyung.cChungnum.Trim();
            cJSpecial.cIlyun = cSL.cZSpecialList[nSpecialCnt].cIlyun.Trim();
            cJSpecial.nIndexNum = cSL.cZSpecialList[nSpecialCnt].nIndexNum;
            cJSpecial.cDanwi = cSL.cZSpecialList[nSpecialCnt].cDanwi.Trim();
            cJSpecial.cChebangnum = cSL.cZSpecialList[nSpecialCnt].cChebangnum.Trim();
            cJSpecial.nLine = cSL.cZSpecialList[nSpecialCnt].nLine;
            cJSpecial.cCode = cSL.cZSpecialList[nSpecialCnt].cCode.Trim();

            cJSpecial.vcSpecial = cSL.cZSpecialList[nSpecialCnt].vcSpecial.Trim();

            return true;
        }

        //     cSL.cZGanhoList
        //     cSL.cZChungGanhoList
        private bool datamoveChungGanho(clsChungGanho cJGanho, clsLayout cSL)
        {
            // Copies the cZChungGanhoList row at nGanhoCnt into cJGanho. Unlike the other movers,
            // cYkiho comes from cJChung, which must already be filled, and cChungNum comes from
            // the row itself.
            cJGanho.cYkiho = cJChung.cYkiho.Trim();
            cJGanho.cChungNum = cSL.cZChungGanhoList[nGanhoCnt].cChungnum.Trim();
            cJGanho.cChungGigan = cSL.cZChungGanhoList[nGanhoCnt].cChungGigan.Trim();
            cJGanho.cGanhoLevel = cSL.cZChungGanhoList[nGanhoCnt].cGanhoLevel.Trim();
            cJGanho.cBdCaRate = cSL.cZChungGanhoList[nGanhoCnt].cBdCaRate.Trim();
            cJGanho.nBedCnt = cSL.cZChungGanhoList[nGanhoCnt].nBedCnt;
            cJGanho.nCareCnt = cSL.cZChungGanhoList[nGanhoCnt].nBedCnt;
            cJGanho.nLine = cSL.cZChungGanhoList[nGanhoCnt].nLine;

            return true;
        }

        /// <summary>
        /// Special mover for the general, DRG and Jabo paths. Keys come from cJMyung and the rest
        /// comes trimmed from cZSpecialList[nSpecialCnt]. It returns an int because callers treat
        /// -1 as failure and 0 as skip, but this body always returns 1.
        /// </summary>
        private int moveDataSpecial(clsJSpecial cJSpecial, clsLayout cSL)
        {
            cJSpecial.cYkiho = cJMyung.cYkiho.Trim();
            cJSpecial.cChungnum = cJMyung.cChungnum.Trim();
            cJSpecial.cIlyun = cJMyung.cIlyun.Trim();
            cJSpecial.nIndexNum = cSL.cZSpecialList[nSpecialCnt].nIndexNum;
            cJSpecial.cDanwi = cSL.cZSpecialList[nSpecialCnt].cDanwi.Trim();
            cJSpecial.cChebangnum = cSL.cZSpecialList[nSpecialCnt].cChebangnum.Trim();
            cJSpecial.nLine = cSL.cZSpecialList[nSpecialCnt].nLine;
            cJSpecial.cCode = cSL.cZSpecialList[nSpecialCnt].cCode.Trim();

            cJSpecial.vcSpecial = cSL.cZSpecialList[nSpecialCnt].vcSpecial.Trim();

            return 1;
        }
        #endregion // 데이터 이동
    }
}
