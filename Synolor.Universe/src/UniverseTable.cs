/*
 * Presents one named table as a forward-only result set whose rows come from a UniverseReader. The
 * reader is built from an XML file in the shared application data folder. Internal methods record
 * column indexes, column names, per-column sample type values and rows. MoveToNextRow asks the
 * reader for data before each advance, and GetData then maps a column index to a name and reads
 * that value from the current UniverseTableRow. Each row converts its trimmed text values into the
 * type registered for the column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSI;
using System.Xml.Schema;
using System.Windows.Forms;
using Renbevia.DotNetDSIExt;

namespace Synolor.Universe
{
    internal class UniverseTable : DSIExtSimpleResultSet
    {
        /// <summary>
        /// Stays null when the table name is not a key of driverSettings.Tables.
        /// </summary>
        private UniverseReader m_reader;
        private IList<IColumn> m_Columns = new List<IColumn>();

        /// <summary>
        /// Maps the column index that GetData receives to the name that keys each row's values.
        /// </summary>
        private Dictionary<int, string> columns = new Dictionary<int, string>();
        /// <summary>
        /// Holds a sample value per column name, whose runtime type picks the conversion in
        /// UniverseTableRow.AddColumnRecord.
        /// </summary>
        private Dictionary<string, object> columnDatatypes = new Dictionary<string, object>();

        /// <summary>
        /// -1 means the cursor is before the first row. The first successful MoveToNextRow makes it
        /// 0.
        /// </summary>
        private int iCurrentRow = -1;
        private List<UniverseTableRow> records = new List<UniverseTableRow>();
        private string m_Name;
        private string m_DSN;
        
        public UniverseTable(ILogger logger, Settings driverSettings, string name, DSIExtTableOpenType openType) : base(logger)
        {
            try
            {
                LogUtilities.LogFunctionEntrance(Log, logger, driverSettings, name);

                m_DSN = driverSettings.DSN;
                m_Name = name;

                if (driverSettings.Tables.Keys.Contains(name))
                {
                    string UserQuery;
                    driverSettings.Tables.TryGetValue(m_Name, out UserQuery);

                    // On a 64-bit process with DSN "Sales" and table "Orders", the result is the
                    // common data folder + "/Synolor Data//Synolor Data - SAP Business Objects
                    // Universe ODBC (x64)/Queries/Sales/Orders.xml".
                    string synolorFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Synolor Data/";

                    // A pointer size of 4 bytes means the process runs as 32-bit, so the 32-bit
                    // product folder is used.
                    if (IntPtr.Size == 4)
                    {
                        // 32-bit
                        synolorFilePath += "/Synolor Data - SAP Business Objects Universe ODBC/";
                    }
                    else
                    {
                        synolorFilePath += "/Synolor Data - SAP Business Objects Universe ODBC (x64)/";
                    }

                    synolorFilePath = synolorFilePath + "Queries/" + m_DSN;

                    string file = synolorFilePath + "/" + name + ".xml";
                    // The reader is passed this table so it can fill in its columns and rows.
                    m_reader = new UniverseReader(Log, this, file, driverSettings);
                }
            }
            catch (Exception ex)
            {
                LogUtilities.LogError(Log, "Exception in UniverseTable() constructor: " + ex.Message);
                // Every failure reaches the caller as a driver exception built from the
                // SYNOLOR_ERROR resource text.
                throw ExceptionBuilder.CreateException(string.Format(Properties.Resources.SYNOLOR_ERROR, ex.Message));
            }
        }

        internal void addRow(UniverseTableRow row)
        {
            records.Add(row);
        }

        internal void AddIColumn(IColumn col)
        {
            m_Columns.Add(col);
        }
        /// <summary>
        /// Dictionary.Add throws on a repeated index, and the catch-less call lets that
        /// ArgumentException reach the caller.
        /// </summary>
        internal void AddColumn(int i, string name)
        {
            columns.Add(i, name);
        }

        /// <summary>
        /// A repeated column name throws ArgumentException. Each column needs an entry here before
        /// any row value for it is added.
        /// </summary>
        internal void AddColumnDatatype(string col, object type)
        {
            columnDatatypes.Add(col, type);
        }
        /// <summary>
        /// Returns false with a null value for an unregistered name. Any exception from the lookup,
        /// such as a null name, is logged and rethrown as a driver exception.
        /// </summary>
        internal bool GetColumnDatatype(string colName, out object value)
        {
            bool success = false;
            try
            {
                success = columnDatatypes.TryGetValue(colName, out value);
            }
            catch (Exception ex)
            {
                value = null;
                LogUtilities.LogError(Log, "Exception in UniverseTable.GetColumnDatatype(): " + ex.Message);
                throw ExceptionBuilder.CreateException(string.Format(Properties.Resources.SYNOLOR_ERROR, ex.Message));
            }
            return success;
        }

        /// <summary>
        /// A fresh empty list on each call, so the table reports no indexes.
        /// </summary>
        public override IIndexMetadataList Indexes
        {
            get { return new DSIExtIndexMetadataList(); }
        }

        protected override void DoCloseCursor()
        {

        }
        protected override void MoveToBeforeFirstRow()
        {
            iCurrentRow = -1;
        }
        /// <summary>
        /// The reader's getData runs on every call before the bounds check. The loop body runs at
        /// most once, so it acts as a single test. With 2 rows the calls move -1→0 (true), 0→1
        /// (true), then 2 &lt; 2 fails (false).
        /// </summary>
        protected override bool MoveToNextRow()
        {
            try
            {
                m_reader.getData();

                while (iCurrentRow + 1 < records.Count)
                {
                    iCurrentRow++;
                    return true;
                }

            }
            catch (Exception ex)
            {
                LogUtilities.LogError(Log, "Exception in UniverseTable.MoveToBeforeFirstRow(): " + ex.Message);
                throw ExceptionBuilder.CreateException(string.Format(Properties.Resources.SYNOLOR_ERROR, ex.Message));
            }
            return false;
        }

        public override string CatalogName
        {
            get { return Universe.CATALOG; }
        }


        /// <summary>
        /// Strings are returned in chunks starting at offset. For "abcdef" with offset 2 and
        /// maxSize 3, the remainder is 4 &gt; 3, so this returns "cde" and true to signal more
        /// data. A maxSize of -1, or a remainder that fits, returns the rest and false. Non-string
        /// values are returned whole with false.
        /// </summary>
        public override bool GetData(int column, long offset, long maxSize, out object out_data)
        {
            try
            {
                UniverseTableRow record = records[iCurrentRow];
                string colname = columns[column];
                object colData;

                if (record.GetColumnData(colname, out colData))
                {
                    if (colData is string)
                    {
                        bool moreData = true;
                        long sizeToReturn = ((string)colData).Length - offset;

                        if (-1 == maxSize || sizeToReturn <= maxSize)
                        {
                            moreData = false;
                        }
                        else
                        {
                            sizeToReturn = maxSize;
                        }

                        out_data = ((string)colData).Substring((int)offset, (int)sizeToReturn);
                        return moreData;
                    }

                    out_data = colData;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogUtilities.LogError(Log, "Exception in UniverseTable.GetData(): " + ex.Message);
                throw ExceptionBuilder.CreateException(string.Format(Properties.Resources.SYNOLOR_ERROR, ex.Message));
            }

            // Reached when the current row has no value under the column's name; the caller gets
            // null.
            out_data = null;
            return false;
        }

        /// <summary>
        /// -1 reports the row count as unknown, since rows are only known while they are fetched.
        /// </summary>
        public override long RowCount
        {
            get { return -1; }
        }

        public override string SchemaName
        {
            get { return null; }
        }

        public override IList<IColumn> SelectColumns
        {
            get { return m_Columns; }
        }

        public override string TableName
        {
            get { return m_Name; }
        }



    }

    /// <summary>
    /// Holds one row's converted values, keyed by column name.
    /// </summary>
    class UniverseTableRow
    {
        private Dictionary<string, object> records = new Dictionary<string, object>();
        private UniverseTable table;
        private ILogger Log;

        public UniverseTableRow(ILogger log, UniverseTable table)
        {
            this.Log = log;
            this.table = table;
        }

        /// <summary>
        /// The sample type's full name is lowercased and cut after its first dot, so "System.Int32"
        /// becomes "int32". That text picks the branch. The column must already have a registered
        /// datatype, because GetType is called on the looked-up value. A repeated colName throws
        /// from Add.
        /// </summary>
        internal void AddColumnRecord(string colName, string value)
        {
            value = value.Trim();

            object datatype;
            table.GetColumnDatatype(colName, out datatype);
            string datatypestring = datatype.GetType().ToString().ToLower();
            datatypestring = datatypestring.Substring(datatypestring.IndexOf('.') + 1);
            if (String.Compare(datatypestring, "datetime", true) == 0)
            {
                if (value.Length == 0)
                {
                    records.Add(colName, null);
                }
                else
                {
                    // Needs year-month-day, a literal T, then 24-hour hours:minutes:seconds.
                    // Anything else throws FormatException.
                    records.Add(colName, DateTime.ParseExact(value, @"yyyy-MM-dd\THH:mm:ss", CultureInfo.InvariantCulture));
                }
            }
            else if (datatypestring.Contains("int"))
            {
                if (value.Length == 0)
                {
                    value = "0";
                }

                records.Add(colName, Convert.ChangeType(value, datatype.GetType(), CultureInfo.InvariantCulture));
            }
            else if (String.Compare(datatypestring, "double", true) == 0)
            {
                if (value.Length == 0)
                {
                    value = "0.0";
                }

                records.Add(colName, Double.Parse(value, CultureInfo.InvariantCulture));
            }
            else
            {

                // Every other type keeps the trimmed text as a string.
                records.Add(colName, value);
            }
        }

        internal bool GetColumnData(string colName, out object colData)
        {
            return records.TryGetValue(colName, out colData);
        }
    }
}
