/*
 * Defines three fixed-width record classes and a typed list for each, built on CollectionBase.
 * Each record's constructor fills its string fields with spaces to a set width, such as 7, 13 or
 * 32 characters, and its numbers with zero, so a fresh record holds no null string. The four
 * StringDictionary maps in CLS_JG_MSANG start empty. Each list passes typed Add, Insert, Remove,
 * IndexOf, Contains and an indexer through to CollectionBase.List. The List hooks check, on every
 * insert, set, remove and validate, that the item's runtime type is exactly the record type named
 * in a string, so the indexer's cast back to that type holds.
 */
namespace  Torvero.BizCheckSpecial
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;

    /// <summary>
    /// 특정내역집계 클레스.
    /// </summary>
    public class CLS_JG_MSANG
    {
        public string cSpecSeqNo;      /*  0.진료내역일련번호                    CHAR  7   NOT NULL   NOT NULL   */
        public string cClauseCls;      /*  1.보험코드                            CHAR  1                         */
        public string cSickSym;        /*  2.질병기호                            CHAR  5                         */
        public string cDsbjtCd;        /*  3.질병분류기호                        CHAR  2                         */
        public string cDiagFrDt;       /*  4.진료시작일                          CHAR  8   NOT NULL   NOT NULL   */
        public string cToothPos;       /*  5.치조번호                            CHAR  32                        */
        /// <summary>
        /// StringDictionary stores keys in lower case, so lookups in these four maps ignore letter
        /// case. Calling Add with a key that is already present throws ArgumentException.
        /// </summary>
        public StringDictionary cDiagIn;    /* 비급여 치료진단 코드(치과용 BIT계산)   C 1  200                  */
        public StringDictionary cDiagBin;   /* 비급여 진단코드(치과용 BIT계산)        C 1  200                   */
        public StringDictionary cDiagIn_100;  /* 비급여 진단코드                                               */
        public StringDictionary cDiagBin_100; /* 비급여 치료진단 코드                                          */
        public string cSangGbn;              /** require 질병코드 1차 **/
        /// <summary>
        /// Each string is built as an empty string padded to its column width. For example,
        /// cToothPos becomes 32 spaces and cSangGbn one space. A new record therefore has every
        /// string at full width and no field left null.
        /// </summary>
        public CLS_JG_MSANG()
        {
            this.cSpecSeqNo = "".PadRight(7);
            this.cClauseCls = "".PadRight(1);
            this.cSickSym = "".PadRight(5);
            this.cDsbjtCd = "".PadRight(2);
            this.cDiagFrDt = "".PadRight(8);
            this.cToothPos = "".PadRight(32);
            this.cDiagIn = new StringDictionary();
            this.cDiagBin = new StringDictionary();
            this.cDiagIn_100 = new StringDictionary();
            this.cDiagBin_100 = new StringDictionary();
            this.cSangGbn = "".PadRight(1);
        }
    }

    /// <summary>
    /// 특정내역집계 검체집합.
    /// </summary>
    public class JG_MSANG_Collection : CollectionBase
    {

        /// <summary>
        /// Get casts the stored object back to CLS_JG_MSANG, which cannot fail because the hooks
        /// below admit no other type into List. Set runs OnValidate and OnSet before the old item
        /// is replaced. An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public CLS_JG_MSANG		this[int index]
        {
            get
            {
                return((CLS_JG_MSANG)  List[index]);
            }
            set
            {
                List[index] = value;
            }
        }



        #region "ICollection Method"

        /// <summary>
        /// Returns the zero-based position of the appended record, for example 0 for the first Add
        /// to an empty list.
        /// </summary>
        public int Add(CLS_JG_MSANG  value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// CLS_JG_MSANG keeps object's Equals, so this finds the same instance, not a record with
        /// equal field values. It returns -1 when the instance is absent.
        /// </summary>
        public int IndexOf(CLS_JG_MSANG  value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index,  CLS_JG_MSANG value)
        {
            List.Insert(index,  value);
        }

        /// <summary>
        /// CollectionBase throws ArgumentException when the record is not in the list, rather than
        /// doing nothing.
        /// </summary>
        public void Remove(CLS_JG_MSANG value)
        {
            List.Remove(value);
        }

        public bool Contains(CLS_JG_MSANG value)
        {
            return(List.Contains(value));
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of CLS_JG_MSANG is refused. If the class or
        /// its namespace is renamed, the name string has to change with it.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MSANG"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MSANG.", "value");
        }


        protected override void OnRemove(int index,  object value )
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MSANG"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MSANG.", "value");
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if(newValue.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MSANG"))
                throw new ArgumentException("newValue must be of type Torvero.BizCheckSpecial.CLS_JG_MSANG.", "newValue");
        }


        /// <summary>
        /// CollectionBase runs this before OnInsert, OnSet and OnRemove, so it is the first check
        /// on every List change. It does not call the base method, so a null item fails at GetType
        /// with NullReferenceException.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_MSANG"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_MSANG.");
        }
        #endregion
    } 




    /// <summary>
    /// 보건특례 클레스(JG_CBNAE).
    /// </summary>
    public class CLS_JG_CBNAE
    {
        public string cSpecSeqNo;              /*  0.진료내역일련번호                    CHAR 7    NOT NULL   NOT NULL   */
        public string cMprscGrantNo;           /*  1.처방조제전달일련번호                CHAR 13   NOT NULL   NOT NULL   */
        public int iMprscSeqNo;                /*  2.처방조제세트일련번호                INT  11   NOT NULL   NOT NULL   */
        public int iMprscMdcDdCnt;             /*  3.처방조제투약일수                    INT  11   NOT NULL   NOT NULL   */
        public char cMprscChkYn;               /*  4.보건특례여부                        CHAR 1    NOT NULL   NOT NULL   */
        public long lMedcInputPath;            /*  5.투입경로유형                        INT  11                         */
        /// <summary>
        /// The two strings start as 7 and 13 spaces, the counts and lMedcInputPath start at zero,
        /// and cMprscChkYn starts as a single space character.
        /// </summary>
        public CLS_JG_CBNAE()
        {
            this.cSpecSeqNo = "".PadRight(7);
            this.cMprscGrantNo = "".PadRight(13); 
            this.iMprscSeqNo = 0;
            this.iMprscMdcDdCnt = 0;
            this.cMprscChkYn = ' ';
            this.lMedcInputPath = 0;
        }

    } // end of Class CLS_JG_CBNAE

    /// <summary>
    /// 보건특례 검체집합.
    /// </summary>
    public class JG_CBNAE_Collection : CollectionBase
    {

        /// <summary>
        /// Same typed wrapper pattern as JG_MSANG_Collection, here for CLS_JG_CBNAE. Lookups and
        /// removal match by reference, and an index out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CLS_JG_CBNAE		this[int index]
        {
            get
            {
                return((CLS_JG_CBNAE)  List[index]);
            }
            set
            {
                List[index] = value;
            }
        }


        #region "ICollection Method"

        /// <summary>
        /// Returns the index at which the record was appended.
        /// </summary>
        public int Add(CLS_JG_CBNAE  value)
        {
            return List.Add(value);
        }

        public int IndexOf(CLS_JG_CBNAE  value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index,  CLS_JG_CBNAE value)
        {
            List.Insert(index,  value);
        }

        /// <summary>
        /// Throws ArgumentException if this exact instance is not in the list.
        /// </summary>
        public void Remove(CLS_JG_CBNAE value)
        {
            List.Remove(value);
        }

        public bool Contains(CLS_JG_CBNAE value)
        {
            return(List.Contains(value));
        }

        protected override void OnInsert(int index, object value)
        {
            // An exact type match is required, so derived types are rejected on insert.
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_CBNAE"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_CBNAE.", "value");
        }


        protected override void OnRemove(int index,  object value )
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_CBNAE"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_CBNAE.", "value");
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if(newValue.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_CBNAE"))
                throw new ArgumentException("newValue must be of type Torvero.BizCheckSpecial.CLS_JG_CBNAE.", "newValue");
        }


        /// <summary>
        /// This is the first hook run for every change made through List. A null item fails here at
        /// GetType.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_JG_CBNAE"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_JG_CBNAE.");
        }
        #endregion
    } // end of Class JG_CBNAE_Collection


    #region >>KYKRI : 약국.

    /// <summary>
    /// 약국 클레스(KYKRI).
    /// </summary>
    public class CLS_KYKRI
    {
        public string cYkiho;                /* 1. 요양기관기호   */
        public string cAdptFrDt;             /* 2. 적용시작일     */
        public string cAdptToDt;             /* 3. 적용종료일     */

        /// <summary>
        /// All three fields start as eight spaces, so a new record has equal-width, non-null
        /// strings before any values are assigned.
        /// </summary>
        public CLS_KYKRI()
        {
            this.cYkiho    = "".PadRight(8);
            this.cAdptFrDt = "".PadRight(8);
            this.cAdptToDt = "".PadRight(8);
        }
    }

    /// <summary>
    /// 약국 검체집합.
    /// </summary>
    public class Collection_KYKRI : CollectionBase
    {

        /// <summary>
        /// Get casts back to CLS_KYKRI, which is guaranteed by the type hooks. Set is validated
        /// before the old entry is replaced.
        /// </summary>
        public CLS_KYKRI		this[int index]
        {
            get
            {
                return((CLS_KYKRI)  List[index]);
            }
            set
            {
                List[index] = value;
            }
        }


        #region "ICollection Method"

        /// <summary>
        /// Returns the zero-based index of the new entry.
        /// </summary>
        public int Add(CLS_KYKRI  value)
        {
            return List.Add(value);
        }

        public int IndexOf(CLS_KYKRI  value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index,  CLS_KYKRI value)
        {
            List.Insert(index,  value);
        }

        public void Remove(CLS_KYKRI value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Matches by reference, because CLS_KYKRI does not override Equals.
        /// </summary>
        public bool Contains(CLS_KYKRI value)
        {
            return(List.Contains(value));
        }

        protected override void OnInsert(int index, object value)
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_KYKRI"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_KYKRI.", "value");
        }


        protected override void OnRemove(int index,  object value )
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_KYKRI"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_KYKRI.", "value");
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if(newValue.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_KYKRI"))
                throw new ArgumentException("newValue must be of type Torvero.BizCheckSpecial.CLS_KYKRI.", "newValue");
        }


        /// <summary>
        /// Exact type check, run before the insert, set and remove hooks. A null item fails at
        /// GetType.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if(value.GetType() !=  Type.GetType("Torvero.BizCheckSpecial.CLS_KYKRI"))
                throw new ArgumentException("value must be of type Torvero.BizCheckSpecial.CLS_KYKRI.");
        }
        #endregion
    } // end of Class Collection_KYKRI
    #endregion
}
