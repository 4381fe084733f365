/*
 * Keeps an ordered list of clsZChung records on top of CollectionBase: the typed members forward
 * to List, and the four overrides throw ArgumentException for any value whose runtime type is not
 * exactly clsZChung, so subclasses are refused too. A null value reaches value.GetType() and
 * throws NullReferenceException.
 */
using System;

namespace Torvero.BizSamLoad
{
	/// <summary>
	/// clsZChungList에 대한 요약 설명입니다.
	/// </summary>
    public class clsZChungList : System.Collections.CollectionBase
    {
        public clsZChung this[int index]
        {
            // Casts the stored object back; an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            get { return (clsZChung)(List[index]); }
            set { List[index] = value; }  // calls OnSet
        }

        public int Add(clsZChung value)
        {
            return (List.Add(value));  // calls OnValidate
        }

        public int IndexOf(clsZChung value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, clsZChung value)
        {
            // List.Insert runs OnValidate and then OnInsert, so the value is type-checked twice
            // before it is stored; an index above Count throws ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        public void Remove(clsZChung value)
        {
            // Throws ArgumentException when no equal entry is in the list; otherwise OnRemove runs
            // before the first equal entry is removed.
            List.Remove(value);  // calls OnValidate
        }

        public Boolean Contains(clsZChung value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChung.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChung.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChung"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZChung.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChung.");
            }
        }
    }
}
