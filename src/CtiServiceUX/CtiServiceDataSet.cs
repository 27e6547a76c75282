/*
 * Builds a typed DataSet by hand, with one table, TelList, whose three string columns are made in
 * its constructor. GetRowType and NewRowFromBuilder both name TelListRow, so every row the table
 * creates is a TelListRow. frmTelList relies on this when it casts a bound grid row to read the
 * chosen name and number.
 */
using System;
using System.Data;

namespace com.welvivex.CtiService
{
    /// <summary>
    /// 電話帳(GETSQL_TELLIST)の型付きデータセットです。readTelList と frmTelList が使う分だけを持ちます。
    /// </summary>
    public partial class CtiServiceDataSet : DataSet
    {
        public partial class TelListDataTable : DataTable
        {
            public TelListDataTable() : base("TelList")
            {
                Columns.Add("CUSTOMER_NO", typeof(string));
                Columns.Add("CUSTOMER_NAME", typeof(string));
                Columns.Add("TELNO", typeof(string));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public TelListRow this[int index]
            {
                get { return (TelListRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(TelListRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TelListRow(builder);
            }
        }

        public partial class TelListRow : DataRow
        {
            internal TelListRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string CUSTOMER_NAME
            {
                // Casting DBNull.Value to string throws InvalidCastException, so a row whose value
                // is null cannot be read through these properties.
                get { return (string)this["CUSTOMER_NAME"]; }
            }

            public string TELNO
            {
                get { return (string)this["TELNO"]; }
            }
        }
    }
}
