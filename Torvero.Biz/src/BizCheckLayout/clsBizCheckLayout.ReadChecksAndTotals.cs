/*
 * Checks a parsed claim (header, first patient record, diagnosis list, treatment-line list and
 * special-note list). It derives the patient's start date and age, then runs every treatment line
 * through Check_JInryo and sets the line's cJH code and surcharge amount mGasanAmt. There is a
 * general variant and a DRG variant; the DRG variant also sets DRG instance state and ranks the
 * diagnoses. In both, the gifp_ lookup delegates must be bound before the treatment loop, and
 * st_BSuga is read right after each Check_JInryo call. CheckKeumAek compares header totals with
 * the instance counters and clears per-claim dictionaries, and Dispose releases the cached tables,
 * lists and dbMain.
 */
using System;
using System.Data;
using Torvero.BizSamLoad;
using BizLoadBase;
using BizMasterObject;
using TankDTS;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        // Methods
        public bool SamFileCheckChungGu_Read(clsLayout cSL, clsLoadBase clsPBT)
        {
            // cChungnum is an instance field, so the claim number stays set for later methods
            // after this read returns.
            cChungnum = cSL.cZChung.cChungnum;
            clsZChung zChung = cSL.cZChung;
            // Only the first entry of cZMyungList is used and updated, so the list must hold at
            // least one record.
            clsZMyung zMyung = cSL.cZMyungList[0];
            clsZSangList zSangList = cSL.cZSangList;
            clsZJinList zJinList = cSL.cZJinList;
            clsZSpecialList zSpecialList = cSL.cZSpecialList;
            // bExistSangweE stays false and is passed unchanged to Check_JInryo for every
            // treatment line.
            bool bExistSangweE = false;
            char cBohumKind = ' ';
            string date = "";
            string input = "";
            int age = 0;
            // 한방은 SamFileCheckChungGuHanbang 이 한방 마스터 조회를 연결해 둔다
            if (!this.IsHanbang)
            {
                // These seven bindings point the standard-fee lookups at the tbjbd10 routines, the
                // medication lookups at the tbjbd40 routines, and the sex lookup at
                // tr_auto_get_sang_sex. They must be set before the treatment loop below calls
                // Check_JInryo.
                this.gifp_check_std_fee = new tr_delegate_check_std_fee(this.tr_auto_check_tbjbd10);
                this.gifp_get_pay_type_std_fee = new tr_delegate_get_pay_type_std_fee(this.tr_auto_get_pay_type_tbjbd10);
                this.gifp_get_master_un_cost_std_fee = new tr_delegate_get_master_un_cost_std_fee(this.tr_auto_get_master_un_cost_tbjbd10);
                this.gifp_check_medc = new tr_delegate_check_medc(this.tr_auto_check_tbjbd40);
                this.gifp_get_pay_type_medc = new tr_delegate_get_pay_type_medc(this.tr_auto_get_pay_type_tbjbd40);
                this.gifp_get_master_un_cost_medc = new tr_delegate_get_master_un_cost_medc(this.tr_auto_get_master_un_cost_tbjbd40);
                this.gifp_get_sang_sex = new tr_delegate_get_sang_sex(this.tr_auto_get_sang_sex);
            }
            // The header object itself is changed, so any code that reads zChung.cVersion
            // afterwards sees "062" instead of "063".
            zChung.cVersion = zChung.cVersion.Equals("063") ? "062" : zChung.cVersion;
            // cBohumKind is derived from the insurance type. A blank type gives '4', "1" or "2" gives '2',
            // and any other value uses its first character. The age step below only tests for '2'
            // and '9'.
            if (zChung.cBohum == "")
            {
                cBohumKind = '4';
            }
            else if ((zChung.cBohum == "1") || (zChung.cBohum == "2"))
            {
                cBohumKind = '2';
            }
            else
            {
                cBohumKind = cSL.cZChung.cBohum[0];
            }
            // The flag is reset for each call and becomes 'Y' only when the record's start date
            // has exactly 8 characters and parses as a date. The check runs before the blank-date
            // fill below, so a blank start date still leaves 'N'.
            this.lc_valid_yn_recu_fr_dt = 'N';
            if ((TrFuncs.LenX(zMyung.cdGesiil.ToString()) == 8) && TrFuncs.IsValidDateTime(zMyung.cdGesiil.ToString()))
            {
                this.lc_valid_yn_recu_fr_dt = 'Y';
            }
            // A blank start date is replaced by the claim month cJinyymm with "01" appended, the
            // first day of that month.
            zMyung.cdGesiil = (zMyung.cdGesiil.Trim().Equals("") ? (zChung.cJinyymm + "01") : zMyung.cdGesiil);
            // The earliest diagnosis start date is chosen. The first entry's date is taken as it
            // stands, and a later entry replaces it only if it is a valid date whose numeric value
            // is smaller. For example, seed values of 300 then 200 end at 200, and an invalid
            // later value is ignored.
            for (int i = 0; i < zSangList.Count; i++)
            {
                clsZSang sang = zSangList[i];
                // The fallback at the end of each pass fills a blank date, so only the first pass
                // can take this branch.
                if (date == "")
                {
                    date = sang.cdGesiil;
                    if ((zChung.cJinGu == "5") && (date.Trim() == ""))
                    {
                        date = zMyung.cdGesiil;
                    }
                }
                else if (TrFuncs.IsValidDateTime(sang.cdGesiil) && (TrFuncs.StrToLong(sang.cdGesiil, true) < TrFuncs.StrToLong(date, true)))
                {
                    date = sang.cdGesiil;
                }
                // This fallback sits inside the loop, so an empty zSangList leaves date blank
                // here. The DRG variant fills it after the loop instead.
                if (date == "")
                {
                    date = zMyung.cdGesiil;
                }
            }
            // When "20" plus the first six characters of cJumin form a valid date, the age is
            // computed from cJumin directly, measured against the chosen start date.
            if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(zMyung.cJumin, 1, 6)))
            {
                // GetAgeJuminNum takes all three arguments by ref and writes the result into age.
                TrFuncs.GetAgeJuminNum(ref zMyung.cJumin, ref date, ref age);
            }
            else if (((TrFuncs.MidX(zMyung.cJumin, 8, 2) == "00") || (zMyung.cBohoJonggu == "4")) || (((TrFuncs.MidX(zMyung.cJumin, 3, 1) == "3") || (TrFuncs.MidX(zMyung.cJumin, 3, 1) == "4")) || (TrFuncs.MidX(zMyung.cJumin, 3, 1) == "5")))
            {
                // For these number patterns, the age is computed only when cBohumKind is '2' or '9'.
                // Otherwise the age is fixed at 30.
                if ((cBohumKind == '2') || (cBohumKind == '9'))
                {
                    // The number is rebuilt with "0101" placed between the first two characters
                    // and the seven characters from position 7. For example, "AB" + "0101" +
                    // "CDEFGHI" makes the age calculation treat January 1 as the birth day.
                    input = TrFuncs.MidX(zMyung.cJumin, 1, 2) + "0101" + TrFuncs.MidX(zMyung.cJumin, 7, 7);
                    TrFuncs.GetAgeJuminNum(ref input, ref date, ref age);
                }
                else
                {
                    // A default age of 30 is used when the rebuilt-number age does not apply.
                    age = 30;
                }
            }
            else
            {
                // A number that matches no pattern also gets the default age of 30.
                age = 30;
            }
            // The age is stored on the patient record so later checks can read it from
            // zMyung.nAge.
            zMyung.nAge = age;
            for (int j = 0; j < zJinList.Count; j++)
            {
                clsZJin jin = zJinList[j];
                // bJT011 is reset per line and reaches Check_JInryo as false.
                bool bJT011 = false;
                bool bSusul = false;
                bool bJsNote = false;
                // bJsNote marks a line that has a special note on the same serial and line number
                // with code JS005, JS006, JS007 or JS008. Such a line keeps cJH "1" instead of
                // taking the master value.
                for (int k = 0; k < zSpecialList.Count; k++)
                {
                    clsZSpecial special = zSpecialList[k];
                    // A note matches when its serial cIlyun and line nLine equal the treatment
                    // line's. Several matching notes have the same effect as one.
                    if (((special.cIlyun == jin.cIlyun) && (special.nLine == jin.nLine)) && (((special.cCode == "JS005") || (special.cCode == "JS006")) || ((special.cCode == "JS007") || (special.cCode == "JS008"))))
                    {
                        if (special.cCode == "JS005")
                        {
                            special.vcSpecial.Trim();
                        }
                        else if (special.cCode == "JS008")
                        {
                            special.vcSpecial.Trim();
                        }
                        else if (special.cCode == "JS006")
                        {
                            special.vcSpecial.Trim();
                        }
                        else if (special.cCode == "JS007")
                        {
                            special.vcSpecial.Trim();
                        }
                        bJsNote = true;
                    }
                }
                // The line date becomes cdChangeday when that field is non-blank and IsNumeric
                // returns 0. It becomes the record start date when cdChangeday is blank or no date
                // is held yet. Otherwise the previous line's date carries over.
                if ((jin.cdChangeday.Trim() != "") && (TrFuncs.IsNumeric(jin.cdChangeday.Trim()) == 0))
                {
                    date = jin.cdChangeday;
                }
                else if ((jin.cdChangeday.Trim() == "") || (date == ""))
                {
                    date = zMyung.cdGesiil;
                }
                // A result of -1 stops the loop at once. Lines before this one keep the cJH and
                // mGasanAmt already written, and later lines are not processed.
                if (this.Check_JInryo(clsPBT, ref jin, zMyung, zChung, bExistSangweE, this.dtComCD, bJT011) == -1)
                {
                    return this.bExistError;
                }
                // Type "1" lines take their codes from the st_BSuga master result. Types "2", "3",
                // "4", "7" and "8" are forced to cJH "1". Any other type keeps the cJH it has
                // after Check_JInryo.
                string sJinGubun = jin.cGubun.Trim();
                if (sJinGubun != null)
                {
                    if (sJinGubun == "1")
                    {
                        // "1" is the default before the master result is applied, and it remains
                        // when the master list is empty.
                        jin.cJH = "1";
                        zJinList[j].cJH = "1";
                        // With no master result, cJH has just been set to "1", so mGasanAmt
                        // becomes mAmount and the line ends early.
                        if (this.st_BSuga == null)
                        {
                            if (jin.cJH == "2")
                            {
                                jin.mGasanAmt = TrFuncs.RoundUp(jin.mAmount * (1.0 + (zMyung.nGasanyul * 0.01)), 3);
                            }
                            else
                            {
                                jin.mGasanAmt = jin.mAmount;
                            }
                            zJinList[j].mGasanAmt = jin.mGasanAmt;
                            continue;
                        }
                        // A line with a JS005–JS008 note keeps cJH "1" whatever the master says,
                        // but the surgery check below still runs.
                        if (bJsNote)
                        {
                            jin.cJH = "1";
                            zJinList[j].cJH = "1";
                        }
                        else if (this.st_BSuga.Count > 0)
                        {
                            jin.cJH = this.st_BSuga[0].cJH;
                            zJinList[j].cJH = this.st_BSuga[0].cJH;
                        }
                        if (this.st_BSuga.Count > 0)
                        {
                            // A master cSusul of "9" (after trimming) marks the patient and the
                            // line as surgical. Nothing here resets it, so one surgical line is
                            // enough for the whole record.
                            bSusul = this.st_BSuga[0].cSusul.Trim().Equals("9");
                            TrFuncs.StrToInt(this.st_BSuga[0].cJH, true);
                            if (bSusul)
                            {
                                zMyung.cSusul = "9";
                                jin.cSusul = "9";
                                cSL.cZMyungList[0].cSusul = "9";
                            }
                        }
                    }
                    else if ((sJinGubun == "2") || (sJinGubun == "7") || (sJinGubun == "8") || (sJinGubun == "3") || (sJinGubun == "4"))
                    {
                        jin.cJH = "1";
                        zJinList[j].cJH = "1";
                    }
                }
                // cJH "2" applies the surcharge rate as a percentage. For example, mAmount 1000
                // with nGasanyul 20 gives 1000 × 1.2 = 1200 before RoundUp. Every other cJH copies
                // mAmount unchanged.
                if (jin.cJH == "2")
                {
                    jin.mGasanAmt = TrFuncs.RoundUp(jin.mAmount * (1.0 + (zMyung.nGasanyul * 0.01)), 3);
                }
                else
                {
                    jin.mGasanAmt = jin.mAmount;
                }
                // jin is passed by ref to Check_JInryo, which can replace the local reference. The
                // list element is therefore written directly as well, so it holds the final
                // amount.
                zJinList[j].mGasanAmt = jin.mGasanAmt;
            }
            // bExistError is an instance flag that this method never clears, so it reports errors
            // set during this call or earlier.
            return this.bExistError;
        }

        /// <summary>
        /// This DRG variant sets the cost-lookup delegates on every call, whatever IsHanbang is,
        /// and it does not consult special notes.
        /// </summary>
        public bool SamFileCheckChungGuDRG_Read(clsLayout cSL, clsLoadBase clsPBT, DataTable dt_HospInfor)
        {
            cChungnum = cSL.cZChung.cChungnum;
            clsZChung zChung = cSL.cZChung;
            clsZMyung zMyung = cSL.cZMyungList[0];
            clsZSangList zSangList = cSL.cZSangList;
            clsZDJinList zDJinZList = cSL.cZDJinList;
            clsZJinList zJinList = cSL.cZJinList;
            clsZSpecialList zSpecialList = cSL.cZSpecialList;

            bool bExistSangweE = false;
            string date = "";
            // bDRG and strSutakKiho stay set on the instance after this call, and nothing here
            // resets them.
            this.bDRG = true;
            this.strSutakKiho = this.strYkiho;
            // The file's surcharge rate is overwritten with the hospital rate hosp_gasan, so every
            // cJH "2" line below uses that rate.
            zMyung.nGasanyul = zChung.hosp_gasan;
            this.gifp_check_std_fee = new tr_delegate_check_std_fee(this.tr_auto_check_tbjbd10);
            this.gifp_get_pay_type_std_fee = new tr_delegate_get_pay_type_std_fee(this.tr_auto_get_pay_type_tbjbd10);
            this.gifp_get_master_un_cost_std_fee = new tr_delegate_get_master_un_cost_std_fee(this.tr_auto_get_master_un_cost_tbjbd10);
            this.gifp_check_medc = new tr_delegate_check_medc(this.tr_auto_check_tbjbd40);
            this.gifp_get_pay_type_medc = new tr_delegate_get_pay_type_medc(this.tr_auto_get_pay_type_tbjbd40);
            this.gifp_get_master_un_cost_medc = new tr_delegate_get_master_un_cost_medc(this.tr_auto_get_master_un_cost_tbjbd40);
            this.gifp_get_sang_sex = new tr_delegate_get_sang_sex(this.tr_auto_get_sang_sex);
            this.lc_valid_yn_recu_fr_dt = 'N';
            if ((TrFuncs.LenX(zMyung.cdGesiil.ToString()) == 8) && TrFuncs.IsValidDateTime(zMyung.cdGesiil.ToString()))
            {
                this.lc_valid_yn_recu_fr_dt = 'Y';
            }
            char cBohumKind = ' ';
            // Only forms H010 and H011 map the insurance type: "4" → '1', "7" → '3', "1"/"2"/"5" →
            // '2', "9" → '4', anything else → '1'. Every other form gives '1', so only H010/H011
            // claims can reach the rebuilt-number age.
            if ((zChung.cSusik == "H010") || (zChung.cSusik == "H011"))
            {
                if (zChung.cBohum == "4")
                {
                    cBohumKind = '1';
                }
                else if (zChung.cBohum == "7")
                {
                    cBohumKind = '3';
                }
                else if ((zChung.cBohum == "1") || (zChung.cBohum == "2") || (zChung.cBohum == "5"))
                {
                    cBohumKind = '2';
                }
                else if (zChung.cBohum == "9")
                {
                    cBohumKind = '4';
                }
                else
                {
                    cBohumKind = '1';
                }
            }
            else
            {
                cBohumKind = '1';
            }

            zMyung.cdGesiil = (zMyung.cdGesiil.Trim().Equals("") ? (zChung.cJinyymm + "01") : zMyung.cdGesiil);
            for (int i = 0; i < zSangList.Count; i++)
            {
                clsZSang sang = zSangList[i];
                // The first diagnosis is ranked "1" and all others "2", replacing any rank read
                // from the file.
                sang.cSangGbn = (i == 0) ? "1" : "2";
                if (date == "")
                {
                    date = sang.cdGesiil;
                }
                else if (TrFuncs.IsValidDateTime(sang.cdGesiil) && (TrFuncs.StrToLong(sang.cdGesiil, true) < TrFuncs.StrToLong(date, true)))
                {
                    date = sang.cdGesiil;
                }

            }

            // Because this fallback comes after the loop, the date is filled even when zSangList
            // is empty.
            if (date == "")
            {
                date = zMyung.cdGesiil;
            }
            int age = 0;
            if (TrFuncs.IsValidDateTime("20" + TrFuncs.MidX(zMyung.cJumin, 1, 6)))
            {
                TrFuncs.GetAgeJuminNum(ref zMyung.cJumin, ref date, ref age);
            }
            else if (((TrFuncs.MidX(zMyung.cJumin, 8, 2) == "00") || (zMyung.cBohoJonggu == "4")) || (((TrFuncs.MidX(zMyung.cJumin, 3, 1) == "3") || (TrFuncs.MidX(zMyung.cJumin, 3, 1) == "4")) || (TrFuncs.MidX(zMyung.cJumin, 3, 1) == "5")))
            {
                // Here the rebuilt-number age applies when cBohumKind is '2' or '4'. The other variant
                // uses '2' and '9'.
                if ((cBohumKind == '2') || (cBohumKind == '4'))
                {
                    // The number is rebuilt the same way as in the general variant, with the month
                    // and day replaced by "0101".
                    string input = TrFuncs.MidX(zMyung.cJumin, 1, 2) + "0101" + TrFuncs.MidX(zMyung.cJumin, 7, 7);
                    TrFuncs.GetAgeJuminNum(ref input, ref date, ref age);
                }
                else
                {
                    age = 30;
                }
            }
            else
            {
                age = 30;
            }
            zMyung.nAge = age;
            for (int j = 0; j < zJinList.Count; j++)
            {
                clsZJin jin = zJinList[j];
                // The per-line date follows the same rule as the general variant: a cdChangeday
                // for which IsNumeric returns 0 wins, a blank gives the start date, and otherwise
                // the previous value carries over.
                if ((jin.cdChangeday.Trim() != "") && (TrFuncs.IsNumeric(jin.cdChangeday.Trim()) == 0))
                {
                    date = jin.cdChangeday;
                }
                else if ((jin.cdChangeday.Trim() == "") || (date == ""))
                {
                    date = zMyung.cdGesiil;
                }

                // false is always passed here, while the other variant passes its local bJT011.
                if (this.Check_JInryo(clsPBT, ref jin, zMyung, zChung, bExistSangweE, this.dtComCD, false) == -1)
                {
                    return this.bExistError;
                }
                string sJinGubun = jin.cGubun.Trim();
                if (sJinGubun != null)
                {
                    if (sJinGubun == "1")
                    {
                        jin.cJH = "1";
                        zJinList[j].cJH = "1";
                        // Unlike the general variant, a null master result does not end the line
                        // early. cJH stays "1" and the line still reaches the surcharge step.
                        if (this.st_BSuga != null)
                        {
                            if (this.st_BSuga.Count > 0)
                            {
                                jin.cJH = this.st_BSuga[0].cJH;
                                zJinList[j].cJH = this.st_BSuga[0].cJH;
                            }
                            if (this.st_BSuga.Count > 0)
                            {
                                // A master cSusul of "9" marks the record and the line as
                                // surgical, and nothing in the loop clears that mark.
                                bool bSusul = this.st_BSuga[0].cSusul.Trim().Equals("9");
                                TrFuncs.StrToInt(this.st_BSuga[0].cJH, true);
                                if (bSusul)
                                {
                                    zMyung.cSusul = "9";
                                    jin.cSusul = "9";
                                    cSL.cZMyungList[0].cSusul = "9";
                                }
                            }
                        }
                    }
                    else if ((sJinGubun == "2") || (sJinGubun == "7") || (sJinGubun == "8") || (sJinGubun == "3") || (sJinGubun == "4"))
                    {
                        jin.cJH = "1";
                        zJinList[j].cJH = "1";
                    }
                }
                // The rate applied here is hosp_gasan, copied into nGasanyul at the start of this
                // method.
                if (jin.cJH == "2")
                {
                    jin.mGasanAmt = TrFuncs.RoundUp(jin.mAmount * (1.0 + (zMyung.nGasanyul * 0.01)), 3);
                }
                else
                {
                    jin.mGasanAmt = jin.mAmount;
                }
                // The amount is written to the list element because Check_JInryo received jin by
                // ref and can have replaced the local reference.
                zJinList[j].mGasanAmt = jin.mGasanAmt;
            }
            return this.bExistError;
        }

        /// <summary>
        /// Compares the header's count and money totals with the instance counters tmpSerial and
        /// app_*. Each mismatch writes one error, ER0001 through ER0015, through WriteError,
        /// showing both values with commas. The counters must already hold the sums for the whole
        /// claim when this runs.
        /// </summary>
        public void CheckKeumAek(clsZChung cZChung)
        {
            // When the login's iUseGubun is 6, all comparisons are skipped, but the dictionaries
            // are still cleared below.
            if (TrPublic.loginInfo.iUseGubun != 6)
            {
                if (cZChung.nGunsu != this.tmpSerial)
                {
                    // ER0001 compares the header count nGunsu with tmpSerial. The other checks
                    // compare amounts.
                    this.WriteError(FORM_ADJUST, "ER0001", "", 1, "", "", "청구서와 명세서의 건수가 불일치합니다.", "(청구서 건수 : " + TrFuncs.InsertComma(cZChung.nGunsu.ToString()) + "  명세세 건수 : " + TrFuncs.InsertComma(this.tmpSerial.ToString()) + ")");
                }
                if (cZChung.mChong != this.app_total_amt)
                {
                    this.WriteError(FORM_ADJUST, "ER0002", "", 1, "", "", "청구서와 명세서의 총진료비가 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_total_amt.ToString()) + ")");
                }
                if (cZChung.mBonin != this.app_himself_amt)
                {
                    this.WriteError(FORM_ADJUST, "ER0003", "", 1, "", "", "청구서와 명세서의 본인일부부담금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBonin.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_himself_amt.ToString()) + ")");
                }
                if (cZChung.mJangae != this.app_caped_amt)
                {
                    this.WriteError(FORM_ADJUST, "ER0004", "", 1, "", "", "청구서와 명세서의 장애인기금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mJangae.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_caped_amt.ToString()) + ")");
                }
                if (cZChung.mChung != this.app_amt)
                {
                    this.WriteError(FORM_ADJUST, "ER0005", "", 1, "", "", "청구서와 명세서의 청구액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_amt.ToString()) + ")");
                }
                if (this.app_himself_amt_max != cZChung.mSelfOver)
                {
                    this.WriteError(FORM_ADJUST, "ER0006", "", 1, "", "", "청구서와 명세서의 본인부담 상한액 초과금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mSelfOver.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_himself_amt_max.ToString()) + ")");
                }
                if (this.app_bohoon != cZChung.mBohoonChung)
                {
                    this.WriteError(FORM_ADJUST, "ER0007", "", 1, "", "", "청구서와 명세서의 보훈청구액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBohoonChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_bohoon.ToString()) + ")");
                }
                if (this.app_jinryo != cZChung.mJinChong)
                {
                    this.WriteError(FORM_ADJUST, "ER0008", "", 1, "", "", "청구서와 명세서의 진료비 청구액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mJinChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_jinryo.ToString()) + ")");
                }
                // StrNCmp compares the first three characters of the version. For example, "085"
                // passes the "080" threshold and "079" does not. A cJinGu of "9" skips this check.
                if ((this.app_support != cZChung.mSupport) && ((cZChung.cJinGu != "9") && (TrFuncs.StrNCmp(cZChung.cVersion, "080", 3) >= 0)))
                {
                    this.WriteError(FORM_ADJUST, "ER0009", "", 1, "", "", "청구서와 명세서의 지원금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mSupport.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_support.ToString()) + ")");
                }
                if (this.app_100bonin != cZChung.mBaekBoninChong)
                {
                    // ER0010 is reported for versions from "083" up, or from "074" through "077".
                    // For example, "075" is reported, while "080" is not.
                    if ((TrFuncs.StrNCmp(cZChung.cVersion, "083", 3) >= 0) || ((TrFuncs.StrNCmp(cZChung.cVersion, "074", 3) >= 0) && (TrFuncs.StrNCmp(cZChung.cVersion, "077", 3) <= 0)))
                    {
                        this.WriteError(FORM_ADJUST, "ER0010", "", 1, "", "", "청구서와 명세서의 100/100 본인부담금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekBoninChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_100bonin.ToString()) + ")");
                    }
                }
                // ER0011 applies only from version "085" up.
                if ((this.app_bohoonbonin != cZChung.mBohoonBonin) && (TrFuncs.StrNCmp(cZChung.cVersion, "085", 3) >= 0))
                {
                    this.WriteError(FORM_ADJUST, "ER0011", "", 1, "", "", "청구서와 명세서의 보훈 본인일부부담금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBohoonBonin.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_bohoonbonin.ToString()) + ")");
                }
                if (this.app_100underchong != cZChung.mBaekUnderChong)
                {
                    // ER0012 is reported for versions from "087" up, or exactly "078" or "079".
                    // For example, "080" is not reported.
                    if (((TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0) || (TrFuncs.StrNCmp(cZChung.cVersion, "078", 3) == 0)) || (TrFuncs.StrNCmp(cZChung.cVersion, "079", 3) == 0))
                    {
                        this.WriteError(FORM_ADJUST, "ER0012", "", 1, "", "", "청구서와 명세서의 100/100미만 총액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekUnderChong.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_100underchong.ToString()) + ")");
                    }
                }
                // ER0013 through ER0015 apply only from version "087" up.
                if ((this.app_100underbonin != cZChung.mBaekUnderBonin) && (TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0))
                {
                    this.WriteError(FORM_ADJUST, "ER0013", "", 1, "", "", "청구서와 명세서의 100/100미만 본인부담금이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekUnderBonin.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_100underbonin.ToString()) + ")");
                }
                if ((this.app_100underchung != cZChung.mBaekUnderChung) && (TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0))
                {
                    this.WriteError(FORM_ADJUST, "ER0014", "", 1, "", "", "청구서와 명세서의 100/100미만 청구액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekUnderChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_100underchung.ToString()) + ")");
                }
                if ((this.app_100underbchung != cZChung.mBaekUnderBhChung) && (TrFuncs.StrNCmp(cZChung.cVersion, "087", 3) >= 0))
                {
                    this.WriteError(FORM_ADJUST, "ER0015", "", 1, "", "", "청구서와 명세서의 100/100미만 보훈청구액이 불일치합니다.", "(청구서 금액 : " + TrFuncs.InsertComma(cZChung.mBaekUnderBhChung.ToString()) + "  명세세 합계금액 : " + TrFuncs.InsertComma(this.app_100underbchung.ToString()) + ")");
                }
            }
            // Both dictionaries are emptied on every call, whatever the user type, so the next
            // claim starts with no entries.
            this.sdSujinDouble.Clear();
            this.sdsonoadd.Clear();
        }
        /// <summary>
        /// The null checks let Dispose run when some caches were never created. The fields are not
        /// nulled afterwards, so they still refer to the emptied lists and disposed tables.
        /// </summary>
        public void Dispose()
        {
            this.tmpSujinDouble = null;
            this.YakGwanri_Double_Create = null;
            this.valid_recu_fr_dt = null;
            if (this.dtComCD != null)
            {
                // dtComCD is the table passed to Check_JInryo on every line, so no read method
                // should run after Dispose.
                this.dtComCD.Dispose();
            }
            if (this.st_BJaer != null)
            {
                this.st_BJaer.Clear();
            }
            if (this.st_BSangs != null)
            {
                this.st_BSangs.Clear();
            }
            if (this.st_BSuga != null)
            {
                this.st_BSuga.Clear();
            }
            if (this.dt_BSuip_stack != null)
            {
                this.dt_BSuip_stack.Dispose();
            }
            if (this.st_BWonrs != null)
            {
                this.st_BWonrs.Clear();
            }
            if (this.st_BYaka != null)
            {
                this.st_BYaka.Clear();
            }
            if (this.st_BYakalow != null)
            {
                this.st_BYakalow.Clear();
            }
            if (this.dt_HanSang_stack != null)
            {
                this.dt_HanSang_stack.Dispose();
            }
            if (this.dt_HHyul_stack != null)
            {
                this.dt_HHyul_stack.Dispose();
            }
            if (this.dt_HSug1_stack != null)
            {
                this.dt_HSug1_stack.Dispose();
            }
            if (this.dt_HSug3_stack != null)
            {
                this.dt_HSug3_stack.Dispose();
            }
            if (this.dt_YJoje_stack != null)
            {
                this.dt_YJoje_stack.Dispose();
            }
            if (this.dt_YOjae_stack != null)
            {
                this.dt_YOjae_stack.Dispose();
            }
            if (this.dt_YYaka_stack != null)
            {
                this.dt_YYaka_stack.Dispose();
            }
            if (this.st_DuplSang != null)
            {
                this.st_DuplSang.Clear();
            }
            // dbMain is disconnected last, after all cached tables and lists have been released.
            if (this.dbMain != null)
            {
                this.dbMain.Disconnect();
            }
        }
    }
}
