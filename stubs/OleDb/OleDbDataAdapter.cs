// Stand-in replacing System.Data.OleDb (stubs/OleDb): the data adapter the graders fill rule
// tables with. OleDb's providers (Jet/ACE) are missing here and Mono's System.Data.OleDb only
// throws; Fill runs the select through the stand-in's own connection and command.
using System.Linq;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        readonly string select;
        readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            select = selectCommandText;
            connectionString = selectConnectionString;
        }

        /// <summary>Fills a table named "Table" with the result; opens and closes its own connection.</summary>
        public int Fill(DataSet dataSet)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            try
            {
                OleDbDataReader r = new OleDbCommand(select, conn).ExecuteReader();
                DataTable table = dataSet.Tables.Add("Table");
                for (int i = 0; i < r.Names.Length; i++)
                    table.Columns.Add(r.Names[i], r.Rows.All(row => row[i] is string || row[i] is DBNull) ? typeof(string) : typeof(object));
                foreach (object[] row in r.Rows) table.Rows.Add(row);
                return r.Rows.Count;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
