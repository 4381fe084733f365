/*
 * Describes where each field of a fixed-width header record sits and holds the values for one such
 * record. tChungInfo keeps one int per record field; setStart fills them with starting positions
 * and setLen with widths for a given record type and version code, using -1 for positions and 0
 * for widths of fields that layout lacks. clsZChung carries two such layouts, tStart and tLen,
 * next to the typed field values, inpatient and outpatient tallies and other settings. Validation
 * then clamps a few of those values.
 */
using System;

namespace Torvero.BizSamLoad
{
	/// <summary>
	/// Data Source를 읽어오기 위한 배열에 대한 정의
	/// </summary>
	public struct tChungInfo
	{
		/// <summary>
		/// Each field holds either a starting position or a width for the record field of the same
		/// name, depending on whether setStart or setLen filled it; the struct carries no record
		/// data itself.
		/// </summary>
		public int cChungnum;
		public int cSamkiho;
		public int cSusik;
		public int cReceive;
		public int cBohum;
		public int cChungGubun;
		public int cChungDan;
		public int cJinGu;
		public int cBunya;
		public int cJinType;
		public int cJinyymm;
		public int nGunsu;
		public int mChong;
		public int mBonin;
		public int mSelfOver;
		public int mChung;
		public int mSupport;
		public int mJangae;
        public int mJinChong;
        public int mBohoonChung;
        public int mBaekBoninChong;
        public int mBohoonBonin;
        public int mBaekUnderChong;
        public int mBaekUnderBonin;
        public int mBaekUnderChung;
        public int mBaekUnderBhChung;
		public int dChaIlsu;
		public int dChaDoctor;
		public int dChaJisu;
		public int mChasuChung;
		public int cdChungday;
		public int cChungName;
		public int cJobName;
		public int cJobJumin;
		public int vcExmRecNum;
		public int cViExeCode;
		public int vcMemo;
        public int cJabo_code;
        /// <summary>
        /// Every listed layout puts this field at position 4 with width 3, so it covers positions 4
        /// to 6, just before cChungnum at 7 (or cJabo_code at 7 for "010").
        /// </summary>
        public int cMVersion;
		
		/// <summary>
		/// Only sType "0" has layouts; "1", "2", any other type, and any sVer not listed under "0"
		/// leave every field unchanged, so a fresh struct keeps 0 everywhere. Positions chain by
		/// the widths from setLen with the same arguments: for "060", cMVersion 4 + 3 = 7 for
		/// cChungnum, 7 + 10 = 17 for cSusik, 17 + 4 = 21 for cSamkiho, 21 + 8 = 29 for cReceive.
		/// </summary>
		public void setStart(string sType, string sVer)
		{
			switch(sType)
			{
				case "0":		//기가입
					switch(sVer)
					{
						// Layout without mSupport, mJinChong or mBohoonChung; the day fields are
						// 4, 4 and 8 wide, so dChaIlsu 108 + 4 = 112 for dChaDoctor, 112 + 4 = 116
						// for dChaJisu, 116 + 8 = 124 for mChasuChung.
						case "060":
						case "061":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung	   = 84	;
							mJangae	   =96	;
							dChaIlsu   = 108   ;
							dChaDoctor = 112    ;
							dChaJisu   = 116  ;
							mChasuChung= 124   ;
							cdChungday = 136   ;
							cChungName = 144  ;
							cJobName   = 164 ;
							cJobJumin  = 184;
							vcExmRecNum= 197;
							cViExeCode = 232;
							vcMemo     = 237;

							mSupport   = -1;
							mJinChong  = -1;
							mBohoonChung = -1;
							mBaekBoninChong = -1;
							mBohoonBonin    = -1;
							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							cJabo_code  = -1;
							break;
						// Adds mJinChong at 108 and mBohoonChung at 120, and dChaIlsu becomes 6
						// wide, so every later position moves by 24 + 2 = 26 against the "060"
						// layout, e.g. vcMemo 237 becomes 263.
						case "062":
						case "063":
						case "064":
						case "065":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung	   = 84	;
							mJangae	   =96	;
							mJinChong  = 108 ;
							mBohoonChung = 120;

							dChaIlsu   = 132   ;
							dChaDoctor = 138    ;
							dChaJisu   = 142  ;
							mChasuChung= 150   ;
							cdChungday = 162   ;
							cChungName = 170  ;
							cJobName   = 190 ;
							cJobJumin  = 210;
							vcExmRecNum= 223;
							cViExeCode = 258;
							vcMemo     = 263;

							mSupport   = -1;
							mBaekBoninChong = -1;
							mBohoonBonin    = -1;
							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							cJabo_code  = -1;
							break;
						// Inserts mSupport at 96 ahead of mJangae, so mJangae and everything after
						// it sit 12 further on than in the "062" layout (vcMemo 263 becomes 275).
						case "066":
						case "067":
						case "068":
						case "069":
						case "070":
						case "080":
						case "081":
						case "082":
						case "072":
						case "073":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	  ;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung     = 84	  ;
							mSupport   = 96;
							mJangae	   =108;
							mJinChong  = 120 ;
							mBohoonChung = 132;

							dChaIlsu   = 144   ;
							dChaDoctor = 150    ;
							dChaJisu   = 154  ;
							mChasuChung= 162   ;
							cdChungday = 174   ;
							cChungName = 182  ;
							cJobName   = 202 ;
							cJobJumin  = 222;
							vcExmRecNum= 235;
							cViExeCode = 270;
							vcMemo     = 275;

							mBaekBoninChong = -1;
							mBohoonBonin    = -1;
							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							cJabo_code  = -1;
							break;
						// Adds mBaekBoninChong at 144, shifting the trailing fields by 12
						// (dChaIlsu 144 to 156, vcMemo 275 to 287).
						case "074":
						case "075":
						case "076":
						case "077":
						case "083":
						case "084":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	  ;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung     = 84	  ;
							mSupport   = 96;
							mJangae	   =108;
							mJinChong  = 120;
							mBohoonChung = 132;
							mBaekBoninChong  =144;

							dChaIlsu   = 156   ;
							dChaDoctor = 162    ;
							dChaJisu   = 166  ;
							mChasuChung= 174   ;
							cdChungday = 186   ;
							cChungName = 194  ;
							cJobName   = 214 ;
							cJobJumin  = 234;
							vcExmRecNum= 247;
							cViExeCode = 282;
							vcMemo     = 287;

							mBohoonBonin    = -1;
							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							cJabo_code  = -1;
							break;
						// Adds mBohoonBonin at 156 after mBaekBoninChong; the trailing fields
						// shift by another 12, putting vcMemo at 299.
						case "085":
						case "086":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	  ;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung     = 84	  ;
							mSupport   = 96;
							mJangae	   =108;
							mJinChong  = 120;
							mBohoonChung = 132;
							mBaekBoninChong  =144;
							mBohoonBonin =156;

							dChaIlsu   = 168   ;
							dChaDoctor = 174    ;
							dChaJisu   = 178  ;
							mChasuChung= 186   ;
							cdChungday = 198   ;
							cChungName = 206  ;
							cJobName   = 226 ;
							cJobJumin  = 246;
							vcExmRecNum= 259;
							cViExeCode = 294;
							vcMemo     = 299;

							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							cJabo_code  = -1;
							break;
						// Adds the four mBaekUnder fields at 168, 180, 192 and 204, each 12 wide,
						// so dChaIlsu follows at 204 + 12 = 216; cJabo_code is the only field left
						// at -1.
						case "087":
						case "089":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	  ;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung     = 84	  ;
							mSupport   = 96;
							mJangae	   =108;
							mJinChong  = 120;
							mBohoonChung = 132;
							mBaekBoninChong  =144;
							mBohoonBonin =156;
							mBaekUnderChong =168;
							mBaekUnderBonin = 180;
							mBaekUnderChung = 192;
							mBaekUnderBhChung = 204;

							dChaIlsu   = 216   ;
							dChaDoctor = 222    ;
							dChaJisu   = 226  ;
							mChasuChung= 234   ;
							cdChungday = 246   ;
							cChungName = 254  ;
							cJobName   = 274 ;
							cJobJumin  = 294;
							vcExmRecNum= 307;
							cViExeCode = 342;
							vcMemo     = 347;

							cJabo_code  = -1;
							break;
						// Same as "087" but without mBohoonBonin, so the four mBaekUnder fields
						// sit at 156 to 192 and dChaIlsu at 204, each 12 earlier than in "087".
						case "078":
						case "079":
							cMVersion = 4;
							cChungnum  =  7;
							cSamkiho   = 21;
							cSusik     = 17;
							cReceive   = 29;
							cBohum     = 30;
							cChungGubun= 31;
							cChungDan  = 32;
							cJinGu     = 33;
							cBunya     = 34;
							cJinType   = 35   ;
							cJinyymm   = 36   ;
							nGunsu     = 42   ;
							mChong     = 48	  ;
							mBonin     = 60   ;
							mSelfOver  = 72   ;
							mChung     = 84	  ;
							mSupport   = 96;
							mJangae	   =108;
							mJinChong  = 120;
							mBohoonChung = 132;
							mBaekBoninChong  =144;
							mBaekUnderChong =156;
							mBaekUnderBonin = 168;
							mBaekUnderChung = 180;
							mBaekUnderBhChung = 192;

							dChaIlsu   = 204   ;
							dChaDoctor = 210    ;
							dChaJisu   = 214  ;
							mChasuChung= 222   ;
							cdChungday = 234   ;
							cChungName = 242  ;
							cJobName   = 262 ;
							cJobJumin  = 282;
							vcExmRecNum= 295;
							cViExeCode = 330;
							vcMemo     = 335;

							mBohoonBonin    = -1;
							cJabo_code  = -1;
							break;
						// Layout that opens with cJabo_code at 7 (2 wide per setLen), pushing
						// cChungnum to 9 and the rest of the header two positions right; its only
						// amounts are mJinChong at 50, mBonin at 62 and mChung at 74 (50 + 12 =
						// 62, 62 + 12 = 74, 74 + 12 = 86 for cdChungday), with no dCha,
						// mChasuChung or vcExmRecNum field.
						case "010":
							cMVersion = 4;
							cJabo_code  = 7;
							cChungnum =  9;
							cSamkiho  = 23;
							cSusik    = 19;
							cReceive  = 31;
							cBohum    = 32;
							cChungGubun = 33;
							cChungDan = 34;
							cJinGu    = 35;
							cBunya    = 36;
							cJinType  = 37;
							cJinyymm  = 38;
							nGunsu    = 44;
							mJinChong = 50;
							mBonin    = 62;
							mChung    = 74;
							cdChungday= 86;
							cChungName= 94;
							cJobName  =114;
							cJobJumin =134;
							cViExeCode=147;
							vcMemo    =152;

							mSelfOver = -1;
							mSupport  = -1;
							mJangae   = -1;
							mChong    = -1;
							mBohoonChung = -1;
							mBaekBoninChong = -1;
							mBohoonBonin    = -1;
							dChaIlsu  = -1;
							dChaDoctor= -1;
							dChaJisu  = -1;
							mChasuChung = -1;
							mBaekUnderChong = -1;
							mBaekUnderBonin = -1;
							mBaekUnderChung = -1;
							mBaekUnderBhChung = -1;
							vcExmRecNum = -1;
							break;
					}
					break;
					
				// These types set nothing, so the struct keeps whatever positions it already had.
				case "1":		//비급여
				case "2":		//신생아 (비급여)
					break;
			}
		}
		
		/// <summary>
		/// Uses the same sType and sVer pairs as setStart, giving 0 to fields that layout lacks;
		/// widths barely change across versions (amounts 12, names 20, vcMemo 1750, dChaIlsu 4 or
		/// 6), so versions differ mainly in which fields get a nonzero width. As in setStart,
		/// unlisted types and versions change nothing.
		/// </summary>
		public void setLen(string sType, string sVer)
		{
			switch(sType)
			{
				case "0":		//기가입
					switch(sVer)
					{
						case "060":
						case "061":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mJangae	   =12	;
							// dChaIlsu is 4 wide only for "060" and "061" and 6 wide from "062"
							// on, which is why setStart puts dChaDoctor 4 positions after dChaIlsu
							// here and 6 positions after it in later layouts.
							dChaIlsu   = 4   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;
							mSupport   = 0;
							mJinChong  = 0;
							mBohoonChung = 0;
							mBaekBoninChong = 0;
							mBohoonBonin    = 0;
							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							cJabo_code  = 0;
							break;
						case "062":
						case "063":
						case "064":
						case "065":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mJangae	   =12	;
							mJinChong  = 12;
							mBohoonChung = 12;

							dChaIlsu   = 6   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;
							mSupport   = 0;
							mBaekBoninChong = 0;
							mBohoonBonin    = 0;
							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							cJabo_code  = 0;
							break;
						case "066":
						case "067":
						case "068":
						case "069":
						case "070":
						case "080":
						case "081":
						case "082":
						case "072":
						case "073":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mSupport   = 12;
							mJangae	   =12	;
							mJinChong  = 12;
							mBohoonChung = 12;

							dChaIlsu   = 6   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;
							mBaekBoninChong = 0;
							mBohoonBonin    = 0;
							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							cJabo_code  = 0;
							break;
						case "074":
						case "075":
						case "076":
						case "077":
						case "083":
						case "084":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mSupport   =12;
							mJangae	   =12	;
							mJinChong  = 12;
							mBohoonChung = 12;
							mBaekBoninChong  =12;

							dChaIlsu   = 6   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;
							
							mBohoonBonin    = 0;
							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							cJabo_code  = 0;
							break;
						case "085":
						case "086":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mSupport   =12;
							mJangae	   =12	;
							mJinChong  = 12;
							mBohoonChung = 12;
							mBaekBoninChong  =12;
							mBohoonBonin =12;

							dChaIlsu   = 6   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;

							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							cJabo_code  = 0;
							break;
						case "087":
						case "089":
						// This group joins "087"/"089" with "078"/"079"; mBohoonBonin gets width
						// 12 for all four while setStart gives it -1 for "078"/"079", so a nonzero
						// width here does not by itself mean the field is present.
						case "078":
						case "079":
							cMVersion = 3;
							cChungnum  =  10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mChong     = 12	;
							mBonin     = 12   ;
							mSelfOver  = 12   ;
							mChung	   = 12	;
							mSupport   =12;
							mJangae	   =12	;
							mJinChong  = 12;
							mBohoonChung = 12;
							mBaekBoninChong  =12;
							mBohoonBonin =12;
							dChaIlsu   = 6   ;
							dChaDoctor = 4    ;
							dChaJisu   = 8  ;
							mChasuChung= 12;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							vcExmRecNum= 35;
							cViExeCode = 5;
							vcMemo     = 1750;
							cJabo_code  = 0;
							// The four mBaekUnder widths depend on TrFuncs.StrNCmp comparisons of
							// sVer with "087", "078" and "079": when the condition holds each gets
							// 12, otherwise each gets 0.
							if( (TrFuncs.StrNCmp(sVer, "087", 3) >= 0)
								||(TrFuncs.StrNCmp(sVer, "078", 3) == 0)
								||(TrFuncs.StrNCmp(sVer, "079", 3) == 0)
							)
							{
								mBaekUnderChong = 12;
								mBaekUnderBonin = 12;
								mBaekUnderChung = 12;
								mBaekUnderBhChung = 12;
							}
							else
							{
								mBaekUnderChong = 0;
								mBaekUnderBonin = 0;
								mBaekUnderChung = 0;
								mBaekUnderBhChung = 0;
							}
							break;
						case "010":
							cMVersion = 3;
							cChungnum  = 10;
							cSamkiho   = 8;
							cSusik     = 4;
							cReceive   = 1;
							cBohum     = 1;
							cChungGubun= 1;
							cChungDan  = 1;
							cJinGu     = 1;
							cBunya     = 1;
							cJinType   = 1;
							cJinyymm   = 6;
							nGunsu     = 6   ;
							mJinChong  =12	  ;
							mBonin     = 12   ;
							mChung     =12	  ;
							cdChungday = 8;
							cChungName = 20;
							cJobName   = 20;
							cJobJumin  = 13;
							cViExeCode = 5;
							vcMemo     = 1750;
							mChong     = 0;	
							mSelfOver  = 0;  
							mSupport   = 0;  
							mJangae	   = 0;
							mBohoonChung = 0;
							mBaekBoninChong = 0;
							mBohoonBonin    = 0;
							mBaekUnderChong = 0;
							mBaekUnderBonin = 0;
							mBaekUnderChung = 0;
							mBaekUnderBhChung = 0;
							dChaIlsu   = 0  ;
							dChaDoctor = 0    ;
							dChaJisu   = 0  ;
							mChasuChung= 0;
							vcExmRecNum= 0;
							// cJabo_code is 2 wide only in the "010" layout, matching setStart's
							// cJabo_code at 7 and cChungnum at 9 (7 + 2 = 9); every other layout
							// gives it 0.
							cJabo_code = 2;
							break;
					}
					break;
					
				case "1":		//비급여
				case "2":		//신생아 (비급여)
					break;
			}
		}
	}

	/// <summary>
	/// Data Source를 읽어올 배열선언
	/// </summary>
	public class clsZChung
	{
		/// <summary>
		/// Text fields start as empty strings, not null, so string calls on an unfilled instance do
		/// not throw NullReferenceException; the numeric fields start at 0.
		/// </summary>
		public string cYkiho               = ""; // 요양기호/면허번호
		public string cChungnum            = ""; // 청구일련번호
		public string cSamkiho             = ""; // 삼성기관 요양기호
		public string cVersion             = ""; // 버젼
		public string cMversion            = ""; // 버젼(레코드길이)
		public string cSusik               = ""; // 합계수식코드
		public string cReceive             = ""; // 접수번호
		public string cBohum               = ""; // 주보험
		public string cChungGubun          = ""; // 청구구분
		public string cChungDan            = ""; // 청구단계
		public string cJinGu               = ""; // 진료구분
		public string cBunya               = ""; // 분야
		public string cJinType             = ""; // 진료내역구분
		public string cIpGubun             = "" ; //입원외래구분
		public string cJinyymm             = ""; // 진료년월
		public string cdChungday           = ""; // 청구일자
		public string cChungName           = ""; // 청구자명
		public string cJobName             = ""; // 담당자명
		public string cJobJumin            = ""; // 담당자주민번호
		public string vcExmRecNum          = ""; // 심사신청번호
		public string cViExeCode           = ""; // 명세서버젼
		public string vcMemo               = ""; // 반송MEMO
		public int    nGunsu               = 0;  // 명세서장수
		public long   mChong               = 0;  // 총액
		public long   mBonin               = 0;  // 본인부담금(보험별)
		public long   mSelfOver            = 0;  // 자뷰담초과
		public long   mChung               = 0;  // 청구액
		public long   mSupport             = 0;  // 보재
		public long   mJangae              = 0;  // 장보금
		public long   mJinChong            = 0;  // 진료비총액(보험별)
		public long   mBohoonChung         = 0;  // 보험자부담금(보험별)
		public long   mBaekBoninChong      = 0;
		public long   mBohoonBonin         = 0;
		public long   mBaekUnderChong      = 0;
		public long   mBaekUnderBonin      = 0;
		public long   mBaekUnderChung      = 0;
		public long   mBaekUnderBhChung    = 0;
		public double dChaIlsu             = 0;  // 차수제 - 입원진료일수
		public double dChaDoctor           = 0;  // 차수제 - 의사진료일수
		public double dChaJisu             = 0;  // 차수제 - 자격환산지수
		public long   mChasuChung          = 0;  // 차수제 - 청구금액
		
		public int    nGubun               = 0;  // 명세서 구분값
		public long  nLineLength           = 0;  // 구분자 Lemgth
		public long  nMaxLength            = 0;	// 명세서 MAX Length
		public long  nMinLength            = 0;	// 명세서 Min Legnth 
		public string strMaxLength         ="";	// Max Length를           문자형식
		public int hosp_gasan              = 0;
		public int hosp_gasan_gong         = 0;
		/// <summary>
		/// hosp_ildang, hosp_bonin and strBasicKumaek are longs and the literal 00 is just 0;
		/// strBasicKumaek holds a number, not a string.
		/// </summary>
		public long hosp_ildang            = 00;
		public long hosp_bonin             = 00;
		public long strBasicKumaek         = 00;

		/// <summary>
		/// hosp_level starts as a single space, not an empty string.
		/// </summary>
		public string hosp_level           =" ";
		/// <summary>
		/// bMx999IsChart has no initializer, so it starts false.
		/// </summary>
		public bool bMx999IsChart;
		/// <summary>
		/// These count and amount pairs per group (Ip, We and their C and H variants) start at 0
		/// and are not touched by Validation.
		/// </summary>
		public int  nIpGunsu               = 0;  // 입원 명세서장수
		public long nIpChung               = 0;  // 입원 청구액
		public int  nWeGunsu               = 0;  // 외래 명세서장수
		public long nWeChung               = 0;  // 외래 청구액
		public string jungaek_gubun        = ""; // 총괄구분	
		public string cJabo_code           = ""; // 자보구분
		public int  nIpCGunsu              = 0;  // 입원C 명세서장수
		public long nIpCChung              = 0;  // 입원C 청구액
		public int  nWeCGunsu              = 0;  // 외래C 명세서장수
		public long nWeCChung              = 0;  // 외래C 청구액
		public int  nIpHGunsu              = 0;  // 입원H 명세서장수
		public long nIpHChung              = 0;  // 입원H 청구액
		public int  nWeHGunsu              = 0;  // 외래H 명세서장수
		public long nWeHChung              = 0;  // 외래H 청구액

		public string cGubun               = "";  // 18/6 추가 
		public string cIpJinGu              ="";
		public string cWeJinGu              ="";
		public string cIpCJinGu             ="";
		public string cWeCJinGu             ="";
		public string cIpHJinGu             ="";
		public string cWeHJinGu             ="";
        public string cChasu               = ""; // 보훈청구단계
		/// <summary>
		/// tStart and tLen are struct fields, so calling tStart.setStart or tLen.setLen on them
		/// updates the fields in place; calling either method on a copy, such as a local variable,
		/// changes only the copy. Fill both with the same type and version so each position lines
		/// up with its width.
		/// </summary>
		public tChungInfo tStart = new tChungInfo();
		public tChungInfo tLen   = new tChungInfo();

       
		/// <summary>
		/// Clamps a negative nGunsu and the seven amounts mChong, mBonin, mJangae, mChung,
		/// mSelfOver, mJinChong and mBohoonChung to 0, e.g. mChung = -3000 becomes 0, and sets
		/// cJinyymm to "000000" when TrFuncs.LenX reports a length under 1. Other amounts such as
		/// mSupport, the mBaek fields and mChasuChung, and the dCha values, keep negative values.
		/// </summary>
		public bool Validation()
		{
			try
			{
				if(this.nGunsu < 0)                     this.nGunsu = 0;
				if(this.mChong < 0)                     this.mChong = 0;
				if(this.mBonin < 0)                     this.mBonin = 0;
				if(this.mJangae < 0)                    this.mJangae = 0;
				if(this.mChung < 0)                     this.mChung = 0;
				if(this.mSelfOver < 0)                  this.mSelfOver = 0;
				if(this.mJinChong < 0)                  this.mJinChong = 0;
				if(this.mBohoonChung < 0)               this.mBohoonChung =0;
				if(TrFuncs.LenX(this.cJinyymm)<1)       this.cJinyymm = "000000";

				return true;
			}
			catch(Exception ex)
			{
				// False is returned only when an exception is thrown; its message goes to the
				// console, and any fields clamped before it stay clamped.
				System.Console.WriteLine(ex.Message);
				return false;
			}
		}
	}
}
