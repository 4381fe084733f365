/*
 * Declares plain record classes for message, item and adjustment-log rows, and a typed
 * CollectionBase list for all but cls_pmesg_01. No constructor assigns anything, so string fields
 * start null and numeric fields start at zero. Each list passes typed Add, Insert, Remove,
 * IndexOf, Contains and an indexer through to CollectionBase.List, whose hooks admit only the
 * exact type named in a string. cls_apit_01 and cls_mesg_01 override Equals to compare field
 * values, so in their lists lookups and removal match any instance with equal fields. The other
 * lists match by reference.
 */
namespace Torvero.BizCheckSpecial
{
	using System;

	public class cls_gsa_metr
	{
		public string       c_spec_seq_no         ; //에이지사메시지진료내역일련번호(
		public string       c_msg_cd              ; //에이지사메시지코드
		public string       c_msg_nm              ; //에이지사메시지명
		/// <summary>
		/// Leaves all three strings null; callers must assign every field they read.
		/// </summary>
		public cls_gsa_metr()
		{
		}
	}


	/// <summary>
	/// Because cls_gsa_metr keeps object's Equals, IndexOf, Contains and Remove in this list look
	/// for the same instance.
	/// </summary>
	public class cls_gsa_metr_collection : System.Collections.CollectionBase
	{
	
		/// <summary>
		/// Set passes through OnValidate and OnSet before replacing the item. An index outside
		/// 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		public cls_gsa_metr		this[int index]
		{
			get
			{
				return((cls_gsa_metr)  List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		
		/// <summary>
		/// Returns the zero-based index of the appended item.
		/// </summary>
		public int Add(cls_gsa_metr  value)
		{
			return List.Add(value);
		}

		public int IndexOf(cls_gsa_metr  value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index,  cls_gsa_metr value)
		{
			List.Insert(index,  value);
		}

		/// <summary>
		/// Throws ArgumentException when the instance is not in the list.
		/// </summary>
		public void Remove(cls_gsa_metr value)
		{
			List.Remove(value);
		}

		public bool Contains(cls_gsa_metr value)
		{
			return(List.Contains(value));
		}

		/// <summary>
		/// Derived types fail this exact type comparison, and the name string must track any rename
		/// of the class.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_metr"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnRemove(int index,  object value )
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_metr"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_metr"))
				throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
		}


		/// <summary>
		/// Runs first for every change made through List. It does not call the base method, so a
		/// null item fails at GetType with NullReferenceException.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_metr"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
		}

		public cls_gsa_metr_collection()
		{
		}


	}


	public class cls_gsa_mesg
	{
		public string       c_spec_seq_no         ; //에이지사메시지진료내역일련번호(
		/// <summary>
		/// The line number is a long and defaults to 0 until assigned.
		/// </summary>
		public long         l_ln_no               ; //진료내역라인번호
		public string       c_msg_cd              ; //에이지사메시지코드
		public string       c_msg_nm              ; //에이지사메시지명
		public string       c_subtask_id          ; //하위업무식별자
		public string       c_subtask_nm          ; //하위업무명
		public string       c_cMprscGrantNo       ; //처방조제전달일련번호
		public string		cDivCd;
		/// <summary>
		/// The quantity, frequency and cost are doubles. l_mdcn_exec_freq is double here but long
		/// in cls_gsa_apit, so copying it there needs an explicit cast, which drops any fraction.
		/// </summary>
		public double		f_dd_mqty_exec_freq;
		public double		l_mdcn_exec_freq;
		public double		f_un_cost;
		/// <summary>
		/// Defaults to the character '\0', because the constructor sets nothing.
		/// </summary>
		public char			cMsgStep;
		public string       c_msg_type            ;		// 메시지 유형

		public cls_gsa_mesg()
		{
		}
	}


	public class cls_gsa_mesg_collection : System.Collections.CollectionBase
	{
	
		/// <summary>
		/// Get casts back to cls_gsa_mesg, which the type hooks guarantee. Matching in IndexOf and
		/// Contains is by reference.
		/// </summary>
		public cls_gsa_mesg		this[int index]
		{
			get
			{
				return((cls_gsa_mesg)  List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		
		/// <summary>
		/// Returns the zero-based index of the new message.
		/// </summary>
		public int Add(cls_gsa_mesg  value)
		{
			return List.Add(value);
		}

		public int IndexOf(cls_gsa_mesg  value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index,  cls_gsa_mesg value)
		{
			List.Insert(index,  value);
		}

		/// <summary>
		/// Throws ArgumentException if this exact instance is absent.
		/// </summary>
		public void Remove(cls_gsa_mesg value)
		{
			List.Remove(value);
		}

		public bool Contains(cls_gsa_mesg value)
		{
			return(List.Contains(value));
		}

		protected override void OnInsert(int index, object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_mesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnRemove(int index,  object value )
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_mesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_mesg"))
				throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
		}


		/// <summary>
		/// Exact runtime type check run before every insert, set and remove. A null item fails at
		/// GetType.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_mesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
		}

		public cls_gsa_mesg_collection()
		{
		}


	}


	public class cls_gsa_pmesg
	{
		public   	string        c_mprsc_grant_no;  // 1. 처방조제전달일련번호
		/// <summary>
		/// The two int fields default to 0.
		/// </summary>
		public   	int         i_mprsc_seq_no;  // 2. 처방조제세트일련번호
		public   	int          i_grp_no;  // 3. 그룹번호     
	
		public cls_gsa_pmesg()
		{
		}
	}


	public class cls_gsa_pmesg_collection : System.Collections.CollectionBase
	{
	
		/// <summary>
		/// Set is validated before replacement. Lookups compare references, because cls_gsa_pmesg
		/// has no Equals override.
		/// </summary>
		public cls_gsa_pmesg		this[int index]
		{
			get
			{
				return((cls_gsa_pmesg)  List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		
		/// <summary>
		/// Returns the zero-based index of the appended entry.
		/// </summary>
		public int Add(cls_gsa_pmesg  value)
		{
			return List.Add(value);
		}

		public int IndexOf(cls_gsa_pmesg  value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index,  cls_gsa_pmesg value)
		{
			List.Insert(index,  value);
		}

		public void Remove(cls_gsa_pmesg value)
		{
			List.Remove(value);
		}

		public bool Contains(cls_gsa_pmesg value)
		{
			return(List.Contains(value));
		}

		protected override void OnInsert(int index, object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_pmesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnRemove(int index,  object value )
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_pmesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_pmesg"))
				throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
		}


		/// <summary>
		/// Rejects any item whose runtime type is not exactly cls_gsa_pmesg, including derived
		/// types.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_pmesg"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
		}

		public cls_gsa_pmesg_collection()
		{
		}


	}


	public class cls_gsa_apit
	{
		public string       cIlyun;
		public long         nLine;
		public string       cSimsaStep;     // 심사자구분
		public long         l_ln_no_pr_adjst_no;  // 1. 진료내역라인번호    
		public string       c_div_type_cd           ;  // 2. 분류유형코드        
		public string       c_div_cd                ;  // 3. 분류코드            
		public string       c_clause_cd             ;  // 4. 약관코드            
		public string       c_item_cd               ;  // 5. 항목코드            
		/// <summary>
		/// Unit cost and per-day quantity are doubles, while the execution count and every amount
		/// field below are long. A value computed from the doubles needs an explicit cast or
		/// rounding before it is stored in those long fields.
		/// </summary>
		public double       f_un_cost               ;  // 6. 항목단가            
		public double       f_dd_mqty_exec_freq     ;  //1회 일수 또는 횟수       
		public long         l_mdcn_exec_freq        ;  // 7. 투약실시횟수        
		public long	        l_amt                   ;  // 8. 금액                
		public string       c_i_ii_type             ;  // 9. 문항유형            
		public long         l_admt_amt              ;  // 10.인정금액            
		public long         l_rduct_adjamt          ;  // 11.삭감조정금액        
		public long         l_incr_adjamt           ;  // 12.증액조정금액        
		public string       c_subtask_id            ;  // 13.하위업무식별자      
		public string       c_subtask_nm            ;  // 하위업무명
		public string       c_subtask_type          ;  // 14.하위업무유형        
		public string       c_eadj_grant_step_type  ;  // 15.심사조정승인단계유형
		public string       c_del_yn                ;  // 16.삭제여부            
		public string       c_cMprscGrantNo         ;  // 17.처방조제전달일련번호
		
		public cls_gsa_apit()
		{
		}
	}


	public class cls_gsa_apit_collection : System.Collections.CollectionBase
	{
	
		/// <summary>
		/// Typed access to cls_gsa_apit items. An out-of-range index throws
		/// ArgumentOutOfRangeException, and set runs the type hooks first.
		/// </summary>
		public cls_gsa_apit		this[int index]
		{
			get
			{
				return((cls_gsa_apit)  List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		
		/// <summary>
		/// Returns the zero-based index of the added item.
		/// </summary>
		public int Add(cls_gsa_apit  value)
		{
			return List.Add(value);
		}

		public int IndexOf(cls_gsa_apit  value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index,  cls_gsa_apit value)
		{
			List.Insert(index,  value);
		}

		/// <summary>
		/// Removes by reference and throws ArgumentException when the instance is not listed.
		/// </summary>
		public void Remove(cls_gsa_apit value)
		{
			List.Remove(value);
		}

		public bool Contains(cls_gsa_apit value)
		{
			return(List.Contains(value));
		}

		protected override void OnInsert(int index, object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_apit"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnRemove(int index,  object value )
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_apit"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_apit"))
				throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
		}


		/// <summary>
		/// Exact type check that runs before the other hooks. A null item fails at GetType.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_gsa_apit"))
				throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
		}

		public cls_gsa_apit_collection()
		{
		}


	}

		/// <summary>
		/// 조정로그	-JoJungLog
		/// </summary>
		public class cls_apit_01
		{
			public string cSpecSeqNo               ;
			/// <summary>
			/// Despite the c prefix, cLnNo, cLnNoPrAdjstNo, cMdcnExecFreq and cAmt are long, and
			/// cUnCost and cDdMqtyExecFreq are double.
			/// </summary>
			public long   cLnNo                    ;
			public string cEadjReasonCd            ;
			public long   cLnNoPrAdjstNo           ;
			public string cDivTypeCd               ;
			public string cDivCd                   ;
			public string cClauseCd                ;
			public string cItemCd                  ;
			public double cUnCost                  ;
			public double cDdMqtyExecFreq          ;
			public long   cMdcnExecFreq            ;
			public long   cAmt                     ;
			public string cIIiType                 ;
			public string cSubtaskId               ;
			public string cSameFlag                ;
            public string cUnCostChgDt;  //단가변경일자
            public string cOrgCode;        //원본기관코드 
            public string cMprscGrantNo;
            /// <summary>
            /// Left out of Equals, so two log rows that differ only in this date compare equal.
            /// </summary>
            public string cDiagFrDt;//로그에 진료일자 추가.

            /// <summary>
            /// Returns false for null or a different runtime type, then compares 18 fields: strings
            /// with string.Equals and numbers with ==. Each compared string field on this instance
            /// must be non-null, since Equals is called on it; a null on the other side just yields
            /// false. The doubles are compared exactly, so values that differ only by rounding are
            /// unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if ( obj == null || GetType() != obj.GetType() )
                {
                    return false;
                }
                cls_apit_01 Temp = (cls_apit_01)obj;
                bool retValue = cSpecSeqNo.Equals(Temp.cSpecSeqNo) 
                    && cLnNo == Temp.cLnNo 
                    && cEadjReasonCd.Equals(Temp.cEadjReasonCd) 
                    && cLnNoPrAdjstNo == Temp.cLnNoPrAdjstNo 
                    && cDivTypeCd.Equals(Temp.cDivTypeCd) 
                    && cDivCd.Equals(Temp.cDivCd) 
                    && cClauseCd.Equals(Temp.cClauseCd) 
                    && cItemCd.Equals(Temp.cItemCd) 
                    && cUnCost == Temp.cUnCost 
                    && cDdMqtyExecFreq == Temp.cDdMqtyExecFreq 
                    && cMdcnExecFreq == Temp.cMdcnExecFreq
                    && cAmt == Temp.cAmt 
                    && cIIiType.Equals(Temp.cIIiType) 
                    && cSubtaskId.Equals(Temp.cSubtaskId) 
                    && cSameFlag.Equals(Temp.cSameFlag) 
                    && cUnCostChgDt.Equals(Temp.cUnCostChgDt) 
                    && cOrgCode.Equals(Temp.cOrgCode) 
                    && cMprscGrantNo.Equals(Temp.cMprscGrantNo);
                return  retValue;
            }
            public override int GetHashCode() 
            {
                return base.GetHashCode();
            }
		}

		/// <summary>
		/// 조정로그 List 
		/// </summary>
		public class collection_Jojung_Log : System.Collections.CollectionBase
		{
	
			/// <summary>
			/// Because cls_apit_01 compares field values, IndexOf and Contains here find the first
			/// row whose 18 compared fields match. Remove deletes that first match even when it is
			/// a different instance.
			/// </summary>
			public cls_apit_01		this[int index]
			{
				get
				{
					return((cls_apit_01)  List[index]);
				}
				set
				{
					List[index] = value;
				}
			}

		
			/// <summary>
			/// Appends without checking for an equal row, so rows with equal field values can sit
			/// in the list side by side.
			/// </summary>
			public int Add(cls_apit_01  value)
			{
				return List.Add(value);
			}

			public int IndexOf(cls_apit_01  value)
			{
				return List.IndexOf(value);
			}

			public void Insert(int index,  cls_apit_01 value)
			{
				List.Insert(index,  value);
			}

			public void Remove(cls_apit_01 value)
			{
				List.Remove(value);
			}

			/// <summary>
			/// Returns true for any listed row equal field by field to the argument, which allows a
			/// duplicate check before calling Add.
			/// </summary>
			public bool Contains(cls_apit_01 value)
			{
				return(List.Contains(value));
			}

			protected override void OnInsert(int index, object value)
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_apit_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
			}

			protected override void OnRemove(int index,  object value )
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_apit_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
			}

			protected override void OnSet(int index, object oldValue, object newValue)
			{
				if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_apit_01"))
					throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
			}


			/// <summary>
			/// Runs before insert, set and remove. A null row fails at GetType rather than with
			/// ArgumentNullException.
			/// </summary>
			protected override void OnValidate(object value)
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_apit_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
			}

			public collection_Jojung_Log()
			{
			}


		}

		/// <summary>
		/// 메시지 로그 정보
		/// </summary>
		public class cls_mesg_01
		{
			public string cSpecSeqNo        ;      
			public long   cLnNo             ;   
			public string cMsgCd            ;
			public string cSubtaskId        ;
			public string cSameFlag         ;
			public string cCfrRsltCd        ;
			public string cMprscGrantNo;
		    public string cDivCd;
            public double f_dd_mqty_exec_freq;
            public double l_mdcn_exec_freq;
            public double f_un_cost;
            public string cDiagFrDt;//로그에 진료일자 기록
            public char cMsgStep;       // M5003 메시지 단계연계를 위해서 

            /// <summary>
            /// Compares seven fields. cDivCd, the two frequencies, f_un_cost, cDiagFrDt and
            /// cMsgStep are ignored, so messages that differ only in those fields compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if ( obj == null || GetType() != obj.GetType() )
                {
                    return false;
                }
                cls_mesg_01 Temp = (cls_mesg_01)obj;
                bool retValue = cSpecSeqNo.Equals(Temp.cSpecSeqNo) 
                    && cLnNo == Temp.cLnNo 
                    && cMsgCd.Equals(Temp.cMsgCd) 
                    && cSubtaskId.Equals(Temp.cSubtaskId) 
                    && cSameFlag.Equals(Temp.cSameFlag) 
                    && cCfrRsltCd.Equals(Temp.cCfrRsltCd) 
                    && cMprscGrantNo.Equals(Temp.cMprscGrantNo);

                return  retValue;
            }
            public override int GetHashCode() 
            {
                return base.GetHashCode();
            }
		}

		/// <summary>
		/// 메시지 로그 정보 List 
		/// </summary>
		public class collection_Message_Log : System.Collections.CollectionBase
		{
	
			/// <summary>
			/// Matching in this list follows cls_mesg_01.Equals. Contains, IndexOf and Remove
			/// therefore act on the first message with the same seven compared fields, not only on
			/// the same instance.
			/// </summary>
			public cls_mesg_01		this[int index]
			{
				get
				{
					return((cls_mesg_01)  List[index]);
				}
				set
				{
					List[index] = value;
				}
			}

		
			/// <summary>
			/// Performs no duplicate check; messages equal by value can be added more than once.
			/// </summary>
			public int Add(cls_mesg_01  value)
			{
				return List.Add(value);
			}

			public int IndexOf(cls_mesg_01  value)
			{
				return List.IndexOf(value);
			}

			public void Insert(int index,  cls_mesg_01 value)
			{
				List.Insert(index,  value);
			}

			/// <summary>
			/// Removes the first message equal by value and throws ArgumentException if none
			/// matches.
			/// </summary>
			public void Remove(cls_mesg_01 value)
			{
				List.Remove(value);
			}

			public bool Contains(cls_mesg_01 value)
			{
				return(List.Contains(value));
			}

			protected override void OnInsert(int index, object value)
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_mesg_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
			}

			protected override void OnRemove(int index,  object value )
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_mesg_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
			}

			protected override void OnSet(int index, object oldValue, object newValue)
			{
				if(newValue.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_mesg_01"))
					throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
			}


			/// <summary>
			/// Requires the exact cls_mesg_01 type. A null item fails at GetType.
			/// </summary>
			protected override void OnValidate(object value)
			{
				if(value.GetType() !=  System.Type.GetType("Torvero.BizCheckSpecial.cls_mesg_01"))
					throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
			}

			public collection_Message_Log()
			{
			}


		}

		/// <summary>
		/// 메시지 로그 정보
		/// </summary>
		public class cls_pmesg_01
		{
			/// <summary>
			/// This class declares no constructor, Equals override or typed list. Its fields start
			/// null or zero, and instances compare by reference.
			/// </summary>
			public string                   cSpecSeqNo       ;              
			public string                   cMprscGrantNo    ;              
			public int                   cMprscSeqNo      ;   
			public long                     cLnNo            ;
			public string                   cMsgCd           ;
			public string                   cSubtaskId       ;
			public string                   cSameFlag        ;
		
			/// <summary>
			/// Int group number, defaulting to 0 like cMprscSeqNo.
			/// </summary>
			public int                   cGrpNo           ;
			public string                	cCfrRsltCd       ;
	
		}


}
