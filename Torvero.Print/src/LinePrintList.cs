/*
 * Keeps an ordered list of LinePrint items on top of CollectionBase, and the typed members just
 * forward to its untyped inner list. Every add, insert, set and remove passes through the hook
 * overrides below, which throw ArgumentException unless the object's runtime type is exactly
 * Torvero.LinePrint.
 */
using System;

namespace Torvero
{
	internal class LinePrintList : System.Collections.CollectionBase
	{

		/// <summary>
		/// The cast is safe for entries stored through this class, because the hooks reject every
		/// other type.
		/// </summary>
		public LinePrint this[int index]
		{
			get{ return((LinePrint) List[index]);}
			set{List[index]=value;}
		}

		/// <summary>
		/// Returns the zero-based index the item landed at, which equals the count before the add.
		/// </summary>
		public int Add(LinePrint value)
		{
			return(List.Add(value));
		}

		public int IndexOf(LinePrint value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, LinePrint value)
		{
			List.Insert(index,value);
		}

		public void Remove(LinePrint value)
		{
			List.Remove(value);
		}

		public bool Contains(LinePrint value) 
		{
			return(List.Contains(value));
		}

		/// <summary>
		/// Exact type comparison, so an instance of a class derived from LinePrint is rejected; a
		/// null value throws NullReferenceException from GetType before any check runs.
		/// </summary>
		protected override void OnInsert(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.LinePrint")) {
				throw new ArgumentException("value must be of type Torvero.LinePrint.", "value");
			}		
		}
		protected override void OnRemove(int index, Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.LinePrint")) {
				throw new ArgumentException("value must be of type Torvero.LinePrint.", "value");
			}		
		}
		protected override void OnSet(int index, Object oldValue, Object
			newValue)
		{
			if(newValue.GetType() != Type.GetType("Torvero.LinePrint")) {
				throw new ArgumentException("newValue must be of type Torvero.LinePrint.", "newValue");
			}		
		}
		/// <summary>
		/// The type is looked up by its full name "Torvero.LinePrint", so renaming it breaks these
		/// checks.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if(value.GetType() != Type.GetType("Torvero.LinePrint")) {
				throw new ArgumentException("value must be of type Torvero.LinePrint.");
			}		
		}

	}
}
