using System;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
    /// <summary>업무에 사용되는 이벤트 및 구조체 입니다.</summary>
	public class S_TASK
	{
	    /// <summary>규칙번호</summary>
		public string    cRuleNo;
	    /// <summary>작업순번</summary>
		public Int64    lSubtaskSeqNo;
	    /// <summary>내역정보</summary>
		public CLS_JG_JRNAE sItem;
	    /// <summary>처리결과</summary>
		public int       nRetCode;
	    /// <summary>내역정보 구조체의 생성자</summary>
		public S_TASK()
		{
			cRuleNo = "";
			lSubtaskSeqNo = 0;
			sItem = null;
		}
	}

    /// <summary>선행 내역 체크 결과</summary>
	public class S_PREC
	{
	    /// <summary>규칙번호</summary>
		public string     cRuleNo;
	    /// <summary>0:선행이 아니다,1:선행내역이다</summary>
		public int     ijfe30;
	    /// <summary>내역정보</summary>
		public CLS_JG_JRNAE	sItem;
	    /// <summary>선행내역 체크 구조체의 생성자</summary>
		public S_PREC()
		{
			cRuleNo = "";
			sItem = null;
		}
	}

	// 명세서(JGMYNAE) 송/수신 거래용 클래스
	/// <summary>명세서(JGMYNAE) 송/수신 거래용 클래스</summary>
	public class CLS_JG_MYNAE
	{
	    /// <summary>명세서순번 / Default = "       "</summary>
		public string cSpecSeqNo;	//명세서순번 / Default = "       "
	    /// <summary>청구구분 / Default = " "</summary>
		public string cDmdType;		//청구구분 / Default = " "
	    /// <summary>요양기관기호(개설자_요양번호) / Default = "        "</summary>
		public string cYkiho;		//요양기관기호(개설자_요양번호) / Default = "        "
	    /// <summary>서식코드 / Default = "  "</summary>
		public string cFormCd;		//서식코드 / Default = "  "
	    /// <summary>대상자주민등록번호 / Default = "             "</summary>
		public string cPatJuminNo;	//대상자주민등록번호 / Default = "             "
	    /// <summary>대상자성명 / Default = ""</summary>
		public string cPatName;		//대상자성명 / Default = ""
	    /// <summary>내원횟수    정보없는 경우에는 입원구분,진료형태구분,진료결과구분,진료기간의 값도 정보없음으로 처리한다.(2015.3.2일개정) / Default = 0</summary>
		public Int64 lVscn;			//내원횟수    정보없는 경우에는 입원구분,진료형태구분,진료결과구분,진료기간의 값도 정보없음으로 처리한다.(2015.3.2일개정) / Default = 0
	    /// <summary>청구구분(본인부담원지급사유) / Default = " "</summary>
		public string cDmdFamtFrtType;	//청구구분(본인부담원지급사유) / Default = " "
	    /// <summary>입원구분(내원형태) / Default = " "</summary>
		public string cOffcInjType;	//입원구분(내원형태) / Default = " "
	    /// <summary>진료형태구분(본인부담원지급사유) / Default = " "</summary>
		public string cDiagRsltType;	//진료형태구분(본인부담원지급사유) / Default = " "
	    /// <summary>진료기간(적용기간) / Default = 0</summary>
		public Int64 lDiagTerm;	//진료기간(적용기간) / Default = 0
	    /// <summary>진료기간-(퇴)원일자 / Default = "                               "</summary>
		public string cSecVistDt;		//진료기간-(퇴)원일자 / Default = "                               "
	    /// <summary>대리발행기관명 / Default = "                     "</summary>
		public string cNctSDrNm;		//대리발행기관명 / Default = "                     "
	    /// <summary>대리발행기관(병의원)주민등록번호 / Default = "             "</summary>
		public string cNctSDrJuminNo;	//대리발행기관(병의원)주민등록번호 / Default = "             "
	    /// <summary>대리발행기관(병의원)의면허번호 / Default = "        "</summary>
		public string cNctSDrQfNo;	//대리발행기관(병의원)의면허번호 / Default = "        "
	    /// <summary>진료년월 / Default = "      "</summary>
		public string cDiagYyyyMm;	//진료년월 / Default = "      "
	    /// <summary>적용제외사유 / Default = " "</summary>
		public string cAppSmlClauseCls;	//적용제외사유 / Default = " "
	    /// <summary>수술여부 / Default = " "</summary>
		public string cOprsnYn;			//수술여부 / Default = " "
	    /// <summary>외래횟수 / Default = 0</summary>
		public Int64 lFstVistFreq;		//외래횟수 / Default = 0
	    /// <summary>응급횟수(본원자가 구분1) / Default = 0</summary>
		public Int64 lSecVistFreq;			//응급횟수(본원자가 구분1) / Default = 0
	    /// <summary>방사선치료횟수 / Default = 0</summary>
		public Int64 lFstVistAddFreq;		//방사선치료횟수 / Default = 0
	    /// <summary>특수진단검사횟수 / Default = 0</summary>
		public Int64 lSecVistAddFreq;		//특수진단검사횟수 / Default = 0
	    /// <summary>초진횟수 / Default = 0</summary>
		public Int64 lMprscCnt;		//초진횟수 / Default = 0
	    /// <summary>선정기관신뢰도등급 / Default = " "</summary>
		public string cSpecTrustType;		//선정기관신뢰도등급 / Default = " "
	    /// <summary>명세서특이사항 / Default = " "</summary>
		public string cSpecAddDesc;		//명세서특이사항 / Default = " "
	    /// <summary>진료기간/진료시작일 / Default = "        "</summary>
		public string cDiagFrDt;		//진료기간/진료시작일 / Default = "        "
	    /// <summary>진료개시일 / Default = "        "</summary>
		public string cFirstIbDt;		//진료개시일 / Default = "        "
	    /// <summary>진료기간/진료종료일 / Default = "        "</summary>
		public string cDiagToDt;		//진료기간/진료종료일 / Default = "        "
	    /// <summary>청구기관분류코드 / Default = "  "</summary>
		public string cMaclcd;		//청구기관분류코드 / Default = "  "
		public Int64 lSusulCnt = -1;
	    /// <summary>주상병코드 / Default = "      "</summary>
		public string cJusang;		//주상병코드 / Default = "      "
	    /// <summary>보험자부담관리번호 / Default = "             "</summary>
		public string cKwamok;		//보험자부담관리번호 / Default = "             "
	    /// <summary>명세서정보 구조체의 생성자</summary>
		public CLS_JG_MYNAE()
		{
			cSpecSeqNo      = "".PadRight(7);
			cDmdType  		= "".PadRight(1);
			cYkiho  		= "".PadRight(8);
			cFormCd			= "".PadRight(2);
			cPatJuminNo		= "".PadRight(13);
			cPatName		= "";
			lVscn			= 0;
			cDmdFamtFrtType	= "".PadRight(1);
			cOffcInjType	= "".PadRight(1);
			cDiagRsltType	= "".PadRight(1);
			lDiagTerm		= 0;
			cSecVistDt		= "".PadRight(31);
			cNctSDrNm		= "".PadRight(21);
			cNctSDrJuminNo	= "".PadRight(13);
			cNctSDrQfNo		= "".PadRight(8);
			cDiagYyyyMm		= "".PadRight(6);
			cAppSmlClauseCls	= "".PadRight(1);
			cOprsnYn			= "".PadRight(1);
			lFstVistFreq		= 0;
			lSecVistFreq		= 0;
			lFstVistAddFreq	= 0;
			lSecVistAddFreq	= 0;
			lMprscCnt		= 0;
			cSpecTrustType	= "".PadRight(1);
			cSpecAddDesc		= "".PadRight(1);
			cDiagFrDt			= "".PadRight(8);
			cFirstIbDt		= "".PadRight(8);
			cDiagToDt		= "".PadRight(8);
			cMaclcd			= "".PadRight(2);
			cJusang			="";
			cKwamok			="";
		}
	}
	/// <summary>명세서(JGMYNAE) 송/수신 거래용 클래스</summary>
	public class JG_MYNAE_Collection : CollectionBase
	{
	    /// <summary>실 행 수</summary>
		public CLS_JG_MYNAE this[int index]
		{
			get { return ((CLS_JG_MYNAE)List[index]); }
			set { List[index] = value; }
		}
	    /// <summary>Item[value]를 *컬렉션의 끝에 추가합니다.</summary>
		public int Add(CLS_JG_MYNAE value)
		{
			return(List.Add(value));
		}
	    /// <summary>지정된 객체가 *CollectionBase.CollectionBase 인덱스에서 검색될 첫번째 위치</summary>
		public int IndexOf(CLS_JG_MYNAE value)
		{
			return(List.IndexOf(value));
		}
	    /// <summary>Item[value]를 *CollectionBase.CollectionBase의 index 위치에 직접 삽입됩니다.</summary>
		public void Insert(int index, CLS_JG_MYNAE value)
		{
			List.Insert(index, value);
		}
	    /// <summary>Item[value]를 컬렉션에서 제거합니다.</summary>
		public void Remove(CLS_JG_MYNAE value)
		{
			List.Remove(value);
		}
	    /// <summary>지정된 객체가 *CollectionBase.CollectionBase 인덱스에서 검색되면 true*아니면 false</summary>
		public bool Contains(CLS_JG_MYNAE value)
		{
			return(List.Contains(value));
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnInsert(int index, Object value)
		{
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MYNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MYNAE.", "value");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnRemove(int index, Object value)
		{
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MYNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MYNAE.", "value");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			if ( newValue.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MYNAE") ) 
			{
				throw new ArgumentException("newValue must be of type Torvero.BizCheckSpecial.CLS_JG_MYNAE.", "newValue");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnValidate(Object value)
		{
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MYNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MYNAE.");
			}	
		}
	}
}
