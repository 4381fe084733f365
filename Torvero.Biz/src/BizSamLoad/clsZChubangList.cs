using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZChubang objects.
    /// </summary>
    public class clsZChubangList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZChubang this[int index]
        {
            get
            {
                // The cast cannot fail, because OnValidate admits only clsZChubang.
                return (clsZChubang)List[index];
            }
            set
            {
                // Type checks run before the replacement, so a failed check leaves the list
                // unchanged.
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
        public int Add(clsZChubang value)
        {
            // Returns the index assigned to the new element, equal to the count before the add.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZChubang object.
        /// </summary>
        /// <param name="value">The clsZChubang object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZChubang object.</returns>
        public int IndexOf(clsZChubang value)
        {
            // With no Equals override this finds the same instance only, and returns -1 otherwise.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZChubang object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZChubang object in the collection.</param>
        /// <param name="value">The clsZChubang object to insert.</param>
        public void Insert(int index, clsZChubang value)
        {
            // Index Count appends. Any index beyond Count throws ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZChubang object from the collection.
        /// </summary>
        /// <param name="value">The clsZChubang object to remove from the collection.</param>
        public void Remove(clsZChubang value)
        {
            // Throws ArgumentException if the instance is not in the list, so callers that are
            // unsure should test Contains first.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZChubang value)
        {
            // Reference match only, so two clsZChubang objects with equal fields are treated as
            // different.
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
            // Requires the exact type. Subclasses are refused, and null throws
            // NullReferenceException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChubang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChubang.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChubang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChubang.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChubang"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZChubang.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // This runs before every insert, set and remove and alone enforces the element type.
            // The other overrides repeat it.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZChubang"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZChubang.");
            }
        }
    }
}
