/*
 * Holds one line of printable content in TankLine (key, bold flag, print type, text and an integer
 * INDEX) and keeps lines in TankLineList. All storage is CollectionBase's inner list. Each add,
 * insert, remove or set goes through the overridden hooks, which throw ArgumentException unless
 * the item is exactly a TankLine, so the typed indexer's cast holds.
 */
using System;
using System.Collections.Generic;

namespace Torvero
{
    class TankLine
    {
        public string sKey;
        public bool Bold;
        public TankPrintType TankPrintType;
        public string Contents;
        public int INDEX;
        public bool bMultyLine; //	实际占用几行
    }

    class TankLineList : System.Collections.CollectionBase
    {
        public TankLine this[int index]
        {
            get { return ((TankLine)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(TankLine value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankLine value)
        {
            // Comparison is by reference, because TankLine does not override Equals; this returns
            // -1 if the instance is absent.
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankLine value)
        {
            // CollectionBase throws ArgumentOutOfRangeException when index is below 0 or above
            // Count; an index equal to Count appends.
            List.Insert(index, value);
        }

        public void Remove(TankLine value)
        {
            List.Remove(value);
        }

        public bool Contains(TankLine value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLine.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLine.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankLine"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankLine.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // A subclass of TankLine is rejected by this exact match, and a null value throws
            // NullReferenceException from GetType.
            if (value.GetType() != System.Type.GetType("Torvero.TankLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLine.");
            }
        }
    }
}
