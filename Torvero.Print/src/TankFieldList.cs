/*
 * Describes printable columns and lays them out across the page width. Each TankField carries a
 * grid cell (nOriginX, nOriginY) and a character count in DisplaySize; after layout it also has a
 * font, a measured size and Left, Right and Height. TankFieldList keeps the fields in order, and
 * SetPosition fills those values from the paper fields set beforehand and the Graphics of a
 * print-page event. Fields with nOriginY 0 form the measured first row, and later rows copy the
 * span of a column with the same nOriginX.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Torvero
{
    class TankField
    {
        public string Key;
        public string DisplayName;
        public ContentAlignment TextAlign;

        public bool ExistSubTotal;
        public bool ExistTotal;

        /// <summary>
        /// Number of "H" characters that SetPosition measures with the given font to fix this
        /// column's width.
        /// </summary>
        private int _displaySize;
        public float Left;
        public float Right;
        /// <summary>
        /// SetPosition uses this as a line counter, not a size: it is 0 on the first line and grows
        /// by one each time a too-wide row wraps.
        /// </summary>
        public float Height;
        private Font font;
        /// <summary>
        /// Unscaled measured size; SetPosition multiplies its width by 72/100 when it places
        /// columns.
        /// </summary>
        public SizeF SizeF;
        public TankField()
        {
            _displaySize = 0;
            DisplayName = string.Empty;
            Key = string.Empty;
            nOriginX = 0;
            nOriginY = 0;
            nSpanX = 0;
            nSpanY = 0;
            TextAlign = ContentAlignment.MiddleLeft;
            ExistSubTotal = false;
            ExistTotal = false;
            Left = 0.0f;
            bIsNext = false;
            SizeF = new SizeF();
        }

        public int nOriginX;
        public int nOriginY;
        public bool bIsNext;

        public int nSpanX;
        public int nSpanY;

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }

        public int DisplaySize
        {
            get
            {
                return _displaySize;
            }
            set
            {
                _displaySize = value;
            }
        }
    }

    class TankFieldList : System.Collections.CollectionBase
    {
        /// <summary>
        /// Once this is true, SetPosition skips measuring and placement, so the fields keep their
        /// first layout until it is cleared.
        /// </summary>
        public bool Recalcurated;
        /// <summary>
        /// These must be set before SetPosition. Margin and width are compared unscaled with the
        /// measured total and scaled by 72/100 when they become positions.
        /// </summary>
        public float PaperContextWidth;
        public float PaperLeftMargin;
        public float PaperRightMargin;
        public TankField this[int index]
        {
            get { return ((TankField)(List[index])); }
            set { List[index] = value; }
        }

        public void SetPosition(Font pfont, PrintPageEventArgs e)
        {
            int a, b;
            int nMaxSpanX = 0;
            float fTotalWidth = 0.0f;
            float fExtend = 0.0f;

            if (List.Count == 0)
            {
                return;
            }

            a = b = 0;

            // Finds the longest run of consecutive fields sharing an nOriginY. Example: nOriginY
            // values 0,0,0,1,1 give runs of 3 and 2, so nMaxSpanX is 3.
            for (int i = 0; i < List.Count; i++)
            {
                TankField item = (TankField)this[i];
                if(item.nOriginY != b)
                {
                    if(nMaxSpanX < a)
                    {
                        nMaxSpanX = a;
                    }
                    a = 1;
                }
                else
                {
                    a++;
                }
                b = item.nOriginY;
            }

            if(nMaxSpanX < a)
            {
                nMaxSpanX = a;
            }
            if (!Recalcurated)
            {
                // Measures only the leading fields with nOriginY 0. The font is assigned before
                // the test, so the first other field also gets pfont. Any nOriginY 0 field after
                // that one is never measured or placed.
                for (a = 0; a < List.Count; a++)
                {
                    TankField item = (TankField)this[a];
                    item.Font = pfont;
                    if(item.nOriginY != 0)
                    {
                        break;
                    }

                    string s1 = string.Empty;

                    for (b = 1; b <= item.DisplaySize; b++)
                    {
                        s1 = s1 + "H";
                    }

                    item.SizeF = e.Graphics.MeasureString(s1, pfont);
                    fTotalWidth = fTotalWidth + item.SizeF.Width;
                }

                TankField itemFirst = (TankField)this[0];
                itemFirst.Left = PaperLeftMargin * 72 / 100;
                itemFirst.Height = 0;

                if (List.Count >= 2)
                {
                    bool bIsEnd = false;

                    // If the first row fits, the spare width becomes equal gaps between columns.
                    // Example: width 700, total 400 and nMaxSpanX 4 give (700-400)/3 = 100, scaled
                    // to 72 after each column.
                    if(PaperContextWidth > fTotalWidth)
                    {
                        fExtend = (PaperContextWidth - fTotalWidth) / (nMaxSpanX - 1);
                        fExtend = fExtend * 72 / 100;

                        for (a = 1; a < List.Count; a++)
                        {
                            TankField itemNext = (TankField)this[a];
                            TankField itemPrevious = (TankField)this[a - 1];
                            // The first field of a later row ends the first row, so the row's last
                            // column is stretched to the scaled right edge.
                            if(itemNext.nOriginY != 0)
                            {
                                bIsEnd = true;
                                itemPrevious.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                                break;
                            }
                            itemNext.Height = 0;
                            itemNext.Left = itemPrevious.Left + itemPrevious.SizeF.Width * 72 / 100 + fExtend;
                            // The previous column stops one unit before the next column's start.
                            itemPrevious.Right = itemNext.Left - 1;
                        }
                        // If no later-row field stopped the loop, a - 1 is the last index, and
                        // that column is stretched the same way.
                        if(!bIsEnd)
                        {
                            //Last
                            TankField itemLast = (TankField)this[a - 1];
                            itemLast.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                        }
                    }
                    else
                    {
                        // If the row is too wide, columns are packed with no gap and wrap to new
                        // lines.
                        for (a = 1; a < List.Count; a++)
                        {
                            TankField itemNext = (TankField)this[a];
                            TankField itemPrevious = (TankField)this[a - 1];
                            if (itemNext.nOriginY != 0)
                            {
                                bIsEnd = true;
                                // A right-aligned column on a wrapped line gets Right equal to its
                                // own scaled width alone; any other last column reaches the right
                                // edge.
                                if(itemPrevious.Height > 0 && itemPrevious.TextAlign == ContentAlignment.MiddleRight)
                                {
                                    itemPrevious.Right = itemPrevious.SizeF.Width * 72 / 100;
                                }
                                else
                                {
                                    itemPrevious.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                                }
                                break;
                            }
                            itemNext.Height = itemPrevious.Height;
                            itemNext.Left = itemPrevious.Left + itemPrevious.SizeF.Width * 72 / 100;

                            // Example: left margin 100 and width 700 give an edge of 576. A column
                            // at Left 500 with width 150 (108 scaled) would end at 608, so it
                            // moves to Left 72 on the next line, and both it and the previous
                            // column reach 576.
                            if (itemNext.Left + itemNext.SizeF.Width * 72 / 100 > (PaperLeftMargin + PaperContextWidth) * 72 / 100)
                            {
                                //两行
                                itemNext.Left = PaperLeftMargin * 72 / 100;
                                itemNext.Height = itemPrevious.Height + 1;
                                itemNext.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                                itemPrevious.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                            }
                            else
                            {
                                itemPrevious.Right = itemNext.Left - 1;
                            }
                        }
                        if (!bIsEnd)
                        {
                            //Last
                            TankField itemLast = (TankField)this[a - 1];
                            if (itemLast.Height > 0 && itemLast.TextAlign == ContentAlignment.MiddleRight)
                            {
                                itemLast.Right = itemLast.SizeF.Width * 72 / 100;
                            }
                            else
                            {
                                itemLast.Right = (PaperLeftMargin + PaperContextWidth) * 72 / 100;
                            }
                        }
                    }

                }

                a = 0;
                // Each field off the first row takes Left, Right and Height from the first field
                // in list order with the same nOriginX, so it lines up under that column. With no
                // earlier match, the field matches itself and keeps its values.
                for (;a < List.Count; a++)
                {
                    TankField itemNext = (TankField)this[a];
                    if(itemNext.nOriginY != 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            TankField itemPrevious = (TankField)this[i];
                            if (itemNext.nOriginX == itemPrevious.nOriginX)
                            {
                                itemNext.Left = itemPrevious.Left;
                                itemNext.Right = itemPrevious.Right;
                                itemNext.Height = itemPrevious.Height;

                                break;
                            }
                        }
                    }
                }

                // After this, later calls only recount nMaxSpanX and return.
                Recalcurated = true;
            }

        }
        public int Add(TankField value)
        {
            return (List.Add(value));
        }

        public int IndexOf(TankField value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, TankField value)
        {
            List.Insert(index, value);
        }

        public void Remove(TankField value)
        {
            List.Remove(value);
        }

        public bool Contains(TankField value)
        {
            return (List.Contains(value));
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankField"))
            {
                throw new ArgumentException("value must be of type Torvero.TankField.", "value");
            }
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("Torvero.TankField"))
            {
                throw new ArgumentException("value must be of type Torvero.TankField.", "value");
            }
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("Torvero.TankField"))
            {
                throw new ArgumentException("newValue must be of type Torvero.TankField.", "newValue");
            }
        }

        protected override void OnValidate(Object value)
        {
            // This is an exact type match, so a TankField subclass is refused and a null item
            // throws NullReferenceException from GetType.
            if (value.GetType() != System.Type.GetType("Torvero.TankField"))
            {
                throw new ArgumentException("value must be of type Torvero.TankField.");
            }
        }
    }
}
