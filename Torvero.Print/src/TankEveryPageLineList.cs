/*
 * Holds one line of per-page content (a key, a bold flag, a print type and its text) in
 * TankEveryPageLine, and keeps such lines in TankEveryPageLineList. The list stores items in
 * CollectionBase's inner list. Each add, insert, remove or replace passes through the overridden
 * hooks, which throw ArgumentException unless the item's runtime type is exactly
 * TankEveryPageLine.
 */
using System;
using System.Collections.Generic;

namespace Torvero
{
    class TankEveryPageLine
    {
        public string sKey;
        public bool Bold;
        public TankPrintType TankPrintType;
        public string Contents;
        public bool bMultyLine; //	实际占用几行
    }
    class TankEveryPageLineList : System.Collections.CollectionBase
    {
        public TankEveryPageLine this[int index]
        {
            // The cast cannot fail on a stored item, because the hooks below admit nothing else;
            // assigning through set runs OnValidate and OnSet before the slot changes.
            get { return ((TankEveryPageLine)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(TankEveryPageLine value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankEveryPageLine value)
        {
            // Matching is by reference, since TankEveryPageLine does not override Equals, so a
            // separate instance with equal fields gives -1.
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankEveryPageLine value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankEveryPageLine value)
        {
            List.Remove(value);
        }

        public bool Contains(TankEveryPageLine value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankEveryPageLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankEveryPageLine.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankEveryPageLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankEveryPageLine.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankEveryPageLine"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankEveryPageLine.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // OnValidate runs before the other hooks. A null item throws NullReferenceException
            // from GetType here, and a subclass instance fails the exact type test.
            if (value.GetType() != System.Type.GetType("Torvero.TankEveryPageLine"))
            {
                throw new ArgumentException("value must be of type Torvero.TankEveryPageLine.");
            }
        }
    }
}
