/*
 * Copies one parsed line at a time from the layout's lists (cZJinList, cZDJinList, cZChubangList)
 * into detail objects, stamping each with the claim keys held in cJMyung and reading the entry at
 * the cursor fields nJinCnt, nDJinCnt or nChuCnt, so callers must set cJMyung and the matching
 * cursor before each call. While copying, the move methods trim text, remove spaces from codes,
 * encrypt the license number, split the denture string and recompute the prescription amount.
 * HospInfoSet loads per-hospital surcharge settings into cSL.cZChung, either from the current
 * user's registry or from clsPBT.get_HospInfor. Progress and intake summaries go out through
 * caller-supplied delegates, and Dispose disconnects the database and clears the buffered lists
 * and work objects.
 */
using System;
using System.Data;
using BizLoadBase;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using BizMasterObject;
using TankSecurity;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Receives the summary built by cSamLoadV060_dataJubsu; it is invoked with no null check,
        /// so an unset delegate makes that method fail and return false.
        /// </summary>
        DATAJUBSU onDataJubsu;
        /// <summary>
        /// Progress callback that cDts_ProgressChange forwards to; when it is null, progress events
        /// are dropped.
        /// </summary>
        progress_delegate onProgressChange;
        HospInfo onHpInfo;

        /// <summary>
        /// Used by movedataFromZToJJin to encrypt the license number; it starts null, so it must be
        /// assigned before that method runs or the Encrypt call throws.
        /// </summary>
        private MDCrypto secCryp = null;

        /// <summary>
        /// Disconnected by Dispose only when it has been set.
        /// </summary>
        private sqlConn dbMain = null;

        /// <summary>
        /// Fills cJJin from the cZJinList entry at nJinCnt plus the header keys in cJMyung; it
        /// returns true unless a null field or an out-of-range nJinCnt throws first.
        /// </summary>
        private bool movedataFromZToJJin(clsJJin cJJin, clsLayout cSL)
        {
            cJJin.cYkiho = cJMyung.cYkiho.Trim();
            cJJin.cChungnum = cJMyung.cChungnum.Trim();
            cJJin.cIlyun = cJMyung.cIlyun.Trim();
            cJJin.nLine = cSL.cZJinList[nJinCnt].nLine;
            // Only a value that is exactly "c" becomes "C"; any other value is just trimmed, so
            // padding around a lowercase letter keeps it lowercase.
            cJJin.cHang = cSL.cZJinList[nJinCnt].cHang.Equals("c") ? "C" : cSL.cZJinList[nJinCnt].cHang.Trim();
            cJJin.cMok = cSL.cZJinList[nJinCnt].cMok.Trim();
            cJJin.cGubun = cSL.cZJinList[nJinCnt].cGubun.Trim();
            // Spaces are removed everywhere in the code, not only at the ends: "AB 12 3" becomes
            // "AB123".
            cJJin.cCode = cSL.cZJinList[nJinCnt].cCode.Replace(" ", "").Trim();
            cJJin.mCost = cSL.cZJinList[nJinCnt].mCost;
            cJJin.nIltu = cSL.cZJinList[nJinCnt].nIltu;
            cJJin.nChongtu = cSL.cZJinList[nJinCnt].nChongtu;
            cJJin.nHwetu = cSL.cZJinList[nJinCnt].nHwetu;
            cJJin.mAmount = cSL.cZJinList[nJinCnt].mAmount;
            cJJin.mBaseCost = cSL.cZJinList[nJinCnt].mBaseCost;
            cJJin.mYakdiff = cSL.cZJinList[nJinCnt].mYakdiff;
            cJJin.cdChangeday = cSL.cZJinList[nJinCnt].cdChangeday.Trim();
            cJJin.cLicense = cSL.cZJinList[nJinCnt].cLicense.Trim();

            // The license number is trimmed before encryption, so trailing padding does not change
            // the stored ciphertext.
            cJJin.vcLicense_Num = secCryp.Encrypt(cSL.cZJinList[nJinCnt].vcLicense_Num.Trim());

            // The denture string is cut into four eight-character segments starting at positions
            // 1, 9, 17 and 25, so a 32-character value fills all four quadrants; when it is empty,
            // the four fields keep whatever cJJin already held.
            if (cSL.cZJinList[nJinCnt].cDenture.Length != 0)
            {
                cJJin.cDentureRU = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 1, 8);
                cJJin.cDentureLU = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 9, 8);
                cJJin.cDentureRL = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 17, 8);
                cJJin.cDentureLL = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 25, 8);
            }

            // The header form code decides cJH: for H025, H125, H024 and H124 it is forced to "1",
            // and for any other form the line's own value is copied without trimming.
            switch (cJMyung.cSusik)
            {
                case "H025":
                case "H125":
                case "H024":
                case "H124":
                    cJJin.cJH = "1";
                    break;
                default:
                    cJJin.cJH = cSL.cZJinList[nJinCnt].cJH;
                    break;
            }

            cJJin.mGasanAmt = cSL.cZJinList[nJinCnt].mGasanAmt;
            cJJin.cSusul = cSL.cZJinList[nJinCnt].cSusul.Trim();
            cJJin.cTuyeRoute = cSL.cZJinList[nJinCnt].cTuyeRoute.Trim();
            cJJin.cATCCode = cSL.cZJinList[nJinCnt].cATCCode.Trim();
            cJJin.cEffectCode = cSL.cZJinList[nJinCnt].cEffectCode.Trim();
            cJJin.cEffectBunru = cSL.cZJinList[nJinCnt].cEffectBunru.Trim();
            cJJin.vcDanwi = cSL.cZJinList[nJinCnt].vcDanwi.Trim();
            cJJin.vcKukek = cSL.cZJinList[nJinCnt].vcKukek.Trim();
            cJJin.cHosGubun = cSL.cZJinList[nJinCnt].cHosGubun.Trim();
            cJJin.cHosCode = cSL.cZJinList[nJinCnt].cHosCode.Trim();
            cJJin.cHosDoctor = cSL.cZJinList[nJinCnt].cHosDoctor.Trim();
            cJJin.cHosDoctor2 = cSL.cZJinList[nJinCnt].cHosDoctor2.Trim();

            cJJin.cKwamok = cSL.cZJinList[nJinCnt].cKwamok.Trim();
            cJJin.cHosKwamok = cSL.cZJinList[nJinCnt].cHosKwamok.Trim();
            cJJin.cHosGroupKwamok = cSL.cZJinList[nJinCnt].cHosGroupKwamok.Trim();

            cJJin.nBSRate = cSL.cZJinList[nJinCnt].nBSRate;

            return true;
        }

        /// <summary>
        /// Fills cJDJin with the header keys and the line number, item and space-free code of the
        /// cZDJinList entry at nDJinCnt.
        /// </summary>
        private bool movedataFromZToDJin(clsJDJin cJDjin, clsLayout cSL)
        {
            cJDJin.cYkiho = cJMyung.cYkiho.Trim();
            cJDJin.cChungnum = cJMyung.cChungnum.Trim();
            cJDJin.cIlyun = cJMyung.cIlyun.Trim();
            cJDJin.nLine = cSL.cZDJinList[nDJinCnt].nLine;
            cJDJin.cHang = cSL.cZDJinList[nDJinCnt].cHang.Trim();
            cJDJin.cCode = cSL.cZDJinList[nDJinCnt].cCode.Replace(" ", "").Trim();
            return true;
        }

        /// <summary>
        /// Variant of movedataFromZToJJin that also copies the code name, period, quantity and day
        /// count; it does not uppercase the item, always splits the denture string, takes cJH
        /// trimmed from the line whatever the form code, and does not encrypt a license number.
        /// </summary>
        private bool movedataFromZToJJinS(clsJJin cJJin, clsLayout cSL)
        {
            cJJin.cYkiho = cJMyung.cYkiho.Trim();
            cJJin.cChungnum = cJMyung.cChungnum.Trim();
            cJJin.cIlyun = cJMyung.cIlyun.Trim();
            cJJin.nLine = cSL.cZJinList[nJinCnt].nLine;
            cJJin.cHang = cSL.cZJinList[nJinCnt].cHang.Trim();
            cJJin.cMok = cSL.cZJinList[nJinCnt].cMok.Trim();
            cJJin.cGubun = cSL.cZJinList[nJinCnt].cGubun.Trim();
            cJJin.cCode = cSL.cZJinList[nJinCnt].cCode.Replace(" ", "").Trim();
            cJJin.vcCodeName = cSL.cZJinList[nJinCnt].vcCodeName.Trim();
            cJJin.cCheGigan = cSL.cZJinList[nJinCnt].cCheGigan.Trim();
            cJJin.cJH = cSL.cZJinList[nJinCnt].cJH.Trim();
            cJJin.mCost = cSL.cZJinList[nJinCnt].mCost;
            cJJin.nCheQty = cSL.cZJinList[nJinCnt].nCheQty;
            cJJin.nCheIlsu = cSL.cZJinList[nJinCnt].nCheIlsu;
            cJJin.mAmount = cSL.cZJinList[nJinCnt].mAmount;

            cJJin.cDentureRU = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 1, 8);
            cJJin.cDentureLU = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 9, 8);
            cJJin.cDentureRL = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 17, 8);
            cJJin.cDentureLL = TrFuncs.MidX(cSL.cZJinList[nJinCnt].cDenture, 25, 8);

            cJJin.mGasanAmt = cSL.cZJinList[nJinCnt].mGasanAmt;
            cJJin.cSusul = cSL.cZJinList[nJinCnt].cSusul.Trim();
            cJJin.cTuyeRoute = cSL.cZJinList[nJinCnt].cTuyeRoute.Trim();
            cJJin.cATCCode = cSL.cZJinList[nJinCnt].cATCCode.Trim();
            cJJin.cEffectCode = cSL.cZJinList[nJinCnt].cEffectCode.Trim();
            cJJin.cEffectBunru = cSL.cZJinList[nJinCnt].cEffectBunru.Trim();
            cJJin.vcDanwi = cSL.cZJinList[nJinCnt].vcDanwi.Trim();
            cJJin.vcKukek = cSL.cZJinList[nJinCnt].vcKukek.Trim();
            cJJin.cHosGubun = cSL.cZJinList[nJinCnt].cHosGubun.Trim();
            cJJin.cHosCode = cSL.cZJinList[nJinCnt].cHosCode.Trim();
            cJJin.cHosDoctor = cSL.cZJinList[nJinCnt].cHosDoctor.Trim();
            cJJin.cHosDoctor2 = cSL.cZJinList[nJinCnt].cHosDoctor2.Trim();
            cJJin.cHosKwamok = cSL.cZJinList[nJinCnt].cHosKwamok.Trim();
            cJJin.cKwamok = cSL.cZJinList[nJinCnt].cKwamok.Trim();

            return true;
        }

        /// <summary>
        /// Adjusts header counters after loading; only forms H024 and H124 are recounted, and every
        /// form gets the empty cSusul default.
        /// </summary>
        private bool update_Setting_JMyung()
        {
            if (cJMyung.cSusik == "H024" || cJMyung.cSusik == "H124")
            {
                // 외래 주사료 청구의 경우만 처리
                cJMyung.nNewon = 0;
                // nYoyang is copied from nCheIlsu, and nNewon is rebuilt from zero by counting '9'
                // marks in the first 31 positions of vcNewon, so three '9' marks give nNewon 3;
                // vcNewon must hold at least 31 entries or the indexing throws.
                cJMyung.nYoyang = cJMyung.nCheIlsu;

                for (int i = 0; i < 31; i++)
                {
                    if (cJMyung.vcNewon[i] == '9')
                    {
                        cJMyung.nNewon++;
                    }
                }
            }

            // An empty cSusul is stored as "0"; any non-empty value is left as it is.
            if (cJMyung.cSusul.Length == 0)
            {
                cJMyung.cSusul = "0";
            }

            return true;
        }

        /// <summary>
        /// Fills cJChubang from the cZChubangList entry at nChuCnt and the cJMyung keys; the amount
        /// is recalculated instead of copied.
        /// </summary>
        private bool datamoveZToJChubang(clsJChubang cJChubang, clsLayout cSL)
        {
            cJChubang.cYkiho = cJMyung.cYkiho.Trim();
            cJChubang.cChungnum = cJMyung.cChungnum.Trim();
            cJChubang.cIlyun = cJMyung.cIlyun.Trim();
            cJChubang.cChebangNum = cSL.cZChubangList[nChuCnt].cChebangNum.Trim();
            cJChubang.nLine = cSL.cZChubangList[nChuCnt].nLine;
            cJChubang.nIlsu = cSL.cZChubangList[nChuCnt].nIlsu;
            cJChubang.nRepeat = cSL.cZChubangList[nChuCnt].nRepeat;
            cJChubang.cGubun = cSL.cZChubangList[nChuCnt].cGubun.Trim();
            cJChubang.cCode = cSL.cZChubangList[nChuCnt].cCode.Replace(" ", "").Trim();
            cJChubang.nHwetu = cSL.cZChubangList[nChuCnt].nHwetu;
            cJChubang.nIltu = cSL.cZChubangList[nChuCnt].nIltu;
            cJChubang.nChongtu = cSL.cZChubangList[nChuCnt].nChongtu;
            cJChubang.mCost = cSL.cZChubangList[nChuCnt].mCost;
            // The amount is the product of the three dose counts and the unit cost, passed through
            // TrFuncs.RoundUp; for example 1 × 3 × 5 × 120 gives 1800, and any mAmount on the
            // source entry is ignored.
            cJChubang.mAmount = TrFuncs.RoundUp(cJChubang.nHwetu * cJChubang.nIltu * cJChubang.nChongtu * cJChubang.mCost);
            cJChubang.cTuyeRoute = cSL.cZChubangList[nChuCnt].cTuyeRoute.Trim();
            cJChubang.cATCCode = cSL.cZChubangList[nChuCnt].cATCCode.Trim();
            cJChubang.cEffectCode = cSL.cZChubangList[nChuCnt].cEffectCode.Trim();
            cJChubang.cEffectBunru = cSL.cZChubangList[nChuCnt].cEffectBunru.Trim();
            cJChubang.vcDanwi = cSL.cZChubangList[nChuCnt].vcDanwi.Trim();
            cJChubang.vcKukek = cSL.cZChubangList[nChuCnt].vcKukek.Trim();
            cJChubang.cHosCode = cSL.cZChubangList[nChuCnt].cHosCode.Trim();
            cJChubang.cKwamok = cSL.cZChubangList[nChuCnt].cKwamok.Trim();
            cJChubang.cHosKwamok = cSL.cZChubangList[nChuCnt].cHosKwamok.Trim();
            cJChubang.cHosGroupKwamok = cSL.cZChubangList[nChuCnt].cHosGroupKwamok.Trim();
            cJChubang.cHosDoctor = cSL.cZChubangList[nChuCnt].cHosDoctor.Trim();
            cJChubang.cHosDoctor2 = cSL.cZChubangList[nChuCnt].cHosDoctor2.Trim();

            return true;
        }

        /// <summary>
        /// The shutdown order is to disconnect the database if it is set, clear the cDts lists, and
        /// then clear each work object that exists.
        /// </summary>
        public void Dispose()
        {
            if (dbMain != null)
            {
                dbMain.Disconnect();
            }

            // The cDts lists are cleared without a null check, so cDts must exist whenever Dispose
            // is called.
            cDts.alJChubang.Clear();
            cDts.alJChung.Clear();
            cDts.alJJin.Clear();
            cDts.alJMyung.Clear();
            cDts.alJSang.Clear();
            cDts.alJSpecial.Clear();
            cDts.alDjin.Clear();
            
            // Each work object is cleared only if it was created, so Dispose also works after a
            // load that stopped early.
            if (cJChubang != null)
            {
                cJChubang.Clear();
            }

            if (cJJin != null)
            {
                cJJin.Clear();
            }

            if (cJSang != null)
            {
                cJSang.Clear();
            }

            if (cJSpecial != null)
            {
                cJSpecial.Clear();
            }

            if (cMyungList != null)
            {
                cMyungList.Clear();
            }

            if (cJMyung != null)
            {
                cJMyung.Clear();
            }

            if (cJDJin != null)
            {
                cJDJin.Clear();
            }
        }

        private void cDts_ProgressChange(int Value, string sText, string sProgressText, int iMax, bool ValueChange, bool TextChange, bool ProgressText, bool MaxChange)
        {
            //Value : 셋팅
            //sText : 메세지 표시 
            //iMax : SAM 청구 건수 (MAX값
            //ValueChange : V ( if true then pg_Large.Value = Value : End if )
            //TextChange : T
            //MaxChange  : M
            if (this.onProgressChange != null)
            {
                // All eight arguments are passed on unchanged; this handler does no filtering or
                // scaling.
                onProgressChange(Value, sText, sProgressText, iMax, ValueChange, TextChange, ProgressText, MaxChange);
            }
        }

        /// <summary>
        /// 병원의 특정내역 가져옴
        /// </summary>
        /// <param name="cSL"></param>
        /// <param name="clsPBT"></param>
        private void HospInfoSet(clsLayout cSL, clsLoadBase clsPBT, ref DataTable dt_HospInfor)
        {
            //분당청구프로그램 지원인 경우 기본 정보를 가지고온다.
            if (TrPublic.loginInfo.cUserGubun == "1")
            {
                // CreateSubKey opens the key or creates it, so on a machine with no stored
                // settings GetValue returns the given defaults; for H010 that gives a surcharge of
                // 25, a public surcharge of 37 and a patient share of 50. This branch does not
                // touch dt_HospInfor.
                var reg = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                var regSub = reg.CreateSubKey("Prediction_Infor_Setting");
                // Only these four form codes set surcharge values here; any other form keeps the
                // existing cZChung surcharges.
                switch (cSL.cZChung.cSusik)
                {
                    case "H010":
                        cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(regSub.GetValue("BohumGasan", "25").ToString(), true);
                        cSL.cZChung.hosp_gasan_gong = TrFuncs.StrToInt(regSub.GetValue("GongGasan", "37").ToString(), true);
                        cSL.cZChung.hosp_bonin = TrFuncs.StrToInt(regSub.GetValue("BohumGasanBonin", "50").ToString(), true);
                        break;
                    case "H011":
                        cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(regSub.GetValue("BohoGasan", "18").ToString(), true);
                        cSL.cZChung.hosp_gasan_gong = TrFuncs.StrToInt(regSub.GetValue("GongGasan", "37").ToString(), true);
                        cSL.cZChung.hosp_bonin = TrFuncs.StrToInt(regSub.GetValue("BohoGasanBonin", "15").ToString(), true);
                        break;
                    case "M010":
                        cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(regSub.GetValue("SanGasan", "37").ToString(), true);
                        break;
                    case "C010":
                        cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(regSub.GetValue("JaboGasan", "37").ToString(), true);
                        break;
                }

                // In registry mode the flat-amount flag, base amount, daily amount and chart flag
                // are reset to fixed values, and the level comes from the "Level" value, which
                // defaults to "2".
                cSL.cZChung.jungaek_gubun = "0";
                cSL.cZChung.strBasicKumaek = 0;
                cSL.cZChung.hosp_ildang = 0;
                cSL.cZChung.bMx999IsChart = false;
                TrPublic.loginInfo.cJong = regSub.GetValue("Level", "2").ToString();

                regSub.Close();
            }
            else
            {
                // The settings are looked up by this.cYkiho and the treatment month, and the table
                // is handed back to the caller through the ref parameter; when no row comes back,
                // nothing in cZChung or the login level changes.
                dt_HospInfor = clsPBT.get_HospInfor(this.cYkiho, cSL.cZChung.cJinyymm);
                if (dt_HospInfor.Rows.Count > 0)
                {
                    switch (cSL.cZChung.cSusik)
                    {
                        //특정내역값 넣기
                        case "H010":					//보험은 보험
                            // A blank column is skipped so the earlier value stays; only non-blank
                            // values overwrite it.
                            if (dt_HospInfor.Rows[0]["dBohumGasan"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dBohumGasan"].ToString());
                            }
                            if (dt_HospInfor.Rows[0]["dGongGasan"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_gasan_gong = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dGongGasan"].ToString(), true);
                            }
                            if (dt_HospInfor.Rows[0]["dBohumBonin"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_bonin = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dBohumBonin"].ToString(), true);
                            }
                            break;
                        case "H011":					//보험은 보호
                            if (dt_HospInfor.Rows[0]["dBohoGasan"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dBohoGasan"].ToString());
                            }
                            if (dt_HospInfor.Rows[0]["dGongGasan"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_gasan_gong = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dGongGasan"].ToString(), true);
                            }
                            if (dt_HospInfor.Rows[0]["dBohoBonin"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_bonin = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dBohoBonin"].ToString(), true);
                            }
                            break;
                        // The database branch has no M010 case, so in this mode M010 keeps its
                        // existing surcharge.
                        case "C010":					//의료급여빼고는 자보
                            if (dt_HospInfor.Rows[0]["dJaboGasan"].ToString().Trim() != "")
                            {
                                cSL.cZChung.hosp_gasan = TrFuncs.StrToInt(dt_HospInfor.Rows[0]["dJaboGasan"].ToString());
                            }
                            break;
                    }
                    
                    // Both jungaek_gubun and strBasicKumaek are read from the cJungaekGbn column,
                    // the first as text and the second converted with StrToLong.
                    cSL.cZChung.jungaek_gubun = dt_HospInfor.Rows[0]["cJungaekGbn"].ToString();
                    cSL.cZChung.strBasicKumaek = TrFuncs.StrToLong(dt_HospInfor.Rows[0]["cJungaekGbn"].ToString(), true);
                    
                    if (dt_HospInfor.Rows[0]["dNaeWonAmt"].ToString().Trim() != "")
                    {
                        cSL.cZChung.hosp_ildang = TrFuncs.StrToLong(dt_HospInfor.Rows[0]["dNaeWonAmt"].ToString().Trim());
                    }
                    
                    // The raw value is compared without trimming, so only an exact "0" sets the
                    // flag; blank or any other value clears it.
                    cSL.cZChung.bMx999IsChart = dt_HospInfor.Rows[0]["cIsChart"].ToString().Equals("0"); //'0:차트가 있는 병원, 1: 없는 병원

                    // The login level is updated only when StrNCmp of the trimmed cLevel against
                    // "0" over one character is not negative; inside that branch a blank level
                    // falls back to "2".
                    if (TrFuncs.StrNCmp(dt_HospInfor.Rows[0]["cLevel"].ToString().Trim(), "0", 1) >= 0)
                    {
                        if (dt_HospInfor.Rows[0]["cLevel"].ToString().Trim().Length > 0)
                        {
                            TrPublic.loginInfo.cJong = dt_HospInfor.Rows[0]["cLevel"].ToString().Trim();
                        }
                        else
                        {
                            TrPublic.loginInfo.cJong = "2";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the intake summary from the layout's counters and header, stamps it with the
        /// current time, and hands it to onDataJubsu; any exception, including an unset delegate,
        /// is written to the console and turns into a false result.
        /// </summary>
        private bool cSamLoadV060_dataJubsu(object sender, clsLayout cSL)
        {
            string sNowDt = "";
            clsReference.STRUCT_LST stLST = new clsReference.STRUCT_LST();

            try
            {
                // The invariant format info keeps the timestamp in the same yyyy-MM-dd HH:mm:ss
                // shape whatever the machine's locale is.
                sNowDt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);


                //dts파일내용을 읽어서 전송(class내용참조)
                stLST.nGunsu = cSL.cZChung.nGunsu; //xml에 원본 건수
                stLST.nSamRevisionGunsu = cSL.iSamRevisionGunsu;
                stLST.nSamCautionGunsu = cSL.iSamCautionGunsu;
                stLST.nOmissionGunsu = cSL.iOmissionGunsu;
                stLST.nPossibleGunsu = cSL.iPossibleGunsu;
                stLST.cJabo_code = cSL.cZChung.cBohum.Equals("8") ? cSL.cZChung.cJabo_code : ""; //국비환자일때만 분류기호체크함
                stLST.dtWorkDay = sNowDt; // 예측로그 처리 : 끊어진 시간체크용으로 사용함(EMR)
                stLST.cVersion = cSL.cZChung.cVersion; //xml에서 가저온 버전
                stLST.cChasu = cSL.cZChung.cChasu; //xml에서 가저온 차수
                stLST.cChungyymm = TrFuncs.MidX(cSL.cZChung.cdChungday, 1, 6);//예측결과 테이블에서 분류 YYYYMM으로 가저옴
                // A blank or whitespace-only claim type is sent as "0"; otherwise the original
                // value is sent without trimming.
                stLST.cChungGubun = cSL.cZChung.cChungGubun.Trim().Equals(string.Empty) ? "0" : cSL.cZChung.cChungGubun;
                // The local path of the DTS file being loaded is passed along with the counts.
                stLST.SmartCheckLocalPath = this.DTSFileName;

                // The delegate is called synchronously, so anything it throws is caught below and
                // reported as a failed intake.
                onDataJubsu(stLST);
            }
            catch (Exception eStroed)
            {
                // Only the message is printed; callers see just the false return value.
                Console.WriteLine(eStroed.Message);
                return false;
            }
            return true;
        }

        #region "Deletgate tr_delegate : name, 대리자 유형, return type, argument type..."

        /// <summary>
        /// Both delegate types have the same signature: a line of text, the layout, a serial
        /// string, and a ref flag that the target can set for its caller to read.
        /// </summary>
        private delegate bool tr_delegate_check_jungsin_3(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3);
        private delegate bool tr_delegate_check_jungsin_4(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3);

        #endregion
    }
}
