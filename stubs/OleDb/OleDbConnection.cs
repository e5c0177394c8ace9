// Stand-in replacing System.Data.OleDb (stubs/OleDb): the connection.
// The forms and graders reach their database and rule sheets through OleDb, whose provider (Jet/ACE)
// these machines lack, and Mono's own System.Data.OleDb only throws NotImplementedException.
// A database connection string is served by SQLite (Mono.Data.Sqlite); an Excel one by reading the
// .xlsx with DocumentFormat.OpenXml (ExcelSheet.cs).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal string DataSource;
        internal bool IsExcel;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object v;
            DataSource = b.TryGetValue("Data Source", out v) ? Convert.ToString(v).Trim() : "";
            IsExcel = b.TryGetValue("Extended Properties", out v) && Convert.ToString(v).IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public ConnectionState State { get; private set; }

        public void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            if (!IsExcel)
            {
                // A database that is missing but has a .sql script beside it is made from that script.
                string script = Path.ChangeExtension(DataSource, ".sql");
                bool create = !File.Exists(DataSource) && File.Exists(script);
                SqliteConnection c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DataSource, FailIfMissing = !create }.ConnectionString);
                c.Open();
                if (create)
                {
                    try
                    {
                        using (SqliteTransaction t = c.BeginTransaction())
                        using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(script), c, t))
                        {
                            cmd.ExecuteNonQuery();
                            t.Commit();
                        }
                    }
                    catch
                    {
                        c.Dispose();
                        File.Delete(DataSource);
                        throw;
                    }
                }
                Sqlite = c;
            }
            State = ConnectionState.Open;
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
            State = ConnectionState.Closed;
        }
    }
}
