/*
 * Holds one record's two strings, two more strings and four StringDictionary maps, all created
 * empty in the constructor so none start null; S_DESC_Collection keeps such records in order on
 * top of CollectionBase.
 */
using System.Collections;

namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// S_DESC에 대한 요약 설명입니다.
	/// </summary>
	public class S_DESC
	{
		public string cSpecSeqNo;
		public string cClauseCls;
		/// <summary>
		/// StringDictionary keys are case-insensitive and kept in lower case, so two keys that
		/// differ only in case share one entry.
		/// </summary>
		public System.Collections.Specialized.StringDictionary  cDiagIn;
		public System.Collections.Specialized.StringDictionary cDiagBin;
		public System.Collections.Specialized.StringDictionary cDiagIn_100;
		public System.Collections.Specialized.StringDictionary cDiagBin_100;
		public string         cOneIbwon;
		public string         cFlag04;		
		public S_DESC()
		{
			cSpecSeqNo="";
			cClauseCls="";
			cDiagIn=new System.Collections.Specialized.StringDictionary();
			cDiagBin=new System.Collections.Specialized.StringDictionary();

			cDiagIn_100=new System.Collections.Specialized.StringDictionary();
			cDiagBin_100=new System.Collections.Specialized.StringDictionary();

			cOneIbwon="";
			cFlag04="";
		}
	}

	public class S_DESC_Collection :System.Collections.CollectionBase
	{
		public S_DESC this[int index]
		{
			// Only S_DESC can be passed to Add or this setter at compile time; the collection adds
			// no runtime type checks of its own.
			get{ return (S_DESC)(List[index]);}
			set{ List[index]=value;}  // calls OnSet
		}

		public int Add(S_DESC value)
		{
			return (List.Add(value));  // calls OnValidate
		}
	}
}
