using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsZJin objects.
    /// </summary>
    public class clsZJinList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZJin this[int index]
        {
            get
            {
                // The cast is safe because OnValidate admits only exact clsZJin instances.
                return (clsZJin)List[index];
            }
            set
            {
                // OnValidate and OnSet run first, so a rejected value leaves the old element in
                // place.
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
        public int Add(clsZJin value)
        {
            // Returns the zero-based index of the new element, which is the previous count.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZJin object.
        /// </summary>
        /// <param name="value">The clsZJin object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZJin object.</returns>
        public int IndexOf(clsZJin value)
        {
            // clsZJin keeps reference equality, so only the same instance is found. Otherwise
            // returns -1.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZJin object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZJin object in the collection.</param>
        /// <param name="value">The clsZJin object to insert.</param>
        public void Insert(int index, clsZJin value)
        {
            // Inserting at Count appends. Indexes below 0 or above Count throw
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZJin object from the collection.
        /// </summary>
        /// <param name="value">The clsZJin object to remove from the collection.</param>
        public void Remove(clsZJin value)
        {
            // Throws ArgumentException when the instance is absent, unlike List<T>.Remove, which
            // returns false.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZJin value)
        {
            // Matches the same instance only, not an equal copy.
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
            // The exact type comparison refuses subclasses. A null value throws
            // NullReferenceException rather than ArgumentException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZJin.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZJin.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZJin"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZJin.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls this ahead of every insert, set and remove, so it alone
            // enforces the element type.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZJin.");
            }
        }
    }
}
