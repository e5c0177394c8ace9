/*
 * Holds program-wide settings, flags, scores and buffers as public static fields, with no logic of
 * its own. Any code that reads or writes one of these fields shares a single copy for the life of
 * the program. Fields without an initializer start at null, 0 or false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Forms;
using GalneRa;


namespace GalneRa
{
    /// <summary>
    /// Has static members only, but the class itself is not static, so instances can still be
    /// created; they carry no state of their own.
    /// </summary>
    class PublicCls
    {
        //角色
        public static string LevelParameter;
        public static string LevelP;
        public static string TicketID;
        public static string SubjCode;
        public static string TestID;
        public static int PubSubID;

        //动态及自定义考试
        public static bool UKETemp = false;
        public static uint EndInt = 0;
        /// <summary>
        /// Both arrays have 21 slots, so valid indexes run from 0 to 20; every slot starts null.
        /// </summary>
        public static string[] SubOptions = new string[21];
        public static string[] SubAnswess = new string[21];

        //公用开关类型标志
        public static int PublicMode1 = 0;
        /// <summary>
        /// Nine slots, indexes 0 to 8, all null until assigned.
        /// </summary>
        public static string[] SubWordInput = new string[9];
        //动态结里及自定义考试
        public static string[] Answer_Str = new string[20];
        /// <summary>
        /// Twenty slots, like Answer_Str, so indexes run from 0 to 19.
        /// </summary>
        public static string[] Anisit_Str = new string[20];

        //稿纸考试
        public static bool PenOperTag;
        public static bool BoolJXZT;

        //可疑日志保存
        public static bool ExeLogBoTwo;
        public static bool ExeLogBo;

        //笔记本题库
        public static int NoteBookNum;
        public static bool NoteExeBo;
        public static bool NoteExeBoTwo;

        //临时存储
        public static int TempOperID;
        public static int TempSubID;
        public static bool BianHuan;
        public static bool TempJXZT;
        public static uint TempNum;
        public static uint TempNumZT;
        public static bool BoolBCTCTemp;
        public static string TimeCount;

        //公共变量
        public static int PublicTopicID;
        public static int PublicCountID;

        //公共变量
        public static int PanelTempTop;

        //文档部分
        public static float BaseScore = 0f;//基础分
        public static float WordScore = 0f;//Word
        public static float ExcelScore = 0f;//Excel
        /// <summary>
        /// Float, like the total that CheckPPT returns; like the other scores here it starts at 0.
        /// </summary>
        public static float PPTScore = 0f;//PPT

        //互联网文档部分
        public static bool WebOpenBoolean = false;//站点题
        #region web浏览器模块
        public static bool FindWebBoolean = false;//站群题
        public static bool SaveWebBoolean = false;//搜索保存
        public static string WebAddess = "";//网址
        public static string WebOpenName = "";   //打开的文件
        public static string WebFindName = "";//打开的网址
        public static string WebFindKey = "";//检索关键词
        public static string WebKeyword = "";
        public static string WebCiKey = "";//关键词
        public static string WebSaveName = "";//保存的文件名
        /// <summary>
        /// Float score that starts at 0, like the document scores above.
        /// </summary>
        public static float IntScore = 0f;
        #region  email
        //邮箱模块
        public static string EmailSAde = "";//默认发件人地址
        public static string EmailCAde = "";//默认抄送人地址
        public static string EmailRTheme = "";//主题
        public static string EmailRCon = "";//内容
        public static string EmailRAnName = "";//邮件附件
        public static bool EmailCRAnnBoo = false;//判断附件是否发送
        public static string StrEmailRAde = "";//默认receive发件人地址
        public static string StrEmailSAde = "";//默认receive抄送人地址
        public static string StrEmailRTheme = "";//主题receive
        public static string StrEmailRCon = "";//内容receive
        public static string StrEmailRAnName = "";//邮件附件receive
        public static string StrEmailSTime = "";//邮件发送时间
        public static bool IntEmailSend = false;//是否发送附件
        public static string StrEmailAnnAde = "";//附件地址save
        public static bool StrEmailAnnBoo = false;//是否需要将附件保存到指定文件夹
        public static bool StrEmailCoding = false;//判断邮件是否为编码邮件
        public static bool EmailSendBoo = false;//是否发送
        public static bool EmailReadBoo = false;//是否回复保存
        public static bool EmailForwardBoo = false;//是否回复保存
        public static bool EmailFRBoo = false;//是否回复保存
        public static string StrEmailRAnName2 = "";//邮件附件save
        public static string EmailRAnName1 = "";//文件1(发送题)
        public static string EmailRAnName2 = "";//文件2(转发阅读题)
        public static string EmailRAnName3 = "";//文件3(回复转发)
        public static string EmailKey = "";//key关键词
        #endregion
        #endregion

        public static bool Temp_Video = false;//播放标志

        /// <summary>
        /// Three independent flags, each false until set.
        /// </summary>
        public static bool BoolMNLXNCRE = false;
        public static bool BoolScoreSS = false;
        public static bool BoolLXTSP = false;

        //文档标志位
        public static string WordNameOne = "";
        public static string WordNameTwo = "";
        public static string ExcelNameOne = "";
        public static string ExcelNameTwo = "";
        public static string PPTNameOne = "";
        public static string PPTNameTwo = "";
        public static string AppStaPath = "";
        /// <summary>
        /// Has no initializer, so it starts at 0 like TempNum and TempNumZT.
        /// </summary>
        public static uint TempVideo;

        //文件操作
        public static int StrWordPathCount;
        public static int StrExcelPathCount;
        public static int StrInterPathCount;
        public static int StrOutLPathCount;

        //时间变量
        public static int PublicFrmInt;
        public static string LabTimeInt;
        public static int MinuteInt;
        public static int SecondInt;
        public static string TimerTemp;

        //标志操作
        public static bool[] BoolBJ = new bool[20];
        public static bool Booldkif = false;
        public static bool BoolJJ = false;
        public static bool BoolTip = false;
        public static bool BoolOKSCJJ = false;
        /// <summary>
        /// Three flags, indexes 0 to 2, all false at start; BoolBJ above has twenty.
        /// </summary>
        public static bool[] BoolDTBJ = new bool[3];//公共选中
        public static bool Bool_XZZT = false;

        #region 公共声明部分
        //声明公共变量部分
        #region 主框体涉及
        public static int LisChoicScore = 0;
        #endregion

        #region 成绩涉及
        //得分
        public static float FrmSTScore = 0f;
        public static bool FrmKSTBoole = false;//是否考试
        #endregion

        #endregion
        /// <summary>
        /// Starts false; because it is static, any value set stays until code sets it again.
        /// </summary>
        public static bool pFrmAnsProShow = false;

    }
}
