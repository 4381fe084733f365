/*
 * Fills in the column mapping of a DTS DataPump copy transformation and attaches it to a given
 * task. Task reads the target table's column catalog, through sp_columns on SQL Server or through
 * oleCon's Columns schema on an .mdb file, and disconnects before building any columns. It adds
 * one char source column per field, named Col001 and up or taken from a '|'-separated header line
 * of the source file, then one typed destination column per field with the same ordinal. For SQL
 * Server, GetColumnType turns each catalog type name into the DTS column's flags, size, data type,
 * precision and scale. For Jet, those values come from the schema row directly.
 */
using System;
using System.IO;
using System.Data;
using Microsoft.VisualBasic;
using DTS;

namespace TankDTS
{
    public static class oCustomTask_Trans_Sub
    {
        /// <summary>
        /// Writes type settings straight onto oColumn, chosen by the catalog type name, and reads
        /// PRECISION and SCALE from drRow only for the types that need them. blSqlServer selects
        /// between a table of SQL Server type names and a Jet branch where the name is a numeric
        /// code.
        /// </summary>
        public static int GetColumnType(string strTypeName, bool blSqlServer, Column oColumn, DataRow drRow)
        {
            int nType = new int();
            if (blSqlServer == true) // Sql Server Mode
            {
                // The name is lowercased first, so "VarChar" and "varchar" reach the same case; a
                // name with no matching case leaves the column's type properties as they were.
                switch (strTypeName.ToLower())
                {
                    case "bigint":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 20;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "binary":
                        // For binary and character types the catalog's PRECISION column supplies
                        // Size, e.g. a varchar row with PRECISION 50 gives Size 50.
                        oColumn.Flags = 120; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 128;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "bit":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 11;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "char":
                        oColumn.Flags = 120; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 129;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "datetime":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 135;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "decimal":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 131;
                        // Decimal keeps Size 0 and copies both values, so PRECISION 18 and SCALE 2
                        // give Precision 18 and NumericScale 2.
                        oColumn.Precision = Convert.ToInt32(drRow["PRECISION"]);
                        oColumn.NumericScale = Convert.ToInt32(drRow["SCALE"]);
                        break;
                    case "float":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 5;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "image":
                        oColumn.Flags = 232; oColumn.Size = 0; oColumn.DataType = 128;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "int":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 3;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "money":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 6;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "nchar":
                        oColumn.Flags = 120; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 130;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "ntext":
                        oColumn.Flags = 232; oColumn.Size = 0; oColumn.DataType = 130;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "numeric":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 131;
                        // Like decimal, numeric takes its precision and scale from the catalog row.
                        oColumn.Precision = Convert.ToInt32(drRow["PRECISION"]);
                        oColumn.NumericScale = Convert.ToInt32(drRow["SCALE"]);
                        break;
                    case "nvarchar":
                        oColumn.Flags = 104; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 130;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "real":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 4;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "smalldatetime":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 135;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "smallint":
                        // Unlike int and bigint, smallint copies PRECISION into Size.
                        oColumn.Flags = 120; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 2;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "smallmoney":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 6;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "sql_variant":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 12;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "text":
                        oColumn.Flags = 232; oColumn.Size = 0; oColumn.DataType = 129;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "timestamp":
                        oColumn.Flags = 592; oColumn.Size = 0; oColumn.DataType = 128;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "tinyint":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 17;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "uniqueidentifier":
                        oColumn.Flags = 120; oColumn.Size = 0; oColumn.DataType = 72;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "varbinary":
                        oColumn.Flags = 104; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 128;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                    case "varchar":
                        oColumn.Flags = 104; oColumn.Size = Convert.ToInt32(drRow["PRECISION"]); oColumn.DataType = 129;
                        oColumn.Precision = 0; oColumn.NumericScale = 0;
                        break;
                }
            }
            else // Jet Engine Mode
            {
                // The code is compared as text, and in this mode only Flags is changed.
                switch (strTypeName)
                {
                    case "3": // Ole Auto Number
                        oColumn.Flags = 102;
                        break;
                }
            }
            // Every column is marked nullable whatever the catalog says, and nType is never
            // assigned, so the return value is always 0.
            oColumn.Nullable = true;
            return nType;
        }

        /// <summary>
        /// Connects with the given settings, reads the column catalog of strTableName, and fills
        /// the transformation's source and destination columns in matching ordinal order.
        /// bIsSqlServer picks the catalog source; bIsFirstRowColumnName, used only in SQL Server
        /// mode, takes names and their order from the first line of strFileName instead of the
        /// catalog.
        /// </summary>
        public static void Task(DataPumpTask2 oCustomTask1, ref string strServer, ref string strDataBase, ref string strDbUser,
            ref string strDbPw, ref string strTableName, ref string strFileName,
            ref bool bIsSqlServer, ref bool bIsFirstRowColumnName)
        {
            int colIndex = new int();
            DataTable oDataTable = null;
            int i;
            Torvero.oleCon oOle = null;
            // The transformation is built detached and joins oCustomTask1 only at the end, once
            // its column collections are filled.
            Transformation2 oTransformation = (Transformation2)oCustomTask1.Transformations.New("DTS.DataPumpTransformCopy");

            oTransformation.Name = "DirectCopyXform";
            oTransformation.TransformFlags = 63;
            oTransformation.ForceSourceBlobsBuffered = DTSForceMode.DTSForceMode_Default;
            oTransformation.ForceBlobsInMemory = false;
            // 1048576 is 1024 × 1024 bytes.
            oTransformation.InMemoryBlobSize = 1048576;
            oTransformation.TransformPhases = 4;

            if (bIsSqlServer == true) // SQL Server Mode
            {
                Torvero.sqlConn oSql = new Torvero.sqlConn();
                if (oSql.Connect(strServer, strDataBase, strDbUser, strDbPw) == true)
                {
                    // Single quotes are doubled inside the N'...' literal, so a table named a'b is
                    // sent as N'a''b'; a null name sends an empty literal.
                    string strCommand = " SP_COLUMNS N'" + (strTableName ?? string.Empty).Replace("'", "''") + "'";
                    oDataTable = oSql.CmdTable(strCommand);
                    // The connection closes as soon as the catalog is in memory; everything below
                    // works on oDataTable alone.
                    oSql.Disconnect();

                    // Without a header line, source columns are positional: one per catalog row,
                    // named Col001, Col002 and so on through the "000" format, each a nullable
                    // char column of size 8000.
                    if (bIsFirstRowColumnName == false)
                    {
                        for (i = 0; i <= oDataTable.Rows.Count - 1; i++)
                        {
                            ++colIndex;
                            Column oSourceColumn;
                            oSourceColumn = (Column)oTransformation.SourceColumns.New("Col" + colIndex.ToString("000"), colIndex);
                            oSourceColumn.Name = "Col" + colIndex.ToString("000");
                            oSourceColumn.Ordinal = colIndex;
                            oSourceColumn.Flags = 32;
                            oSourceColumn.Size = 8000;
                            oSourceColumn.DataType = 129;
                            oSourceColumn.Precision = 0;
                            oSourceColumn.NumericScale = 0;
                            oSourceColumn.Nullable = true;
                            oTransformation.SourceColumns.Add(oSourceColumn);
                            oSourceColumn = null;
                        }

                        // Resetting colIndex restarts destination ordinals at 1, so the nth source
                        // column pairs with the nth catalog row in the order sp_columns returned
                        // it.
                        colIndex = 0;
                        for (i = 0; i <= oDataTable.Rows.Count - 1; i++)
                        {
                            ++colIndex;
                            Column oDestinationColumn;
                            oDestinationColumn = (Column)oTransformation.SourceColumns.New(Convert.ToString(oDataTable.Rows[i]["COLUMN_NAME"]), colIndex);
                            oDestinationColumn.Name = Convert.ToString(oDataTable.Rows[i]["COLUMN_NAME"]);
                            oDestinationColumn.Ordinal = colIndex;
                            // Type, size and precision come from the catalog row through
                            // GetColumnType; its return value is not used.
                            GetColumnType(Convert.ToString(oDataTable.Rows[i]["TYPE_NAME"]), bIsSqlServer, oDestinationColumn, oDataTable.Rows[i]);
                            oTransformation.DestinationColumns.Add(oDestinationColumn);
                            oDestinationColumn = null;
                        }
                    }
                    else
                    {
                        // Only the first line of the file is read, and its '|'-separated fields
                        // set both the column names and their ordinals, in file order rather than
                        // table order. An empty file makes ReadLine return null, and Split then
                        // throws.
                        StreamReader oStreamReader = new StreamReader(strFileName);
                        string[] strFieldName = oStreamReader.ReadLine().Split('|');
                        oStreamReader.Close();

                        for (i = 0; i <= strFieldName.Length - 1; i++)
                        {
                            ++colIndex;
                            DataRow[] drRow;
                            drRow = oDataTable.Select("COLUMN_NAME = '" + strFieldName[i].Replace("'", "''") + "' ");

                            Column oSourceColumn;
                            oSourceColumn = (Column)oTransformation.SourceColumns.New(strFieldName[i], colIndex);
                            oSourceColumn.Name = strFieldName[i];
                            oSourceColumn.Ordinal = colIndex;
                            oSourceColumn.Flags = 32;
                            oSourceColumn.Size = 8000;
                            oSourceColumn.DataType = 129;
                            oSourceColumn.Precision = 0;
                            oSourceColumn.NumericScale = 0;
                            oSourceColumn.Nullable = true;
                            oTransformation.SourceColumns.Add(oSourceColumn);
                            oSourceColumn = null;                           

                        }

                        colIndex = 0;

                        for (i = 0; i <= strFieldName.Length - 1; i++)
                        {
                            // Each header field must match a catalog COLUMN_NAME exactly as
                            // written, without trimming; an unmatched name leaves drRow empty, and
                            // drRow[0] throws.
                            string strNewCommand = "COLUMN_NAME = '" + strFieldName[i].Replace("'", "''") + "' ";
                            DataRow[] drRow;
                            drRow = oDataTable.Select(strNewCommand);

                            ++colIndex;
                            Column oDestinationColumn;
                            oDestinationColumn = (Column)oTransformation.DestinationColumns.New(strFieldName[i], colIndex);
                            oDestinationColumn.Name = strFieldName[i];
                            oDestinationColumn.Ordinal = colIndex;
                            GetColumnType(Convert.ToString(drRow[0]["TYPE_NAME"]), bIsSqlServer, oDestinationColumn, drRow[0]);
                            oTransformation.DestinationColumns.Add(oDestinationColumn);
                            oDestinationColumn = null;
                            
                        }
                    }
                }
            }
            else
            {
                // In this mode strServer is the .mdb path and strDbPw its password; strDataBase
                // and strDbUser play no part.
                oOle = new Torvero.oleCon();
                if (oOle.ConnectMDB(strServer, strDbPw) == true)
                {
                    // The schema rows arrive in provider order, not sorted, which is why the loop
                    // below searches by ORDINAL_POSITION.
                    oDataTable = oOle.GetColumnInfor(strTableName);
                    oOle.Disconnect();

                    // Source columns here are always positional, one Col001-style name per table
                    // column; the header flag is not consulted in Jet mode.
                    for (i = 0; i <= oDataTable.Rows.Count - 1; i++)
                    {
                        ++colIndex;
                        Column oSourceColumn;
                        oSourceColumn = (Column)oTransformation.SourceColumns.New("Col" + colIndex.ToString("000"), colIndex);
                        oSourceColumn.Name = "Col" + colIndex.ToString("000");
                        oSourceColumn.Ordinal = colIndex;
                        oSourceColumn.Flags = 32;
                        oSourceColumn.Size = 8000;
                        oSourceColumn.DataType = 129;
                        oSourceColumn.Precision = 0;
                        oSourceColumn.NumericScale = 0;
                        oSourceColumn.Nullable = true;
                        oTransformation.SourceColumns.Add(oSourceColumn);
                        oSourceColumn = null;
                    }

                    // Places destination columns in ordinal order by rescanning Rows from the top
                    // for each colIndex. With three rows whose ORDINAL_POSITION values are 2, 3,
                    // 1, ordinal 1 is found at i = 2, ordinal 2 at i = 0, and ordinal 3 at i = 1,
                    // after which colIndex equals the row count and the loop ends. The ordinals
                    // must run from 1 to the row count without gaps, or i runs past the last row
                    // and the lookup throws.
                    colIndex = 1;
                    i = 0;

                    while (true)
                    {
                        if ((Convert.ToString(oDataTable.Rows[i]["ORDINAL_POSITION"]) == colIndex.ToString()))
                        {
                            int size = 0;
                            int precision = 0;
                            int numericScale = 0;

                            // DBNull catalog values, such as a missing length or precision, become
                            // 0.
                            if ((oDataTable.Rows[i]["CHARACTER_MAXIMUM_LENGTH"] != System.DBNull.Value))
                                size = System.Convert.ToInt32(oDataTable.Rows[i]["CHARACTER_MAXIMUM_LENGTH"]);

                            if ((oDataTable.Rows[i]["NUMERIC_PRECISION"] != System.DBNull.Value))
                                precision = System.Convert.ToInt32(oDataTable.Rows[i]["NUMERIC_PRECISION"]);

                            if ((oDataTable.Rows[i]["NUMERIC_SCALE"] != System.DBNull.Value))
                                numericScale = System.Convert.ToInt32(oDataTable.Rows[i]["NUMERIC_SCALE"]);

                            Column oColumn;
                            oColumn = (Column)oTransformation.SourceColumns.New(Convert.ToString(oDataTable.Rows[i]["COLUMN_NAME"]), colIndex);
                            oColumn.Name = Convert.ToString(oDataTable.Rows[i]["COLUMN_NAME"]);
                            oColumn.Ordinal = colIndex;

                            // A DATA_TYPE of 3 with COLUMN_FLAGS 90 keeps its flags unchanged;
                            // every other column has 4 subtracted, e.g. COLUMN_FLAGS 106 becomes
                            // 102.
                            if ((Convert.ToString(oDataTable.Rows[i]["DATA_TYPE"]) == "3" && Convert.ToString(oDataTable.Rows[i]["COLUMN_FLAGS"]) == "90"))
                                oColumn.Flags = System.Convert.ToInt32(oDataTable.Rows[i]["COLUMN_FLAGS"]);
                            else
                                oColumn.Flags = (System.Convert.ToInt32(oDataTable.Rows[i]["COLUMN_FLAGS"]) - 4);
                            
                            oColumn.Size = size;
                            oColumn.DataType = System.Convert.ToInt32(oDataTable.Rows[i]["DATA_TYPE"]);
                            oColumn.Precision = precision;
                            oColumn.NumericScale = numericScale;
                            // Unlike the SQL Server branch, nullability here follows the catalog's
                            // IS_NULLABLE.
                            oColumn.Nullable = System.Convert.ToBoolean(oDataTable.Rows[i]["IS_NULLABLE"]);
                            oTransformation.DestinationColumns.Add(oColumn);
                            oColumn = null;

                            // colIndex equal to the row count means every ordinal has been placed.
                            if (colIndex == oDataTable.Rows.Count)
                                break;
                            colIndex++;
                            // Setting i to -1 makes the i++ below restart the scan at row 0 for
                            // the next ordinal.
                            i = -1;
                        }
                        i++;
                    }
                }
            }

            Properties oDTSPropertiesObj = oTransformation.TransformServerProperties;
            oDTSPropertiesObj = null;

            // The transformation is added even when the connect failed, in which case it has no
            // columns.
            oCustomTask1.Transformations.Add((Transformation)oTransformation);
            oTransformation = null;

        }

    }
}
