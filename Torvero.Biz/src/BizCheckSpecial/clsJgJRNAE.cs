using System;
using System.Collections.Specialized;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
	// 진료내역(JGJRNAE) 송/수신 거래용 클래스
	/// <summary>진료내역(JGJRNAE) 송/수신 거래용 클래스</summary>
	public class CLS_JG_JRNAE
	{
	    /// <summary>명세서순번 / Default = "       "</summary>
		public string cSpecSeqNo;	//명세서순번 / Default = "       "
	    /// <summary>항번호   연번호          "0000001" / Default = 0</summary>
		public Int64 lLnNo;			//항번호   연번호          "0000001" / Default = 0
	    /// <summary>특정항목분류코드       "15" / Default = "  "</summary>
		public string cSpecClauseCd;	//특정항목분류코드       "15" / Default = "  "
	    /// <summary>특정항목분류항목코드   "26" / Default = "  "</summary>
		public string cSpecItemCd;	//특정항목분류항목코드   "26" / Default = "  "
	    /// <summary>행위 IIi구분  1.초진(의원) / Default = " "</summary>
		public string cIIiType;		//행위 IIi구분  1.초진(의원) / Default = " "
	    /// <summary>행위 분류구분 1.수가 / Default = " "</summary>
		public string cDivTypeCd;	//행위 분류구분 1.수가 / Default = " "
	    /// <summary>행위 분류코드 "AA110        " / Default = "         "</summary>
		public string cDivCd;		//행위 분류코드 "AA110        " / Default = "         "
	    /// <summary>회당 또는 단가 / Default = 0</summary>
		public double fUnCost;		//회당 또는 단가 / Default = 0
	    /// <summary>단순기자재재료 1일량 / Default = 0</summary>
		public double fDdMqtyExecFreq;		//단순기자재재료 1일량 / Default = 0
	    /// <summary>희당횟수(상한금액) / Default = 0</summary>
		public double dHwetu;		//희당횟수(상한금액) / Default = 0
	    /// <summary>총투여량또는 총량(상한횟수) / Default = 0</summary>
		public Int64 lMdcnExecFreq;	//총투여량또는 총량(상한횟수) / Default = 0
	    /// <summary>금액/점수 / Default = 0</summary>
		public Int64 lAmt;			//금액/점수 / Default = 0
	    /// <summary>시설장비비가산 / Default = " "</summary>
		public string plus_flag;		//시설장비비가산 / Default = " "
	    /// <summary>약제 요양급여비용 변경일 / Default = "        "</summary>
		public string cUnCostChgDt;	//약제 요양급여비용 변경일 / Default = "        "
	    /// <summary>일반술기인 경우 PBIT4S구분코드 "4025" / Default = 0</summary>
		public double lStanQtty;		//일반술기인 경우 PBIT4S구분코드 "4025" / Default = 0
	    /// <summary>다수행경우의 감산 / Default = " "</summary>
		public string cMdcCors;		//다수행경우의 감산 / Default = " "
	    /// <summary>투여경로 / Default = "   "</summary>
		public string cMedcEftDivNo;	//투여경로 / Default = "   "
	    /// <summary>(원외처자방) 주사제번호 / Default = "         "</summary>
		public string cMainCompnCd;	//(원외처자방) 주사제번호 / Default = "         "
	    /// <summary>규칙번호 / Default = ""</summary>
		public string cTaskId;		//규칙번호 / Default = ""
	    /// <summary>선행규칙번호 / Default = ""</summary>
		public StringDictionary cPrecId;		//선행규칙번호 / Default = ""
	    /// <summary>상태/전산업무라장 선행규칙번호 / Default = ""</summary>
		public StringDictionary cPrecBId;	//상태/전산업무라장 선행규칙번호 / Default = ""
	    /// <summary>개인진료비부담금 보험자부담금 / Default = ""</summary>
		public string cOtftCd;		//개인진료비부담금 보험자부담금 / Default = ""
	    /// <summary>차감사유100  1.행위료상한초과 / Default = "  "</summary>
		public string cEadjReasonCd;	//차감사유100  1.행위료상한초과 / Default = "  "
	    /// <summary>레코드일련번호 / Default = 0</summary>
		public Int64 lLnNoPrAdjstNo;	//레코드일련번호 / Default = 0
	    /// <summary>원코드 / Default = "         "</summary>
		public string cOrgCode;		//원코드 / Default = "         "
	    /// <summary>치아위치 / Default = ""</summary>
		public string cToothPos;		//치아위치 / Default = ""
	    /// <summary>특정기호 / Default = "  "</summary>
		public string cDiagFlag;		//특정기호 / Default = "  "
	    /// <summary>약18)적용사유 / Default = "  "</summary>
		public string cAppCls;		//약18)적용사유 / Default = "  "
	    /// <summary>약18)의뢰서발행내역 / Default = "                     "</summary>
		public string cUnitCd;		//약18)의뢰서발행내역 / Default = "                     "
	    /// <summary>보조제 구분(1:일반) 약3품 코드 / Default = "     "</summary>
		public string cAddSubtType;	//보조제 구분(1:일반) 약3품 코드 / Default = "     "
	    /// <summary>처방전구분(1:일반) / Default = "  "</summary>
		public string cPrscAdmType;	//처방전구분(1:일반) / Default = "  "
	    /// <summary>보훈번호(옛보국번호) / Default = ""</summary>
		public string cMprscGrantNo;	//보훈번호(옛보국번호) / Default = ""
	    /// <summary>의뢰검사결과 / Default = "    "</summary>
		public string cCfrRsltCd;		//의뢰검사결과 / Default = "    "
	    /// <summary>투여일수 / Default = 0</summary>
		public double iDdExecFreq;	//투여일수 / Default = 0
		public string drg_atc_code;
    public string doctor_license; //진료의사면허번호
	    /// <summary>진료내역정보 구조체의 생성자</summary>
		public CLS_JG_JRNAE()
		{
			// Text fields start as blank-filled strings of their fixed width, so "".PadRight(7)
			// gives seven spaces with Length 7. Keep each width in step with the record layout the
			// field is sent in.
			cSpecSeqNo      = "".PadRight(7);
			lLnNo			= 0;
			cSpecClauseCd	= "".PadRight(2);
			cSpecItemCd		= "".PadRight(2);
			cIIiType		= "".PadRight(1);
			cDivTypeCd		= "".PadRight(1);
			cDivCd			= "".PadRight(9);
			// Numeric fields start at zero; only the text fields are padded.
			fUnCost			= 0;
			fDdMqtyExecFreq	= 0;
			dHwetu			= 0;
			lMdcnExecFreq	= 0;
			lAmt			= 0;
			plus_flag		= "".PadRight(1);
			cUnCostChgDt	= "".PadRight(8);
			lStanQtty		= 0;
			cMdcCors		= "".PadRight(1);
			cMedcEftDivNo	= "".PadRight(3);
			cMainCompnCd	= "".PadRight(9);
			// Rule number and the two fields below start as empty strings with no padding.
			cTaskId			= "";
            // Both precedent-rule dictionaries are created here, so callers can add entries
            // without a null check.
            cPrecId = new StringDictionary();
            cPrecBId = new StringDictionary();
			cOtftCd			= "";
			cEadjReasonCd	= "".PadRight(2);
			lLnNoPrAdjstNo	= 0;
			cOrgCode		= "".PadRight(9);
			// Tooth position starts as 32 spaces, not as an empty string.
			cToothPos		= "".PadRight(32);
			cDiagFlag		= "".PadRight(2);
			cAppCls			= "".PadRight(2);
			cUnitCd			= "".PadRight(21);
			cAddSubtType	= "".PadRight(5);
		
			cPrscAdmType	= "".PadRight(2);
			cMprscGrantNo	= "".PadRight(13);
			cCfrRsltCd		= "".PadRight(4);
			iDdExecFreq		= 0;
            drg_atc_code = "";
            // The licence number starts as an empty string with no padding, unlike the fixed-width
            // fields above it.
            doctor_license = string.Empty;
		}
	}
	/// <summary>진료내역(JGJRNAE) 송/수신 거래용 클래스</summary>
	public class JG_JRNAE_Collection : CollectionBase
	{
	    /// <summary>실 행 수</summary>
		public CLS_JG_JRNAE this[int index]
		{
			// The cast is checked on insert and set, so reading an item does not fail on type. An
			// index outside 0..Count-1 throws ArgumentOutOfRangeException.
			get { return ((CLS_JG_JRNAE)List[index]); }
			set { List[index] = value; }
		}
	    /// <summary>Item[value]를 *컬렉션의 끝에 추가합니다.</summary>
		public int Add(CLS_JG_JRNAE value)
		{
			// Returns the zero-based position of the new item.
			return(List.Add(value));
		}
	    /// <summary>지정된 객체가 *CollectionBase.CollectionBase 인덱스에서 검색될 첫번째 위치</summary>
		public int IndexOf(CLS_JG_JRNAE value)
		{
			// Returns -1 when the value is not in the list.
			return(List.IndexOf(value));
		}
	    /// <summary>Item[value]를 *CollectionBase.CollectionBase의 index 위치에 직접 삽입됩니다.</summary>
		public void Insert(int index, CLS_JG_JRNAE value)
		{
			List.Insert(index, value);
		}
	    /// <summary>Item[value]를 컬렉션에서 제거합니다.</summary>
		public void Remove(CLS_JG_JRNAE value)
		{
			// Items are matched with Equals, which is reference equality for this class. A value
			// that is not in the list throws ArgumentException.
			List.Remove(value);
		}
	    /// <summary>지정된 객체가 *CollectionBase.CollectionBase 인덱스에서 검색되면 true*아니면 false</summary>
		public bool Contains(CLS_JG_JRNAE value)
		{
			return(List.Contains(value));
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnInsert(int index, Object value)
		{
			// The comparison is on the exact runtime type, so a subclass of CLS_JG_JRNAE is
			// rejected too. The type name string must follow any rename or namespace move of the
			// class, or every insert throws.
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_JRNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_JRNAE.", "value");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnRemove(int index, Object value)
		{
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_JRNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_JRNAE.", "value");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			if ( newValue.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_JRNAE") ) 
			{
				throw new ArgumentException("newValue must be of type Torvero.BizCheckSpecial.CLS_JG_JRNAE.", "newValue");
			}	
		}
	    /// <summary>타입이 일치하지 않을 때 exception 반환</summary>
		protected override void OnValidate(Object value)
		{
			// CollectionBase runs OnValidate before every insert, set and remove. This override
			// replaces the base null check, so a null item fails on GetType with a
			// NullReferenceException.
			if ( value.GetType() != Type.GetType("Torvero.BizCheckSpecial.CLS_JG_JRNAE") ) 
			{
				throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_JRNAE.");
			}	
		}
	}
}
