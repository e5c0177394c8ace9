// Stand-in replacing System.Data.OleDb (stubs/OleDb): commands, their parameters and readers.
// Jet/ACE, OleDb's provider, is missing here and Mono's System.Data.OleDb only throws, so a command
// hands its SQL to SQLite (Mono.Data.Sqlite), or on an Excel connection reads the sheet (ExcelSheet.cs).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>The OleDb types the code names, with their documented numbers.</summary>
    public enum OleDbType
    {
        Integer = 3,
        VarChar = 200,
        LongVarChar = 201
    }

    public class OleDbParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            OleDbParameter p = new OleDbParameter { ParameterName = name };
            Items.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter p = Add(name, OleDbType.VarChar, 0);
            p.Value = value;
            return p;
        }
    }

    public class OleDbCommand
    {
        readonly string text;
        readonly OleDbConnection conn;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            text = cmdText;
            conn = connection;
            Parameters = new OleDbParameterCollection();
        }

        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>Reads the whole result at once, so a reader left open holds no lock.</summary>
        public OleDbDataReader ExecuteReader()
        {
            if (conn == null || conn.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader requires an open connection.");
            if (conn.IsExcel) return ExcelSheet.Select(conn.DataSource, text);
            using (SqliteCommand cmd = ToSqlite())
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                string[] names = new string[r.FieldCount];
                for (int i = 0; i < names.Length; i++) names[i] = r.GetName(i);
                List<object[]> rows = new List<object[]>();
                while (r.Read())
                {
                    object[] row = new object[names.Length];
                    r.GetValues(row);
                    rows.Add(row);
                }
                return new OleDbDataReader(names, rows);
            }
        }

        public int ExecuteNonQuery()
        {
            if (conn == null || conn.Sqlite == null) throw new InvalidOperationException("ExecuteNonQuery requires an open database connection.");
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteNonQuery();
        }

        static readonly Regex token = new Regex(@"'[^']*'|""[^""]*""|\[[^\]]*\]|\?|@\w+|(?<![\w.])(\d+(?:\.\d+)?)(?=(?:and|or|order|group|not)\b)", RegexOptions.IgnoreCase);

        /// <summary>
        /// The one place where SQL goes to SQLite. Placeholders (? or @name) take the parameters by
        /// position, as OleDb binds them; a number joined to a keyword ("5and") reads as Jet reads it.
        /// </summary>
        SqliteCommand ToSqlite()
        {
            int n = 0;
            string sql = token.Replace(text, m =>
            {
                if (m.Groups[1].Success) return m.Value + " ";
                if (m.Value == "?" || m.Value[0] == '@') return "@p" + n++;
                return m.Value;
            });
            if (n > Parameters.Items.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand cmd = new SqliteCommand(sql, conn.Sqlite);
            for (int i = 0; i < n; i++) cmd.Parameters.AddWithValue("@p" + i, Parameters.Items[i].Value ?? DBNull.Value);
            return cmd;
        }
    }

    public class OleDbDataReader
    {
        internal readonly string[] Names;
        internal readonly List<object[]> Rows;
        int at = -1;

        internal OleDbDataReader(string[] names, List<object[]> rows)
        {
            Names = names;
            Rows = rows;
        }

        public bool Read()
        {
            return ++at < Rows.Count;
        }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < Names.Length; i++)
                    if (string.Equals(Names[i], name, StringComparison.OrdinalIgnoreCase)) return Rows[at][i];
                throw new IndexOutOfRangeException(name);
            }
        }

        public void Close()
        {
        }
    }
}
