/*
 * Shows one note tied to the current topic and sub-item, taken from PublicCls.PublicTopicID and
 * PublicCls.PubSubID, and lets the user add or change it through the main form's OleDb connection.
 * PublicCls.NoteBookNum picks the mode on load: 1 starts a blank note with a timestamped name, 2
 * shows the stored note read-only with save and cancel hidden, and any other value loads the note
 * for editing. Saving inserts in mode 1 and updates otherwise, then closes the form. The window
 * has no border, so WndProc makes its bare background act as a title bar for dragging, and the
 * picture-box buttons swap images on hover.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace GalneRa
{
    public partial class FrmNoteBook : Form
    {

        #region "开始代码"
        //---------------------------------------------------
        private const int WM_NCHITTEST = 0x0084;
        /// <summary>
        /// Hit-test answers; WndProc rewrites a client-area answer into the caption answer.
        /// </summary>
        private const int HTCLIENT = 1;  //客户区
        private const int HTCAPTION = 0x0002;   //标题栏
        /// <summary>
        /// Double-click on the non-client area, swallowed in WndProc so double-clicking the
        /// background that acts as a title bar does not maximize or restore the window.
        /// </summary>
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;

        /// <summary>
        /// 声明主窗体Form的变量
        /// </summary>
        private FrmUKeMain pFrmUKeMain = null;
        //---------------------------------------------------

        public FrmNoteBook(FrmUKeMain pFrmUKeMain)
        {
            // Kept because Load and the save handler read the main form's MyConn connection and
            // OperNoteBook table name through it.
            this.pFrmUKeMain = pFrmUKeMain;
            InitializeComponent();
        }

        //窗口载入
        private void FrmNoteBook_Load(object sender, EventArgs e)
        {
            if (PublicCls.NoteBookNum == 1)
            {
                ButSave.Text = "保存";
                // DateTime.Now is turned into text in the current culture's format, so the default
                // name varies with the system's regional settings.
                TexBoxName.Text = "新添笔记[" + DateTime.Now + "]";
            }
            else
            {
                // Mode 2 is view-only: the note is loaded but save and cancel are hidden, so only
                // the PicMax picture box can dismiss the form.
                if (PublicCls.NoteBookNum == 2)
                {
                    //显示记事本的内容
                    OleDbCommand sql = new OleDbCommand("select * from " + pFrmUKeMain.OperNoteBook + " where Copy_ID = "
                                                       + Convert.ToString(PublicCls.PublicTopicID) + "and Title_ID = "
                                                       + Convert.ToString(PublicCls.PubSubID), pFrmUKeMain.MyConn);
                    // ExecuteReader needs MyConn to be open already; this form never opens or
                    // closes it.
                    OleDbDataReader sds = sql.ExecuteReader();
                    // Each matching row overwrites both boxes, so if several rows share the same
                    // Copy_ID and Title_ID the last one read is shown; with no row the boxes stay
                    // empty.
                    while (sds.Read())
                    {
                        TexBoxName.Text = Convert.ToString(sds["NotebookName"]);
                        RichTexBoxNote.Text = Convert.ToString(sds["NotebookContent"]);
                    }
                    // Closed here so no open reader is left on the shared connection.
                    sds.Close();

                    //不允许修改
                    ButSave.Visible = false;
                    ButEsc.Visible = false;
                }
                else
                {
                    // Any mode other than 1 or 2 edits an existing note, and the save handler then
                    // takes its update branch.
                    ButSave.Text = "修改";

                    //显示记事本的内容
                    OleDbCommand sql = new OleDbCommand("select * from " + pFrmUKeMain.OperNoteBook + " where Copy_ID = "
                                                      + Convert.ToString(PublicCls.PublicTopicID) + "and Title_ID = "
                                                      + Convert.ToString(PublicCls.PubSubID), pFrmUKeMain.MyConn);
                    // Same query and fill as the view branch, but the buttons stay visible so
                    // changes can be saved.
                    OleDbDataReader sds = sql.ExecuteReader();
                    while (sds.Read())
                    {
                        TexBoxName.Text = Convert.ToString(sds["NotebookName"]);
                        RichTexBoxNote.Text = Convert.ToString(sds["NotebookContent"]);
                    }
                    sds.Close();

                }

            }
        }

        //--------------点击标题栏可移动窗体开始--------------------------------
        //--------------------------------------------------------------------

        //重写窗口消息处理过程
        protected override void WndProc(ref Message m)
        {
            //将双击标题栏事件忽略掉
            if (m.Msg == WM_NCLBUTTONDBLCLK)
                return;

            int msg = m.Msg;
            switch (msg)
            {
                //鼠标位于窗体非客户去，包括窗体边框和标题栏
                case WM_NCHITTEST:
                    //拦截操作系统在处理窗口非客户区消息时未能处理的消息
                    base.WndProc(ref m);

                    //窗体的非客户区,因为拦截了操作系统对非客户区的消息，所以要自己处理标题栏鼠标按下事件
                    if ((int)m.Result == HTCLIENT)
                    {
                        // Reporting HTCAPTION for a hit on the form's own client area lets a press
                        // there drag the window like a title bar; child controls get their own hit
                        // tests, so the boxes and picture buttons still take clicks. Images are
                        // reset here because the pointer is over the bare form, off every button,
                        // and moves over an area reported as caption arrive as non-client messages
                        // rather than as the form's MouseMove.
                        m.Result = (IntPtr)HTCAPTION;
                        PicMin.Image = global::GalneRa.Properties.Resources.Min1;
                        PicMax.Image = global::GalneRa.Properties.Resources.Max1;
                        ButSave.Image = global::GalneRa.Properties.Resources.TagsSave1;
                        ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc1;
                    }

                    // Returns without a second base call, so the rewritten Result is what Windows
                    // sees.
                    return;
            }

            base.WndProc(ref m);
        }
        //--------------------------------------------------------------------
        //--------------点击标题栏可移动窗体结束--------------------------------

        //保存
        private void ButSave_Click(object sender, EventArgs e)
        {
            // Mode 1 inserts a new row; every other mode, including 2 where this button is hidden,
            // updates.
            if (PublicCls.NoteBookNum == 1)
            {

                // OleDb binds parameters by the order they are added, not by name, so the four Add
                // calls below must follow the column order of the VALUES list; the names need not
                // match. The insert targets the NoteBook table, while load and update use the
                // table named by OperNoteBook.
                OleDbCommand sql = new OleDbCommand("insert into NoteBook(Copy_ID,Title_ID,NotebookName,NotebookContent) VALUES(@GroupID,@Title_ID,@NotebookName,@NotebookContent)", pFrmUKeMain.MyConn);

                sql.Parameters.Add("Copy_ID", OleDbType.Integer, 8).Value = PublicCls.PublicTopicID;
                sql.Parameters.Add("Title_ID", OleDbType.Integer, 8).Value = PublicCls.PubSubID;
                sql.Parameters.Add("NotebookName", OleDbType.VarChar, 50).Value = TexBoxName.Text;
                sql.Parameters.Add("NotebookContent", OleDbType.LongVarChar, 6500).Value = RichTexBoxNote.Text;
                sql.ExecuteNonQuery();
            }
            else
            {

                // The two ? placeholders are filled by the AddWithValue calls in order, name first
                // and content second; the two IDs are written into the statement text.
                OleDbCommand sql = new OleDbCommand("update " + pFrmUKeMain.OperNoteBook + " set NotebookName = ?,"
                                                  + "NotebookContent = ? where Copy_ID = "
                                                  + Convert.ToString(PublicCls.PublicTopicID) + "and Title_ID = "
                                                  + Convert.ToString(PublicCls.PubSubID), pFrmUKeMain.MyConn);
                sql.Parameters.AddWithValue("NotebookName", TexBoxName.Text);
                sql.Parameters.AddWithValue("NotebookContent", RichTexBoxNote.Text);
                sql.ExecuteNonQuery();

            }

            // Reached only after ExecuteNonQuery returns; an exception there leaves the form open.
            this.Close();
        }

        //关闭
        private void ButEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //窗体最小化
        private void PicMin_Click(object sender, EventArgs e)
        {
            // Minimizes Form.ActiveForm, which is this form when its own button was just clicked.
            Form.ActiveForm.WindowState = FormWindowState.Minimized;
        }

        //关闭窗体
        private void PicMax_Click(object sender, EventArgs e)
        {
            // PicMax closes the note form just as ButEsc does, without saving.
            this.Close();
        }

        //------------------- “最小化”代码开始-------------------------------
        private void PicMin_MouseUp(object sender, MouseEventArgs e)
        {
            PicMin.Image = global::GalneRa.Properties.Resources.Min1;
        }

        /// <summary>
        /// Each button's MouseMove shows its second image, while MouseUp or a move over the bare
        /// form restores the first.
        /// </summary>
        private void PicMin_MouseMove(object sender, MouseEventArgs e)
        {
            PicMin.Image = global::GalneRa.Properties.Resources.Min2;
        }

        private void PicMin_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Resets all four buttons at once, since moving onto the form means the pointer has left
        /// whichever button was highlighted.
        /// </summary>
        private void FrmNoteBook_MouseMove(object sender, MouseEventArgs e)
        {
            PicMin.Image = global::GalneRa.Properties.Resources.Min1;
            PicMax.Image = global::GalneRa.Properties.Resources.Max1;
            ButSave.Image = global::GalneRa.Properties.Resources.TagsSave1;
            ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc1;
        }

        //------------------- “最小化”代码结束-------------------------------


        //------------------- “最大化”代码开始-------------------------------
        private void PicMax_MouseUp(object sender, MouseEventArgs e)
        {
            PicMax.Image = global::GalneRa.Properties.Resources.Max1;
        }

        private void PicMax_MouseMove(object sender, MouseEventArgs e)
        {
            PicMax.Image = global::GalneRa.Properties.Resources.Max2;
        }

        private void PicMax_MouseDown(object sender, MouseEventArgs e)
        {

        }
        //------------------- “最大化”代码结束-------------------------------

        //------------------- “保存”代码开始-------------------------------
        private void ButSave_MouseUp(object sender, MouseEventArgs e)
        {
            ButSave.Image = global::GalneRa.Properties.Resources.TagsSave1;
        }

        private void ButSave_MouseMove(object sender, MouseEventArgs e)
        {
            ButSave.Image = global::GalneRa.Properties.Resources.TagsSave2;
        }

        private void ButSave_MouseDown(object sender, MouseEventArgs e)
        {

        }
        //------------------- “保存”代码结束-------------------------------

        //------------------- “取消”代码开始-------------------------------
        private void ButEsc_MouseUp(object sender, MouseEventArgs e)
        {
            ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc1;
        }

        private void ButEsc_MouseMove(object sender, MouseEventArgs e)
        {
            ButEsc.Image = global::GalneRa.Properties.Resources.TagsEsc2;
        }

        private void ButEsc_MouseDown(object sender, MouseEventArgs e)
        {

        }
         
        #endregion
    }
}
