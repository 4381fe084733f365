using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZMyung objects.
    /// </summary>
    public class clsZMyungList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZMyung this[int index]
        {
            // Returns the stored element cast to clsZMyung. OnValidate rejects any other type, so
            // the cast always succeeds.
            get
            {
                return (clsZMyung)List[index];
            }
            set
            {
                // CollectionBase runs OnValidate and then OnSet before it replaces the element, so
                // a wrong type throws and the list is left unchanged.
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
        public int Add(clsZMyung value)
        {
            // Returns the zero-based position of the new element, which equals the element count
            // before the add.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZMyung object.
        /// </summary>
        /// <param name="value">The clsZMyung object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZMyung object.</returns>
        public int IndexOf(clsZMyung value)
        {
            // Compares elements with Equals. clsZMyung is not shown here, so whether this matches
            // by reference or by field values is unknown. Returns -1 when nothing matches.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZMyung object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZMyung object in the collection.</param>
        /// <param name="value">The clsZMyung object to insert.</param>
        public void Insert(int index, clsZMyung value)
        {
            // Index may equal Count, which appends. A larger index throws
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZMyung object from the collection.
        /// </summary>
        /// <param name="value">The clsZMyung object to remove from the collection.</param>
        public void Remove(clsZMyung value)
        {
            // CollectionBase throws ArgumentException when the element is not in the list, so
            // check Contains first if the element may be missing.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZMyung value)
        {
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
            // The check compares exact runtime types, so a subclass of clsZMyung is rejected too.
            // A null value throws NullReferenceException here instead of ArgumentException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZMyung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZMyung.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZMyung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZMyung.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZMyung"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZMyung.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls this before every insert, set and remove, so the checks in
            // OnInsert, OnRemove and OnSet repeat it.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZMyung"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZMyung.");
            }
        }
    }
}
