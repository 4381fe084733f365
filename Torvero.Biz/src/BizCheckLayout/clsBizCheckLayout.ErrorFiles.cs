/*
 * Turns the error rows gathered in the shared dtResult table into output. The two WriteError
 * overloads add rows to it, and Error_Double keeps them from repeating an existing row, so they
 * must run before any reader. Write_Error_DTSFile then appends Prediction_Output objects to the
 * layout for some login modes. For the other modes it routes to one of five writers, which append
 * pipe-delimited lines to .EDT files named from DTSFileName. Write_Error_Balance writes a single
 * balance file instead. Every writer and Write_Error_Balance also add up the four cChGubun
 * counters on the layout.
 */
using Torvero.BizSamLoad;
using BizLoadBase;
using System;
using System.Collections.Generic;
using System.Data;
using BizMasterObject;
using System.Linq;
using System.Text;
using System.IO;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Turns dtResult rows into output for the current login mode. For modes 6, 3 and 4 the
        /// rows are appended to cSL.outputs. For any other mode the layout's nGubun picks which
        /// .EDT file writer runs.
        /// </summary>
        public void Write_Error_DTSFile(clsLayout cSL, clsLoadBase clsPBT)
        {
            // Only iUseGubun 6, 3 and 4 build objects here. Any other value writes files through
            // the else branch.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 4)
            {
                int x = 0;
                string cChart = string.Empty;
                string cSujin = string.Empty;

                // Starts at the number of outputs the layout already holds, so rows converted by
                // an earlier call are not added again. With 3 outputs and 5 rows, only rows 3 and
                // 4 are converted. A layout whose outputs were filled elsewhere would shift this
                // start point.
                for (int ix = cSL.outputs.Count; ix < dtResult.Rows.Count; ix++)
                {
                    // Reset for every row, so a row without a match in cZMyungList gets empty
                    // chart and sujin values instead of the previous row's.
                    cChart = string.Empty;
                    cSujin = string.Empty;

                    // Takes the first cZMyungList entry whose trimmed cIlyun equals the row's
                    // trimmed cIlyun; the break stops at that first match.
                    for (x = 0; x < cSL.cZMyungList.Count; x++)
                    {
                        if (cSL.cZMyungList[x].cIlyun.Trim() == dtResult.Rows[ix]["cIlyun"].ToString().Trim())
                        {
                            cChart = cSL.cZMyungList[x].cChart.Trim();
                            cSujin = cSL.cZMyungList[x].cSujin.Trim();
                            break;
                        }
                    }

                    clsReference.Prediction_Output clsPO = new clsReference.Prediction_Output();
                    clsPO.cIlyun = dtResult.Rows[ix]["cIlyun"].ToString().Trim();
                    clsPO.cChart = cChart;
                    clsPO.cSujin = cSujin;
                    clsPO.nLine = dtResult.Rows[ix]["nLine"].ToString().Trim();
                    clsPO.cCode = dtResult.Rows[ix]["cCode"].ToString().Trim();
                    clsPO.cTaskid = dtResult.Rows[ix]["cErrCode"].ToString().Trim();
                    clsPO.cTasknm = dtResult.Rows[ix]["cErrMsg"].ToString().Trim();
                    clsPO.cTaskGbn = dtResult.Rows[ix]["cChGubun"].ToString().Trim();
                    clsPO.cHosCode = string.Empty;
                    clsPO.cdGesiil = string.Empty;
                    // Set to "Y" when clsPBT reports a user setting for this task type (cChGubun)
                    // and error code pair, otherwise "N".
                    clsPO.cUserSet = clsPBT.get_userset_exists(clsPO.cTaskGbn,clsPO.cTaskid) ? "Y": "N";

                    // In mode 3 cCheGubun only records whether cChubangNum is present: blank or
                    // whitespace gives "1", anything else "2". Modes 6 and 4 copy the trimmed
                    // value itself.
                    if (TrPublic.loginInfo.iUseGubun == 3)
                    {
                        if (string.IsNullOrWhiteSpace(dtResult.Rows[ix]["cChubangNum"].ToString().Trim())){
                            clsPO.cCheGubun = "1";
                        }
                        else{
                            clsPO.cCheGubun = "2";
                        }
                    }
                    else
                    {
                        clsPO.cCheGubun = dtResult.Rows[ix]["cChubangNum"].ToString().Trim();
                    }

                    // Only nFile "6" and "4" fill cHosCode and cdGesiil. Every other nFile keeps
                    // the empty strings set above.
                    switch (dtResult.Rows[ix]["nFile"].ToString())
                    {
                        case "6":
                            foreach (clsZJin _cZJin in cSL.cZJinList)
                            {
                                // Only the row side is trimmed, so a cZJinList entry whose cIlyun
                                // has padding never matches. nLine is compared as text, so "3"
                                // matches 3 but "03" does not. The first match wins.
                                if (dtResult.Rows[ix]["cIlyun"].ToString().Trim() == _cZJin.cIlyun && dtResult.Rows[ix]["nLine"].ToString().Trim() == _cZJin.nLine.ToString())
                                {
                                    clsPO.cHosCode = _cZJin.cHosCode;
                                    clsPO.cdGesiil = _cZJin.cdChangeday;
                                    break;
                                }
                            }
                            break;

                        case "4":
                            foreach (clsZChubang _cZChubang in cSL.cZChubangList)
                            {
                                // All three keys must match: cIlyun, cChubangNum and nLine. There
                                // is no break, so when several cZChubangList entries match, the
                                // last one's values are kept.
                                if (dtResult.Rows[ix]["cIlyun"].ToString().Trim() == _cZChubang.cIlyun && dtResult.Rows[ix]["cChubangNum"].ToString().Trim() == _cZChubang.cChebangNum && dtResult.Rows[ix]["nLine"].ToString().Trim() == _cZChubang.nLine.ToString())
                                {
                                    clsPO.cHosCode = _cZChubang.cHosCode;
                                    // cdGesiil is taken from the matched cChebangNum through MidX
                                    // with arguments 1 and 8, not from a date field as in the "6"
                                    // case.
                                    clsPO.cdGesiil = TrFuncs.MidX(_cZChubang.cChebangNum, 1, 8);
                                }
                            }
                            break;
                    }

                    // Each row adds one output. This raises outputs.Count, which is where the next
                    // call's loop begins.
                    cSL.outputs.Add(clsPO);
                }
            }
            else
            {
                // The layout's nGubun picks the file set. 8 goes to DRG, 4 to IA, 5 to IKM, and 2
                // and 7 share the KM writer, which tells them apart by file suffix. Every other
                // value goes to the MD writer.
                switch (cSL.cZChung.nGubun)
                {
                    case 8:
                        WriteError_DRG(cSL);
                        break;
                    case 4:
                        WriteError_IA(cSL);
                        break;
                    case 5:
                        WriteError_IKM(cSL);
                        break;
                    case 2:
                    case 7:
                        WriteError_KM(cSL);
                        break;
                    default:
                        WriteError_MD(cSL);
                        break;
                }
            }
        }

        /// <summary>
        /// DRG 심결조정 에러메시지 DTS 파일생성
        /// </summary>
        private void WriteError_DRG(clsLayout cSL)
        {
            // One builder is reused for every row and emptied after each line is routed.
            StringBuilder strWrite = new StringBuilder();
            // Each writer is opened in append mode with the platform default encoding. A missing
            // file is created, and lines from earlier runs with the same DTSFileName stay in
            // place. All six files are opened even when no row goes to them.
            StreamWriter swCGMSG = new StreamWriter(this.DTSFileName + "_DRG_CGMSG.EDT", true, Encoding.Default);
            StreamWriter swMYMSG = new StreamWriter(this.DTSFileName + "_DRG_MYMSG.EDT", true, Encoding.Default);
            StreamWriter swMSMSG = new StreamWriter(this.DTSFileName + "_DRG_MSMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG = new StreamWriter(this.DTSFileName + "_DRG_JRMSG.EDT", true, Encoding.Default);
            StreamWriter swSPMSG = new StreamWriter(this.DTSFileName + "_DRG_SPMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG_H = new StreamWriter(this.DTSFileName + "_DRG_JRMSG_H.EDT", true, Encoding.Default);

            // Walks every row from index 0, not from an offset like the prediction branch. A
            // second call for the same table appends the same lines again.
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                // Line layout:
                // strYkiho|cChungnum|cIlyun|[cChubangNum|]nLine|cChGubun|cErrCode||||cErrModify.
                // nFile "1" leaves out cIlyun and nLine, and nFile "5" leaves out nLine. For an
                // nFile "2" row this gives Y|C|I|L|G|E||||M.
                strWrite.Append(strYkiho + "|");
                strWrite.Append(this.cChungnum + "|");
                if (dtResult.Rows[i]["nFile"].ToString() != "1")
                {
                    strWrite.Append(dtResult.Rows[i]["cIlyun"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() == "4")   // 전문이 '4' 일 때 처방전교부번호 삽입.
                {
                    strWrite.Append(dtResult.Rows[i]["cChubangNum"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() != "1" && dtResult.Rows[i]["nFile"].ToString() != "5")
                {
                    strWrite.Append(dtResult.Rows[i]["nLine"] + "|");
                }
                strWrite.Append(dtResult.Rows[i]["cChGubun"] + "|");
                strWrite.Append(dtResult.Rows[i]["cErrCode"] + "|");
                // These three appends leave three empty fields between cErrCode and cErrModify, so
                // cErrModify is always the last field.
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append("|");
                // Appending an empty string turns cErrModify into text; a DBNull value prints as
                // nothing.
                strWrite.Append(dtResult.Rows[i]["cErrModify"] + "");

                // The DRG set has no file for nFile "4" or "8". Such rows, and any other unlisted
                // value, are built and counted but written nowhere. nFile "6" goes to the _H file
                // and "7" to the plain JRMSG file.
                switch (dtResult.Rows[i]["nFile"].ToString())
                {
                    case "1":
                        swCGMSG.WriteLine(strWrite.ToString());
                        break;
                    case "2":
                        swMSMSG.WriteLine(strWrite.ToString());
                        break;
                    case "3":
                        swSPMSG.WriteLine(strWrite.ToString());
                        break;
                    case "5":
                        swMYMSG.WriteLine(strWrite.ToString());
                        break;
                    case "6":
                        swJRMSG_H.WriteLine(strWrite.ToString());
                        break;
                    case "7":
                        swJRMSG.WriteLine(strWrite.ToString());
                        break;


                }

                // Clears the builder so the next row starts from an empty line.
                strWrite.Remove(0, strWrite.Length);

                // Rows are counted whether or not a file took their line. StrToEnum is called with
                // ignore-case true, and any cChGubun outside Omission, Possible, SamCaution and SamRevision adds to no counter.
                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;

                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }
            }

            // 클래스 닫기
            swCGMSG.Close();
            // The writers are closed only at the end, so buffered lines reach disk only when the
            // loop finishes.
            swMYMSG.Close();
            swMSMSG.Close();
            swJRMSG.Close();
            swSPMSG.Close();
            swJRMSG_H.Close();
        }

        /// <summary>
        /// IA 일반내과 에러메시지 DTS 파일생성
        /// </summary>
        private void WriteError_IA(clsLayout cSL)
        {
            // The IA writer uses the same line layout as DRG but a different file set: it adds
            // CBMSG for prescription rows and CGMSG_G for nFile "8", and has no JRMSG_H.
            StringBuilder strWrite = new StringBuilder();
            StreamWriter swCGMSG = new StreamWriter(this.DTSFileName + "_IA_CGMSG.EDT", true, Encoding.Default);
            StreamWriter swCGMSG_G = new StreamWriter(this.DTSFileName + "_IA_CGMSG_G.EDT", true, Encoding.Default);
            StreamWriter swMYMSG = new StreamWriter(this.DTSFileName + "_IA_MYMSG.EDT", true, Encoding.Default);
            StreamWriter swMSMSG = new StreamWriter(this.DTSFileName + "_IA_MSMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG = new StreamWriter(this.DTSFileName + "_IA_JRMSG.EDT", true, Encoding.Default);
            StreamWriter swCBMSG = new StreamWriter(this.DTSFileName + "_IA_CBMSG.EDT", true, Encoding.Default);
            StreamWriter swSPMSG = new StreamWriter(this.DTSFileName + "_IA_SPMSG.EDT", true, Encoding.Default);

            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                strWrite.Append(strYkiho + "|");
                strWrite.Append(this.cChungnum + "|");
                if (dtResult.Rows[i]["nFile"].ToString() != "1")
                {
                    strWrite.Append(dtResult.Rows[i]["cIlyun"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() == "4")   // 전문이 '4' 일 때 처방전교부번호 삽입.
                {
                    strWrite.Append(dtResult.Rows[i]["cChubangNum"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() != "1" && dtResult.Rows[i]["nFile"].ToString() != "5")
                {
                    strWrite.Append(dtResult.Rows[i]["nLine"] + "|");
                }
                strWrite.Append(dtResult.Rows[i]["cChGubun"] + "|");
                strWrite.Append(dtResult.Rows[i]["cErrCode"] + "|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append(dtResult.Rows[i]["cErrModify"] + "");

                // Routing for IA: "4" goes to CBMSG, "6" to JRMSG and "8" to CGMSG_G. nFile "7"
                // and any other unlisted value reach no file.
                switch (dtResult.Rows[i]["nFile"].ToString())
                {
                    case "1":
                        swCGMSG.WriteLine(strWrite.ToString());
                        break;
                    case "2":
                        swMSMSG.WriteLine(strWrite.ToString());
                        break;
                    case "3":
                        swSPMSG.WriteLine(strWrite.ToString());
                        break;
                    case "4":
                        swCBMSG.WriteLine(strWrite.ToString());
                        break;
                    case "5":
                        swMYMSG.WriteLine(strWrite.ToString());
                        break;
                    case "6":
                        swJRMSG.WriteLine(strWrite.ToString());
                        break;
                    case "8":
                        swCGMSG_G.WriteLine(strWrite.ToString());
                        break;
                }

                strWrite.Remove(0, strWrite.Length);

                // The same counting as in the DRG writer. Each row adds to at most one of the four
                // counters on cSL.
                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;

                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }
            }

            // 클래스 닫기
            swCGMSG.Close();
            swCGMSG_G.Close();
            swMYMSG.Close();
            swMSMSG.Close();
            swJRMSG.Close();
            swCBMSG.Close();
            swSPMSG.Close();
        }

        /// <summary>
        /// IKM 순환기 에러메시지 DTS 파일생성
        /// </summary>
        private void WriteError_IKM(clsLayout cSL)
        {
            // The IKM writer opens no CBMSG file. Rows with nFile "4" still get cChubangNum in
            // their line but are written nowhere.
            StringBuilder strWrite = new StringBuilder();
            StreamWriter swCGMSG = new StreamWriter(this.DTSFileName + "_IKM_CGMSG.EDT", true, Encoding.Default);
            StreamWriter swCGMSG_G = new StreamWriter(this.DTSFileName + "_IKM_CGMSG_G.EDT", true, Encoding.Default);
            StreamWriter swMYMSG = new StreamWriter(this.DTSFileName + "_IKM_MYMSG.EDT", true, Encoding.Default);
            StreamWriter swMSMSG = new StreamWriter(this.DTSFileName + "_IKM_MSMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG = new StreamWriter(this.DTSFileName + "_IKM_JRMSG.EDT", true, Encoding.Default);
            StreamWriter swSPMSG = new StreamWriter(this.DTSFileName + "_IKM_SPMSG.EDT", true, Encoding.Default);

            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                strWrite.Append(strYkiho + "|");
                strWrite.Append(this.cChungnum + "|");
                if (dtResult.Rows[i]["nFile"].ToString() != "1")
                {
                    strWrite.Append(dtResult.Rows[i]["cIlyun"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() == "4")   // 전문이 '4' 일 때 처방전교부번호 삽입.
                {
                    strWrite.Append(dtResult.Rows[i]["cChubangNum"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() != "1" && dtResult.Rows[i]["nFile"].ToString() != "5")
                {
                    strWrite.Append(dtResult.Rows[i]["nLine"] + "|");
                }
                strWrite.Append(dtResult.Rows[i]["cChGubun"] + "|");
                strWrite.Append(dtResult.Rows[i]["cErrCode"] + "|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append(dtResult.Rows[i]["cErrModify"] + "");

                // IKM routing matches IA except that "4" is missing.
                switch (dtResult.Rows[i]["nFile"].ToString())
                {
                    case "1":
                        swCGMSG.WriteLine(strWrite.ToString());
                        break;
                    case "2":
                        swMSMSG.WriteLine(strWrite.ToString());
                        break;
                    case "3":
                        swSPMSG.WriteLine(strWrite.ToString());
                        break;
                    case "5":
                        swMYMSG.WriteLine(strWrite.ToString());
                        break;
                    case "6":
                        swJRMSG.WriteLine(strWrite.ToString());
                        break;
                    case "8":
                        swCGMSG_G.WriteLine(strWrite.ToString());
                        break;
                }

                strWrite.Remove(0, strWrite.Length);

                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;

                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }

            }

            // 클래스 닫기
            swCGMSG.Close();
            swCGMSG_G.Close();
            swMYMSG.Close();
            swMSMSG.Close();
            swJRMSG.Close();
            swSPMSG.Close();
        }

        /// <summary>
        /// KM 재활 영상과 에러메시지 DTS 파일생성
        /// </summary>
        private void WriteError_KM(clsLayout cSL)
        {
            StringBuilder strWrite = new StringBuilder();
            String sKM = String.Empty;
            // nGubun 7 writes under "_CKM" and every other value under "_KM". Both 2 and 7 reach
            // this method from Write_Error_DTSFile.
            sKM = cSL.cZChung.nGubun.Equals(7) ? "_CKM" : "_KM";
          
            StreamWriter swCGMSG = new StreamWriter(this.DTSFileName + sKM + "_CGMSG.EDT", true, Encoding.Default);
            StreamWriter swMYMSG = new StreamWriter(this.DTSFileName + sKM + "_MYMSG.EDT", true, Encoding.Default);
            StreamWriter swMSMSG = new StreamWriter(this.DTSFileName + sKM + "_MSMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG = new StreamWriter(this.DTSFileName + sKM + "_JRMSG.EDT", true, Encoding.Default);
            StreamWriter swSPMSG = new StreamWriter(this.DTSFileName + sKM + "_SPMSG.EDT", true, Encoding.Default);

            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                strWrite.Append(strYkiho + "|");
                strWrite.Append(this.cChungnum + "|");
                if (dtResult.Rows[i]["nFile"].ToString() != "1")
                {
                    strWrite.Append(dtResult.Rows[i]["cIlyun"] + "|");
                }
                // Unlike the other writers, KM never inserts cChubangNum, so an nFile "4" row has
                // the same field layout as a detail row. It also has no file to go to.
                if (dtResult.Rows[i]["nFile"].ToString() != "1" && dtResult.Rows[i]["nFile"].ToString() != "5")
                {
                    strWrite.Append(dtResult.Rows[i]["nLine"] + "|");
                }
                strWrite.Append(dtResult.Rows[i]["cChGubun"] + "|");
                strWrite.Append(dtResult.Rows[i]["cErrCode"] + "|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append(dtResult.Rows[i]["cErrModify"] + "");

                // KM routes only nFile 1, 2, 3, 5 and 6. Every other value is counted but written
                // nowhere.
                switch (dtResult.Rows[i]["nFile"].ToString())
                {
                    case "1":
                        swCGMSG.WriteLine(strWrite.ToString());
                        break;
                    case "2":
                        swMSMSG.WriteLine(strWrite.ToString());
                        break;
                    case "3":
                        swSPMSG.WriteLine(strWrite.ToString());
                        break;
                    case "5":
                        swMYMSG.WriteLine(strWrite.ToString());
                        break;
                    case "6":
                        swJRMSG.WriteLine(strWrite.ToString());
                        break;
                }

                strWrite.Remove(0, strWrite.Length);

                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;

                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }

            }
            
            // 클래스 닫기
            swCGMSG.Close();
            swMYMSG.Close();
            swMSMSG.Close();
            swJRMSG.Close();
            swSPMSG.Close();
        }

        /// <summary>
        /// MD , PG , PC , CAR 에러메시지 DTS 파일생성
        /// </summary>
        private void WriteError_MD(clsLayout cSL)
        {
            string sname = string.Empty;

            // Picks the suffix from nGubun: 3 gives _PC, 6 _CAR, 9 _PG, and any other value _MD.
            // Only values that Write_Error_DTSFile does not send elsewhere reach this method.
            switch (cSL.cZChung.nGubun)
            {
                case 3:
                    sname = "_PC";
                    break;
                case 6:
                    sname = "_CAR";
                    break;
                case 9:
                    sname = "_PG";
                    break;
                default:
                    sname = "_MD";
                    break;
            }

            StringBuilder strWrite = new StringBuilder();
            // Six append-mode files, including CBMSG, so unlike IKM and KM the MD set keeps
            // prescription rows.
            StreamWriter swCGMSG = new StreamWriter(this.DTSFileName + sname + "_CGMSG.EDT", true, Encoding.Default);
            StreamWriter swMYMSG = new StreamWriter(this.DTSFileName + sname + "_MYMSG.EDT", true, Encoding.Default);
            StreamWriter swMSMSG = new StreamWriter(this.DTSFileName + sname + "_MSMSG.EDT", true, Encoding.Default);
            StreamWriter swJRMSG = new StreamWriter(this.DTSFileName + sname + "_JRMSG.EDT", true, Encoding.Default);
            StreamWriter swCBMSG = new StreamWriter(this.DTSFileName + sname + "_CBMSG.EDT", true, Encoding.Default);
            StreamWriter swSPMSG = new StreamWriter(this.DTSFileName + sname + "_SPMSG.EDT", true, Encoding.Default);

            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                strWrite.Append(strYkiho + "|");
                strWrite.Append(this.cChungnum + "|");
                if (dtResult.Rows[i]["nFile"].ToString() != "1")
                {
                    strWrite.Append(dtResult.Rows[i]["cIlyun"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() == "4")   // 전문이 '4' 일 때 처방전교부번호 삽입.
                {
                    strWrite.Append(dtResult.Rows[i]["cChubangNum"] + "|");
                }
                if (dtResult.Rows[i]["nFile"].ToString() != "1" && dtResult.Rows[i]["nFile"].ToString() != "5")
                {
                    strWrite.Append(dtResult.Rows[i]["nLine"] + "|");
                }
                strWrite.Append(dtResult.Rows[i]["cChGubun"] + "|");
                strWrite.Append(dtResult.Rows[i]["cErrCode"] + "|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append("|");
                strWrite.Append(dtResult.Rows[i]["cErrModify"] + "");

                // MD routing covers nFile "1" to "6". Values such as "7" or "8" are counted but
                // not written.
                switch (dtResult.Rows[i]["nFile"].ToString())
                {
                    case "1":
                        swCGMSG.WriteLine(strWrite.ToString());
                        break;
                    case "2":
                        swMSMSG.WriteLine(strWrite.ToString());
                        break;
                    case "3":
                        swSPMSG.WriteLine(strWrite.ToString());
                        break;
                    case "4":
                        swCBMSG.WriteLine(strWrite.ToString());
                        break;
                    case "5":
                        swMYMSG.WriteLine(strWrite.ToString());
                        break;
                    case "6":
                        swJRMSG.WriteLine(strWrite.ToString());
                        break;
                }

                strWrite.Remove(0, strWrite.Length);

                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;

                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }
            }

            // 클래스 닫기
            swCGMSG.Close();
            swMYMSG.Close();
            swMSMSG.Close();
            swJRMSG.Close();
            swCBMSG.Close();
            swSPMSG.Close();
        }

        // 잔고정산 파일 생성.
        public Boolean Write_Error_Balance(clsLayout cSL, clsLoadBase clsPBT, string sPath ) {

            // Writes one line for every dtResult row to sPath and returns true once the loop ends.
            // Any exception from the loop or file access reaches the caller instead.
            StringBuilder strWrite = new StringBuilder();
            String sErrType = string.Empty;
            byte[] byTemp;
            // Opened with append false, so an existing file at sPath is replaced, not extended.
            StreamWriter swBALMSG = new StreamWriter(sPath, false, Encoding.Default);

            // Counting happens before the line is built, so a row is counted even if building its
            // line throws later.
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                // 판독결과 설정
                switch (clsReference.ENUMConverter.StrToEnum<clsReference.BRULM.cChGubun>(dtResult.Rows[i]["cChGubun"].ToString(), true))
                {
                    case clsReference.BRULM.cChGubun.Omission:
                        cSL.iOmissionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.Possible:
                        cSL.iPossibleGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamCaution:
                        cSL.iSamCautionGunsu++;
                        break;
                    case clsReference.BRULM.cChGubun.SamRevision:
                        cSL.iSamRevisionGunsu++;
                        break;
                }

                sErrType = string.Empty;
                // Looks up the master message by the first character of the trimmed cChGubun and
                // the error code. cChGubun must therefore hold at least one non-space character.
                byTemp = clsPBT.get_master_msg(dtResult.Rows[i]["cChGubun"].ToString().Trim()[0], dtResult.Rows[i]["cErrCode"].ToString(), string.Empty);
                // When the lookup returns null, sErrType stays empty and its field in the line is
                // blank.
                if (byTemp != null) {
                    STRUCT_EM_BRULM _stEMBRULM = TrFuncs.DeserializeMsg<STRUCT_EM_BRULM>(byTemp);
                    sErrType = _stEMBRULM.cErrType;
                }
                
                strWrite.Clear();
                // Layout:
                // cIlyun|nLine|cCode|cErrMsg[(cErrModify)]|cErrCode|cChGubun|cChubangnum|sErrType|code.
                // The message and its modification share one field; for example, X with
                // modification Z gives "X(Z)|".
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["cIlyun"].ToString().Trim());
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["nLine"].ToString().Trim());
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["cCode"].ToString().Trim());
                strWrite.AppendFormat("{0}", dtResult.Rows[i]["cErrMsg"].ToString().Trim());                
                if (dtResult.Rows[i]["cErrModify"].ToString().Trim() != "") {
                    strWrite.AppendFormat("({0})|", dtResult.Rows[i]["cErrModify"].ToString().Trim());
                }
                else {
                    strWrite.AppendFormat("|");
                }
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["cErrCode"].ToString().Trim());
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["cChGubun"].ToString().Trim());
                // Written with a lowercase n, unlike the other methods. It still reaches the
                // cChubangNum column, because DataTable falls back to a case-insensitive column
                // name match.
                strWrite.AppendFormat("{0}|", dtResult.Rows[i]["cChubangnum"].ToString().Trim());
                strWrite.AppendFormat("{0}|", sErrType);

                // Maps nFile to a fixed number for the last field: 1 gives 10, 5 gives 11, 2 gives
                // 12, 6 gives 13, 4 gives 14 and 3 gives 15.
                switch (dtResult.Rows[i]["nFile"].ToString()) {
                    case "1":   // 일반
                        strWrite.AppendFormat("{0}", 10);
                        break;
                    case "2":   // 진료내역
                        strWrite.AppendFormat("{0}", 12);
                        break;
                    case "3":   // 수술
                        strWrite.AppendFormat("{0}", 15);
                        break;
                    case "4":   // 처방전
                        strWrite.AppendFormat("{0}", 14);
                        break;
                    case "5":   // 명세서 총괄
                        strWrite.AppendFormat("{0}", 11);
                        break;
                    case "6":   // 진단명
                        strWrite.AppendFormat("{0}", 13);
                        break;
                    // nFile "7" appends nothing, so its line ends with the pipe after sErrType.
                    case "7":
                        break;
                    // Any other nFile, including blank, writes the fixed text in place of a
                    // number.
                    default:    // 기타
                        strWrite.AppendFormat("{0}", "알수없음");
                        break;
                }
                swBALMSG.WriteLine(strWrite.ToString());
            }

            // 클래스 닫기
            swBALMSG.Close();
            // This is the only return, so the result is true whenever the method returns normally.
            return true;
        }

        /// <summary>
        /// 중복여부 검토.
        /// </summary>
        private bool Error_Double(string cIlyun, string cErrCode, int pGubun, long nLine, string cCode, string cChebangnum)
        {
            // Returns false when dtResult already holds a row with the same six values, and true
            // when the error is new. Callers add the row only on true.
            string strQuery = string.Empty;
            // In modes 6 and 3, pGubun replaces the passed cChebangnum with the sTaskGubun value
            // that WriteError computes for the same pGubun. For example, pGubun 1 compares against
            // "5". pGubun 4 and other values keep the passed value.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3)
            {
                switch (pGubun)
                {
                    case 1:
                        cChebangnum = "5";
                        break;
                    case 2:
                        cChebangnum = "2";
                        break;
                    case 3:
                        cChebangnum = "4";
                        break;
                    case 5:
                        cChebangnum = "1";
                        break;
                    case 6:
                        cChebangnum = "3";
                        break;
                }
            }
            // Builds a DataTable.Select filter with every value quoted. nFile and nLine are
            // numbers quoted as text, for example nFile = '2' AND nLine = '3'.
            strQuery =            " cIlyun = '" + cIlyun + "' ";
            strQuery = strQuery + " AND nFile = '" + pGubun + "' ";
            strQuery = strQuery + " AND nLine = '" + nLine + "' ";
            strQuery = strQuery + " AND cCode = '" + cCode + "' ";
            strQuery = strQuery + " AND cErrCode = '" + cErrCode + "' ";
            strQuery = strQuery + " AND cChubangNum = '" + cChebangnum + "' ";

            // Any match counts as a duplicate. Select scans the whole table, so each check costs
            // time in proportion to the rows already added.
            if ((dtResult.Select(strQuery)).Length > 0)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 결과Table에 오류정보 기록(수정소견 제외버전)
        /// </summary>
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, string pLine, string pCode, string pErrMsg)
        {
            // Adds an error row with no modification text, unless an identical row already exists.
            long _nLine = 0;

            // 명세서 라인번호
            if (pLine.Trim() == "")
            {
                _nLine = 0;
            }
            else
            {
                // A blank or whitespace line number becomes 0. Anything else is converted with
                // TrFuncs.StrToInt.
                _nLine = TrFuncs.StrToInt(pLine);
            }

            // Empty strings are replaced by a single space. The duplicate check and the stored row
            // get the same value, so a second call with the same empty fields is caught as a
            // duplicate.
            if (pMSerial == "")
                pMSerial = " ";

            if (pCode == "")
                pCode = " ";

            if (pECode == "")
                pECode = " ";

            if (pErrMsg == "")
                pErrMsg = " ";

            // Passes " " as the prescription value. In modes other than 6 and 3 this matches the "
            // " stored in that position below.
            if (!Error_Double(pMSerial, pECode, pgubun, _nLine, pCode, " "))
                return;

            // In modes 6 and 3 the file number 1, 2, 3, 5 or 6 becomes "5", "2", "4", "1" or "3".
            // Number 4 and unknown numbers become a single space.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3) {
                String sTaskGubun = string.Empty;
                switch (pgubun) {
                    case 1:
                        sTaskGubun = "5";
                        break;
                    case 2:
                        sTaskGubun = "2";
                        break;
                    case 3:
                        sTaskGubun = "4";
                        break;
                    case 4:
                        sTaskGubun = " ";
                        break;
                    case 5:
                        sTaskGubun = "1";
                        break;
                    case 6:
                        sTaskGubun = "3";
                        break;
                    default:
                        sTaskGubun = " ";
                        break;
                }
                // The values are added by position, so their order must match dtResult's column
                // order. In this mode the message is kept and the modification is a space.
                dtResult.Rows.Add(pMSerial, pgubun, _nLine, pCode, pECode, sTaskGubun, pErrMsg, " ", cMsgGbn);
            }
            else {
                // Outside modes 6 and 3, the sixth value is a space. The message is kept only for
                // iUseGubun 2 and is empty otherwise, even when pErrMsg was replaced by a space
                // above.
                dtResult.Rows.Add(pMSerial, pgubun, _nLine, pCode, pECode, " ", TrPublic.loginInfo.iUseGubun.Equals(2) ? pErrMsg : "", " ", cMsgGbn);
            }

            // Set only after a row is actually added. A duplicate returns earlier and leaves
            // bExistError unchanged.
            bExistError = true;
        }

        /// <summary>
        /// 결과Table에 오류정보 기록(수정소견 포함버전)
        /// </summary>
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, string pLine, string pCode, string pErrMsg, string strModify)
        {
            // Same as the overload above, but it also stores strModify, which later becomes
            // cErrModify in the .EDT and balance lines.
            long _nLine = 0;

            // 명세서 라인번호
            if (pLine.Trim() == "")
            {
                _nLine = 0;
            }
            else
            {
                _nLine = TrFuncs.StrToInt(pLine);
            }

            if (pMSerial == "")
                pMSerial = " ";

            if (pCode == "")
                pCode = " ";

            if (pECode == "")
                pECode = " ";

            if (pErrMsg == "")
                pErrMsg = " ";

            // An empty modification is stored as a single space. The writers append it as is, so
            // the last field of the line holds that space.
            if (strModify == "")
                strModify = " ";

            // strModify is not part of the duplicate key. A second call that differs only in
            // modification text adds nothing and keeps the first row's text.
            if (!Error_Double(pMSerial, pECode, pgubun, _nLine, pCode, " "))
                return;

            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3) {
                String sTaskGubun = string.Empty;
                switch (pgubun) {
                    case 1:
                        sTaskGubun = "5";
                        break;
                    case 2:
                        sTaskGubun = "2";
                        break;
                    case 3:
                        sTaskGubun = "4";
                        break;
                    case 4:
                        sTaskGubun = " ";
                        break;
                    case 5:
                        sTaskGubun = "1";
                        break;
                    case 6:
                        sTaskGubun = "3";
                        break;
                    default:
                        sTaskGubun = " ";
                        break;
                }
                // Same positional order as the other overload, with strModify in the eighth
                // position.
                dtResult.Rows.Add(pMSerial, pgubun, _nLine, pCode, pECode, sTaskGubun, pErrMsg, strModify, cMsgGbn);
            }
            else {
                // The message is again kept only for iUseGubun 2; strModify is stored whatever the
                // mode.
                dtResult.Rows.Add(pMSerial, pgubun, _nLine, pCode, pECode, " ", TrPublic.loginInfo.iUseGubun.Equals(2) ? pErrMsg : "", strModify, cMsgGbn);
            }
            // As in the other overload, the flag is raised only when a new row was added.
            bExistError = true;
        }
    }
}
