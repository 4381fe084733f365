/*
 * Checks one claim header record field by field against the layout's rules and reports each broken
 * rule through WriteError, with a code, a message and sometimes a suggested value. Checking never
 * stops at the first failure, so one record can raise many errors, and some values trip two rules
 * at once. Apart from the record itself, the checks read only the login's user type and the
 * current clock. Two pieces of state link the steps: the version rewrite at the top feeds the
 * version check, and bJinyymmOk from the service-month checks gates the exam-number check.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Torvero.BizCheckLayout
{
    public partial class clsBizCheckLayout
    {

        /// <summary>
        /// Returns nothing; results exist only as WriteError calls. The indexing of cSamkiho[2] and
        /// hosp_level[0] assumes those strings are non-null and long enough, and each other string
        /// field compared with Trim must be non-null, otherwise an exception ends checking partway
        /// through.
        /// </summary>
        public void CheckChungguseo(Torvero.BizSamLoad.clsZChung cZChung){
            bool bJinyymmOk = false;
            // Assigns "062" to the record's cVersion when it is "063", so the later StrNCmp
            // against "062" treats 063 as not below 062 and raises no CG0040/CG0041 for it.
            cZChung.cVersion = cZChung.cVersion.Equals("063") ? "062" :cZChung.cVersion;
            String strMsg, strRet;
		    if  (cZChung.cSusik == "H011") 
			    if (cZChung.cBohum != "1" && cZChung.cBohum != "2"  && cZChung.cBohum != "5" 
                    && cZChung.cBohum != "9") { 
				    strMsg = "청구서 내역의 종별(진료)구분 오류";		
                    // The suggested replacement depends on the third character of cSamkiho, which
                    // the inline comment labels medical aid. For example, a third character '3'
                    // suggests "1"; any other character suggests "2".
                    if(cZChung.cSamkiho[2] == '3')	//의료급여
                    { 
                        strRet = "1";
                    }else {
                        strRet = "2";
                    }
                    WriteError(FORM_ADJUST, "CG0001", "", 1, "", "" , strMsg, strRet);
                }


		    if (!(cZChung.cSusik == "H010" || cZChung.cSusik == "H011")) {
			    strMsg = "청구서 내역의 건강보험(의료급여) 서식번호 기재 오류"  ;
			    WriteError(FORM_ADJUST,"CG0002","",1,"","",strMsg);
		    }

		    // A blank cBunya is allowed here, but "0" is not. A record with cBunya "0" therefore
		    // gets CG0005 here and can also get CG0042 further down.
		    if (cZChung.cBunya != "1"  && 
		        cZChung.cBunya != "2" && 
			    cZChung.cBunya != "3" && 
			    cZChung.cBunya != "4" && 
			    cZChung.cBunya != "5" && 
			    cZChung.cBunya != "6" && 
			    cZChung.cBunya != "9" && cZChung.cBunya.Trim() != ""){
			    strMsg = "청구서 내역의 진료분야구분 오류기재";
			    WriteError(FORM_ADJUST,"CG0005","",1,"","",strMsg);
		    }

		    if (cZChung.cBunya == "1" || cZChung.cBunya == "2" || cZChung.cBunya == "3" 
                    || cZChung.cBunya == "4" || cZChung.cBunya == "5" || cZChung.cBunya.Trim() == "") {
			    // Applies only to cJinGu "1" when the character MidX returns at position 7 of the
			    // claim number is not "D"; claims with "D" there are left to the checks at 79 and
			    // 302.
			    if (cZChung.cJinGu.Trim() == "1" &&
			        TrFuncs.MidX(cZChung.cChungnum,7,1) != "D"){
				    if (cZChung.cJinType == "4" || // 응급외래
						    cZChung.cJinType == "7" || cZChung.cJinType == "9") {
					    strMsg = "청구서의 외래 진료형태구분 기재오류";    
						    WriteError(FORM_ADJUST,"CG0006","",1,"","",strMsg);
				    } else if (cZChung.cJinType == "3" || // 응급통합
						    cZChung.cJinType == "5" || cZChung.cJinType =="6" || 
						    cZChung.cJinType == "8") {
						    strMsg = "청구서의 입원 진료형태구분 기재오류";
						    WriteError(FORM_ADJUST,"CG0007","",1,"","",strMsg);
				    }
			    }
		    }

		    if (cZChung.cBunya == "6" || cZChung.cBunya.Trim() == "") {
			    if (cZChung.cJinGu == "2") { // 치과
				    if (cZChung.cJinType == "2" || 
					    cZChung.cJinType == "7" || cZChung.cJinType == "9") {
					    strMsg = "청구서의 치과외래 진료형태구분 기재오류";
					    WriteError(FORM_ADJUST,"CG0008","",1,"","",strMsg);
				    } else if (cZChung.cJinType == "1" || // 응급통합
						    cZChung.cJinType == "5" || cZChung.cJinType =="6" || 
						    cZChung.cJinType == "8" || cZChung.cJinType == "A") {
							    strMsg = "청구서의 치과입원 진료형태구분 기재오류";
							    WriteError(FORM_ADJUST,"CG0009","",1,"","",strMsg);
				    }
			    }
		    }

		    // Uses FORM_CAUTION rather than FORM_ADJUST, so a non-blank cBunya here is reported at
		    // a different level from the other errors. The negated clause excludes the case of
		    // cBunya "6" with cJinGu "2".
		    if ((cZChung.cJinGu == "5" || 
                    TrFuncs.MidX(cZChung.cChungnum,7,1) == "D") &&
                    !(cZChung.cBunya == "6" && cZChung.cJinGu == "2"))
		    {
			    if (cZChung.cBunya.Trim() != "")
			    {
				    strMsg = "진료분야구분은 space 기재";
				    WriteError(FORM_CAUTION,"CGJ008","",1,"","",strMsg);
			    }
		    }

		    // This check overlaps the one at 17 for H011. A cBohum of "5" passes that check but
		    // fails this one with CG0010, while "1", "2" and "9" pass both.
		    if (cZChung.cSusik == "H010") { //정상청구
			    if (cZChung.cBohum.Trim() != "4" && cZChung.cBohum.Trim() != "7" ) {
				    strMsg = "청구서 내역의 종별(진료)구분 오류 (일반 : 4 보훈 : 7)";
				    WriteError(FORM_ADJUST,"CG0010","",1,"","",strMsg,"4");
			    }
		    } else if (cZChung.cSusik == "H011") { //외국인 난민
			    if (cZChung.cBohum != "1" && cZChung.cBohum != "2" && cZChung.cBohum != "9" ) {
				    strMsg = "청구서 내역의 종별(진료)구분 오류 (정상 : 1, 2)";
				    WriteError(FORM_ADJUST,"CG0010","",1,"","",strMsg,"1 OR 2 OR 9");
			    }
		    }

		    // Skipped entirely when the login's cUserGubun is "1".
		    if (TrPublic.loginInfo.cUserGubun != "1") {  
		      // Any nonzero IsNumeric result counts as failure, and the value must be exactly 13
		      // characters.
		      if (cZChung.cJobJumin.Trim() == "" || TrFuncs.IsNumeric(cZChung.cJobJumin) != 0 || 
                  cZChung.cJobJumin.Trim().Length != 13 )
              {
			        strMsg = "작성자주민번호 기재/미기재 오류";
				    WriteError(FORM_ADJUST,"CG0011","",1,"","",strMsg);
			    } else if (!TrFuncs.IsValidDateTime("19"+ TrFuncs.MidX(cZChung.cJobJumin, 1, 6)))
                {
                    strMsg = "작성자주민번호 기재/미기재 오류";
                    WriteError(FORM_ADJUST, "CG0011", "", 1, "", "", strMsg);
                }
		    }

		    if (cZChung.cChungName.Trim() == "") {
			    strMsg = "청구인 미기재";
			    WriteError(FORM_ADJUST,"CG0012","",1,"","",strMsg);
		    }

		    if (cZChung.cJobName.Trim() == "") {
			    strMsg = "작성자 미기재";
			    WriteError(FORM_ADJUST,"CG0013","",1,"","",strMsg);
		    }

		    // A blank date gets CG0014 and today's yyyyMMdd as the suggested value. A date that is
		    // invalid, or that compares greater than today over 8 characters, gets CG0015 instead.
		    if (cZChung.cdChungday.Trim() == "") { 
			    strMsg = "청구서내역의 청구일자 미기재 오류 ";
			    string from = System.DateTime.Now.ToString("yyyyMMdd");
			    WriteError(FORM_ADJUST,"CG0014","",1,"","",strMsg,from);
		    } else if (!TrFuncs.IsValidDateTime(cZChung.cdChungday.Trim()) ||
		        TrFuncs.StrNCmp(cZChung.cdChungday.Trim(),TrFuncs.ConvStrYMD(System.DateTime.Now),8) > 0)
            {                      
                strMsg = "청구서내역의 청구일자 기재 오류";
                WriteError(FORM_ADJUST,"CG0015","",1,"","",strMsg,System.DateTime.Now.ToString("yyyyMMdd"));
		    }  

		    if (cZChung.cChungDan != "1" && cZChung.cChungDan != "2" && 
			    cZChung.cChungDan != "3" && cZChung.cChungDan != "4" && 
			    cZChung.cChungDan != "5" && cZChung.cChungDan != "6" && 
			    cZChung.cChungDan != "8" && cZChung.cChungDan != "0" && 
                cZChung.cChungDan.Trim() != "") {
			    strMsg = "해당 청구가능한 주(월통합) 표시범위 오류";
			    WriteError(FORM_ADJUST,"CG0016","",1,"",cZChung.cChungDan,strMsg); 
		    }

		    if (cZChung.cChungGubun.Trim() != "" && 
		        cZChung.cChungGubun != "1" && cZChung.cChungGubun != "2" && 
			    cZChung.cChungGubun != "8" && cZChung.cChungGubun != "9") {
			    strMsg = "청구서 내역의 청구구분 기재오류";
			    WriteError(FORM_ADJUST,"CG0017","",1,"",cZChung.cChungGubun,strMsg);
		    }

		    if (cZChung.nGunsu <= 0) {
			    strMsg = "청구 건수가 0건입니다.";
			    WriteError(FORM_ADJUST,"CG0018","",1,"",cZChung.nGunsu.ToString(),strMsg);
		    }

		    if (cZChung.cJinGu != "1" && cZChung.cJinGu != "2" && cZChung.cJinGu != "5" && 
			    cZChung.cJinGu != "7" && cZChung.cJinGu != "8" && cZChung.cJinGu != "9") {
			    strMsg = "청구서의 청구진료구분 미기재";
			    WriteError(FORM_ADJUST,"CG0023","",1,"",cZChung.cJinGu,strMsg);
		    }

		    if (cZChung.cReceive.Trim() != "1") {
			    strMsg ="청구서의 수신기관 기재 오류 (정상 : 1)";
			    WriteError(FORM_ADJUST,"CG0024","",1,"",cZChung.cJinyymm,strMsg,"1");
		    }

		    // The differential-fee fields are checked only when hosp_level starts with '3'. In the
		    // listed cases all four fields must be zero; in every other case each must be
		    // positive.
		    if (cZChung.hosp_level[0] == '3') { 
			    if (cZChung.cBohum == "1" || cZChung.cBohum == "2" || cZChung.nGubun == 8) { // 의료급여1종,2종, 보훈5중
				    if (cZChung.dChaIlsu != 0) {
					    strMsg="차등수가 적용구분의 진료일수 내역 오류(의료급여는 미기재)";
					    WriteError(FORM_ADJUST,"CG0025","",1,"",cZChung.dChaIlsu.ToString(),strMsg);
				    }
				    if (cZChung.dChaDoctor != 0) {
					    strMsg="차등수가 적용구분의 의사수 내역 오류(의료급여는 미기재)"; 
					    WriteError(FORM_ADJUST,"CG0026","",1,"",cZChung.dChaDoctor.ToString(),strMsg);
				    }
				    if (cZChung.dChaJisu != 0) {
					    strMsg="차등수가 적용구분의 차등지수 내역 오류(의료급여는 미기재)";
					    WriteError(FORM_ADJUST,"CG0027","",1,"",cZChung.dChaJisu.ToString(),strMsg);
				    }

				    if (cZChung.mChasuChung != 0) {
					    strMsg="차등수가 적용구분의 차등수가 청구액 내역 오류(의료급여는 미기재)";
					    WriteError(FORM_ADJUST,"CG0028","",1,"","",strMsg);
				    }
			    } else {
				    if (cZChung.dChaIlsu <= 0) {
					    strMsg="차등수가 적용구분의 진료일수 오류(특수문자 존재, 미기재)";
					    WriteError(FORM_ADJUST,"CG0029","",1,"","0",strMsg);
				    }else if (cZChung.dChaIlsu < 1) {
					    strMsg="차등수가 적용구분의 진료일수 기재오류(진료일수 < 1)";
					    WriteError(FORM_ADJUST,"CG0030","",1,"",cZChung.dChaIlsu.ToString(),strMsg);
				    }

				    if (cZChung.dChaDoctor <= 0) {
					    strMsg="차등수가 적용구분의 의사수 오류(특수문자 존재, 미기재)";
					    WriteError(FORM_ADJUST,"CG0045","",1,"","0",strMsg);
				    }

				    if (cZChung.dChaJisu <= 0) {
					    strMsg="차등수가 적용구분의 차등지수 오류(특수문자 존재, 미기재)";
					    WriteError(FORM_ADJUST,"CG0032","",1,"","0",strMsg);
				    }

				    // When mChasuChung is positive, it also must not exceed the total claim amount
				    // mChung. For example, mChung 1000 with mChasuChung 1200 raises CG0034.
				    if (cZChung.mChasuChung <= 0) {
					    strMsg="차등수가 적용구분의 차등수가청구액 오류(특수문자 존재, 미기재)";
					    WriteError(FORM_ADJUST,"CG0033","",1,"","",strMsg);
				    } else if (cZChung.mChung < cZChung.mChasuChung) {
					    strMsg="차등수가 적용구분의 차등수가청구액은 청구서의 청구액 보다 클 수 없습니다.";
					    WriteError(FORM_ADJUST,"CG0034","",1,"","",strMsg);
				    }
			    }
		    }

		    // The three checks run in order and at most one error is reported: blank, then later
		    // than the current yyyymm, then later than the first six characters of the claim date.
		    // bJinyymmOk becomes true only when none of them fires.
		    if (cZChung.cJinyymm.Trim() == "") {
			    strMsg = "청구서내역의 진료년월 미기재";
			    WriteError(FORM_ADJUST,"CG0038","",1,"",cZChung.cJinyymm,strMsg);
		    } else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(TrFuncs.ConvStrYMD(System.DateTime.Today),1,6)) > 0) {
			    strMsg = "청구서내역의 진료년월이 현재일의 년월보다 큽니다.";
			    WriteError(FORM_ADJUST,"CG0036","",1,"",cZChung.cJinyymm, strMsg);
		    } else if (cZChung.cJinyymm.CompareTo(TrFuncs.MidX(cZChung.cdChungday,1,6)) > 0) {
			    strMsg = "청구서내역의 진료년월이 청구일자의 년월보다 큽니다.";
			    WriteError(FORM_ADJUST,"CG0037","",1,"",cZChung.cJinyymm, strMsg);
		    }else{
                bJinyymmOk = true;
            }

		    // Each cJinGu value has its own allowed cJinType set, and all of them report the same
		    // code, CG0039. The cJinGu values "7" and "8", which pass the check at 157, have no
		    // cJinType rule here.
		    if (cZChung.cJinGu == "1") { //외래
			    if (cZChung.cJinType != "1" && cZChung.cJinType != "2" && 
				    cZChung.cJinType != "A" && cZChung.cJinType != "P" &&
				    cZChung.cJinType != "B") {
				    strMsg="진료구분과 무관한 진료형태" + "(" + cZChung.cJinType + ")" + "값 기재"; 
				    WriteError(FORM_ADJUST,"CG0039","",1,"",cZChung.cJinType,strMsg);
			    }
		    } else if (cZChung.cJinGu == "2") { //치과
			    if (cZChung.cJinType != "3" && cZChung.cJinType != "4") {
				    strMsg="진료구분과 무관한 진료형태" + "(" + cZChung.cJinType + ")" + "값 기재"; 
				    WriteError(FORM_ADJUST,"CG0039","",1,"",cZChung.cJinType,strMsg);
			    }
		    } else if (cZChung.cJinGu == "5") { //입원
			    if (cZChung.cJinType != "3" && cZChung.cJinType != "4" && 
				    cZChung.cJinType != "5" && cZChung.cJinType != "H") {
				    strMsg="진료구분과 무관한 진료형태" + "(" + cZChung.cJinType + ")" + "값 기재"; 
				    WriteError(FORM_ADJUST,"CG0039","",1,"",cZChung.cJinType,strMsg);
			    }
		    } else if (cZChung.cJinGu == "9") { //약국
			    if (cZChung.cJinType != "8" && cZChung.cJinType != "9") {
				    strMsg="진료구분과 무관한 진료형태" + "(" + cZChung.cJinType + ")" + "값 기재"; 
				    WriteError(FORM_ADJUST,"CG0039","",1,"",cZChung.cJinType,strMsg);
			    }
		    }
		
		    // Applies only when hosp_level does not start with '3' and the version compares below
		    // "062"; for example, "061" is flagged. Because this is an else-if chain, at most one
		    // of CG0040 and CG0041 is reported.
		    if (cZChung.cBohum == "7" && 
			    TrFuncs.StrNCmp(cZChung.cVersion,"062",3) < 0 && cZChung.hosp_level[0] != '3') {
			    strMsg = "버젼 060, 061에서는 종별구분 7(보훈)을 사용할 수 없습니다.";			
				    WriteError(FORM_ADJUST,"CG0040","",1,"","",strMsg);

		    } else 
			    if (cZChung.cBohum == "9" && 
			    TrFuncs.StrNCmp(cZChung.cVersion,"062",3) < 0 && cZChung.hosp_level[0] != '3') {
			    strMsg = "버젼 060, 061에서는 종별구분 9(외국인/노숙자)를 사용할 수 없습니다.";			
				    WriteError(FORM_ADJUST,"CG0041","",1,"","",strMsg);
		    }

		    if (cZChung.cBohum.Trim() == "9") {     //외국인/노숙자 경우  
			    if (cZChung.cBunya == "0" && cZChung.hosp_level[0] != '3') { // 요양급여
				    string cStrMsg = "";
				    // The suggested value is "6" when the trimmed cJinType is "3" or "4", and
				    // empty otherwise.
				    if (cZChung.cJinType.Trim() == "3" || cZChung.cJinType.Trim() == "4" ) {
					    cStrMsg = "6";
				    }else{
					    cStrMsg = "";
				    }

				    strMsg = "청구서 내역의 외국인/노숙자관련 진료분야구분 오류기재(급여는 공백, 치과는 [6])";
				    WriteError(FORM_ADJUST,"CG0042","",1,"","",strMsg,cStrMsg);
			    }

			    if (cZChung.cSusik != "H011") {
				    strMsg = "청구서 내역의 외국인/노숙자관련 서식번호 기재 오류";
				    WriteError(FORM_ADJUST,"CG0043","",1,"","",strMsg,"H011");
			    }
		    }

		    // The exam approval number is required only when the claim date is valid, the
		    // service-month checks all passed, and cJinyymm is at or after the fixed cutoff month.
		    if (TrFuncs.IsValidDateTime(cZChung.cdChungday.Trim())) {
			    if (bJinyymmOk == true && cZChung.vcExmRecNum.Trim() == "" && 
                    TrFuncs.StrNCmp(cZChung.cJinyymm,"200804",6) >= 0) {
				    strMsg = "청구서 내역의 검사승인번호 미기재(요양기관에서 승인받은 검사승인번호를 기재하세요.)";
				    WriteError(FORM_ADJUST,"CG0046","",1,"","",strMsg,"");
			    }
		    }

		    if (cZChung.cJinType == "2" || cZChung.cJinType == "4") { // 치과, 치과응급	
			    if (cZChung.cChungDan.Trim() == "") { // 일당일 경우 
				    // The cutoff is compared against today's clock, not against the claim or
				    // service date.
				    if (TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"),"20120101",8) >= 0) {  
					    strMsg = "2012/01/01 청구분부터 외래명세서는 방문일자별 청구해야 합니다.";	
					    WriteError(FORM_ADJUST,"CG0049","",1,"","",strMsg,"");
				    }
			    }
		    }

            // Two independent cases. In the first, cJinType "1" with "D" at position 7 requires a
            // blank cChungDan. In the second, cJinType "P" requires cChungDan "0" or "8", so a
            // blank value is flagged as well.
            if ((cZChung.cJinType == "1" &&        // 외래
            TrFuncs.MidX(cZChung.cChungnum, 7, 1) == "D" &&     // 7자리 D이면
            cZChung.cChungDan.Trim() != "") || (cZChung.cJinType == "P" &&        // 외래
                cZChung.cChungDan.Trim() != "0" && cZChung.cChungDan.Trim() != "8"))     // 1일 또는 8일
            {
                strMsg = "청구단위구분 기재 오류";
                WriteError(FORM_ADJUST, "CG0050", "", 1, "", "", strMsg, "");
            }
	    }
    }
}
