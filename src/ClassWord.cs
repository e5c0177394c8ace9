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

        public float CheckWord(string strFile, string strExcel, string strError)
        {
            float pScore = 0.0f;

            DataTable dtData = importExcelToDataSet(strExcel);
            // A sheet that cannot be read or has no rows scores 0. The document is then not opened
            // and the old error log is left in place.
            if (dtData==null||dtData.Rows.Count<1) return 0.0f;

            // The document is opened only while stud is null. A later call on the same instance
            // reuses the document already held and does not open strFile.
            if (stud == null)
                stud = GetDocument(strFile);

            //删除旧文件
            try
            {
                // WriteError appends, so the log is cleared first to hold only this run's
                // failures. If the delete fails, the error is ignored and new entries follow the
                // old ones.
                if (File.Exists(strError))
                    File.Delete(strError);
            }
            catch { }

            // Set before any check runs, because every check writes its failures to strBackError.
            strBackError = strError;

            // Rows are handled in sheet order. Consecutive rows marked "关联" in column 6 form one
            // linked group, which scores only if every member scores. A group ends only at the
            // next row that is not marked, so two marked runs with nothing between them count as
            // one group. intKG tracks the group: 2 means no open group, 1 means an open group
            // whose members have all passed so far, and 0 means an open group that has had a
            // failure. fltPz holds the points the open group has already added to pScore. Example,
            // starting with intKG at 2: a plain row worth 2 passes (total 2). Linked rows worth 3
            // and 4 then pass and fail (total 5, intKG 0). A third linked row is not run. A
            // following plain row worth 1 takes back the 3 and adds 1, ending at 3.
            foreach (DataRow r in dtData.Rows)
            {
                // Column 0 holds the key passed to CheckPoint. It is trimmed, and a blank key
                // skips the row.
                string strType = r[0].ToString().Trim();
                // Only the exact text "关联", after trimming, marks a row as linked.
                string strGuan = r[6].ToString().Trim();
                float t1 = 0.0f;
                if (strType.Length > 0)
                {
                    if (strGuan == "关联")
                    {
                        // A run of linked rows starts here. At intKG 1 or 0 the group is already
                        // open, so nothing is reset.
                        if (intKG == 2)
                        {
                            fltPz = 0;
                            intKG = 1;
                        }
                    }
                    else
                    {
                        // The first plain row after a failed group removes the points its passing
                        // members added. This happens before that plain row is scored.
                        if (intKG == 0)
                        {
                            pScore -= fltPz;
                            intKG = 2;
                            fltPz = 0;
                        }

                        // A group in which every member passed keeps its points; only the state is
                        // reset.
                        if(intKG==1)
                        {
                            intKG = 2;
                            fltPz = 0;
                        }
                    }

                    // Once a member fails, later members of the same group are not run and score
                    // 0.
                    if (intKG == 0) t1 = 0.0f;
                    else t1=CheckPoint(stud, strType, r);

                    // Only a score of exactly 0 fails the group. Any positive score, full or
                    // partial, counts as a pass and is added to fltPz.
                    if (t1 == 0.0f && intKG == 1) intKG = 0;
                    else if (t1 > 0.0f && intKG == 1) fltPz += t1;
                }

                // A row with a blank type adds 0 and leaves intKG and fltPz untouched, so blank
                // rows do not split a linked group.
                pScore += t1;


            }

            // This runs only after the last row, since every check reads stud.
            KillProcess("WINWORD");

            return pScore;
        }

        /// <summary>
        /// 写入错误信息
        /// </summary>
        /// <param name="strErrorFile">写入文件</param>
        /// <param name="strErrorString">写入内容</param>
        private static void WriteError(string strErrorFile, string strErrorString)
        {
            //写入文字
            try
            {
                // The newline keeps each failure on its own line.
                strErrorString += Environment.NewLine;
                // AppendAllText creates the file if it is missing. Any I/O error is swallowed, so
                // logging never changes a score.
                File.AppendAllText(strErrorFile, strErrorString);
            }
            catch { }
        }




        /// <summary>
        /// Maps a sheet key to its check. Matching is exact and case-sensitive, so the sheet must
        /// use the same mixed casing as these labels.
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
                // The sheet key is "Yemian_Fengexian"; the method it calls is spelled
                // Yemian_fengexian.
                case "Yemian_Fengexian":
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
                // An unknown key scores 0 and writes nothing to the error log, because only the
                // checks themselves log.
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
            // A null row scores 0 and writes nothing to the log.
            if (r==null) return 0.0f;

            // Each check calls getruler(r) before it reads strOld, strNew1, strNew2, fltScor or
            // strError.
            getruler(r);

            try
            {
                // This first test ignores case and spaces and searches the whole package XML, not
                // only text boxes.
                if (doc.WordOpenXML.ToString().ToLower().Replace(" ", "").Contains(strOld.ToLower().Replace(" ", "")))
                {
                    string strdoc = doc.WordOpenXML.ToString();

                    // Keeps the XML after the first exact, case-sensitive occurrence of strOld,
                    // less its last character.
                    strdoc = doc.WordOpenXML.ToString().Substring(doc.WordOpenXML.ToString().IndexOf(strOld) + strOld.Length, (doc.WordOpenXML.ToString().Length - doc.WordOpenXML.ToString().IndexOf(strOld) - strOld.Length) - 1);


                    // The remainder is searched as it is, not lowered, using the lowered and
                    // space-free strOld. The check therefore passes only when the text appears
                    // again after the first occurrence, written in that lowered, space-free form.
                    if (strdoc.Contains(strOld.ToLower().Replace(" ", "")))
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


        //封面文本框设置文本内容并居中
        private float Cover_NeiRong(WORD.Document doc, DataRow r)
        {
            if (r == null) return 0.0f;

            getruler(r);

            try
            {
                // strNew2 is optional. When it is blank, only strOld and strNew1 are required.
                if (strNew2 != "")
                {
                    // The XML is lowered and has quotes, slashes and spaces removed. The search
                    // terms are only lowered and stripped of spaces, so a term containing a quote
                    // or slash never matches. Each term may appear anywhere in the package, in any
                    // order.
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
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }

            getruler(r);

            try
            {
                // With "非空", any theme name other than "office主题" in the first section's XML
                // passes, including when no theme name is found there at all.
                if (strOld == "非空")
                {
                    // Case, spaces and quotes are normalised away before the search, so the
                    // default name matches however it is spaced or cased.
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
                    // Here quotes are kept and strNew1 is used as given. The XML has been lowered
                    // and stripped of spaces, so strNew1 matches only if it is written in lower
                    // case without spaces.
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
            if (r == null)
            {
                WriteError(strBackError, strError);
                return 0.0f;
            }
            getruler(r);

            try
            {
                // Both strOld branches run the same test, so only strNew1 decides. "图" looks for a
                // figure SEQ field; any other value looks for a table SEQ field.
                if (strOld == "无定位")
                {
                    if (strNew1 == "图")
                    {
                        // The match is exact and case-sensitive. A field code with other spacing,
                        // or with switches between the label and \* ARABIC, does not count.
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
                // When strNew1 is set, it is the minimum number of fields required. When it is
                // blank, only presence is tested, as in Wenben_PicTitleName, except that here
                // strOld, not strNew1, picks the label.
                if (strNew1 != "")
                {
                    if (strOld == "图")
                    {
                        string strXML = doc.WordOpenXML.ToString();
                        int index = strXML.IndexOf("SEQ 图 \\* ARABIC");
                        int intCi = 0;
                        while (index > 0)
                        {
                            intCi++;
                            // Cutting 10 characters past the match start steps over that match.
                            // The code is 15 characters long and holds no second "SEQ", so each
                            // field is counted once. Example: three figure captions give intCi 3.
                            strXML = strXML.Substring(strXML.IndexOf("SEQ 图 \\* ARABIC") + 10, strXML.Length - strXML.IndexOf("SEQ 图 \\* ARABIC") - 10);
                            index = strXML.IndexOf("SEQ 图 \\* ARABIC");
                        }

                        // A non-numeric strNew1 makes Convert.ToInt32 throw. The catch below logs
                        // it and scores 0.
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
                        // Counts every field that has the \* ARABIC switch, whatever its label,
                        // figure captions included.
                        int index = strXML.IndexOf("\\* ARABIC");
                        int intCi = 0;

                        int index1 = strXML.IndexOf("表");
                        int intCi1 = 0;
                        while (index > 0)
                        {
                            intCi++;
                            // intCi1 goes up on each pass in which "表" still appears anywhere in
                            // the remaining XML, not only inside the field just found.
                            index1 = strXML.IndexOf("表");
                            if(index1>0)
                            {
                                intCi1++;
                            }                                                       
                            // "\* ARABIC" is 9 characters long, so skipping 7 past its start moves
                            // beyond it and each switch is counted once.
                            strXML = strXML.Substring(strXML.IndexOf("\\* ARABIC") + 7, strXML.Length - strXML.IndexOf("\\* ARABIC") - 7);
                            index = strXML.IndexOf("\\* ARABIC");
                        }

                        // Both counts must reach strNew1. Example: with strNew1 "2" and three \*
                        // ARABIC fields, intCi is 3. The check then passes once "表" is still found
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
    }
}
