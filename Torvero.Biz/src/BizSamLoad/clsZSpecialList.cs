using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZSpecial objects.
    /// </summary>
    public class clsZSpecialList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZSpecial this[int index]
        {
            get
            {
                // The cast is safe because only exact clsZSpecial instances get in.
                return (clsZSpecial)List[index];
            }
            set
            {
                // OnValidate and OnSet run first, so a wrong type keeps the old element.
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
        public int Add(clsZSpecial value)
        {
            // Returns the new element's zero-based index, which is the prior count.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZSpecial object.
        /// </summary>
        /// <param name="value">The clsZSpecial object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZSpecial object.</returns>
        public int IndexOf(clsZSpecial value)
        {
            // Finds the same instance only, because clsZSpecial uses reference equality. Returns
            // -1 if absent.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZSpecial object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZSpecial object in the collection.</param>
        /// <param name="value">The clsZSpecial object to insert.</param>
        public void Insert(int index, clsZSpecial value)
        {
            // Inserting at Count appends. Other out-of-range indexes throw
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZSpecial object from the collection.
        /// </summary>
        /// <param name="value">The clsZSpecial object to remove from the collection.</param>
        public void Remove(clsZSpecial value)
        {
            // Throws ArgumentException when the instance is missing rather than ignoring it.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZSpecial value)
        {
            // Reference match only, so a copy with identical fields is not found.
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
            // The exact type check refuses subclasses. A null value gives NullReferenceException,
            // not ArgumentException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSpecial"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSpecial.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSpecial"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSpecial.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSpecial"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZSpecial.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls this before every insert, set and remove, so the other
            // overrides repeat the check.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSpecial"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSpecial.");
            }
        }
    }
}
