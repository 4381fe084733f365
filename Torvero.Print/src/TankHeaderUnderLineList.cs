/*
 * Holds one header-underline entry in TankHeaderUnderLine (a key, bold flag, print type, text and
 * an integer nIndex) and keeps entries in TankHeaderUnderLineList. The list wraps CollectionBase,
 * and its overridden hooks check every insert, removal and replacement, throwing ArgumentException
 * for any object whose runtime type is not exactly TankHeaderUnderLine. That makes the typed
 * indexer's cast hold for every stored item.
 */
using System;
using System.Collections.Generic;

namespace Torvero
{
    class TankHeaderUnderLine
    {
        public string sKey;
        public bool Bold;
        public TankPrintType TankPrintType;
        public string Contents;
        public bool bMultyLine; //	实际占用几行
        public int nIndex;
    }
    class TankHeaderUnderLineList : System.Collections.CollectionBase
    {
        public TankHeaderUnderLine this[int index]
        {
            get { return ((TankHeaderUnderLine)(List[index])); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the new item's position in the list. Duplicates are allowed because nothing
        /// checks for an existing entry.
        /// </summary>
        public int Add(TankHeaderUnderLine value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankHeaderUnderLine value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankHeaderUnderLine value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankHeaderUnderLine value)
        {
            // Removes the first occurrence, found by reference. Through CollectionBase, removing
            // an item that is not in the list throws ArgumentException.
            List.Remove(value);
        }

        public bool Contains(TankHeaderUnderLine value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankHeaderUnderLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankHeaderUnderLine.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankHeaderUnderLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankHeaderUnderLine.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankHeaderUnderLine"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankHeaderUnderLine.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // Runs before OnInsert, OnRemove and OnSet. A null value throws NullReferenceException
            // from GetType, and a subclass fails the exact comparison.
            if (value.GetType() != System.Type.GetType("Torvero.TankHeaderUnderLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankHeaderUnderLine.");
            }
        }
    }
}
