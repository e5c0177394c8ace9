/*
 * Starts the application as a single instance guarded by a named mutex and runs the main form on
 * the UI thread. Before the form runs, UI-thread exceptions are routed to
 * Application_ThreadException and other unhandled exceptions to CurrentDomain_UnhandledException.
 * Both handlers only report the error in message boxes. A second launch shows a warning and exits.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GalneRa
{
    static class Program
    {

        /// <summary>
        /// Windows Forms and the Word COM objects need a single-threaded apartment on the main
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Boolean createdNew = false;
            Mutex instance = null;
            try
            {
                // createdNew tells whether this process created the named mutex; it is false if
                // another running instance already holds the name.
                instance = new Mutex(true, "calladex", out createdNew);
                if (createdNew)
                {
                    try
                    {
                        // CatchException sends UI-thread exceptions to the ThreadException event
                        // instead of the default dialog. It must be set before any form is
                        // created.
                        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                        //处理当前应用程序线程异常
                        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                        //处理非UI线程异常
                        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        // Blocks until the main form closes.
                        Application.Run(new FrmUKeMain());
                    }
                    catch (Exception ex)
                    {
                        // An exception escaping Run is shown with its message only.
                        string str = "";
                        string strDebugInfo = "";
                        string time = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
                        if (ex != null)
                        {
                            str = string.Format(time + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                            ex.GetType().Name, ex.Message, ex.StackTrace);
                            strDebugInfo = string.Format("异常消息：{1}", ex.GetType().Name,
                            ex.Message, ex.StackTrace);
                        }
                        else
                        {
                            str = string.Format("应用程序线程错误:{0}", ex);
                            strDebugInfo = string.Format("应用程序错误:{0}", ex);
                        }
                        MessageBox.Show(strDebugInfo, "MS Office 2010安装错误", MessageBoxButtons.OK,  MessageBoxIcon.Question);
                    }
                }
                else
                {
                    MessageBox.Show("程序已经运行，请先退出然后再运行。", "重复运行警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Closing releases the handle so a later launch can create the mutex again.
                if (instance != null)
                {
                    instance.Close();
                }
            }
        }

        /// <summary>
        /// 处理UI线程异常
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Shows only the exception message, and the application keeps running after the box is
            // closed.
            string str = "";
            string strDebugInfo = "";
            string time = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            Exception error = e.Exception;
            if (error != null)
            {
                str = string.Format(time + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                error.GetType().Name, error.Message, error.StackTrace);
                strDebugInfo = string.Format("异常消息：{1}", error.GetType().Name,
                error.Message, error.StackTrace);
            }
            else
            {
                str = string.Format("应用程序线程错误:{0}", e);
                strDebugInfo = string.Format("应用程序错误:{0}", e);
            }

            MessageBox.Show(strDebugInfo, "MS Office 2010处理异常", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        /// <summary> 
        /// 处理非UI线程异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Any non-UI exception is reported first as a missing or broken Office install, then
            // with the stack trace, which is argument {1} of the format.
            string str = "";
            string strDebugInfo = "";
            Exception error = e.ExceptionObject as Exception;
            string time = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            if (error != null)
            {
                str = string.Format(time + "Application UnhandledException:{0};\n\r堆栈信息:{1}", error.Message, error.StackTrace);
                strDebugInfo = string.Format("堆栈信息:{1}", error.Message, error.StackTrace);
            }
            else
            {
                str = string.Format("Application UnhandledError:{0}", e);
                strDebugInfo = string.Format("程序错误:{0}", e);
            }

            MessageBox.Show("没有检索到电脑上安装的MS Office 2010。\r\n或没有正确安装，不能正常评分。\r\n请正确安装后再使用学习软件!", "MS Office 2010安装错误", MessageBoxButtons.OK, MessageBoxIcon.Question);
            MessageBox.Show(strDebugInfo, "MS Office 2010安装错误", MessageBoxButtons.OK, MessageBoxIcon.Question);

           
        }

       
        /// <summary>
        /// 创建日志文本
        /// </summary>
        /// <param name="strErrorFile"></param>
        /// <param name="strErrorString"></param>
        private static void WriteError(string strErrorFile, string strErrorString)
        {
            // Appends the text plus a newline to the file, creating the file if needed; write
            // failures are ignored.
            try
            {
                strErrorString += System.Environment.NewLine;
                System.IO.File.AppendAllText(strErrorFile, strErrorString);//文件存在附加内容。
            }
            catch
            {

            }
        }
    }
}
