using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using P = DocumentFormat.OpenXml.Presentation;

namespace GalneRa.Tests
{
    /// <summary>
    /// ClassPPT.CheckPPT grading a small presentation against a rule sheet that uses the
    /// transition, layout, text and font checks.
    /// </summary>
    public class ClassPPTTests
    {
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GalneRaPptTests")).FullName;
        static readonly string Log = Path.Combine(Dir, "errors.txt");
        static readonly string[] Header = { "key", "slide", "shape", "old", "new1", "new2", "new3", "score", "no", "text", "link" };

        /// <summary>
        /// Slide 1 (title layout) has the given transition, a title "春节习俗" and a text box in the
        /// given Latin font and 黑体; slide 2 has the title-and-content layout.
        /// </summary>
        static string Presentation(string name, string transition, string latin)
        {
            string shapes =
                "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"Title 1\"/><p:cNvSpPr/><p:nvPr><p:ph type=\"ctrTitle\"/></p:nvPr></p:nvSpPr><p:spPr/>" +
                "<p:txBody><a:bodyPr/><a:p><a:r><a:t>春节习俗</a:t></a:r></a:p></p:txBody></p:sp>" +
                "<p:sp><p:nvSpPr><p:cNvPr id=\"3\" name=\"TextBox 2\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr><p:spPr/>" +
                "<p:txBody><a:bodyPr/><a:p><a:r><a:rPr><a:latin typeface=\"" + latin + "\"/><a:ea typeface=\"黑体\"/></a:rPr><a:t>除夕 New Year's Eve</a:t></a:r></a:p></p:txBody></p:sp>";
            string[] layouts = { "title", "obj" };
            string[] slides = { shapes + "</p:spTree></p:cSld><p:transition><p:" + transition + "/></p:transition>", "</p:spTree></p:cSld>" };
            return Write(name, layouts, slides);
        }

        /// <summary>One slide with the title-and-content layout holding the given shapes.</summary>
        static string Slide(string name, string shapes) => Write(name, new[] { "obj" }, new[] { shapes + "</p:spTree></p:cSld>" });

        /// <summary>A picture named name, width by height in points.</summary>
        static string Picture(string name, string placeholder, int width, int height) =>
            "<p:pic><p:nvPicPr><p:cNvPr id=\"9\" name=\"" + name + "\"/><p:cNvPicPr/><p:nvPr>" + placeholder + "</p:nvPr></p:nvPicPr><p:blipFill/>" +
            "<p:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"" + width * 12700 + "\" cy=\"" + height * 12700 + "\"/></a:xfrm></p:spPr></p:pic>";

        /// <summary>A text box with the given paragraphs' XML.</summary>
        static string TextBox(string paragraphs) =>
            "<p:sp><p:nvSpPr><p:cNvPr id=\"3\" name=\"TextBox 2\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr><p:spPr/><p:txBody><a:bodyPr/>" + paragraphs + "</p:txBody></p:sp>";

        static string Write(string name, string[] layouts, string[] slides)
        {
            const string ns = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
            string path = Path.Combine(Dir, name);
            using (PresentationDocument doc = PresentationDocument.Create(path, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pres = doc.AddPresentationPart();
                SlideMasterPart master = pres.AddNewPart<SlideMasterPart>();
                master.SlideMaster = new P.SlideMaster("<p:sldMaster " + ns + "><p:cSld><p:spTree/></p:cSld></p:sldMaster>");
                P.SlideIdList ids = new P.SlideIdList();
                for (int i = 0; i < slides.Length; i++)
                {
                    SlideLayoutPart layout = master.AddNewPart<SlideLayoutPart>();
                    layout.SlideLayout = new P.SlideLayout("<p:sldLayout " + ns + " type=\"" + layouts[i] + "\"><p:cSld><p:spTree/></p:cSld></p:sldLayout>");
                    layout.AddPart(master);
                    SlidePart slide = pres.AddNewPart<SlidePart>();
                    slide.Slide = new P.Slide("<p:sld " + ns + "><p:cSld><p:spTree>" + slides[i] + "</p:sld>");
                    slide.AddPart(layout);
                    ids.Append(new P.SlideId { Id = (uint)(256 + i), RelationshipId = pres.GetIdOfPart(slide) });
                }
                pres.Presentation = new P.Presentation(new P.SlideMasterIdList(new P.SlideMasterId { Id = 2147483648U, RelationshipId = pres.GetIdOfPart(master) }), ids);
            }
            return path;
        }

        /// <summary>Four rules worth 2 + 3 + 5 + 4 and a row without a key; "关联" links the layout and font rules.</summary>
        static string Rules(string name, string link)
        {
            string path = Path.Combine(Dir, name);
            OfficeFiles.WriteSheet(path, Header,
                new[] { "Huandengpian_Qieh", "1", "", "", "溶解", "", "", "2", "1", "切换效果" },
                new[] { "Huandengpian_Bans", "2", "", "", "标题和内容", "", "", "3", "2", "版式", link },
                new[] { "Huandengpian_Zit", "1", "2", "", "黑体", "Arial", "", "5", "4", "字体", link },
                new[] { "Huandengpian_Neir", "1", "1", "文字", "春节", "", "", "4", "3", "标题文字" },
                new[] { "", "1", "", "", "", "", "", "100", "5", "无规则" });
            return path;
        }

        [Fact]
        public void CheckPPT_ScoresTheRulesTheFileMeets_AndLogsTheOneItBreaks()
        {
            string rules = Rules("rules.xlsx", "");

            Assert.Equal(14f, new ClassPPT().CheckPPT(Presentation("good.pptx", "dissolve", "Arial"), rules, Log));
            Assert.False(File.Exists(Log));

            Assert.Equal(12f, new ClassPPT().CheckPPT(Presentation("fade.pptx", "fade", "Arial"), rules, Log));
            Assert.Equal(new[] { "1^切换效果" }, File.ReadAllLines(Log));
        }

        [Fact]
        public void CheckPPT_LinkedGroupScoresOnlyWhole_AndAnEmptySheetScoresZero()
        {
            string linked = Rules("linked.xlsx", "关联");
            string good = Presentation("good.pptx", "dissolve", "Arial");

            Assert.Equal(14f, new ClassPPT().CheckPPT(good, linked, Log));
            // The font rule fails, so the layout rule linked to it gives back its 3 points.
            Assert.Equal(6f, new ClassPPT().CheckPPT(Presentation("calibri.pptx", "dissolve", "Calibri"), linked, Log));
            Assert.Equal(new[] { "4^字体" }, File.ReadAllLines(Log));
            // The same failed group at the end of the sheet gives its points back too.
            string last = Path.Combine(Dir, "last.xlsx");
            OfficeFiles.WriteSheet(last, Header,
                new[] { "Huandengpian_Qieh", "1", "", "", "溶解", "", "", "2", "1", "切换效果" },
                new[] { "Huandengpian_Bans", "2", "", "", "标题和内容", "", "", "3", "2", "版式", "关联" },
                new[] { "Huandengpian_Zit", "1", "2", "", "黑体", "Arial", "", "5", "4", "字体", "关联" });
            Assert.Equal(2f, new ClassPPT().CheckPPT(Presentation("calibri.pptx", "dissolve", "Calibri"), last, Log));

            string empty = Path.Combine(Dir, "empty.xlsx");
            OfficeFiles.WriteSheet(empty, Header);
            Assert.Equal(0f, new ClassPPT().CheckPPT(good, empty, Log));
        }

        [Fact]
        public void Zit_NegatedFontPair_FailsOnlyAListedFont()
        {
            // The text box is in 黑体 and Arial: neither far-east name nor the Latin name of the
            // first rule is used, while the second rule forbids Arial. The third rule forbids the
            // first rule's fonts on the whole slide, where no shape uses them.
            string rules = Path.Combine(Dir, "notfonts.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_Zit", "1", "2", "非", "宋体^楷体", "Times New Roman", "", "5", "1", "字体" },
                new[] { "Huandengpian_Zit", "1", "2", "非", "Arial^Calibri", "", "", "3", "2", "字体" },
                new[] { "Huandengpian_Zit", "1", "", "非", "宋体^楷体", "Times New Roman", "", "8", "3", "字体" });

            Assert.Equal(13f, new ClassPPT().CheckPPT(Presentation("fonts.pptx", "dissolve", "Arial"), rules, Log));
            Assert.Equal(new[] { "2^字体" }, File.ReadAllLines(Log));
        }

        [Fact]
        public void Charu_WithoutASlideNumber_WantsOneSlideWithTheLayout()
        {
            // Slide 1 has the title layout, slide 2 the title-and-content layout; none is blank.
            string rules = Path.Combine(Dir, "inserted.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_Charu", "", "", "", "标题和内容", "", "", "2", "1", "版式" },
                new[] { "Huandengpian_Charu", "", "", "", "空白", "", "", "3", "2", "版式" });

            Assert.Equal(2f, new ClassPPT().CheckPPT(Presentation("inserted.pptx", "dissolve", "Arial"), rules, Log));
        }

        [Fact]
        public void Dongh_AtLeastCountOfAnimatedShapes_IsReadFromColumnSix()
        {
            // No shape on the slide is animated, so a count of at least 0 passes and at least 1 fails.
            string rules = Path.Combine(Dir, "animated.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_Dongh", "1", "0", "大于等于", "有动画", "", "0", "2", "1", "动画" },
                new[] { "Huandengpian_Dongh", "1", "0", "大于等于", "有动画", "", "1", "3", "2", "动画" });

            Assert.Equal(2f, new ClassPPT().CheckPPT(Presentation("animated.pptx", "dissolve", "Arial"), rules, Log));
            Assert.Equal(new[] { "2^动画" }, File.ReadAllLines(Log));
        }

        [Fact]
        public void TextChecks_LookPastAPictureAheadOfTheTextBox()
        {
            // A picture comes first on the slide; the text box after it is linked to the next
            // slide and holds the text that the position rule looks for.
            string pres = Slide("picfirst.pptx", Picture("Picture 1", "", 100, 100) +
                TextBox("<a:p><a:r><a:rPr><a:hlinkClick r:id=\"\" action=\"ppaction://hlinkshowjump?jump=nextslide\"/></a:rPr><a:t>除夕</a:t></a:r></a:p>"));
            string rules = Path.Combine(Dir, "picfirst.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_ChaoLianJie", "1", "0", "除夕", "", "", "", "2", "1", "超链接" },
                new[] { "Huandengpian_YiD", "1", "", "", "1", "", "除夕", "3", "2", "位置" });

            Assert.Equal(5f, new ClassPPT().CheckPPT(pres, rules, Log));
            Assert.False(File.Exists(Log));
        }

        [Fact]
        public void ShuoJinJiBie_ReadsOnlyTheNamedParagraph()
        {
            // Paragraph 2 is at level 2, between two paragraphs at level 1.
            string pres = Slide("levels.pptx", TextBox("<a:p><a:r><a:t>一</a:t></a:r></a:p><a:p><a:pPr lvl=\"1\"/><a:r><a:t>二</a:t></a:r></a:p><a:p><a:r><a:t>三</a:t></a:r></a:p>"));
            string rules = Path.Combine(Dir, "levels.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_ShuoJinJiBie", "1", "1", "2", "", "2", "", "4", "1", "缩进" });

            Assert.Equal(4f, new ClassPPT().CheckPPT(pres, rules, Log));
        }

        [Fact]
        public void PictureCounts_StrictOperatorsCountAPictureInAPlaceholder()
        {
            string pres = Slide("phpicture.pptx", Picture("Content Placeholder 2", "<p:ph idx=\"1\"/>", 100, 100));
            string rules = Path.Combine(Dir, "phpicture.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_JianTieWZ", "1", "", "", "大于", "0", "", "2", "1", "图片" },
                new[] { "Huandengpian_JianTie", "1", "", "", "大于", "0", "", "3", "2", "图片" },
                new[] { "Huandengpian_JianTie_Size", "", "", "", "大于", "0", "", "4", "3", "图片" });

            Assert.Equal(9f, new ClassPPT().CheckPPT(pres, rules, Log));
            Assert.False(File.Exists(Log));
        }

        [Fact]
        public void JianTieSize_WidthOnlyRuleJudgesEveryPictureByWidth()
        {
            // Two pictures 100 points wide and 50 high: both are wider than 100 * 0.75.
            string pres = Slide("twopictures.pptx", Picture("Picture 1", "", 100, 50) + Picture("Picture 2", "", 100, 50));
            string rules = Path.Combine(Dir, "twopictures.xlsx");
            OfficeFiles.WriteSheet(rules, Header,
                new[] { "Huandengpian_JianTie_Size", "1", "", "图片", "大于", "^100", "2", "5", "1", "图片大小" });

            Assert.Equal(5f, new ClassPPT().CheckPPT(pres, rules, Log));
        }
    }
}
