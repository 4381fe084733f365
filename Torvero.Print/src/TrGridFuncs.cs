/*
 * Keeps the column layout of a grid's first band in the current user's registry and puts it back
 * later. The layout covers each column's key, width, visible position and hidden flag. The Save
 * methods join one entry per column with "|" and store the text under a subkey, using the grid's
 * Name as the value name; the Get methods read that value, split it, and apply it column by
 * column. Nothing changes until a matching Save has run, because until then a Get returns the grid
 * as it is. The class also tells real row double-clicks apart from clicks on resize areas, and
 * lays out one checkbox per column in a panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using TankCompornent;

namespace Torvero
{
    public class TrGridFuncs
    {
        public TrGridFuncs()
        {
        }

        /// <summary>
        /// Returns true only when the element the mouse last entered belongs to a data row and is
        /// not over a resizable (adjustable) part. This keeps a double-click on a row or column
        /// sizing border from counting as a row double-click. A sender whose string form is the
        /// UltraGrid type name takes the first branch; every other sender is cast to TankGrid, so
        /// it must be one.
        /// </summary>
        public static bool IsGridRowDoubleClick(object Sender)
        {

            if (Sender.ToString() == "Infragistics.Win.UltraWinGrid.UltraGrid")
            {
                UIElement element = ((UltraGrid)Sender).DisplayLayout.UIElement.LastElementEntered;

                if (element == null) { return false; }

                RowUIElement RowElement;
                if (element is RowUIElement)
                {
                    RowElement = (RowUIElement)element;
                }
                else
                {
                    // When the mouse is over a cell or other child element, the row is found by
                    // walking up to the enclosing RowUIElement. Headers and empty areas have no
                    // such ancestor, so they end up returning false.
                    RowElement = (RowUIElement)element.GetAncestor(typeof(RowUIElement));
                }

                if (RowElement == null) { return false; }

                UltraGridRow row = (UltraGridRow)RowElement.GetContext(typeof(UltraGridRow));

                if (row == null) { return false; }

                // The check point is the current mouse position in grid client coordinates, which
                // is the space AdjustableElementFromPoint expects.
                Point point = ((UltraGrid)Sender).PointToClient(Control.MousePosition);

                if (element.AdjustableElementFromPoint(point) != null)
                {
                    return false;
                }
                return true;
            }


            else
            {
                UIElement element = ((TankGrid)Sender).DisplayLayout.UIElement.LastElementEntered;

                if (element == null) { return false; }

                RowUIElement RowElement;
                if (element is RowUIElement)
                {
                    RowElement = (RowUIElement)element;
                }
                else
                {
                    RowElement = (RowUIElement)element.GetAncestor(typeof(RowUIElement));
                }

                if (RowElement == null) { return false; }

                UltraGridRow row = (UltraGridRow)RowElement.GetContext(typeof(UltraGridRow));

                if (row == null) { return false; }

                Point point = ((TankGrid)Sender).PointToClient(Control.MousePosition);

                if (element.AdjustableElementFromPoint(point) != null)
                {
                    return false;
                }
                return true;
            }

        }

        /// <summary>
        /// Builds a text such as "Code,80,0,False|Name,120,1,True", one
        /// "key,width,visiblePosition,hidden" entry per column of band 0 and no trailing "|". It
        /// writes this under a fixed path in HKEY_CURRENT_USER plus strSubKey, with dgGrid.Name as
        /// the value name. Any exception, including one from creating the keys, is swallowed, and
        /// the method returns false.
        /// </summary>
        public static bool SaveRegesteryGridData(string strSubKey, UltraGrid dgGrid)
        {


            RegistryKey key = null;
            string strGridData;

            try
            {
                strGridData = string.Empty;

                key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                key = key.CreateSubKey("GridSetting");
                key = key.CreateSubKey(strSubKey);

                foreach (UltraGridColumn ugCol2 in dgGrid.DisplayLayout.Bands[0].Columns)
                {
                    // The separator goes in before every entry except the first, so the entries
                    // split back cleanly on "|".
                    if (strGridData != string.Empty) strGridData += "|";
                    strGridData = strGridData + ugCol2.Key + "," + ugCol2.Width + "," + ugCol2.Header.VisiblePosition + "," + ugCol2.Hidden;
                }


                // An earlier value for the same grid name under this subkey is overwritten, so one
                // save always replaces the whole layout.
                key.SetValue(dgGrid.Name, strGridData);

                key.Close();

                return true;
            }
            catch
            {
                if (key != null)
                {
                    key.Close();
                }

                return false;
            }
        }
        /// <summary>
        /// Same format and location as the UltraGrid overload, here applied to a TankGrid. A layout
        /// saved by either overload can be read by either Get overload, as long as the grid name
        /// and subkey match.
        /// </summary>
        public static bool SaveRegesteryGridData(string strSubKey, TankGrid dgGrid)
        {


            RegistryKey key = null;
            string strGridData;

            try
            {
                strGridData = string.Empty;

                key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                key = key.CreateSubKey("GridSetting");
                key = key.CreateSubKey(strSubKey);

                foreach (UltraGridColumn ugCol2 in dgGrid.DisplayLayout.Bands[0].Columns)
                {
                    if (strGridData != string.Empty) strGridData += "|";
                    strGridData = strGridData + ugCol2.Key + "," + ugCol2.Width + "," + ugCol2.Header.VisiblePosition + "," + ugCol2.Hidden;
                }


                key.SetValue(dgGrid.Name, strGridData);

                key.Close();

                return true;
            }
            catch
            {
                if (key != null)
                {
                    key.Close();
                }

                return false;
            }
        }

        /// <summary>
        /// CreateSubKey is used even for reading, so the key path gets created when it is missing.
        /// A missing value yields the "Not Found" default, and the grid comes back unchanged. The
        /// same grid instance is returned after changes, which allows the call to be chained.
        /// </summary>
        public static UltraGrid GetRegesteryGridData(string strSubKey, UltraGrid dgGrid)
        {


            RegistryKey key = null;
            string[] strEntries;
            string strSaved;
            string[] strFields;

            strSaved = string.Empty;

            key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
            key = key.CreateSubKey("GridSetting");
            key = key.CreateSubKey(strSubKey);

            strSaved = key.GetValue(dgGrid.Name, "Not Found").ToString();

            key.Close();

            if (strSaved == "Not Found") return dgGrid;

            strEntries = strSaved.Split("|".ToCharArray());

            foreach (string strC in strEntries)
            {
                strFields = strC.Split(",".ToCharArray());
                // Entries with three fields restore only width and position, and four fields also
                // restore Hidden. Any other field count, such as an empty entry, is skipped.
                if (strFields.Length == 3 || strFields.Length == 4)
                {
                    // Each entry is applied inside its own try. A failure on one column, for
                    // example Convert.ToBoolean rejecting text other than "True" or "False", is
                    // written to the console, and the remaining columns still get restored.
                    try
                    {
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Width = TrFuncs.StrToInt(strFields[1]);
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Header.VisiblePosition = TrFuncs.StrToInt(strFields[2]);

                        if (strFields.Length == 4)
                        {
                            dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Hidden = Convert.ToBoolean(strFields[3]);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }

            return dgGrid;
        }
        /// <summary>
        /// TankGrid overload of the restore, with the same parsing, skip rules and per-entry error
        /// handling as the UltraGrid version.
        /// </summary>
        public static TankGrid GetRegesteryGridData(string strSubKey, TankGrid dgGrid)
        {


            RegistryKey key = null;
            string[] strEntries;
            string strSaved;
            string[] strFields;

            strSaved = string.Empty;

            key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
            key = key.CreateSubKey("GridSetting");
            key = key.CreateSubKey(strSubKey);

            strSaved = key.GetValue(dgGrid.Name, "Not Found").ToString();

            key.Close();

            if (strSaved == "Not Found") return dgGrid;

            strEntries = strSaved.Split("|".ToCharArray());

            foreach (string strC in strEntries)
            {
                strFields = strC.Split(",".ToCharArray());
                if (strFields.Length == 3 || strFields.Length == 4)
                {
                    try
                    {
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Width = TrFuncs.StrToInt(strFields[1]);
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Header.VisiblePosition = TrFuncs.StrToInt(strFields[2]);

                        if (strFields.Length == 4)
                        {
                            dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Hidden = Convert.ToBoolean(strFields[3]);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }

            return dgGrid;
        }

        /// <summary>
        /// Adds one checkbox per column of band 0, starting at index defaultcnt, all in a single
        /// row at y = 10, moving from x = 10. Each width is caption length × 13 + 22. For example,
        /// a caption "Amount" gives 6 × 13 + 22 = 100, so the next box starts 100 pixels further
        /// right.
        /// </summary>
        public static void Setting_Grid_Column(UltraGrid ugGrid, UltraExpandableGroupBoxPanel pl, int defaultcnt)
        {
            int i;
            int TextWidth = 10;
            // The array is sized to the full column count, so slots below defaultcnt stay null. If
            // defaultcnt is at least the count, no box gets added.
            UltraCheckEditor[] chk_Col = new UltraCheckEditor[ugGrid.DisplayLayout.Bands[0].Columns.Count];
            for (i = defaultcnt; i < ugGrid.DisplayLayout.Bands[0].Columns.Count; i++)
            {
                chk_Col[i] = new UltraCheckEditor();
                // Each checkbox is named with the column key, so it can be matched back to its
                // column.
                chk_Col[i].Name = ugGrid.DisplayLayout.Bands[0].Columns[i].Key;
                chk_Col[i].Text = ugGrid.DisplayLayout.Bands[0].Columns[i].Header.Caption;
                chk_Col[i].Location = new Point(TextWidth, 10);
                chk_Col[i].Size = new System.Drawing.Size(ugGrid.DisplayLayout.Bands[0].Columns[i].Header.Caption.Length * 13 + 22, 21);
                chk_Col[i].Appearance.BackColor = System.Drawing.Color.FromArgb(205, 212, 240);
                TextWidth = TextWidth + chk_Col[i].Width;
                pl.Controls.Add(chk_Col[i]);
            }
        }

        /// <summary>
        /// Restore for grids laid out by row layout, where width lives in
        /// RowLayoutColumnInfo.PreferredCellSize and not in Width. It reads the same registry
        /// location and value name as GetRegesteryGridData, so a plain save and a group save of one
        /// grid share a single value.
        /// </summary>
        public static TankGrid GetRegesteryGridData_Group(string strSubKey, TankGrid dgGrid)
        {


            RegistryKey key = null;
            string[] strEntries;
            string strSaved;
            string[] strFields;

            strSaved = string.Empty;

            key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
            key = key.CreateSubKey("GridSetting");
            key = key.CreateSubKey(strSubKey);

            strSaved = key.GetValue(dgGrid.Name, "Not Found").ToString();

            key.Close();

            if (strSaved == "Not Found") return dgGrid;

            strEntries = strSaved.Split("|".ToCharArray());

            foreach (string strC in strEntries)
            {
                strFields = strC.Split(",".ToCharArray());
                if (strFields.Length == 3 || strFields.Length == 4)
                {
                    try
                    {
                        // Only the saved width is restored. The preferred height is set to 0 and
                        // not kept.
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size( TrFuncs.StrToInt(strFields[1]),0);
                        dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Header.VisiblePosition = TrFuncs.StrToInt(strFields[2]);

                        if (strFields.Length == 4)
                        {
                            dgGrid.DisplayLayout.Bands[0].Columns[strFields[0]].Hidden = Convert.ToBoolean(strFields[3]);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }

            return dgGrid;
        }
        /// <summary>
        /// Writes the same "key,width,visiblePosition,hidden" text, but takes the width from
        /// PreferredCellSize. It overwrites any value that SaveRegesteryGridData stored for the
        /// same grid name and subkey.
        /// </summary>
        public static bool SaveRegesteryGridData_Group(string strSubKey, TankGrid dgGrid)
        {


            RegistryKey key = null;
            string strGridData;

            try
            {
                strGridData = string.Empty;

                key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                key = key.CreateSubKey("GridSetting");
                key = key.CreateSubKey(strSubKey);

                foreach (UltraGridColumn ugCol2 in dgGrid.DisplayLayout.Bands[0].Columns)
                {
                    if (strGridData != string.Empty) strGridData += "|";
                    strGridData = strGridData + ugCol2.Key + "," + ugCol2.RowLayoutColumnInfo.PreferredCellSize.Width + "," + ugCol2.Header.VisiblePosition + "," + ugCol2.Hidden;
                }


                key.SetValue(dgGrid.Name, strGridData);

                key.Close();

                return true;
            }
            catch
            {
                if (key != null)
                {
                    key.Close();
                }

                return false;
            }
        }
    }
}
