using System;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

namespace GalneRa
{
    /// <summary>
    /// The program's main window. It opens the question database, lists the question groups, and
    /// leads to the exam window, the mock exam, and the note and mark lists. The other forms read
    /// the shared connection and the table names from it.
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
        /// <summary>
        /// The folder of the database and of the question archives, beside the program.
        /// </summary>
        public string DataPath = Path.Combine(Path.GetDirectoryName(typeof(FrmUKeMain).Assembly.Location), "Data");

        public FrmUKeMain()
        {
            InitializeComponent();
            OperTableName = "TopicData";
            OperTableNameZT = "TopicDataZT";
            OperNoteBook = "NoteBook";
            OperExeLog = "ExeLog";
            MyConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(DataPath, "Topic.mdb"));
            MyConn.Open();
        }

        //窗口载入：列出题组
        private void FrmUKeMain_Load(object sender, EventArgs e)
        {
            LisTopic.Items.Clear();
            OleDbCommand sql = new OleDbCommand("select GroupID from " + OperTableName + " order by GroupID", MyConn);
            OleDbDataReader sds = sql.ExecuteReader();
            while (sds.Read())
            {
                LisTopic.Items.Add(Convert.ToInt32(sds["GroupID"]));
            }
            sds.Close();
            if (LisTopic.Items.Count > 0) LisTopic.SelectedIndex = 0;
            ComSub.SelectedIndex = 0;
        }

        //做题：Word 4、Excel 5、PowerPoint 6
        private void ButExam_Click(object sender, EventArgs e)
        {
            if (LisTopic.SelectedItem == null)
            {
                MessageBox.Show("请先选择题组!", "做题提示", MessageBoxButtons.OK);
                return;
            }
            PublicCls.Bool_XZZT = false;
            PublicCls.PublicTopicID = Convert.ToInt32(LisTopic.SelectedItem);
            PublicCls.PubSubID = ComSub.SelectedIndex + 4;
            FrmUKeSBKS pFrmUKeSBKS = new FrmUKeSBKS(this);
            pFrmUKeSBKS.Show();
            this.Hide();
        }

        //模拟考试
        private void ButMock_Click(object sender, EventArgs e)
        {
            FrmUKeST pFrmUKeST = new FrmUKeST(this);
            pFrmUKeST.Show();
        }

        //笔记本
        private void ButNoteBook_Click(object sender, EventArgs e)
        {
            PublicCls.NoteExeBo = false;
            FrmNBook pFrmNBook = new FrmNBook(this);
            pFrmNBook.Show();
            this.Hide();
        }

        //标记题
        private void ButExeLog_Click(object sender, EventArgs e)
        {
            PublicCls.NoteExeBo = true;
            FrmNBook pFrmNBook = new FrmNBook(this);
            pFrmNBook.Show();
            this.Hide();
        }
    }
}
