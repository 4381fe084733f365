using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZSang objects.
    /// </summary>
    public class clsZSangList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZSang this[int index]
        {
            get
            {
                // The cast cannot fail because OnValidate admits only clsZSang.
                return (clsZSang)List[index];
            }
            set
            {
                // OnValidate and OnSet both run before the old element is replaced, so a wrong
                // type leaves the old element in place.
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
        public int Add(clsZSang value)
        {
            // Returns the new element's zero-based index, which is the count before the add.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZSang object.
        /// </summary>
        /// <param name="value">The clsZSang object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZSang object.</returns>
        public int IndexOf(clsZSang value)
        {
            // Uses Equals. clsZSang does not override it, so this matches the same instance only.
            // Returns -1 when not found.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZSang object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZSang object in the collection.</param>
        /// <param name="value">The clsZSang object to insert.</param>
        public void Insert(int index, clsZSang value)
        {
            // Index may equal Count, which appends at the end. Any other index outside the list
            // throws ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZSang object from the collection.
        /// </summary>
        /// <param name="value">The clsZSang object to remove from the collection.</param>
        public void Remove(clsZSang value)
        {
            // CollectionBase throws ArgumentException if this exact instance is not in the list.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZSang value)
        {
            // Matches the same instance only, because clsZSang keeps reference equality.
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
            // The check is on the exact type, not assignability, so subclasses are refused. A null
            // value fails with NullReferenceException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSang.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSang.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSang"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZSang.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // Runs before every insert, set and remove, so the other three overrides only repeat
            // this check.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZSang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZSang.");
            }
        }
    }
}
