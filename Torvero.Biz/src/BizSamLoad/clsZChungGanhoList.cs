using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZChungGanho objects.
    /// </summary>
    public class clsZChungGanhoList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZChungGanho this[int index]
        {
            get
            {
                // The cast cannot fail, because only exact clsZChungGanho instances are admitted.
                return (clsZChungGanho)List[index];
            }
            set
            {
                // The type checks precede the replacement, so a rejected value keeps the old
                // element.
                List[index] = value;
            }
        }

        /// <summary>
        /// Add a type-safe entry to the collection.
        /// </summary>
        /// <param name="value">The item being added to the collection.</param>
        /// <returns>The value returned in this method is the one that is used in
        /// all subsequent references to the object. If this method is overriden, 
        /// all return values should be the same at all times.</returns>
        public int Add(clsZChungGanho value)
        {
            // Returns the index given to the new element, which equals the previous count.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZChungGanho object.
        /// </summary>
        /// <param name="value">The clsZChungGanho object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZChungGanho object.</returns>
        public int IndexOf(clsZChungGanho value)
        {
            // Without an Equals override only the same instance matches. Returns -1 if none does.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZChungGanho object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZChungGanho object in the collection.</param>
        /// <param name="value">The clsZChungGanho object to insert.</param>
        public void Insert(int index, clsZChungGanho value)
        {
            // Index Count appends. An index outside 0 to Count throws ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZChungGanho object from the collection.
        /// </summary>
        /// <param name="value">The clsZChungGanho object to remove from the collection.</param>
        public void Remove(clsZChungGanho value)
        {
            // Throws ArgumentException when the instance is not in the list.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZChungGanho value)
        {
            // Reference match only, so a copy with identical values is reported as absent.
            return List.Contains(value);
        }

        /// <summary>
        /// Performs additional custom processes before inserting a new element 
        /// into the <code>CollectionBase</code> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which to insert the element.
        /// </param>
        /// <param name="value">The new value of the element at index.</param>
        protected override void OnInsert(int index, Object value)
        {
            // Requires the exact runtime type, which refuses subclasses. A null value throws
            // NullReferenceException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChungGanho"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChungGanho.", "value");
            }
        }

        /// <summary>
        /// Performs additional custom processes before removing an element from 
        /// the <code>CollectionBase</code> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which value can be found.
        /// </param>
        /// <param name="value">The value of the element to remove from index.</param>
        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChungGanho"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChungGanho.", "value");
            }
        }

        /// <summary>
        /// Performs additional custom processes before setting a value in the
        /// <code>CollectionBase</code> instance.
        /// </summary>
        /// <param name="index">The zero-based index at which oldValue can be 
        /// found.</param>
        /// <param name="oldValue">The value to replace with newValue.</param>
        /// <param name="newValue">The new value of the element at index.</param>
        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChungGanho"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZChungGanho.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase runs this before every insert, set and remove, so it enforces the
            // element type for all of them.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChungGanho"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChungGanho.");
            }
        }
    }
}
