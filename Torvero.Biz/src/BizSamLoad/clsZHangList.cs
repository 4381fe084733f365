using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// Holds one item-code row. Amounts are kept as the strings they were read as, and app_seq_no
    /// has a numeric twin in strapp_seq_no.
    /// </summary>
    public class clsZHangMok
    {
        /// <summary>
        /// No Validation method exists here, unlike the other record types, so these values are
        /// stored exactly as given.
        /// </summary>
        public long app_seq_no;
        public long diag_dea_seq;

        public string apply_no = "";
        public string strapp_seq_no = "";
        public string stritem_cls1 = "";
        public string stritem_cls2 = "";
        public string strbasic_spl_amt = "";
        public string strtrt_act_amt = "";

        public clsZHangMok()
        {
        }
    }

    /// <summary>
    /// A strongly-typed collection of clsZHangMok objects.
    /// </summary>
    public class clsZHangMokList : CollectionBase
    {
        /// <summary>
        /// An read/write indexed property that allows access to the obejcts in the
        //    collection.
        /// </summary>
        public clsZHangMok this[int index]
        {
            get
            {
                // The cast cannot fail, because OnValidate admits only clsZHangMok.
                return (clsZHangMok)List[index];
            }
            set
            {
                // The type checks run before the replacement, so a rejected value leaves the old
                // element in place.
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
        public int Add(clsZHangMok value)
        {
            // Returns the zero-based index of the added element, which is the count before the
            // add.
            return List.Add(value);
        }

        /// <summary>
        /// Searches the collection for the given clsZHangMok object.
        /// </summary>
        /// <param name="value">The clsZHangMok object to search for.</param>
        /// <returns>The index of the collection that contains the given
        ///    clsZHangMok object.</returns>
        public int IndexOf(clsZHangMok value)
        {
            // clsZHangMok has no Equals override, so only the same instance matches. Otherwise
            // returns -1.
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a given clsZHangMok object at the specified index of the collection.
        /// </summary>
        /// <param name="index">The location of the clsZHangMok object in the collection.</param>
        /// <param name="value">The clsZHangMok object to insert.</param>
        public void Insert(int index, clsZHangMok value)
        {
            // Index Count appends. An index outside 0 to Count throws ArgumentOutOfRangeException.
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the clsZHangMok object from the collection.
        /// </summary>
        /// <param name="value">The clsZHangMok object to remove from the collection.</param>
        public void Remove(clsZHangMok value)
        {
            // Throws ArgumentException if the instance is not present.
            List.Remove(value);
        }

        /// <summary>
        /// Determines if the given object is in the collection.
        /// </summary>
        /// <param name="value">The object to search for in the collection.</param>
        public bool Contains(clsZHangMok value)
        {
            // Reference match only. A separately built row with the same values is not found.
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
            // Requires the exact type, so subclasses are refused. A null value throws
            // NullReferenceException.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZHangMok"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZHangMok.", "value");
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
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZHangMok"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZHangMok.", "value");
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
            if (newValue.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZHangMok"))
            {
                throw new ArgumentException("newValue must be of type Torvero.BizSamLoad.clsZHangMok.", "newValue");
            }
        }

        /// <summary>
        /// Performs additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        protected override void OnValidate(Object value)
        {
            // Runs before every insert, set and remove, so it alone enforces the element type.
            if (value.GetType() != System.Type.GetType("Torvero.BizSamLoad.clsZHangMok"))
            {
                throw new ArgumentException("value must be of type Torvero.BizSamLoad.clsZHangMok.");
            }
        }
    }
}
