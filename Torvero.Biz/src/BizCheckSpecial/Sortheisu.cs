/*
 * Supplies IComparer implementations that order S_PREC, S_TASK and boxed S_FUNC values in
 * non-generic collections. Four of them compare keys in a fixed priority: subtask sequence number,
 * then rule number, then detail serial number, then a division code, then quantity or unit cost.
 * They move to the next key only on a tie. Text keys go through TrFuncs.StrNCmp over a fixed
 * prefix length. Numeric keys are subtracted; some comparers keep only the sign of the difference,
 * while others cast it straight to int and so drop differences smaller than 1. Arguments are cast
 * without a type check.
 */
using System;
using System.Collections;

namespace Torvero.BizCheckSpecial 
{
	#region >>
    /// <summary>
	/// S_PREC 삭제작업 SORT
	/// </summary>
    public class SortPREC : IComparer
    {
        /// <summary>
        /// Orders by the first 10 characters of cRuleNo only. Entries with equal rule numbers tie,
        /// and an unstable sort such as ArrayList.Sort leaves their relative order unfixed.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
			int value;
			S_PREC zlx = (S_PREC) x;
			S_PREC zly = (S_PREC) y;
			
			value	= TrFuncs.StrNCmp(zlx.cRuleNo, zly.cRuleNo, 10);
			
			return value;
        }
    }
	#endregion

	#region >> S_TASK Sort
	public class SortTASK : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			int	   value;
			double  dQtyDiff;
			S_TASK zbx = (S_TASK)x;
			S_TASK zby = (S_TASK)y;

			// Example: sequence numbers 12 and 9 give 3, which is reduced to 1, so x sorts after
			// y.
			value = (int)(zbx.lSubtaskSeqNo - zby.lSubtaskSeqNo);
			value = value > 0 ? 1 : (value < 0 ? -1 : 0);

			if ( value == 0 )
			{
				value = TrFuncs.StrNCmp(zbx.cRuleNo, zby.cRuleNo, 10);
				if ( value == 0 )
				{
					value = TrFuncs.StrNCmp(zbx.sItem.cSpecSeqNo, zby.sItem.cSpecSeqNo, 7);
					if ( value == 0 )
					{
						value = TrFuncs.StrNCmp(zbx.sItem.cDivCd, zby.sItem.cDivCd, 9);
						if ( value == 0 )
						{
							// Reversed operands make this key descending. For example, x at 2.0
							// and y at 3.5 give 1.5, so x goes after y and the larger daily
							// quantity comes first.
							dQtyDiff = zby.sItem.fDdMqtyExecFreq - zbx.sItem.fDdMqtyExecFreq;
							value = dQtyDiff > 0d ? 1 : (dQtyDiff < 0d ? -1 : 0);
						}
					}
				}
			}

			return value;
		}
	}
	#endregion

	#region >> S_TASK SanSort
	public class SortPtaskSan1Sort2 : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			int	   value;
			S_TASK zbx = (S_TASK)x;
			S_TASK zby = (S_TASK)y;
			
			value = (int)(zbx.lSubtaskSeqNo - zby.lSubtaskSeqNo);
			value = value > 0 ? 1 : (value < 0 ? -1 : 0);

			if ( value == 0 )
			{
				value = TrFuncs.StrNCmp(zbx.cRuleNo, zby.cRuleNo, 10);
				if ( value == 0 )
				{
					value = TrFuncs.StrNCmp(zbx.sItem.cSpecSeqNo, zby.sItem.cSpecSeqNo, 7);
					if ( value == 0 )
					{
						// Compares the sixth character of cDivCd in descending character order.
						// Both codes need at least six characters, or the index throws
						// IndexOutOfRangeException.
						value = zby.sItem.cDivCd[5] - zbx.sItem.cDivCd[5];

						if ( value == 0 )
						{
							value = TrFuncs.StrNCmp(zbx.sItem.cDivCd, zby.sItem.cDivCd, 9);
							// This quantity step is descending but truncated to int, so a
							// difference of 0.5 counts as a tie, unlike SortTASK's sign test.
							if ( value == 0 )
								value = (int)(zby.sItem.fDdMqtyExecFreq - zbx.sItem.fDdMqtyExecFreq);
						}				
					}
				}
			}

			return value;
		}
	}
		#endregion

	#region >>
    /// <summary>
	/// 룰 2차 병원별 SORT
	/// </summary>
    public class SortRule2 : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
			int	   value;
			double  dQtyDiff;
			S_TASK zbx = (S_TASK)x;
			S_TASK zby = (S_TASK)y;

			value = (int)(zbx.lSubtaskSeqNo - zby.lSubtaskSeqNo);
			value = value > 0 ? 1 : (value < 0 ? -1 : 0);

			if ( value == 0 )
			{
				value = TrFuncs.StrNCmp(zbx.cRuleNo, zby.cRuleNo, 10);
				if ( value == 0 )
				{
					value = TrFuncs.StrNCmp(zbx.sItem.cSpecSeqNo, zby.sItem.cSpecSeqNo, 7);
					if ( value == 0 )
					{
						value = TrFuncs.StrNCmp(zbx.sItem.cDivCd, zby.sItem.cDivCd, 9);
						if ( value == 0 )
						{
							//수가가 0이 아닌 놈이 위로 와아한다.
							value = (int)(zby.sItem.fUnCost - zbx.sItem.fUnCost);
							// The cost difference above is truncated. For example, y at 120.5
							// against x at 0 gives 120, so x goes after y. Costs less than 1 apart
							// count as equal and reach this quantity test, which keeps only the
							// sign.
							if ( value == 0 )
							{
								dQtyDiff = zby.sItem.fDdMqtyExecFreq - zbx.sItem.fDdMqtyExecFreq;
								value = dQtyDiff > 0d ? 1 : (dQtyDiff < 0d ? -1 : 0);
							}
						}
					}
				}
			}

			return value;
        }
    }
	#endregion

	#region >>
    /// <summary>
	/// fUnCost 기준으로 정렬
	/// </summary>
    public class SortfUnCost : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
			int value;
			S_TASK zlx = (S_TASK) x;
			S_TASK zly = (S_TASK) y;
			
			value	= TrFuncs.StrNCmp(zlx.sItem.cSpecSeqNo, zly.sItem.cSpecSeqNo, 7);
			// Within one cSpecSeqNo, orders by ascending fUnCost cut to int. For example, 10.2
			// against 10.9 gives 0, a tie.
			if ( value == 0 )
				value = (int) (zlx.sItem.fUnCost - zly.sItem.fUnCost);

			return value;
        }
    }
	#endregion

	#region >>
	/// <summary>
	/// LINE별 우선순위를 정렬(밀립범위에 따른 정렬)
	/// </summary>
	public class SortItemAscSort : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			int value;
			S_TASK zlx = (S_TASK) x;
			S_TASK zly = (S_TASK) y;

			// Keeps the raw difference rather than -1, 0 or 1. Sort callers read only its sign.
			value = (int) (zlx.lSubtaskSeqNo - zly.lSubtaskSeqNo);

			if ( value == 0 )
			{
				value = TrFuncs.StrNCmp(zlx.cRuleNo, zly.cRuleNo, 10);
				if ( value == 0 )
				{
					value = TrFuncs.StrNCmp(zlx.sItem.cSpecSeqNo, zly.sItem.cSpecSeqNo, 7);
					if ( value == 0 )
					{
						// Ascending by the third character of cDivCd, so each code needs at least
						// three characters.
						value = zlx.sItem.cDivCd[2] - zly.sItem.cDivCd[2];
						if ( value == 0 )
							value = (int) (zly.sItem.fDdMqtyExecFreq - zlx.sItem.fDdMqtyExecFreq);
					}
				}
			}

			return value;
		}
	}
	#endregion

	#region >> 
	public class SortAscSort : IComparer
	{
		int IComparer.Compare(Object x, Object y)
		{
			int value;
			S_TASK zlx = (S_TASK) x;
			S_TASK zly = (S_TASK) y;

			// All keys are ascending: 7 characters of cSpecSeqNo, 1 of cDivTypeCd, the first 5 of
			// cDivCd, and then the quantity truncated to int, so 1.0 against 1.8 ties.
			value = TrFuncs.StrNCmp(zlx.sItem.cSpecSeqNo, zly.sItem.cSpecSeqNo, 7);
			
			if ( value == 0 )
			{
				value = TrFuncs.StrNCmp(zlx.sItem.cDivTypeCd, zly.sItem.cDivTypeCd, 1);
				if ( value == 0 )
				{
					value = TrFuncs.StrNCmp(zlx.sItem.cDivCd, zly.sItem.cDivCd, 5);
					if ( value == 0 )
					{
						value = (int) (zlx.sItem.fDdMqtyExecFreq - zly.sItem.fDdMqtyExecFreq);
					}
				}
			}

			return value;
		}
	}
	#endregion	

	#region >> FindFunc Selt

		/// <summary>
		/// Pairs a rule number with an activefunc value. As a struct it is copied on assignment and
		/// boxed when placed in a non-generic list.
		/// </summary>
		internal struct S_FUNC 
		{
			public string cRuleNo;
			public activefunc func;
			public S_FUNC(string sRule, activefunc nfunc) 
			{ 
				cRuleNo = sRule; 
				func = nfunc; 
			}
		}

		public class FindFunc : IComparer
		{
			int IComparer.Compare(Object x, Object y)
			{
				// Asymmetric: x must be a boxed S_FUNC, while y is only converted to text. This
				// fits Array and ArrayList BinarySearch, which pass the element first and the key
				// second. The searched list must already be ordered by the first 10 characters of
				// cRuleNo.
				return TrFuncs.StrNCmp(((S_FUNC) x).cRuleNo, y.ToString(), 10);
			}
		}
	#endregion
}
