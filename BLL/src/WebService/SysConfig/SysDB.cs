/*
 * Defines the typed ADO.NET tables that the screens and the web service exchange. TypedTable
 * supplies what each table shares: it adds the given columns and makes the first one the primary
 * key. Through the row factory each subclass passes, it also makes NewRow, Rows.Find and table
 * copies return that table's own row type. SysDB holds 案由, 违章事实 and 执法机关 and returns each by table
 * name, while 附件DataTable is not part of SysDB. Each row property reads or writes one column by
 * name and casts the value.
 */
namespace BLL.WebService.SysConfig
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Xml.Schema;

    /// <summary>The data set the screens read: 案由, 违章事实 and the enforcement organs.</summary>
    public class SysDB : DataSet
    {
        public SysDB()
        {
            DataSetName = "SysDB";
            // The three typed tables are added here so that the getters' casts hold, and so that a
            // later Merge of the service's data fills these same instances, since Merge matches
            // tables by name.
            Tables.Add(new 案由DataTable());
            Tables.Add(new 违章事实DataTable());
            Tables.Add(new 执法机关DataTable());
        }

        public 案由DataTable 案由
        {
            // Each getter looks its table up by name. If a table constructor used a different
            // TableName, Tables[...] would return null and this getter would return null.
            get { return (案由DataTable)Tables["案由"]; }
        }

        public 违章事实DataTable 违章事实
        {
            get { return (违章事实DataTable)Tables["违章事实"]; }
        }

        public 执法机关DataTable 执法机关
        {
            get { return (执法机关DataTable)Tables["执法机关"]; }
        }
    }

    /// <summary>
    /// A typed table: its columns, the first being the key, and typed access to its rows.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> newRow;

        protected TypedTable(string tableName, Func<DataRowBuilder, TRow> newRow, params DataColumn[] columns)
        {
            this.newRow = newRow;
            TableName = tableName;
            Columns.AddRange(columns);
            // The first column becomes the key, which makes it unique and non-null. Adding a
            // second row with the same ID throws ConstraintException, and Rows.Find searches this
            // column. An empty columns array would throw here at columns[0].
            PrimaryKey = new[] { columns[0] };
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            // A public GetEnumerator lets foreach walk the rows by pattern even though DataTable
            // is not enumerable. Items come out as object, and the type of the foreach variable
            // casts them.
            return Rows.GetEnumerator();
        }

        /// <summary>No schema for the service description: the rows cross with their own inline schema.</summary>
        protected override XmlSchema GetSchema()
        {
            return null;
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>A new table of the same type, so that copies and changes stay typed.</summary>
        protected override DataTable CreateInstance()
        {
            // Activator needs a public parameterless constructor, which every table class here
            // has. GetChanges and Copy build their result through this method, so FrmEditFact can
            // cast GetChanges to 违章事实DataTable.
            return (DataTable)Activator.CreateInstance(GetType());
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // DataTable calls this for each new row, including NewRow and rows loaded or merged
            // in. The factory each subclass passes returns its own row type, which matches
            // GetRowType.
            return newRow(builder);
        }
    }

    public class 案由DataTable : TypedTable<案由Row>
    {
        public 案由DataTable()
            : base("案由", builder => new 案由Row(builder), new DataColumn("案由ID", typeof(int)), new DataColumn("案由", typeof(string)))
        {
        }
    }

    public class 案由Row : DataRow
    {
        internal 案由Row(DataRowBuilder builder) : base(builder)
        {
        }

        public int 案由ID
        {
            // A DBNull in the column makes the cast throw InvalidCastException, so the column must
            // hold a value before it is read. Every other row property here casts the same way.
            get { return (int)this["案由ID"]; }
            set { this["案由ID"] = value; }
        }

        public string 案由
        {
            get { return (string)this["案由"]; }
            set { this["案由"] = value; }
        }
    }

    public class 违章事实DataTable : TypedTable<违章事实Row>
    {
        public 违章事实DataTable()
            : base("违章事实", builder => new 违章事实Row(builder), new DataColumn("违章事实ID", typeof(int)), new DataColumn("案由ID", typeof(int)),
                  new DataColumn("序号", typeof(int)), new DataColumn("违章事实", typeof(string)))
        {
        }

        public 违章事实Row New违章事实Row()
        {
            // The row stays detached until Add违章事实Row adds it. Its 违章事实ID must be set first,
            // because the key column rejects null.
            return (违章事实Row)NewRow();
        }

        public void Add违章事实Row(违章事实Row row)
        {
            Rows.Add(row);
        }

        public 违章事实Row FindBy违章事实ID(int 违章事实ID)
        {
            // Searches the primary key and returns null when no row has that ID.
            return (违章事实Row)Rows.Find(违章事实ID);
        }
    }

    public class 违章事实Row : DataRow
    {
        internal 违章事实Row(DataRowBuilder builder) : base(builder)
        {
        }

        public int 违章事实ID
        {
            get { return (int)this["违章事实ID"]; }
            set { this["违章事实ID"] = value; }
        }

        public int 案由ID
        {
            get { return (int)this["案由ID"]; }
            set { this["案由ID"] = value; }
        }

        public int 序号
        {
            get { return (int)this["序号"]; }
            set { this["序号"] = value; }
        }

        public string 违章事实
        {
            get { return (string)this["违章事实"]; }
            set { this["违章事实"] = value; }
        }
    }

    public class 附件DataTable : TypedTable<附件Row>
    {
        public 附件DataTable()
            : base("附件", builder => new 附件Row(builder), new DataColumn("附件ID", typeof(int)), new DataColumn("主体种类", typeof(string)),
                  new DataColumn("主体对象ID", typeof(int)), new DataColumn("附件说明", typeof(string)),
                  new DataColumn("附件类型", typeof(string)), new DataColumn("存储路径", typeof(string)))
        {
        }

        public 附件Row New附件Row()
        {
            return (附件Row)NewRow();
        }

        public void Add附件Row(附件Row row)
        {
            Rows.Add(row);
        }
    }

    public class 附件Row : DataRow
    {
        internal 附件Row(DataRowBuilder builder) : base(builder)
        {
        }

        public int 附件ID
        {
            get { return (int)this["附件ID"]; }
            set { this["附件ID"] = value; }
        }

        public string 主体种类
        {
            get { return (string)this["主体种类"]; }
            set { this["主体种类"] = value; }
        }

        public int 主体对象ID
        {
            get { return (int)this["主体对象ID"]; }
            set { this["主体对象ID"] = value; }
        }

        public string 附件说明
        {
            get { return (string)this["附件说明"]; }
            set { this["附件说明"] = value; }
        }

        public string 附件类型
        {
            get { return (string)this["附件类型"]; }
            set { this["附件类型"] = value; }
        }

        public string 存储路径
        {
            get { return (string)this["存储路径"]; }
            set { this["存储路径"] = value; }
        }
    }

    /// <summary>The enforcement organs, with the keys and expiry of their OCR value-added service.</summary>
    public class 执法机关DataTable : TypedTable<执法机关Row>
    {
        public 执法机关DataTable()
            : base("执法机关", builder => new 执法机关Row(builder), new DataColumn("执法机关ID", typeof(int)), new DataColumn("APIKEY", typeof(string)),
                  new DataColumn("SECRETKEY", typeof(string)), new DataColumn("OCR有效期", typeof(DateTime)))
        {
        }
    }

    public class 执法机关Row : DataRow
    {
        internal 执法机关Row(DataRowBuilder builder) : base(builder)
        {
        }

        public string APIKEY
        {
            get { return (string)this["APIKEY"]; }
            set { this["APIKEY"] = value; }
        }

        public string SECRETKEY
        {
            get { return (string)this["SECRETKEY"]; }
            set { this["SECRETKEY"] = value; }
        }

        public DateTime OCR有效期
        {
            get { return (DateTime)this["OCR有效期"]; }
            set { this["OCR有效期"] = value; }
        }
    }
}
