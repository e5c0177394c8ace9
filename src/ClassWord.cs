/*
 * Scores a Word document against rule rows read from a spreadsheet, and writes a message to a log
 * file when a check method fails. CheckWord opens the document once through GetDocument and
 * deletes the old log. It then walks the rows, sending each row's key from column 0 to CheckPoint,
 * which calls the matching check method and returns its points. The check methods read rule fields
 * such as strOld and strNew1 after calling getruler(r), and inspect the document through the Word
 * object model or its WordOpenXML text. The text-box checks share TextBoxRange, TextBoxParas,
 * TextBoxXml and TextBoxXmlHas to find a box and test its paragraphs or shape XML.
 */
using System;
using System.Data;
using System.IO;
using WORD=Microsoft.Office.Interop.Word;

namespace GalneRa
{
    internal partial class ClassWord
    {
        //检查word文档关键之
        WORD.Document stud = null;

        /// <summary>
        /// Returns the sum of row points, with the points of failed linked groups taken back out.
        /// When the sheet yields null or no rows it returns 0 at once: the document is not opened,
        /// the log is not deleted and strBackError is not set. Inside this method the parameter
        /// strError is the log path, and it hides the strError member that the check methods use as
        /// message text.
        /// </summary>
        public float CheckWord(string strFile, string strExcel, string strError)
        {
            // Running total. Points from members of a linked group are added as each member passes
            // and are subtracted later if the group fails, so the total can drop between rows.
            float pScore = 0.0f;

            DataTable dtData = importExcelToDataSet(strExcel);
            // An exception while opening the document is passed on out of CheckWord before any row
            // is scored.
            if (dtData==null||dtData.Rows.Count<1) return 0.0f;

            // The document is opened only while stud is null. stud is cleared once Word is closed
            // at the end of a call, so a later call on the same instance opens strFile again.
            if (stud == null)
                stud = GetDocument(strFile);

            //删除旧文件
            try
            {
                // Each call starts a fresh log. WriteError only appends, so without this delete
                // the messages from an earlier scoring would stay in the file. A failed delete is
                // ignored, and the old content then remains.
                if (File.Exists(strError))
                    File.Delete(strError);
            }
            catch { }

            // Stored in the member that every check method passes to WriteError as the log path.
            strBackError = strError;

            // Rows are handled in sheet order. Consecutive rows marked "关联" in column 6 form one
            // linked group, which scores only if every member scores. A group ends only at the next
            // row that is not marked or at the end of the sheet, so two marked runs with nothing
            // between them count as one group. intKG tracks the group: 2 means no open group, 1
            // means an open group whose members have all passed so far, and 0 means an open group
            // that has had a failure. fltPz holds the points the open group has already added to
            // pScore. Example, starting with intKG at 2: a plain row worth 2 passes (total 2).
            // Linked rows worth 3 and 4 then pass and fail (total 5, intKG 0). A third linked row
            // is not run. A following plain row worth 1 takes back the 3 and adds 1, ending at 3.
            foreach (DataRow r in dtData.Rows)
            {
                // Column 0 holds the key given to CheckPoint. A row whose key is blank after
                // trimming runs no check, keeps t1 at 0 and leaves the group state as it is, so a
                // blank row neither opens nor closes a linked group.
                string strType = r[0].ToString().Trim();
                // The row counts as a group member only when column 6 reads exactly 关联 after
                // trimming. Any other value, including an empty cell, makes it a plain row, and a
                // plain row closes an open group.
                string strGuan = r[6].ToString().Trim();
                float t1 = 0.0f;
                if (strType.Length > 0)
                {
                    if (strGuan == "关联")
                    {
                        // When a group is already open, intKG is left at 1 or 0, so a group that
                        // has failed stays failed for the rest of its marked rows.
                        if (intKG == 2)
                        {
                            fltPz = 0;
                            intKG = 1;
                        }
                    }
                    else
                    {
                        // The first plain row after a failed group closes it. The points its
                        // passing members added are taken back out of pScore before this row's own
                        // points are added.
                        if (intKG == 0)
                        {
                            pScore -= fltPz;
                            intKG = 2;
                            fltPz = 0;
                        }

                        // A group whose members all passed keeps its points; closing it only
                        // resets the state.
                        if(intKG==1)
                        {
                            intKG = 2;
                            fltPz = 0;
                        }
                    }

                    // Once a member has failed, the later members of that group are not checked at
                    // all. Their checks therefore write no log line, and they add 0.
                    if (intKG == 0) t1 = 0.0f;
                    else t1=CheckPoint(stud, strType, r);

                    // A zero result matters only inside an open group that is still passing: it
                    // marks the group failed, while fltPz keeps the earlier members' points so
                    // they can be removed later. A positive result goes into fltPz as well as into
                    // pScore below.
                    if (t1 == 0.0f && intKG == 1) intKG = 0;
                    else if (t1 > 0.0f && intKG == 1) fltPz += t1;
                }

                // Plain rows, passing members, and skipped or failed members all reach this point;
                // for skipped and failed members t1 is 0.
                pScore += t1;


            }
            // A group still open at the end of the sheet is settled here, because no plain row
            // followed to close it. Example: two linked rows worth 2 and 5, where the second
            // fails. pScore reaches 2, intKG is 0 and fltPz is 2, so the result is 0.
            if (intKG == 0) pScore -= fltPz;
            // intKG and fltPz are members that live between calls, so they are reset here for the
            // next call on this instance.
            intKG = 2;
            fltPz = 0;

            // KillProcess with WINWORD is called only after the last row, because every check
            // reads the one open document.
            KillProcess("WINWORD");
            stud = null;

            return pScore;
        }

        /// <summary>
        /// 打开学生的Word文档
        /// </summary>
        private WORD.Document GetDocument(string strFile)
        {
            // A blank path returns null without starting Word.
            if (strFile.Trim().Length < 1) return null;
            // Open takes its arguments by reference through the interop layer, so the path and the
            // read-only flag are held in object variables. The value false opens the file for
            // editing, and oMissing fills the ConfirmConversions slot between the two.
            object fileName = strFile;
            object readOnly = false;
            try
            {
                // Each call starts a new Word application and keeps it in myword; nothing in this
                // method closes it.
                myword = new WORD.ApplicationClass();
                WORD.Document opened = myword.Documents.Open(ref fileName, ref oMissing, ref readOnly);
                // The document is returned only when the application reports at least one open
                // document; otherwise null is returned and stud stays null.
                if (myword.Documents.Count > 0)
                    return opened;
                else
                    return null;
            }
            catch (Exception e)
            {
                // Any failure while starting Word or opening the file is passed on to CheckWord's
                // caller.
                throw e;
            }
        }

        /// <summary>
        /// 写入错误信息
        /// </summary>
        /// <param name="strErrorFile">写入文件</param>
        /// <param name="strErrorString">写入内容</param>
        private void WriteError(string strErrorFile, string strErrorString)
        {
            //写入文字
            try
            {
                // Each message takes one line of the log. AppendAllText creates the file when it
                // does not exist yet, so the first failure in a call creates the log. A failed
                // write is ignored, so logging never changes a score.
                strErrorString += Environment.NewLine;
                File.AppendAllText(strErrorFile, strErrorString);
            }
            catch { }
        }




        /// <summary>
        /// Chooses the check method by the exact, case-sensitive key text and returns its points.
        /// Every method gets the same document and the same row. A key with no case scores 0, and
        /// inside a linked group that zero marks the group failed.
        /// </summary>
        private float CheckPoint(WORD.Document doc, string key, DataRow r)
        {
            float sco = 0.0f;

            switch(key)
            {
                case "WenBen_Creat":
                    sco = WenBen_Creat(doc, r);
                    break;
                case "Wenben_tihuan":
                    sco = Wenben_tihuan(doc, r);
                    break;
                case "Wenben_NeiRong":
                    sco = Wenben_NeiRong(doc, r);
                    break;
                case "Wenben_NeiRong_KB":
                    sco = Wenben_NeiRong_KB(doc, r);
                    break;
                case "Wenben_NeiRong_SYX":
                    sco = Wenben_NeiRong_SYX(doc, r);
                    break;
                case "Duanluo_YangShi_FH":
                    sco = Duanluo_YangShi_FH(doc, r);
                    break;
                case "Duanluo_YangShi":
                    sco = Duanluo_YangShi(doc, r);
                    break;
                case "Duanluo_YangShi_BH":
                    sco = Duanluo_YangShi_BH(doc, r);
                    break;
                case "Duanluo_YangShiSH_JJ":
                    sco = Duanluo_YangShiSH_JJ(doc, r);
                    break;
                case "Duanluo_YangShiSH_DJ":
                    sco = Duanluo_YangShiSH_DJ(doc, r);
                    break;
                case "Duanluo_YangShiSH_Font":
                    sco = Duanluo_YangShiSH_Font(doc, r);
                    break;
                case "Duanluo_YangShiSH_FontYS":
                    sco = Duanluo_YangShiSH_FontYS(doc, r);
                    break;
                case "Duanluo_YangShiSH_FenYe":
                    sco = Duanluo_YangShiSH_FenYe(doc, r);
                    break;
                case "Duanluo_YangShiSH_DQ":
                    sco = Duanluo_YangShiSH_DQ(doc, r);
                    break;
                case "Duanluo_YangShiSH_JB":
                    sco = Duanluo_YangShiSH_JB(doc, r);
                    break;
                case "Yemian_NeiRongYS":
                    sco = Yemian_NeiRongYS(doc, r);
                    break;
                case "TextBox_NeiRongKongGe":
                    sco = TextBox_NeiRongKongGe(doc, r);
                    break;
                case "Wenben_DuanLuoBiaoJi":
                    sco = Wenben_DuanLuoBiaoJi(doc, r);
                    break;
                case "Yemian_Mulu_SY":
                    sco = Yemian_Mulu_SY(doc, r);
                    break;
                case "Yemian_Mulu":
                    sco = Yemian_Mulu(doc, r);
                    break;
                case "Wenben_SmartArt":
                    sco = Wenben_SmartArt(doc, r);
                    break;
                case "Wenben_PicTable":
                    sco = Wenben_PicTable(doc, r);
                    break;
                case "Wenben_PicTableWeiZhi":
                    sco = Wenben_PicTableWeiZhi(doc, r);
                    break;
                case "Wenben_zihao":
                    sco = Wenben_zihao(doc, r);
                    break;
                case "Wenben_Zhiti":
                    sco = Wenben_Zhiti(doc, r);
                    break;
                case "Wenben_Cuti":
                    sco = Wenben_Cuti(doc, r);
                    break;
                case "Wenben_yanse":
                    sco = Wenben_yanse(doc, r);
                    break;
                case "Wenben_Xiahuaxian":
                    sco = Wenben_Xiahuaxian(doc, r);
                    break;
                case "Wenben_zhaozhonghao":
                    sco = Wenben_zhaozhonghao(doc, r);
                    break;
                case "Wenben_Diwenysh":
                    sco = Wenben_Diwenysh(doc, r);
                    break;
                case "Wenben_diwenys":
                    sco = Wenben_diwenys(doc, r);
                    break;
                case "Wenben_ZFBiankuang":
                    sco = Wenben_ZFBiankuang(doc, r);
                    break;
                case "Wenben_zhiFuxg":
                    sco = Wenben_zhiFuxg(doc, r);
                    break;
                case "Wenben_Wenzixg":
                    sco = Wenben_Wenzixg(doc, r);
                    break;
                case "Wenben_Wenzijianju":
                    sco = Wenben_Wenzijianju(doc, r);
                    break;
                case "wenben_jianju":
                    sco = wenben_jianju(doc, r);
                    break;
                case "Wenben_wenzisxb":
                    sco = Wenben_wenzisxb(doc, r);
                    break;
                case "Wenben_WenZhifx":
                    sco = Wenben_WenZhifx(doc, r);
                    break;
                case "Wenben_jiaozhuszwz":
                    sco = Wenben_jiaozhuszwz(doc, r);
                    break;
                case "Wenben_jiaozhubhgs":
                    sco = Wenben_jiaozhubhgs(doc, r);
                    break;
                case "Wenben_jiaozhuqsbh":
                    sco = Wenben_jiaozhuqsbh(doc, r);
                    break;
                case "Wenben_jiaozhubhfs":
                    sco = Wenben_jiaozhubhfs(doc, r);
                    break;
                case "Wenben_weizhuszwz":
                    sco = Wenben_weizhuszwz(doc, r);
                    break;
                case "Wenben_weizhubhgs":
                    sco = Wenben_weizhubhgs(doc, r);
                    break;
                case "Wenben_weizhuqsbh":
                    sco = Wenben_weizhuqsbh(doc, r);
                    break;
                case "Wenben_weizhubhfs":
                    sco = Wenben_weizhubhfs(doc, r);
                    break;
                case "Wenben_biankuangysh":
                    sco = Wenben_biankuangysh(doc, r);
                    break;
                case "Wenben_biankuangys":
                    sco = Wenben_biankuangys(doc, r);
                    break;
                case "Wenben_biankuangxx":
                    sco = Wenben_biankuangxx(doc, r);
                    break;
                case "Wenben_biankuangkd":
                    sco = Wenben_biankuangkd(doc, r);
                    break;
                case "Biaoge_diwenys":
                    sco = Biaoge_diwenys(doc, r);
                    break;
                case "Biaoge_diwen":
                    sco = Biaoge_diwen(doc, r);
                    break;
                case "Biaoge_BuJian":
                    sco = Biaoge_BuJian(doc, r);
                    break;
                case "Duanluo_duiq":
                    sco = Duanluo_duiq(doc, r);
                    break;
                case "Duanluo_Suojin":
                    sco = Duanluo_Suojin(doc, r);
                    break;
                case "Duanluo_Shouhangsj":
                    sco = Duanluo_Shouhangsj(doc, r);
                    break;
                case "Duanluo_duanjj":
                    sco = Duanluo_duanjj(doc, r);
                    break;
                case "Duanluo_DaGangjb":
                    sco = Duanluo_DaGangjb(doc, r);
                    break;
                case "Duanluo_FenYe":
                    sco = Duanluo_FenYe(doc, r);
                    break;
                case "Duanluo_Shouzixch":
                    sco = Duanluo_Shouzixch(doc, r);
                    break;
                case "Duanluo_Shouzixg":
                    sco = Duanluo_Shouzixg(doc, r);
                    break;
                case "Duanluo_chaif":
                    sco = Duanluo_chaif(doc, r);
                    break;
                case "Duanluo_heb":
                    sco = Duanluo_heb(doc, r);
                    break;
                case "Duanluo_YiDong":
                    sco = Duanluo_YiDong(doc, r);
                    break;
                case "Duanluo_xianmufh":
                    sco = Duanluo_xianmufh(doc, r);
                    break;
                case "Duanluo_xianmubh":
                    sco = Duanluo_xianmubh(doc, r);
                    break;
                case "Duanluo_xianmudjfh":
                    sco = Duanluo_xianmudjfh(doc, r);
                    break;
                case "Duanluo_hangjj":
                    sco = Duanluo_hangjj(doc, r);
                    break;
                case "Juzi_ziti":
                    sco = Juzi_ziti(doc, r);
                    break;
                case "Yemian_Lanshu":
                    sco = Yemian_Lanshu(doc, r);
                    break;
                case "Yemian_FenLan_NewColumn":
                    sco = Yemian_FenLan_NewColumn(doc, r);
                    break;
                case "Yemian_Lanjianju":
                    sco = Yemian_Lanjianju(doc, r);
                    break;
                case "Yemian_Fengexian":
                    // The key in the sheet must be spelled Yemian_Fengexian, as in the case label,
                    // even though the method it calls is named Yemian_fengexian.
                    sco = Yemian_fengexian(doc, r);
                    break;
                case "Yemian_Lankuan":
                    sco = Yemian_Lankuan(doc, r);
                    break;
                case "Yemian_bianju":
                    sco = Yemian_bianju(doc, r);
                    break;
                case "Yemian_Zhuangdingxianwz":
                    sco = Yemian_Zhuangdingxianwz(doc, r);
                    break;
                case "Yemian_Zhixingk":
                    sco = Yemian_Zhixingk(doc, r);
                    break;
                case "Yemian_Zhixinfx":
                    sco = Yemian_Zhixinfx(doc, r);
                    break;
                case "Yemian_BanShiymyj":
                    sco = Yemian_BanShiymyj(doc, r);
                    break;
                case "Yemian_BanShidqfs":
                    sco = Yemian_BanShidqfs(doc, r);
                    break;
                case "Yemian_YangShi":
                    sco = Yemian_YangShi(doc, r);
                    break;
                case "Yemian_BanShiwzfx":
                    sco = Yemian_BanShiwzfx(doc, r);
                    break;
                case "Biaoge_Hanggao":
                    sco = Biaoge_Hanggao(doc, r);
                    break;
                case "Biaoge_Liekuan":
                    sco = Biaoge_Liekuan(doc, r);
                    break;
                case "Biaoge_Chuizhidq":
                    sco = Biaoge_Chuizhidq(doc, r);
                    break;
                case "Biaoge_DanYuanGedq":
                    sco = Biaoge_DanYuanGedq(doc, r);
                    break;
                case "Biaoge_WenZhizt":
                    sco = Biaoge_WenZhizt(doc, r);
                    break;
                case "Biaoge_WZhxiaoguo":
                    sco = Biaoge_WZhxiaoguo(doc, r);
                    break;
                case "Biaoge_WenZhizx":
                    sco = Biaoge_WenZhizx(doc, r);
                    break;
                case "Biaoge_WenZhizh":
                    sco = Biaoge_WenZhizh(doc, r);
                    break;
                case "Biaoge_WenZhiys":
                    sco = Biaoge_WenZhiys(doc, r);
                    break;
                case "Biaoge_WenZhixg":
                    sco = Biaoge_WenZhixg(doc, r);
                    break;
                case "Biaoge_WenZhifx":
                    sco = Biaoge_WenZhifx(doc, r);
                    break;
                case "Biaoge_hangshu":
                    sco = Biaoge_hangshu(doc, r);
                    break;
                case "Biaoge_LieShu":
                    sco = Biaoge_LieShu(doc, r);
                    break;
                case "Biaoge_Biaotibkxx":
                    sco = Biaoge_Biaotibkxx(doc, r);
                    break;
                case "Biaoge_Neixianxx":
                    sco = Biaoge_Neixianxx(doc, r);
                    break;
                case "Biaoge_Neixianys":
                    sco = Biaoge_Neixianys(doc, r);
                    break;
                case "Biaoge_Neixiankd":
                    sco = Biaoge_Neixiankd(doc, r);
                    break;
                case "Biaoge_Waibiankuangxx":
                    sco = Biaoge_Waibiankuangxx(doc, r);
                    break;
                case "Biaoge_Waibiankuangys":
                    sco = Biaoge_Waibiankuangys(doc, r);
                    break;
                case "Biaoge_Waibiankuangkd":
                    sco = Biaoge_Waibiankuangkd(doc, r);
                    break;
                case "Biaoge_DuiQifs":
                    sco = Biaoge_DuiQifs(doc, r);
                    break;
                case "Biaoge_ShuiPingDQfs":
                    sco = Biaoge_ShuiPingDQfs(doc, r);
                    break;
                case "Biaoge_BiaoGeZDTZ":
                    sco = Biaoge_BiaoGeZDTZ(doc, r);
                    break;
                case "Biaoge_WenZihr":
                    sco = Biaoge_WenZihr(doc, r);
                    break;
                case "Biaoge_wenzi":
                    sco = Biaoge_wenzi(doc, r);
                    break;
                case "Biaoge_DanYuanGehb":
                    sco = Biaoge_DanYuanGehb(doc, r);
                    break;
                case "Biaoge_DanYuanGecf":
                    sco = Biaoge_DanYuanGecf(doc, r);
                    break;
                case "Biaoge_Biaotibkys":
                    sco = Biaoge_Biaotibkys(doc, r);
                    break;
                case "Biaoge_Biaotibkkd":
                    sco = Biaoge_Biaotibkkd(doc, r);
                    break;
                case "Biaoge_Hebing":
                    sco = Biaoge_Hebing(doc, r);
                    break;
                case "Biaoge_Chaifen":
                    sco = Biaoge_Chaifen(doc, r);
                    break;
                case "Biaoge_ZhiDongTZBG":
                    sco = Biaoge_ZhiDongTZBG(doc, r);
                    break;
                case "Biaoge_BorderSingle":
                    sco = Biaoge_BorderSingle(doc, r);
                    break;
                case "Biaoge_AutoFormat":
                    sco = Biaoge_AutoFormat(doc, r);
                    break;
                case "Yemian_Yemei":
                    sco = Yemian_Yemei(doc, r);
                    break;
                case "Yemian_Yemei_Yu":
                    sco = Yemian_Yemei_Yu(doc, r);
                    break;
                case "Yemian_Yemei_BianKuanYS":
                    sco = Yemian_Yemei_BianKuanYS(doc, r);
                    break;
                case "Yemian_Yemei_BianKuanKD":
                    sco = Yemian_Yemei_BianKuanKD(doc, r);
                    break;
                case "Yemian_Yemei_BianKuanXX":
                    sco = Yemian_Yemei_BianKuanXX(doc, r);
                    break;
                case "WenBen_Yu":
                    sco = WenBen_Yu(doc, r);
                    break;
                case "Yemian_Yemeiymgs":
                    sco = Yemian_Yemeiymgs(doc, r);
                    break;
                case "Yemian_Yejiao":
                    sco = Yemian_Yejiao(doc, r);
                    break;
                case "Yemian_Yejiaoymgs":
                    sco = Yemian_Yejiaoymgs(doc, r);
                    break;
                case "Yemian_Yema":
                    sco = Yemian_Yema(doc, r);
                    break;
                case "Yemian_BanShijeqswz":
                    sco = Yemian_BanShijeqswz(doc, r);
                    break;
                case "Yemian_Zhuangdingxianyyfw":
                    sco = Yemian_Zhuangdingxianyyfw(doc, r);
                    break;
                case "Biaoge_WenZihrJLXX":
                    sco = Biaoge_WenZihrJLXX(doc, r);
                    break;
                case "Biaoge_WenZihrDQ":
                    sco = Biaoge_WenZihrDQ(doc, r);
                    break;
                case "Biaoge_Paixu":
                    sco = Biaoge_Paixu(doc, r);
                    break;
                case "Zifu_zitizixing":
                    sco = Zifu_zitizixing(doc, r);
                    break;
                case "Yemian_Jubianjie":
                    sco = Yemian_Jubianjie(doc, r);
                    break;
                case "Wenben_FootnoteContent":
                    sco = Wenben_FootnoteContent(doc, r);
                    break;
                case "Biaoge_CellMargins":
                    sco = Biaoge_CellMargins(doc, r);
                    break;
                case "Wenben_GStihuan":
                    sco = Wenben_GStihuan(doc, r);
                    break;
                case "Yemian_WordFormat":
                    sco = Yemian_WordFormat(doc, r);
                    break;
                case "Wenben_Wenzizt_ZD":
                    sco = Wenben_Wenzizt_ZD(doc, r);
                    break;
                case "Wenben_WenziInter":
                    sco = Wenben_WenziInter(doc, r);
                    break;
                case "Wenben_Wenzizt_YS":
                    sco = Wenben_Wenzizt_YS(doc, r);
                    break;
                case "Wenben_Wenzizt_ZH":
                    sco = Wenben_Wenzizt_ZH(doc, r);
                    break;
                case "Wenben_BorderSingle":
                    sco = Wenben_BorderSingle(doc, r);
                    break;
                case "Wenben_WenBorderSingle":
                    sco = Wenben_WenBorderSingle(doc, r);
                    break;
                case "Yemian_WordRowcle":
                    sco = Yemian_WordRowcle(doc, r);
                    break;
                case "Wenben_jiaoZhuNeiRong":
                    sco = Wenben_jiaoZhuNeiRong(doc, r);
                    break;
                case "Biaoge_AdvancedMergeCells":
                    sco = Biaoge_AdvancedMergeCells(doc, r);
                    break;
                case "Yemian_BackgroundFill":
                    sco = Yemian_BackgroundFill(doc, r);
                    break;
                case "Biaoge_TBLJ":
                    sco = Biaoge_TBLJ(doc, r);
                    break;
                case "Object_XinZHuan":
                    sco = Object_XinZHuan(doc, r);
                    break;
                case "Duanluo_TitleSeZhi":
                    sco = Duanluo_TitleSeZhi(doc, r);
                    break;
                case "MailMerge_PiLiangSC":
                    sco = MailMerge_PiLiangSC(doc, r);
                    break;
                case "XinJian_MailMerge":
                    sco = XinJian_MailMerge(doc, r);
                    break;
                case "XinJian_MailMergeSX":
                    sco = XinJian_MailMergeSX(doc, r);
                    break;
                case "TextBox_NeiRong":
                    sco = TextBox_NeiRong(doc, r);
                    break;
                case "TextBox_YiShuZi":
                    sco = TextBox_YiShuZi(doc, r);
                    break;
                case "TextBox_WenZhiHuanRao":
                    sco = TextBox_WenZhiHuanRao(doc, r);
                    break;
                case "TextBox_YanSe":
                    sco = TextBox_YanSe(doc, r);
                    break;
                case "TextBox_Size":
                    sco = TextBox_Size(doc, r);
                    break;
                case "TextBox_WenZhiFX":
                    sco = TextBox_WenZhiFX(doc, r);
                    break;
                case "TextBox_BianKuanYanSe":
                    sco = TextBox_BianKuanYanSe(doc, r);
                    break;
                case "TextBox_BianKuanXianXin":
                    sco = TextBox_BianKuanXianXin(doc, r);
                    break;
                case "TextBox_NeiRongDuanJianJu":
                    sco = TextBox_NeiRongDuanJianJu(doc, r);
                    break;
                case "TextBox_NeiRongZiTi":
                    sco = TextBox_NeiRongZiTi(doc, r);
                    break;
                case "TextBox_NeiRongDuiQi":
                    sco = TextBox_NeiRongDuiQi(doc, r);
                    break;
                case "TextBox_NeiRongYMDQ":
                    sco = TextBox_NeiRongYMDQ(doc, r);
                    break;
                case "TextBox_Pailie":
                    sco = TextBox_Pailie(doc, r);
                    break;
                case "TextBox_ZiXin":
                    sco = TextBox_ZiXin(doc, r);
                    break;
                case "TextBox_SuoJin":
                    sco = TextBox_SuoJin(doc, r);
                    break;
                case "TextBox_DiWen":
                    sco = TextBox_DiWen(doc, r);
                    break;
                case "Cover_NeiRong":
                    sco = Cover_NeiRong(doc, r);
                    break;
                case "Picture_ChaRu":
                    sco = Picture_ChaRu(doc, r);
                    break;
                case "Yemian_PicForMatYinXiang":
                    sco = Yemian_PicForMatYinXiang(doc, r);
                    break;
                case "Yemian_PicForMatHR":
                    sco = Yemian_PicForMatHR(doc, r);
                    break;
                case "Picture_Size":
                    sco = Picture_Size(doc, r);
                    break;
                case "TextBox_NeiRongHangJianJu":
                    sco = TextBox_NeiRongHangJianJu(doc, r);
                    break;
                case "Yemian_ShuiYing":
                    sco = Yemian_ShuiYing(doc, r);
                    break;
                case "Yemian_ZhuTi":
                    sco = Yemian_ZhuTi(doc, r);
                    break;
                case "Yemian_Gutter":
                    sco = Yemian_Gutter(doc, r);
                    break;
                case "Yemian_YueJiaoJuBianJie":
                    sco = Yemian_YueJiaoJuBianJie(doc, r);
                    break;
                case "Yemian_YeMaFanWei":
                    sco = Yemian_YeMaFanWei(doc, r);
                    break;
                case "Yemian_YejiaoymDH":
                    sco = Yemian_YejiaoymDH(doc, r);
                    break;
                case "Yemian_YejiaoymBH":
                    sco = Yemian_YejiaoymBH(doc, r);
                    break;
                case "Biaoge_Tabelys":
                    sco = Biaoge_Tabelys(doc, r);
                    break;
                case "Wenben_PicTitleName":
                    sco = Wenben_PicTitleName(doc, r);
                    break;
                case "Wenben_ShuoYin":
                    sco = Wenben_ShuoYin(doc, r);
                    break;
                case "Biaoge_BTHCF":
                    sco = Biaoge_BTHCF(doc, r);
                    break;
                case "Yemian_ShuiYingSX":
                    sco = Yemian_ShuiYingSX(doc, r);
                    break;
                case "Yemian_FenGeFu":
                    sco = Yemian_FenGeFu(doc, r);
                    break;
                case "Yemian_YeHanShu":
                    sco = Yemian_YeHanShu(doc, r);
                    break;
                case "Duanluo_TizhuYY":
                    sco = Duanluo_TizhuYY(doc, r);
                    break;
                case "Biaoge_JiaoChaYinYong":
                    sco = Biaoge_JiaoChaYinYong(doc, r);
                    break;
                case "TextBox_HuaBu":
                    sco = TextBox_HuaBu(doc, r);
                    break;
                // A key with no case does not call WriteError, so it leaves no line in the log.
                default:
                    sco = 0.0f;
                    break;
            }

            return sco;
        }




        //文本框
        //文本框输入指定文字
        private float TextBox_YiShuZi(WORD.Document doc, DataRow r)
        {
            // Passes when strOld occurs at least twice in the package XML. A null row scores 0
            // without a log line, while each later failure, including an exception, logs strError.
            if (r==null) return 0.0f;

            // getruler(r) is called before any rule field is read; every check below keeps this
            // order.
            getruler(r);

            try
            {
                // The first test ignores case and spaces: the whole XML and strOld are both
                // lowered and stripped of spaces before the search.
                if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")))
                {
                    string strdoc = doc.WordOpenXML.ToString();

                    // Takes the XML after the first exact, case-sensitive occurrence of strOld;
                    // the length argument also leaves out the last character of the XML. Example:
                    // a 3-character strOld found at index 100 in 1000 characters of XML gives the
                    // 896 characters that start at index 103.
                    strdoc = doc.WordOpenXML.ToString().Substring(doc.WordOpenXML.ToString().IndexOf(strOld) + strOld.Length, (doc.WordOpenXML.ToString().Length - doc.WordOpenXML.ToString().IndexOf(strOld) - strOld.Length) - 1);


                    // The remainder is lowered and stripped of spaces like strOld. The check
                    // therefore passes only when the text appears again after the first occurrence.
                    if (strdoc.ToLower().Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")))
                    {
                        return fltScor;
                    }

                    else
                    {

                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                }
                else  
                {

                    WriteError(strBackError, strError);
                    return 0.0f;
                }
            }
            catch
            {

                WriteError(strBackError, strError);
                return 0.0f;
            }
        }


        // 文本框检查共用：第strStar个（空则第1个）浮动图形中文本框的文字区域
        private WORD.Range TextBoxRange(WORD.Shapes shapes)
        {
            // strStar is a 1-based index into the Shapes collection, and a blank strStar means the
            // first shape. A non-numeric value, an index past the end or a shape without a text
            // frame throws, and each caller turns that into a score of 0.
            return shapes[strStar == "" ? 1 : Convert.ToInt32(strStar)].TextFrame.TextRange;
        }

        // 文本框有文字，且其每个非空段落都满足test（正文段落检查的同一测试，用在文本框的段落上）
        private bool TextBoxParas(WORD.Shapes shapes, Func<WORD.Paragraph, bool> test)
        {
            // The box text must hold something other than whitespace. Blank paragraphs inside the
            // box are then skipped, and a single failing nonblank paragraph fails the whole box.
            // Example: paragraphs A, empty and B are tested for A and B only.
            WORD.Range tr = TextBoxRange(shapes);
            if (tr.Text.Trim() == "") return false;
            for (int i = 1; i <= tr.Paragraphs.Count; i++)
            {
                if (tr.Paragraphs[i].Range.Text.Trim() != "" && !test(tr.Paragraphs[i])) return false;
            }
            return true;
        }

        // 含strOld文字（空则第一个）的文本框所在图形的XML：它的<w:drawing>或<w:pict>，DrawingML后随的
        // mc:Fallback（VML）也取入，规则可写任一种。转小写并去掉空格、引号、斜杠；找不到时为空串。
        private string TextBoxXml(WORD.Document doc)
        {
            // Lowering the XML and removing spaces first lets the tag and text searches below
            // ignore case and spacing; every position that follows refers to this reduced string.
            string xml = doc.WordOpenXML.ToString().ToLower().Replace(" ", "");
            // Searching for strOld from the first text-box content tag skips matches that lie
            // earlier in the document body.
            int t = xml.IndexOf("<w:txbxcontent");
            if (t >= 0 && strOld != "") t = xml.IndexOf(strOld.ToLower().Replace(" ", ""), t);
            if (t < 0) return "";
            // LastIndexOf searches backwards from t, so s is the nearest drawing or VML picture
            // that opens before the found text; Math.Max keeps whichever of the two starts later.
            int s = Math.Max(xml.LastIndexOf("<w:drawing>", t), xml.LastIndexOf("<w:pict", t));
            if (s < 0) return "";
            // The closing tag chosen matches the kind of element that starts at s.
            string strClose = xml.IndexOf("<w:drawing>", s) == s ? "</w:drawing>" : "</w:pict>";
            int e = xml.IndexOf(strClose, s) + strClose.Length;
            // 图形在文字之前已结束：文字不在这个图形里
            if (e < t) return "";
            // When the DrawingML choice ends exactly where the VML fallback begins, the slice is
            // extended to the fallback's closing tag. Example:
            // </w:drawing></mc:Choice><mc:Fallback><w:pict>…</w:pict> keeps both the drawing and
            // the pict, so rule fragments of either kind are found.
            if (xml.IndexOf("</mc:choice><mc:fallback>", e) == e) e = xml.IndexOf("</mc:fallback>", e);
            // Quotes and slashes are dropped so fragments match however they were quoted or
            // closed. Example: <a:srgbClr val="FFFF00"/> is kept as <a:srgbclrval=ffff00>.
            return xml.Substring(s, e - s).Replace("\"", "").Replace("/", "");
        }

        // 文本框XML（TextBoxXml）含每个非空片段（片段同样转小写、去掉空格引号斜杠）；没有非空片段时不通过
        private bool TextBoxXmlHas(WORD.Document doc, params string[] strParts)
        {
            // The same reduction is applied to each fragment, so rule fragments can be written
            // with their original case, spaces, quotes and closing slashes.
            string x = TextBoxXml(doc);
            bool bln = false;
            foreach (string p in strParts)
            {
                // Blank fragments are skipped, so an empty strNew2 leaves strNew1 as the only
                // test. When every fragment is blank nothing is required, and the result is false.
                if (p.Trim() == "") continue;
                if (!x.Contains(p.ToLower().Replace(" ", "").Replace("\"", "").Replace("/", ""))) return false;
                bln = true;
            }
            return bln && x != "";
        }

        //文本框图形的格式规则：strNew1（及strNew2）是要在该文本框图形的XML中找到的片段
        private float TextBoxXmlRule(WORD.Document doc, DataRow r)
        {
            // Serves the shape checks below, which differ only in what the sheet puts in strNew1
            // and strNew2. The box tested is the one whose content contains strOld, or the first
            // text box when strOld is blank.
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                if (TextBoxXmlHas(doc, strNew1, strNew2)) return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容：文本框文字（不计空格、大小写）含strOld
        private float TextBox_NeiRong(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                // Paragraph marks are removed from the box text, and spaces and case are ignored
                // on both sides. Example: box text hello, paragraph mark, world becomes
                // helloworld, which matches strOld Hello World. A blank strOld fails at once.
                if (strOld != "" && TextBoxRange(doc.Shapes).Text.ToLower().Replace(" ", "").Replace("\r", "").Contains(strOld.ToLower().Replace(" ", "")))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容含空格：文本框文字（去掉段落标记和首尾空白）与strOld完全相同，中间的空格也算
        private float TextBox_NeiRongKongGe(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                // Exact comparison: case and inner spaces count, paragraph marks are removed
                // without a separator, and only the outer whitespace is trimmed. Example: box text
                // ab, paragraph mark, cd becomes abcd, so strOld must be abcd.
                if (strOld != "" && TextBoxRange(doc.Shapes).Text.Replace("\r", "").Trim() == strOld)
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容字体：同Wenben_Zhiti，strNew1为中文字体（"宋体^黑体"任一即可），strNew2为"英文字"时strNew1是
        //西文字体，为其它非空值时是西文字体
        private float TextBox_NeiRongZiTi(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                // Wrapping the list and each paragraph's font in ^ turns the test into a
                // whole-name match. Example: strNew1 宋体^黑体 becomes ^宋体^黑体^, so a paragraph in 黑体
                // matches, but a font named only 黑 would not.
                string strFonts = "^" + strNew1.Replace(" ", "") + "^";
                // Spaces are removed from both sides of each font comparison, so Times New Roman
                // and TimesNewRoman compare equal.
                if (strNew1 != "" && TextBoxParas(doc.Shapes, p => strFonts.Contains("^" + (strNew2 == "英文字" ? p.Range.Font.NameAscii : p.Range.Font.NameFarEast).Replace(" ", "") + "^")
                    && (strNew2 == "" || strNew2 == "英文字" || p.Range.Font.NameAscii.Replace(" ", "") == strNew2.Replace(" ", ""))))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容字形：同Biaoge_WenZhizx，strNew1为常规、倾斜、加粗或加粗倾斜（Word以-1为是、0为否）
        private float TextBox_ZiXin(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                string[] strZX = { "常规", "倾斜", "加粗", "加粗倾斜" };
                // Any strNew1 other than the four listed names fails without reading the box. 常规
                // needs Bold and Italic both at 0. 倾斜 checks only that Italic is below 0, and 加粗
                // only that Bold is below 0. 加粗倾斜 needs both below 0. A paragraph with mixed bold
                // is neither 0 nor below 0, so it fails every choice that tests bold.
                if (Array.IndexOf(strZX, strNew1) >= 0 && TextBoxParas(doc.Shapes, p =>
                    (strNew1 == "常规" ? p.Range.Font.Bold == 0 && p.Range.Font.Italic == 0
                    : (p.Range.Font.Bold < 0 || strNew1 == "倾斜") && (p.Range.Font.Italic < 0 || strNew1 == "加粗"))))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容对齐：同Duanluo_duiq，strNew1为左对齐、居中、右对齐、两端对齐或分散对齐；strOld为"非"时须不是它
        private float TextBox_NeiRongDuiQi(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            return TextBoxDuiQi(doc, false);
        }

        //页眉中文本框的内容对齐：同TextBox_NeiRongDuiQi，文本框是页眉页脚中的第strStar个浮动图形
        private float TextBox_NeiRongYMDQ(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            return TextBoxDuiQi(doc, true);
        }

        /// <summary>
        /// Shared by both alignment checks. blnYemei selects the Shapes of section 1's primary
        /// header instead of the floating shapes of the document body.
        /// </summary>
        private float TextBoxDuiQi(WORD.Document doc, bool blnYemei)
        {
            try
            {
                string[] Duiying1 = { "左对齐", "居中", "右对齐", "两端对齐", "分散对齐" };
                string[] Duiying2 = { "wdAlignParagraphLeft", "wdAlignParagraphCenter", "wdAlignParagraphRight", "wdAlignParagraphJustify", "wdAlignParagraphDistribute" };
                // Chinese names are mapped to WdParagraphAlignment member names. Any other value
                // is used as given, so the sheet may also write a member name itself, such as
                // wdAlignParagraphCenter, which ToString on Alignment yields.
                string strAlign = Array.IndexOf(Duiying1, strNew1) >= 0 ? Duiying2[Array.IndexOf(Duiying1, strNew1)] : strNew1;
                WORD.Shapes shapes = blnYemei ? doc.Sections[1].Headers[WORD.WdHeaderFooterIndex.wdHeaderFooterPrimary].Shapes : doc.Shapes;
                // The comparison is flipped with != when strOld is 非: each nonblank paragraph must
                // then have any alignment other than the named one.
                if (strNew1 != "" && TextBoxParas(shapes, p => (p.Alignment.ToString() == strAlign) != (strOld == "非")))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容段间距：同Duanluo_duanjj，strNew1为段前或段后，strNew2为数值加单位：厘米（一位小数）、字符（10.5磅）、行、磅
        private float TextBox_NeiRongDuanJianJu(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                string strUnit = "";
                // The unit is the first of 厘米, 字符, 行 and 磅 that ends strNew2; without one of these
                // suffixes the rule fails.
                foreach (string u in new string[] { "厘米", "字符", "行", "磅" })
                {
                    if (strUnit == "" && strNew2.EndsWith(u)) strUnit = u;
                }
                if ((strNew1 == "段前" || strNew1 == "段后") && strUnit != "")
                {
                    string s = strNew2.Substring(0, strNew2.Length - strUnit.Length);
                    // The number in front of the unit is parsed here, outside the paragraph test,
                    // so a non-numeric value throws and lands in the catch.
                    float v = Convert.ToSingle(s);
                    if (TextBoxParas(doc.Shapes, p =>
                    {
                        float pt = Convert.ToSingle(strNew1 == "段前" ? p.Range.ParagraphFormat.SpaceBefore : p.Range.ParagraphFormat.SpaceAfter);
                        float line = Convert.ToSingle(strNew1 == "段前" ? p.Range.ParagraphFormat.LineUnitBefore : p.Range.ParagraphFormat.LineUnitAfter);
                        // Points are converted to centimetres with the factor 0.035, and both
                        // sides are formatted to one decimal. Example: 17 pt gives 0.595,
                        // formatted as .6, which equals 0.6厘米 formatted the same way.
                        if (strUnit == "厘米") return (pt * 0.035).ToString("###.#") == Convert.ToDecimal(s).ToString("###.#");
                        // One character is taken as 10.5 pt, and the comparison is exact; 2字符
                        // needs exactly 21 pt.
                        if (strUnit == "字符") return pt == v * 10.5f;
                        // 行 compares the line-unit spacing that Word keeps apart from points; 磅
                        // compares the point value exactly.
                        return strUnit == "行" ? line == v : pt == v;
                    }))
                        return fltScor;
                }
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容行距：同Duanluo_hangjj，strNew1为单倍行距、1.5倍行距、2倍行距、最小值、固定值或多倍行距；
        //strNew2非空时为多倍行距的倍数，或最小值、固定值的磅数
        private float TextBox_NeiRongHangJianJu(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                string[] mya1 = { "单倍行距", "1.5倍行距", "2倍行距", "最小值", "固定值", "多倍行距" };
                string[] mya2 = { "wdLineSpaceSingle", "wdLineSpace1pt5", "wdLineSpaceDouble", "wdLineSpaceAtLeast", "wdLineSpaceExactly", "wdLineSpaceMultiple" };
                // k pairs the Chinese name with the WdLineSpacing member name at the same
                // position; an unknown name gives -1 and fails. For k below 3, or a blank strNew2,
                // only the rule is compared. Example: 固定值 with strNew2 20磅 needs a LineSpacing of
                // 20, and 多倍行距 with 3 needs 36.
                int k = Array.IndexOf(mya1, strNew1);
                // 多倍行距以12磅为一行
                if (k >= 0 && TextBoxParas(doc.Shapes, p => p.Range.ParagraphFormat.LineSpacingRule.ToString() == mya2[k]
                    && (strNew2 == "" || k < 3 || Convert.ToSingle(p.Range.ParagraphFormat.LineSpacing).ToString("###.#") == (Convert.ToSingle(strNew2.Replace("磅", "")) * (k == 5 ? 12 : 1)).ToString("###.#"))))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容缩进：同Duanluo_Suojin，strNew1为左、右或首行，strNew2为数值加厘米（一位小数）或字符
        private float TextBox_SuoJin(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                // Only the 厘米 and 字符 suffixes are recognised here; 行 and 磅 fail, unlike in the
                // spacing check.
                string strUnit = strNew2.EndsWith("厘米") ? "厘米" : strNew2.EndsWith("字符") ? "字符" : "";
                if ((strNew1 == "左" || strNew1 == "右" || strNew1 == "首行") && strUnit != "")
                {
                    string s = strNew2.Substring(0, strNew2.Length - strUnit.Length);
                    if (TextBoxParas(doc.Shapes, p =>
                    {
                        WORD.ParagraphFormat f = p.Range.ParagraphFormat;
                        // Centimetres are compared from the point indents to one decimal. Example:
                        // a left indent of 56.7 pt gives 1.9845, formatted as 2, which matches
                        // 2厘米.
                        if (strUnit == "厘米")
                            return (Convert.ToSingle(strNew1 == "左" ? f.LeftIndent : strNew1 == "右" ? f.RightIndent : f.FirstLineIndent) * 0.035).ToString("###.#") == Convert.ToDecimal(s).ToString("###.#");
                        // Characters are compared exactly against the CharacterUnit indent
                        // properties, with no conversion.
                        return Convert.ToSingle(strNew1 == "左" ? f.CharacterUnitLeftIndent : strNew1 == "右" ? f.CharacterUnitRightIndent : f.CharacterUnitFirstLineIndent) == Convert.ToSingle(s);
                    }))
                        return fltScor;
                }
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框内容底纹颜色：同Wenben_diwenys，strNew1为颜色名；strOld为"自定义"时颜色取自strNew2（第4、7、10位起各三位
        //的红、绿、蓝）；strNew3为"应用段落"时查段落底纹，否则查文字底纹
        private float TextBox_DiWen(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                string[] s1 = { "wdColorBlack", "wdColorBlue", "wdColorBlueGray", "wdColorBrightGreen", "wdColorBrown", "wdColorDarkBlue", "wdColorDarkGreen", "wdColorDarkRed", "wdColorDarkTeal", "wdColorDarkYellow", "wdColorAqua", "wdColorGold", "wdColorGreen", "wdColorIndigo", "wdColorLavender", "wdColorLightBlue", "wdColorLightGreen", "wdColorLightOrange", "wdColorLightTurquoise", "wdColorLightYellow", "wdColorOliveGreen", "wdColorOrange", "wdColorPaleBlue", "wdColorPink", "wdColorPlum", "wdColorRed", "wdColorRose", "wdColorSeaGreen", "wdColorSkyBlue", "wdColorTeal", "wdColorTurquoise", "wdColorViolet", "wdColorWhite", "wdColorYellow" };
                string[] s2 = { "黑色", "蓝色", "蓝-灰", "鲜绿色", "褐色", "深蓝", "深绿", "深红", "深灰蓝", "深黄", "水绿色", "金色", "绿色", "靛青", "淡紫", "浅蓝", "浅绿", "浅桔黄", "浅青绿", "浅黄", "橄榄绿", "桔黄色", "淡蓝色", "粉红色", "梅红", "红色", "玫瑰红", "海绿", "天蓝", "青色", "青绿色", "紫色", "白色", "黄色" };
                // s2 and s1 are parallel arrays: a colour name maps to the WdColor member at the
                // same index. An unknown name leaves strColor empty, which fails unless strOld is
                // 自定义.
                string strColor = Array.IndexOf(s2, strNew1) >= 0 ? s1[Array.IndexOf(s2, strNew1)] : "";
                // The custom value is red plus green times 256 plus blue times 65536, the order of
                // Word's colour numbers. Example: the digits 001, 002 and 003 at those positions
                // give 1 + 512 + 196608 = 197121. A strNew2 shorter than 13 characters throws and
                // scores 0.
                if (strOld == "自定义")
                    strColor = (Convert.ToInt32(strNew2.Substring(4, 3)) + Convert.ToInt32(strNew2.Substring(7, 3)) * 256 + Convert.ToInt32(strNew2.Substring(10, 3)) * 65536).ToString();
                // BackgroundPatternColor is a WdColor, whose ToString gives the member name for a
                // named colour and a plain number for other values; strColor is compared with that
                // text.
                if (strColor != "" && TextBoxParas(doc.Shapes, p => (strNew3 == "应用段落" ? p.Shading : p.Range.Font.Shading).BackgroundPatternColor.ToString() == strColor))
                    return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文本框大小：strNew1（及strNew2）为文本框图形XML的片段，如 <wp:extent cx="1800000" cy="720000"/>，或VML的 width:141.75pt
        private float TextBox_Size(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框填充颜色：片段如 <a:solidFill><a:srgbClr val="FFFF00"/>，或VML的 fillcolor="yellow"
        private float TextBox_YanSe(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框边框颜色：片段如 <a:ln><a:solidFill><a:srgbClr val="FF0000"/>，或VML的 strokecolor="red"
        private float TextBox_BianKuanYanSe(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框边框线型：片段如 <a:prstDash val="dash"/>、<a:ln w="38100" cmpd="dbl">，或VML的 dashstyle="dash"
        private float TextBox_BianKuanXianXin(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框文字环绕：片段如 <wp:wrapSquare wrapText="bothSides"/>、behindDoc="1"，或VML的 <w10:wrap type="square"/>
        private float TextBox_WenZhiHuanRao(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框文字方向：片段如 <wps:bodyPr vert="eaVert"，或VML的 layout-flow:vertical
        private float TextBox_WenZhiFX(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框排列（位置）：片段如 <wp:positionH relativeFrom="page"><wp:align>center</wp:align>，或VML的 mso-position-horizontal:center
        private float TextBox_Pailie(WORD.Document doc, DataRow r)
        {
            return TextBoxXmlRule(doc, r);
        }

        //文本框放在绘图画布中：图形是DrawingML画布<wpc:wpc>，或VML的 editas="canvas"
        private float TextBox_HuaBu(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;
            getruler(r);
            try
            {
                // Two separate lookups are made, because a DrawingML canvas and a VML canvas each
                // carry only their own marker; editas=canvas is already in the reduced form that
                // TextBoxXmlHas searches for.
                if (TextBoxXmlHas(doc, "<wpc:wpc") || TextBoxXmlHas(doc, "editas=canvas")) return fltScor;
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //封面文本框设置文本内容并居中
        private float Cover_NeiRong(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;

            getruler(r);

            try
            {
                // The whole document XML is searched, not only the text boxes. The XML loses
                // quotes, slashes and spaces, while the fragments are only lowered and stripped of
                // spaces, so fragments containing quotes or slashes cannot match. A blank strOld
                // or strNew1 is always found, and a blank strNew2 is not required.
                if (strNew2 != "")
                {
                    if (doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")) && doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "").Contains(strNew1.ToLower().Replace(" ", "")) && doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "").Contains(strNew2.ToLower().Replace(" ", "")))
                    {
                        return fltScor;
                    }

                    else
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                }
                else
                {
                    if (doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")) && doc.WordOpenXML.ToString().ToLower().Replace("\"", "").Replace("/", "").Replace(" ", "").Contains(strNew1.ToLower().Replace(" ", "")))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //文档页眉文本框设置主题
        private float Yemian_ZhuTi(WORD.Document doc, DataRow r)
        {
            // Unlike the text-box checks, this check also writes a log line for a null row.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }

            getruler(r);

            try
            {
                // 非空 passes unless the first section's XML, lowered and without spaces or quotes,
                // contains a:themename=office主题. An exception still scores 0.
                if (strOld == "非空")
                {
                    if (doc.Sections.First.Range.WordOpenXML.ToString().ToLower().Replace(" ", "").Replace("\"", "").Contains("a:themename=office主题"))
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                    else
                    {
                        return fltScor;
                    }


                }
                else
                {
                    // Here the XML is only lowered and stripped of spaces, so strNew1 matches only
                    // when written in lowercase without spaces, and the quotes around it stay part
                    // of the match.
                    if (doc.Sections.First.Range.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains("a:themename=\"" + strNew1 + "\""))
                    {
                        return fltScor;
                    }
                    else
                    {
                        WriteError(strBackError, strError);
                        return 0.0f;
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //图片题注样式无定位符
        private float Wenben_PicTitleName(WORD.Document doc, DataRow r)
        {
            // A null row is logged here as well before scoring 0.
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
            getruler(r);

            try
            {
                if (strOld == "无定位")
                {
                    // Only the raw XML is searched, with exact case and single spaces: 图 in
                    // strNew1 looks for a figure SEQ field with the ARABIC switch, and any other
                    // value looks for the table one.
                    if (strNew1 == "图")
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 图 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                    else
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 表 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }

                    }
                }
                else
                {
                    if (strNew1 == "图")
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 图 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                    else
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 表 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //编号域是否正确
        private float Wenben_ShuoYin(WORD.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
            getruler(r);

            try
            {
                // A numeric strNew1 is a minimum count of caption fields; a blank strNew1 needs
                // only one such field. A non-numeric value throws and scores 0.
                if (strNew1 != "")
                {
                    if (strOld == "图")
                    {
                        string strXML = doc.WordOpenXML.ToString();
                        int index = strXML.IndexOf("SEQ 图 \\* ARABIC");
                        int intCi = 0;
                        // Each pass cuts the text 10 characters past the start of the match,
                        // inside the field code, so the same field is not found twice. Example:
                        // strNew1 3 with two figure fields gives intCi 2 and fails.
                        while (index > 0)
                        {
                            intCi++;
                            strXML = strXML.Substring(strXML.IndexOf("SEQ 图 \\* ARABIC") + 10, strXML.Length - strXML.IndexOf("SEQ 图 \\* ARABIC") - 10);
                            index = strXML.IndexOf("SEQ 图 \\* ARABIC");
                        }

                        if (intCi >= Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                    else
                    {
                        string strXML = doc.WordOpenXML.ToString();
                        // Counts every table SEQ field with the \* ARABIC switch.
                        int index = strXML.IndexOf("SEQ 表 \\* ARABIC");
                        int intCi = 0;

                        int index1 = strXML.IndexOf("表");
                        int intCi1 = 0;
                        while (index > 0)
                        {
                            intCi++;
                            index1 = strXML.IndexOf("表");
                            if(index1>0)
                            {
                                intCi1++;
                            }                                                       
                            // Skipping 7 past the match start moves beyond the label, so each
                            // field is counted once.
                            strXML = strXML.Substring(strXML.IndexOf("SEQ 表 \\* ARABIC") + 7, strXML.Length - strXML.IndexOf("SEQ 表 \\* ARABIC") - 7);
                            index = strXML.IndexOf("SEQ 表 \\* ARABIC");
                        }

                        // Both counts must reach strNew1. Example: with strNew1 "2" and three table
                        // SEQ fields, intCi is 3. The check then passes once "表" is still found
                        // on at least two of those passes.
                        if (intCi >= Convert.ToInt32(strNew1) && intCi1 >= Convert.ToInt32(strNew1))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                }
                else
                {
                    if (strOld == "图")
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 图 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                    else
                    {
                        if (doc.WordOpenXML.ToString().Contains("SEQ 表 \\* ARABIC"))
                        {
                            return fltScor;
                        }
                        else
                        {
                            WriteError(strBackError, strError);
                            return 0.0f;
                        }
                    }
                }
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }

        //题注的交叉引用
        private float Duanluo_TizhuYY(WORD.Document doc, DataRow r)
        {
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
            getruler(r);

            try
            {
                // 题注是SEQ域（如 SEQ 图 \* ARABIC），对它的交叉引用是引用其书签_Ref…的REF或PAGEREF域。strOld
                // 非空时须有该标签的题注；引用至少strNew1处，strNew1空则1处。
                string strXML = doc.WordOpenXML.ToString().Replace(" ", "");
                // Spaces are removed from the XML before both searches, so strOld matches only
                // when written without spaces. REF_Ref is also the tail of PAGEREF_Ref, so the one
                // pattern covers both kinds of cross-reference field.
                if ((strOld == "" || strXML.Contains("SEQ" + strOld + "\\*ARABIC")) && StringCount(strXML, "REF_Ref") >= (strNew1 == "" ? 1 : Convert.ToInt32(strNew1)))
                {
                    return fltScor;
                }
                WriteError(strBackError, strError);
                return 0.0f;
            }
            catch
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
        }
    }
}
