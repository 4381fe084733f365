/*
 * Holds one drawable element in TankLinePrint, with its print type, text, key, bold flag, a font
 * and pen, start and end coordinates, and a page number. TankLinePrintList keeps these elements in
 * CollectionBase's inner list. Its overridden hooks throw ArgumentException on any insert, remove
 * or set whose item is not exactly a TankLinePrint, which keeps the typed indexer's cast valid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Torvero
{
    class TankLinePrint
    {
        public TankPrintType TankPrintType;
        public string Contents;
        public string sKey;
        public bool Bold;
        /// <summary>
        /// The font and pen are stored by reference, and nothing here creates or disposes them.
        /// </summary>
        public Font font;
        public Pen pen;

        /// <summary>
        /// Start and end coordinates are plain floats with no checks, so an end before its start is
        /// kept as given.
        /// </summary>
        public float fXStartLocation;
        public float fYStartLocation;
        public float fXEndLocation;
        public float fYEndLocation;

        public int nPageNumber; //Pages
    }
    class TankLinePrintList : System.Collections.CollectionBase
    {
        public TankLinePrint this[int index]
        {
            get { return ((TankLinePrint)(List[index])); }
            set { List[index] = value; }
        }

        public int Add(TankLinePrint value)
        {
            // Returns the new item's index; the same instance can be added more than once.
            return (List.Add(value));
        }

        public int IndexOf(TankLinePrint value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankLinePrint value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankLinePrint value)
        {
            List.Remove(value);
        }

        public bool Contains(TankLinePrint value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLinePrint"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLinePrint.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankLinePrint"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLinePrint.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankLinePrint"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankLinePrint.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // OnValidate precedes the other hooks. A null value throws NullReferenceException from
            // GetType, and a derived type fails the exact match.
            if (value.GetType() != System.Type.GetType("Torvero.TankLinePrint"))
            {
                throw new ArgumentException("value must be of type Torvero.TankLinePrint.");
            }
        }
    }
}
