using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace GalneRa
{
    /// <summary>
    /// The program's main window. The other forms read the shared connection and the table
    /// names from it.
    /// </summary>
    public partial class FrmUKeMain : Form
    {
        /// <summary>
        /// The question database, shared by every form.
        /// </summary>
        public OleDbConnection MyConn;
        public string OperTableName;//题库表
        public string OperTableNameZT;//真题表
        public string OperNoteBook;//笔记本表
        public string OperExeLog;//标记表

        public FrmUKeMain()
        {
            InitializeComponent();
        }
    }
}
