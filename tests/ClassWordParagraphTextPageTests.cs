/*
 * Builds small Word packages and rule workbooks in one temporary folder, grades each pair through
 * ClassWord.CheckWord, and asserts the returned total. Every case runs in the same order. Rules
 * writes a header row and the given rows to a fresh .xlsx. Docx, HeaderDocx or FooterDocx write a
 * package from hand-written WordprocessingML. Grade hands both paths over and names an error file
 * in the same folder. Field wraps instruction text in the begin, separate and end markers that the
 * field checks look for. An expected total such as 127 is the sum of the passing rows' scores,
 * here 1 + 2 + ... + 64.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace GalneRa.Tests
{
    /// <summary>
    /// ClassWord's style, text and page checks, graded through CheckWord on a .docx built here.
    /// Each rule row is worth a different power of two, so a wrong total names the check.
    /// </summary>
    public class ClassWordParagraphTextPageTests
    {
        /// <summary>
        /// Both namespace declarations, spliced into the root tag of every part written here. The r
        /// prefix is needed wherever a header, footer or hyperlink is referenced by relationship
        /// id.
        /// </summary>
        const string W = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
        /// <summary>
        /// One shared temporary folder. Every workbook and document gets a GUID name, so cases
        /// never overwrite each other, but all of them share the single error.txt that Grade names.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "GalneRaWordChecks2");

        [Fact]
        public void PageNumberChecksReadTheFootersStartAndAlignment()
        {
            // The two Yemian_Yejiaoymgs rows differ only in new2. The section restarts at 5, so
            // the row asking 5 scores 1 and the row asking 6 scores nothing; with the bold page
            // number worth 4, the total is 1 + 4 = 5.
            string rules = Rules(
                Row("Yemian_Yejiaoymgs", "1", "123", "5", "1"),
                Row("Yemian_Yejiaoymgs", "1", "123", "6", "2"),
                Row("Yemian_Yema", "", "", "加粗显示的数字3", "4"));
            // Numbering restarts at 5; the footer's page number is bold and on the right.
            string docx = FooterDocx("<w:p><w:pPr><w:jc w:val=\"right\"/></w:pPr>" + Field(" PAGE ", "<w:r><w:rPr><w:b/></w:rPr><w:t>5</w:t></w:r>") + "</w:p>", "<w:pgNumType w:start=\"5\"/>");
            Assert.Equal(5f, Grade(docx, rules));
        }

        [Fact]
        public void StyleChecksReadTheNamedStylesFormat()
        {
            // Six rows name the custom style by 考试标题. The font row names 标题 1, while the styles
            // part calls its Heading1 style heading 1. The good styles must satisfy every row: 1 +
            // 2 + 4 + 8 + 16 + 32 + 64 = 127.
            string rules = Rules(
                Row("Duanluo_YangShiSH_DQ", "考试标题", "居中", "", "1"),
                Row("Duanluo_YangShiSH_JB", "考试标题", "1级", "", "2"),
                Row("Duanluo_YangShiSH_Font", "标题 1", "黑体", "", "4"),
                Row("Duanluo_YangShiSH_FontYS", "考试标题", "红色", "", "8"),
                Row("Duanluo_YangShiSH_DJ", "考试标题", "段前", "12磅", "16"),
                Row("Duanluo_YangShiSH_JJ", "考试标题", "固定值", "20磅", "32"),
                Row("Duanluo_YangShiSH_FenYe", "考试标题", "与下段同页段前分页", "", "64"));
            // The body paragraph points at the style by its id KaoShi, while the rows name it by
            // 考试标题, the name that Style writes.
            string p = "<w:p><w:pPr><w:pStyle w:val=\"KaoShi\"/></w:pPr><w:r><w:t>第一章</w:t></w:r></w:p>";
            Func<string, string> heading1 = font => "<w:style w:type=\"paragraph\" w:styleId=\"Heading1\"><w:name w:val=\"heading 1\"/><w:rPr><w:rFonts w:eastAsia=\"" + font + "\"/></w:rPr></w:style>";
            // Spacing is in twentieths of a point, so before 240 is 12 pt and an exact line of 400
            // is 20 pt, matching the 12磅 and 20磅 rows. keepNext and pageBreakBefore answer the
            // FenYe row, and outlineLvl 0 is Word's level 1.
            string good = Style("<w:keepNext/><w:pageBreakBefore/><w:spacing w:before=\"240\" w:line=\"400\" w:lineRule=\"exact\"/><w:jc w:val=\"center\"/><w:outlineLvl w:val=\"0\"/>", "<w:rFonts w:eastAsia=\"黑体\"/><w:color w:val=\"FF0000\"/>") + heading1("黑体");
            // Every property moves off the wanted value: 6 pt before, an auto line of 360 (1.5
            // lines), left alignment, 宋体, blue, and no outline level or page flags. Each row fails
            // and the total is 0.
            string bad = Style("<w:spacing w:before=\"120\" w:line=\"360\" w:lineRule=\"auto\"/><w:jc w:val=\"left\"/>", "<w:rFonts w:eastAsia=\"宋体\"/><w:color w:val=\"0000FF\"/>") + heading1("宋体");
            Assert.Equal(127f, Grade(Docx(p, good, null), rules));
            Assert.Equal(0f, Grade(Docx(p, bad, null), rules));
        }

        [Fact]
        public void TextChecksFindContentLinksAndIndexEntries()
        {
            // Five rows give 1 + 2 + 4 + 8 + 16 = 31 when all pass. The NeiRong_KB text keeps its
            // space, which is why the good run sets xml:space preserve.
            string rules = Rules(
                Row("Wenben_NeiRong", "", "文字内容", "", "1"),
                Row("Wenben_NeiRong_KB", "", "第一段 文字", "", "2"),
                Row("Wenben_DuanLuoBiaoJi", "", "", "", "4"),
                Row("Wenben_WenziInter", "学校网站", "http://www.example.com", "", "8"),
                Row("Wenben_NeiRong_SYX", "计算机", "", "", "16"));
            string good = "<w:p><w:r><w:t xml:space=\"preserve\">第一段 文字内容</w:t></w:r></w:p>"
                + "<w:p><w:hyperlink r:id=\"rIdLink\"><w:r><w:t>学校网站</w:t></w:r></w:hyperlink></w:p>"
                + "<w:p><w:r><w:t>计算机</w:t></w:r>" + Field(" XE \"计算机\" ", "") + "</w:p>";
            // One paragraph with a w:br line break, plain text in place of the link and no XE
            // field: every row fails.
            string bad = "<w:p><w:r><w:t>第一段</w:t></w:r><w:r><w:br/></w:r><w:r><w:t>文字学校网站计算机</w:t></w:r></w:p>";
            Assert.Equal(31f, Grade(Docx(good, null, null), rules));
            Assert.Equal(0f, Grade(Docx(bad, null, null), rules));
        }

        [Fact]
        public void PageChecksFindTheTableOfContentsIndexAndMailMerge()
        {
            // The TOC field's 1-3 switch answers the Mulu row and the INDEX field answers Mulu_SY.
            // MERGEFIELD 姓名 answers MailMerge, and the query's 性别 = '男' filter answers
            // MailMergeSX: 1 + 2 + 4 + 8 = 15.
            string rules = Rules(
                Row("Yemian_Mulu", "", "1-3", "", "1"),
                Row("Yemian_Mulu_SY", "", "", "", "2"),
                Row("XinJian_MailMerge", "姓名", "", "", "4"),
                Row("XinJian_MailMergeSX", "性别", "男", "", "8"));
            string good = "<w:p>" + Field(" TOC \\o \"1-3\" \\h \\z \\u ", "<w:r><w:t>第一章</w:t></w:r>" + Field(" PAGEREF _Toc1 \\h ", "<w:r><w:t>1</w:t></w:r>")) + "</w:p>"
                + "<w:p><w:bookmarkStart w:id=\"0\" w:name=\"_Toc1\"/><w:r><w:t>第一章</w:t></w:r><w:bookmarkEnd w:id=\"0\"/></w:p>"
                + "<w:p><w:r><w:t>尊敬的</w:t></w:r>" + Field(" MERGEFIELD 姓名 ", "<w:r><w:t>«姓名»</w:t></w:r>") + "</w:p>"
                + "<w:p>" + Field(" INDEX \\c \"2\" ", "<w:r><w:t>计算机，1</w:t></w:r>") + "</w:p>";
            // Mail-merge data lives in the settings part, not in the body, so Docx receives it as
            // settings.
            string settings = "<w:mailMerge><w:mainDocumentType w:val=\"formLetters\"/><w:dataType w:val=\"native\"/><w:query w:val=\"SELECT * FROM `Sheet1$` WHERE ((`性别` = '男'))\"/></w:mailMerge>";
            Assert.Equal(15f, Grade(Docx(good, null, settings), rules));
            // A single plain paragraph with none of the fields or settings scores 0.
            Assert.Equal(0f, Grade(Docx("<w:p><w:r><w:t>尊敬的第一章</w:t></w:r></w:p>", null, null), rules));
        }

        [Fact]
        public void HeaderChecksWantTheFieldThatTheChosenHeaderStartsWith()
        {
            // The author header is AUTHOR, a literal 第, then PAGE. Rows worth 1, 4 and 8 pass and
            // the file-name row does not, giving 13. A header starting with FILENAME \p passes
            // only the row worth 2.
            string rules = Rules(
                Row("Yemian_Yemei_BianKuanXX", "", "作者、页码、日期", "", "1"),
                Row("Yemian_Yemei_BianKuanKD", "", "文件名和路径", "", "2"),
                Row("Yemian_Yemei", "", "作者", "", "4"),
                Row("Yemian_YangShi", "", "作者、页码、日期", "", "8"));
            string author = Field(" AUTHOR ", "<w:r><w:t>张三</w:t></w:r>") + "<w:r><w:t xml:space=\"preserve\"> 第 </w:t></w:r>" + Field(" PAGE ", "<w:r><w:t>1</w:t></w:r>");
            Assert.Equal(13f, Grade(HeaderDocx(author), rules));
            Assert.Equal(2f, Grade(HeaderDocx(Field(" FILENAME \\p ", "<w:r><w:t>C:\\a.docx</w:t></w:r>")), rules));
        }

        [Fact]
        public void BreakAndWatermarkChecksFindWhatWordWrites()
        {
            // Both FenGeFu rows share a key and differ in new1 and new2. With the watermark, all
            // three rows pass: 1 + 2 + 4 = 7.
            string rules = Rules(
                Row("Yemian_ShuiYing", "", "", "", "1"),
                Row("Yemian_FenGeFu", "", "自动换行符", "", "2"),
                Row("Yemian_FenGeFu", "", "下一页", "1", "4"));
            // A VML text-path shape serves as the watermark. HeaderDocx declares the v namespace
            // on the header root so this markup parses.
            string watermark = "<w:r><w:pict><v:shape id=\"PowerPlusWaterMarkObject1\" type=\"#_x0000_t136\" style=\"position:absolute;width:400pt;height:100pt\"><v:textpath string=\"样本\"/></v:shape></w:pict></w:r>";
            // A line break, then a next-page section break (a section with no type starts on a new page).
            string body = "<w:p><w:r><w:t>第一行</w:t></w:r><w:r><w:br/></w:r><w:r><w:t>第二行</w:t></w:r></w:p>"
                + "<w:p><w:pPr><w:sectPr/></w:pPr><w:r><w:t>第一节</w:t></w:r></w:p><w:p><w:r><w:t>第二节</w:t></w:r></w:p>";
            Assert.Equal(7f, Grade(HeaderDocx(watermark, body), rules));
        }

        [Fact]
        public void FieldCodeCheckPassesTheParagraphThatHoldsTheField()
        {
            // Full ten-column rows are used because Row fixes start 1 and end 0. The first asks
            // for a DATE field in paragraph 1; the second asks paragraphs 1 to 2 with 无定位 and the
            // text 日期. Both pass, 1 + 2 = 3.
            string rules = Rules(
                new[] { "WenBen_Yu", "1", "1", "", "DATE", "", "", "1", "WenBen_Yu", "错误" },
                new[] { "WenBen_Yu", "1", "2", "无定位", "DATE", "日期", "", "2", "WenBen_Yu", "错误" });
            // The field shares its paragraph with the text 日期：, and the second paragraph holds
            // neither.
            string body = "<w:p><w:r><w:t>日期：</w:t></w:r>" + Field(" DATE \\@ \"yyyy年M月d日\" ", "<w:r><w:t>2024年1月1日</w:t></w:r>") + "</w:p>"
                + "<w:p><w:r><w:t>正文</w:t></w:r></w:p>";
            Assert.Equal(3f, Grade(Docx(body, null, null), rules));
        }

        [Fact]
        public void ParagraphColourCheckCountsOnlyNonBlankParagraphs()
        {
            // Paragraphs 1 to 3 of the rule are the document's non-blank paragraphs 1, 3 and 4.
            string rules = Rules(new[] { "Wenben_Wenzizt_YS", "1", "3", "", "红色", "1", "", "1", "颜色", "错误" });
            // Each paragraph is one run whose colour is a hex RGB value; FF0000 is pure red.
            Func<string, string, string> p = (text, colour) => "<w:p><w:r><w:rPr><w:color w:val=\"" + colour + "\"/></w:rPr><w:t>" + text + "</w:t></w:r></w:p>";
            Assert.Equal(1f, Grade(Docx(p("甲", "FF0000") + "<w:p/>" + p("乙", "FF0000") + p("丙", "FF0000"), null, null), rules));
            // Only the last non-blank paragraph turns blue, and that alone drops the range to 0.
            Assert.Equal(0f, Grade(Docx(p("甲", "FF0000") + "<w:p/>" + p("乙", "FF0000") + p("丙", "0000FF"), null, null), rules));
        }

        [Fact]
        public void UnderlineCheckGradesAWordInTheFirstParagraph()
        {
            // The row asks paragraph 1 for the word 本文 with 单实线. A w:u of single passes, and
            // double scores 0.
            string rules = Rules(new[] { "Wenben_Xiahuaxian", "1", "1", "单实线", "", "本文", "", "1", "下划线", "错误" });
            Func<string, string> doc = u => Docx("<w:p><w:r><w:t>请阅读</w:t></w:r><w:r><w:rPr><w:u w:val=\"" + u + "\"/></w:rPr><w:t>本文</w:t></w:r></w:p>", null, null);
            Assert.Equal(1f, Grade(doc("single"), rules));
            Assert.Equal(0f, Grade(doc("double"), rules));
        }

        [Fact]
        public void NoteNumberStyleChecksMapLowercaseRoman()
        {
            string rules = Rules(
                Row("Wenben_jiaozhubhgs", "", "iii", "", "1"),
                Row("Wenben_weizhubhgs", "", "iii", "", "2"));
            // Footnotes numbered i, ii, iii; endnotes keep Word's default, which is the same.
            string settings = "<w:footnotePr><w:numFmt w:val=\"lowerRoman\"/></w:footnotePr>";
            // 3 = 1 + 2: the footnote row reads footnotePr, and the endnote row passes with no
            // endnotePr at all.
            Assert.Equal(3f, Grade(Docx("<w:p><w:r><w:t>正文</w:t></w:r></w:p>", null, settings), rules));
        }

        [Fact]
        public void LineSpacingCheckCountsOnlyNonBlankParagraphs()
        {
            string rules = Rules(new[] { "Duanluo_hangjj", "1", "3", "", "固定值", "", "", "1", "行距", "错误" });
            // Every line is 400 twentieths of a point. Only lineRule changes: exact for the 固定值
            // rule, and auto in the failing last paragraph.
            Func<string, string, string> p = (text, rule) => "<w:p><w:pPr><w:spacing w:line=\"400\" w:lineRule=\"" + rule + "\"/></w:pPr><w:r><w:t>" + text + "</w:t></w:r></w:p>";
            Assert.Equal(1f, Grade(Docx(p("甲", "exact") + "<w:p/>" + p("乙", "exact") + p("丙", "exact"), null, null), rules));
            Assert.Equal(0f, Grade(Docx(p("甲", "exact") + "<w:p/>" + p("乙", "exact") + p("丙", "auto"), null, null), rules));
        }

        [Fact]
        public void PaperCheckKnowsB5JisInLandscapeAndTheCustomSizeName()
        {
            // pgSz is in twentieths of a point, about 567 per centimetre. 14570 / 567 ≈ 25.7 and
            // 10318 / 567 ≈ 18.2, and w is the wider side, as orient landscape has it.
            string rules = Rules(Row("Yemian_Zhixingk", "", "B5(JIS)", "", "1"));
            // 25.7 cm by 18.2 cm, landscape.
            string page = "<w:p><w:r><w:t>正文</w:t></w:r></w:p><w:sectPr><w:pgSz w:w=\"14570\" w:h=\"10318\" w:orient=\"landscape\"/></w:sectPr>";
            Assert.Equal(1f, Grade(Docx(page, null, null), rules));
            // 20 cm by 20 cm is no named paper: Word's custom size.
            string custom = "<w:p><w:r><w:t>正文</w:t></w:r></w:p><w:sectPr><w:pgSz w:w=\"11340\" w:h=\"11340\"/></w:sectPr>";
            // 11340 / 567 = 20 on both sides.
            Assert.Equal(1f, Grade(Docx(custom, null, null), Rules(Row("Yemian_Zhixingk", "", "自定义大小", "", "1"))));
        }

        [Fact]
        public void NumberingCheckWantsEachRankedParagraphsOwnNumber()
        {
            // After a blank paragraph, ranks 1 and 2 are numbered 1. and 2., ranks 3 and 4 （1） and （2）,
            // ranks 5 and 6 一、 and 二、.
            string rules = Rules(
                new[] { "Duanluo_xianmubh", "1", "2", "", "1.", "", "", "1", "编号", "错误" },
                new[] { "Duanluo_xianmubh", "3", "4", "", "（1）", "", "", "2", "编号", "错误" },
                new[] { "Duanluo_xianmubh", "5", "6", "", "一、", "", "", "4", "编号", "错误" });
            // Every paragraph sits at level 0 of one of three lists. Each list's lvlText puts its
            // counter %1 into the 1., （1） or 、 pattern.
            Func<int, string, string> p = (numId, text) => "<w:p><w:pPr><w:numPr><w:ilvl w:val=\"0\"/><w:numId w:val=\"" + numId + "\"/></w:numPr></w:pPr><w:r><w:t>" + text + "</w:t></w:r></w:p>";
            Func<int, string, string, string> list = (id, format, text) => "<w:abstractNum w:abstractNumId=\"" + id + "\"><w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"" + format + "\"/><w:lvlText w:val=\"" + text + "\"/></w:lvl></w:abstractNum>";
            string numbering = list(1, "decimal", "%1.") + list(2, "decimal", "（%1）") + list(3, "chineseCounting", "%1、")
                + "<w:num w:numId=\"1\"><w:abstractNumId w:val=\"1\"/></w:num><w:num w:numId=\"2\"><w:abstractNumId w:val=\"2\"/></w:num><w:num w:numId=\"3\"><w:abstractNumId w:val=\"3\"/></w:num>";
            // Good order: numIds 1, 1, 2, 2, 3, 3 give 1., 2., （1）, （2）, 一、, 二、, which match all
            // three rows, 1 + 2 + 4 = 7.
            Assert.Equal(7f, Grade(Docx("<w:p/>" + p(1, "甲") + p(1, "乙") + p(2, "丙") + p(2, "丁") + p(3, "戊") + p(3, "己"), null, null, numbering), rules));
            // Swapped: ranks 1 and 2 become （1） and （2）, and the four numId 1 paragraphs count 1.
            // to 4. So ranks 3 to 6 read 1. to 4., and every row fails.
            Assert.Equal(0f, Grade(Docx("<w:p/>" + p(2, "甲") + p(2, "乙") + p(1, "丙") + p(1, "丁") + p(1, "戊") + p(1, "己"), null, null, numbering), rules));
        }

        [Fact]
        public void TableCaptionCountCountsOnlyTableCaptions()
        {
            // The row wants two captions labelled 表. Each caption is the label, a space and a SEQ
            // field named after that label.
            string rules = Rules(Row("Wenben_ShuoYin", "表", "2", "", "1"));
            Func<string, string> caption = label => "<w:p><w:r><w:t xml:space=\"preserve\">" + label + " </w:t></w:r>" + Field(" SEQ " + label + " \\* ARABIC ", "<w:r><w:t>1</w:t></w:r>") + "</w:p>";
            Assert.Equal(1f, Grade(Docx(caption("表") + caption("表"), null, null), rules));
            // With one 图 caption, only one SEQ 表 remains, so the count of 2 fails.
            Assert.Equal(0f, Grade(Docx(caption("图") + caption("表"), null, null), rules));
        }

        [Fact]
        public void CharacterBorderCheckReadsTheMatchInTheRankedParagraph()
        {
            // Only the words "Boxed" have a character border: at the start of paragraph 2 and after
            // "to " in paragraph 3.
            string rules = Rules(
                new[] { "Wenben_ZFBiankuang", "2", "2", "Boxed", "无", "1", "", "1", "字符边框", "错误" },
                new[] { "Wenben_ZFBiankuang", "2", "2", "text", "无", "1", "", "2", "字符边框", "错误" },
                new[] { "Wenben_ZFBiankuang", "3", "3", "to", "无", "1", "", "4", "字符边框", "错误" });
            Func<string, string> run = text => "<w:r><w:t xml:space=\"preserve\">" + text + "</w:t></w:r>";
            // w:bdr in the run properties is the character border; sz 4 is in eighths of a point,
            // so the border is half a point wide.
            string boxed = "<w:r><w:rPr><w:bdr w:val=\"single\" w:sz=\"4\" w:space=\"0\" w:color=\"auto\"/></w:rPr><w:t>Boxed</w:t></w:r>";
            string body = "<w:p>" + run("Plain text") + "</w:p><w:p>" + boxed + run(" text") + "</w:p><w:p>" + run("to ") + boxed + "</w:p>";
            // Only the unboxed matches pass, text in paragraph 2 and to in paragraph 3: 2 + 4 = 6.
            // The Boxed row adds nothing.
            Assert.Equal(6f, Grade(Docx(body, null, null), rules));
        }

        [Fact]
        public void PictureCheckReadsTheEndParagraphOfTheRange()
        {
            // The row asks paragraphs 1 to 1 for a picture named 荷花.jpg under 插图, and the
            // drawing's docPr carries that name.
            string rules = Rules(new[] { "Yemian_BackgroundFill", "1", "1", "插图", "荷花.jpg", "", "图片", "1", "插图", "错误" });
            // wp:extent is in EMUs, 914400 to the inch, so the picture is one inch square. The wp
            // namespace is declared on the inline element because Docx's root declares only w and
            // r.
            string picture = "<w:p><w:r><w:drawing><wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"><wp:extent cx=\"914400\" cy=\"914400\"/>"
                + "<wp:docPr id=\"1\" name=\"荷花.jpg\"/></wp:inline></w:drawing></w:r></w:p>";
            Assert.Equal(1f, Grade(Docx(picture, null, null), rules));
            Assert.Equal(0f, Grade(Docx("<w:p><w:r><w:t>荷花</w:t></w:r></w:p>", null, null), rules));
        }

        [Fact]
        public void CrossReferenceCheckNeedsNoMergeFields()
        {
            // The row asks for a REF _Ref1 field. The body defines bookmark _Ref1 and refers to it
            // with a REF field, without any MERGEFIELD.
            string rules = Rules(new[] { "Biaoge_JiaoChaYinYong", "1", "0", "引用", "REF _Ref1", "", "", "1", "交叉引用", "错误" });
            string body = "<w:p><w:bookmarkStart w:id=\"0\" w:name=\"_Ref1\"/><w:r><w:t>表一</w:t></w:r><w:bookmarkEnd w:id=\"0\"/></w:p>"
                + "<w:p><w:r><w:t>见</w:t></w:r>" + Field(" REF _Ref1 \\h ", "<w:r><w:t>表一</w:t></w:r>") + "</w:p>";
            Assert.Equal(1f, Grade(Docx(body, null, null), rules));
            // The same words typed as plain text have no field and score 0.
            Assert.Equal(0f, Grade(Docx("<w:p><w:r><w:t>见表一</w:t></w:r></w:p>", null, null), rules));
        }

        [Fact]
        public void PictureTablePositionCheckWantsEveryMarkerInOrder()
        {
            string rules = Rules(new[] { "Wenben_PicTableWeiZhi", "1", "1", "甲", "乙", "丙", "", "1", "位置", "错误" });
            Func<string, string> p = text => "<w:p><w:r><w:t>" + text + "</w:t></w:r></w:p>";
            Assert.Equal(1f, Grade(Docx(p("甲") + p("乙") + p("丙"), null, null), rules));
            // The markers 甲, 乙 and 丙 sit in old, new1 and new2. Dropping 甲 alone is enough for 0.
            Assert.Equal(0f, Grade(Docx(p("乙") + p("丙"), null, null), rules));
        }

        [Fact]
        public void IndentPresenceCheckTakesAHangingIndentAsPresent()
        {
            string rules = Rules(
                new[] { "Duanluo_Shouhangsj", "1", "1", "非", "悬挂缩进", "2字符", "", "1", "缩进", "错误" },
                new[] { "Duanluo_Shouhangsj", "1", "1", "非", "悬挂缩进", "0.7厘米", "", "2", "缩进", "错误" });
            // Both rows ask paragraph 1 for a 悬挂缩进, one as 2字符 and one as 0.7厘米.
            Func<string, string> p = ind => "<w:p><w:pPr><w:ind " + ind + "/></w:pPr><w:r><w:t>正文</w:t></w:r></w:p>";
            // hangingChars counts hundredths of a character, so 200 is two characters. hanging 420
            // twentieths of a point is 21 pt, about 0.74 cm. Both rows pass, 1 + 2 = 3.
            Assert.Equal(3f, Grade(Docx(p("w:hangingChars=\"200\" w:hanging=\"420\""), null, null), rules));
            // The same sizes given as a first-line indent score nothing in either row.
            Assert.Equal(0f, Grade(Docx(p("w:firstLineChars=\"200\" w:firstLine=\"420\""), null, null), rules));
        }

        [Fact]
        public void OutlineNumberingCheckPassesAChapterNumber()
        {
            string rules = Rules(new[] { "Duanluo_xianmudjfh", "1", "1", "", "第二章", "", "", "1", "编号", "错误" });
            // One multilevel list whose level 0 counts in chineseCounting with the level text
            // 第%1章.
            string numbering = "<w:abstractNum w:abstractNumId=\"1\"><w:multiLevelType w:val=\"multilevel\"/><w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"chineseCounting\"/>"
                + "<w:lvlText w:val=\"第%1章\"/></w:lvl></w:abstractNum><w:num w:numId=\"1\"><w:abstractNumId w:val=\"1\"/></w:num>";
            string chapter = "<w:p><w:pPr><w:numPr><w:ilvl w:val=\"0\"/><w:numId w:val=\"1\"/></w:numPr></w:pPr><w:r><w:t>绪论</w:t></w:r></w:p>";
            Assert.Equal(1f, Grade(Docx(chapter, null, null, numbering), rules));
            // Without numPr the paragraph carries no number and scores 0.
            Assert.Equal(0f, Grade(Docx("<w:p><w:r><w:t>绪论</w:t></w:r></w:p>", null, null), rules));
        }

        /// <summary>
        /// Builds a ten-column row in the sheet's layout: the key, start 1, end 0, the old value
        /// and two new values, an empty new3, the score, the key again and 错误.
        /// </summary>
        static string[] Row(string key, string old, string new1, string new2, string score)
        {
            return new[] { key, "1", "0", old, new1, new2, "", score, key, "错误" };
        }

        /// <summary>
        /// Writes the header row and the given rows to a new GUID-named workbook and returns its
        /// path. The rows follow the header in the order given.
        /// </summary>
        static string Rules(params string[][] rows)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".xlsx");
            string[][] all = new string[rows.Length + 1][];
            all[0] = new[] { "类型", "开始", "结束", "旧", "新1", "新2", "新3", "分数", "功能点", "说明" };
            Array.Copy(rows, 0, all, 1, rows.Length);
            OfficeFiles.WriteSheet(path, all);
            return path;
        }

        static float Grade(string docx, string rules)
        {
            // A new ClassWord is made for every grade, and the error report always goes to
            // error.txt in Dir.
            return new ClassWord().CheckWord(docx, rules, Path.Combine(Dir, "error.txt"));
        }

        /// <summary>A complex field: begin, the code, separate, the result runs, end.</summary>
        static string Field(string code, string result)
        {
            // Quotes in the code are written as &quot;, which the XML parser turns back into plain
            // quotes inside w:instrText. xml:space preserve keeps the code's leading and trailing
            // spaces.
            return "<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText xml:space=\"preserve\">" + code.Replace("\"", "&quot;")
                + "</w:instrText></w:r><w:r><w:fldChar w:fldCharType=\"separate\"/></w:r>" + result + "<w:r><w:fldChar w:fldCharType=\"end\"/></w:r>";
        }

        /// <summary>A body (one paragraph unless given) whose last section has a header holding the given runs.</summary>
        static string HeaderDocx(string header, string body = "<w:p><w:r><w:t>正文</w:t></w:r></w:p>")
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                // The header part gets the fixed id rIdHeader, which the headerReference below
                // must name.
                HeaderPart part = main.AddNewPart<HeaderPart>("rIdHeader");
                OfficeFiles.WritePart(part, "<w:hdr " + W + " xmlns:v=\"urn:schemas-microsoft-com:vml\"><w:p>" + header + "</w:p></w:hdr>");
                // The sectPr at the end of the body is the last section, and it holds the header's
                // only reference.
                OfficeFiles.WritePart(main, "<w:document " + W + " xmlns:v=\"urn:schemas-microsoft-com:vml\"><w:body>" + body
                    + "<w:sectPr><w:headerReference w:type=\"default\" r:id=\"rIdHeader\"/></w:sectPr></w:body></w:document>");
            }
            return path;
        }

        static string Style(string pPr, string rPr)
        {
            // Style id KaoShi is what body paragraphs point at, and 考试标题 is the name the rule rows
            // use.
            return "<w:style w:type=\"paragraph\" w:customStyle=\"1\" w:styleId=\"KaoShi\"><w:name w:val=\"考试标题\"/><w:pPr>" + pPr + "</w:pPr><w:rPr>" + rPr + "</w:rPr></w:style>";
        }

        static string Docx(string body, string styles, string settings, string numbering = null)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                // Every document gets the external hyperlink relationship rIdLink, whether or not
                // its body links to it.
                main.AddHyperlinkRelationship(new Uri("http://www.example.com/"), true, "rIdLink");
                OfficeFiles.WritePart(main, "<w:document " + W + "><w:body>" + body + "</w:body></w:document>");
                // The styles, settings and numbering parts are added only when given, so a null
                // leaves that part out of the package.
                if (styles != null) OfficeFiles.WritePart(main.AddNewPart<StyleDefinitionsPart>(), "<w:styles " + W + ">" + styles + "</w:styles>");
                if (settings != null) OfficeFiles.WritePart(main.AddNewPart<DocumentSettingsPart>(), "<w:settings " + W + ">" + settings + "</w:settings>");
                if (numbering != null) OfficeFiles.WritePart(main.AddNewPart<NumberingDefinitionsPart>(), "<w:numbering " + W + ">" + numbering + "</w:numbering>");
            }
            return path;
        }

        /// <summary>A one-paragraph body whose section has the given footer paragraphs and further section properties.</summary>
        static string FooterDocx(string footer, string sectPr)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                // The extra section properties are written after footerReference, the order the
                // section schema asks for.
                OfficeFiles.WritePart(main.AddNewPart<FooterPart>("rIdFooter"), "<w:ftr " + W + ">" + footer + "</w:ftr>");
                OfficeFiles.WritePart(main, "<w:document " + W + "><w:body><w:p><w:r><w:t>正文</w:t></w:r></w:p>"
                    + "<w:sectPr><w:footerReference w:type=\"default\" r:id=\"rIdFooter\"/>" + sectPr + "</w:sectPr></w:body></w:document>");
            }
            return path;
        }
    }
}
