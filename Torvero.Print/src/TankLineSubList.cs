/*
 * Holds one line of content in TankLineSub (key, bold flag, print type, a bUpper flag, text and an
 * integer INDEX) and keeps such lines in TankLineSubList. Storage is CollectionBase's inner list.
 * Each insert, remove or set goes through the overridden hooks, which throw ArgumentException
 * unless the item is exactly a TankLineSub, so the typed indexer's cast holds for every stored
 * line.
 */
using System;
using System.Collections.Generic;

namespace Torvero
{
    class TankLineSub
    {
        public string sKey;
        public bool Bold;
        public TankPrintType TankPrintType;
        public bool bUpper; //按两列排列，确定是否上列
        public string Contents;
        public bool bMultyLine; //	实际占用几行
        public int INDEX;
    }
    class TankLineSubList : System.Collections.CollectionBase
    {
        public TankLineSub this[int index]
        {
            get { return ((TankLineSub)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(TankLineSub value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankLineSub value)
        {
            // Search is by reference, since TankLineSub does not override Equals, and it returns
            // the first position or -1.
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankLineSub value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankLineSub value)
        {
            // CollectionBase throws ArgumentException when the item is not in the list; otherwise
            // only the first occurrence goes.
            List.Remove(value);
        }

        public bool Contains(TankLineSub value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLineSub"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineSub.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLineSub"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineSub.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankLineSub"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankLineSub.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // Exact type comparison: a subclass is refused, and a null value throws
            // NullReferenceException from GetType.
            if (value.GetType() != System.Type.GetType("Torvero.TankLineSub"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLineSub.");
            }
        }
    }
}
