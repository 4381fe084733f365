using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// A strongly-typed collection of clsDZJin objects.
    /// </summary>
    public class clsZDJinList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsDZJin this[int index]
        {
            get
            {
                // The cast is safe because OnValidate admits only clsDZJin.
                return (clsDZJin)List[index];
            }
            set
            {
                // OnValidate and OnSet run first, so a failed check leaves the old element in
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
        public int Add(clsDZJin value)
        {
            // Returns the zero-based index of the new element, which is the prior count.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsDZJin object.
        /// </summary>
        /// <param name="value">The clsDZJin object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsDZJin object.</returns>
        public int IndexOf(clsDZJin value)
        {
            // Reference equality applies, so only the same instance matches. Returns -1 otherwise.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsDZJin object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsDZJin object in the collection.</param>
        /// <param name="value">The clsDZJin object to insert.</param>
        public void Insert(int index, clsDZJin value)
        {
            // Inserting at Count appends. Larger or negative indexes throw
            // ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsDZJin object from the collection.
        /// </summary>
        /// <param name="value">The clsDZJin object to remove from the collection.</param>
        public void Remove(clsDZJin value)
        {
            // Throws ArgumentException when the instance is absent.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsDZJin value)
        {
            // Matches the same instance only, not equal field values.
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
            // Requires the exact type, so subclasses are refused. A null value gives
            // NullReferenceException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsDZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsDZJin.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsDZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsDZJin.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsDZJin"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsDZJin.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // Called before every insert, set and remove, so the other overrides only repeat this
            // check.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsDZJin"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsDZJin.");
            }
        }
    }
}
