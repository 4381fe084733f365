/*
 * Keeps an ordered list of TrLine items on top of CollectionBase, and the typed members forward to
 * its untyped inner list. The hook overrides run on every add, insert, set and remove, and throw
 * ArgumentException unless the runtime type is exactly Torvero.TrLine.
 */
using System;

namespace Torvero
{
	internal class TrLineList : System.Collections.CollectionBase
	{

		public TrLine this[int index]
		{
			get{ return((TrLine) List[index]);}
			set{List[index]=value;}
		}

		/// <summary>
		/// Returns the zero-based index of the new item, equal to the count before the add.
		/// </summary>
		public int Add(TrLine value)
		{
			return(List.Add(value));
		}

		public int IndexOf(TrLine value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, TrLine value)
		{
			List.Insert(index,value);
		}

		public void Remove(TrLine value)
		{
			List.Remove(value);
		}

		public bool Contains(TrLine value) 
		{
			return(List.Contains(value));
		}

		/// <summary>
		/// Exact type match, so subclasses of TrLine are refused; a null value fails with
		/// NullReferenceException from GetType instead of ArgumentException.
		/// </summary>
		protected override void OnInsert(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrLine")) {
				throw new ArgumentException("value must be of type Torvero.TrLine.", "value");
			}		
		}
		protected override void OnRemove(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrLine")) {
				throw new ArgumentException("value must be of type Torvero.TrLine.", "value");
			}		
		}
		protected override void OnSet(int index, Object oldValue, Object
			newValue)
		{
			if(newValue.GetType() != Type.GetType("Torvero.TrLine")) {
				throw new ArgumentException("newValue must be of type Torvero.TrLine.", "newValue");
			}		
		}
		/// <summary>
		/// The type is looked up by its full name "Torvero.TrLine", so renaming it breaks these
		/// checks.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.TrLine")) {
				throw new ArgumentException("value must be of type Torvero.TrLine.");
			}		
		}

	}
}
