/*
 * Keeps an ordered list of cls_pmesg_01 objects on top of CollectionBase. The typed members pass
 * straight to List, and the four overrides throw ArgumentException for any value whose runtime
 * type is not exactly cls_pmesg_01, so derived types are refused as well. Add and Insert run
 * OnValidate and then OnInsert, and the indexer setter runs OnValidate and then OnSet, so one
 * value is type-checked twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Torvero.BizCheckSpecial
{
       public class cls_pmesg_01_collection : System.Collections.CollectionBase
    {
        public cls_pmesg_01 this[int index]
        {
            get
            {
                // Casts the stored object back; an index outside 0 to Count-1 throws
                // ArgumentOutOfRangeException.
                return (cls_pmesg_01)(List[index]);
            }
            set
            {
                List[index] = value;  // calls OnSet
            }
        }

        public int Add(cls_pmesg_01 value)
        {
            return (List.Add(value));  // calls OnValidate
        }

        public int IndexOf(cls_pmesg_01 value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, cls_pmesg_01 value)
        {
            List.Insert(index, value);  // calls OnValidate
        }

        public void Remove(cls_pmesg_01 value)
        {
            // Remove validates the value, throws ArgumentException when no equal entry is in the
            // list, and otherwise calls OnRemove before removing the first equal entry.
            List.Remove(value);  // calls OnValidate
        }

        public Boolean Contains(cls_pmesg_01 value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizCheckSpecial.cls_pmesg_01"))
            {
                throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.BizCheckSpecial.cls_pmesg_01"))
            {
                throw new ArgumentException("value must be of type TestMain.MainForm.st_test.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.BizCheckSpecial.cls_pmesg_01"))
            {
                throw new ArgumentException("newValue must be of type TestMain.MainForm.st_test.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // Null gets no special case: value.GetType() on null throws NullReferenceException,
            // not ArgumentException.
            if (value.GetType() != System.Type.GetType("Torvero.BizCheckSpecial.cls_pmesg_01"))
            {
                throw new ArgumentException("value must be of type TestMain.MainForm.st_test.");
            }
        }
    } // public class cls_pmesg_01_collection : System.Collections.CollectionBase

} // namespace Torvero.BizCheckSpecial
