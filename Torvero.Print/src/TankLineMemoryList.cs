/*
 * Holds one line of content in TankLineMemory (key, bold flag, print type, text and an integer
 * INDEX) and keeps such lines in TankLineMemoryList. The list delegates storage to CollectionBase.
 * Its overridden hooks throw ArgumentException on every insert, removal or replacement whose item
 * is not exactly a TankLineMemory, so reads through the typed indexer can cast without failing.
 */
using System;
using System.Collections.Generic;

namespace Torvero
{
    class TankLineMemory
    {
        public string sKey;
        public bool Bold;
        public TankPrintType TankPrintType;
        public string Contents;
        public int INDEX;
        public bool bMultyLine; //	实际占用几行
    }
    class TankLineMemoryList : System.Collections.CollectionBase
    {
        public TankLineMemory this[int index]
        {
            get { return ((TankLineMemory)(List[index])); }
            // Setting runs OnValidate and OnSet before the slot is replaced, so a wrong type
            // leaves the old item in place.
            set { List[index] = value; }
        }

        public int Add(TankLineMemory value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankLineMemory value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankLineMemory value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankLineMemory value)
        {
            // Only the first matching instance is removed, compared by reference; an absent item
            // makes CollectionBase throw ArgumentException.
            List.Remove(value);
        }

        public bool Contains(TankLineMemory value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLineMemory"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineMemory.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLineMemory"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineMemory.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankLineMemory"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankLineMemory.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // Exact type equality: subclasses are rejected, and a null value throws
            // NullReferenceException from GetType before any comparison.
            if (value.GetType() != System.Type.GetType("Torvero.TankLineMemory"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineMemory.");
            }
        }
    }
}
