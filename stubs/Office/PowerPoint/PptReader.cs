// The Office stand-in (stubs/Office): reads a .pptx with DocumentFormat.OpenXml into the PowerPoint
// model that the graders query. Office is not on these machines; see shared/office-stand-in.md.
// What the file states is taken as it stands: a run's own formatting first, then the list styles of
// its shape, of the matching placeholders on the layout and master, the master's text styles and
// the presentation's default text style, then the theme's fonts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal static class PptReader
    {
        // The file format's layout types in PpSlideLayout's order: position + 1 is the member.
        private static readonly string[] Layouts = { "title", "tx", "twoColTx", "tbl", "txAndChart", "chartAndTx", "dgm", "chart",
            "txAndClipArt", "clipArtAndTx", "titleOnly", "blank", "txAndObj", "objAndTx", "objOnly", "obj", "txAndMedia", "mediaAndTx",
            "objOverTx", "txOverObj", "txAndTwoObj", "twoObjAndTx", "twoObjOverTx", "fourObj", "vertTx", "clipArtAndVertTx",
            "vertTitleAndTx", "vertTitleAndTxOverChart", "twoObj", "objAndTwoObj", "twoObjAndObj", "cust", "secHead", "twoTxTwoObj",
            "objTx", "picTx" };

        // Transition elements: the PpEntryEffect name they make and, for those with one, their default direction.
        private static readonly Dictionary<string, string[]> Effects = new Dictionary<string, string[]> {
            { "dissolve", new[] { "Dissolve" } }, { "random", new[] { "Random" } }, { "newsflash", new[] { "Newsflash" } },
            { "circle", new[] { "CircleOut" } }, { "diamond", new[] { "DiamondOut" } }, { "plus", new[] { "PlusOut" } },
            { "wedge", new[] { "Wedge" } }, { "blinds", new[] { "Blinds", "horz" } }, { "comb", new[] { "Comb", "horz" } },
            { "randomBar", new[] { "RandomBars", "horz" } }, { "cover", new[] { "Cover", "l" } }, { "pull", new[] { "Uncover", "l" } },
            { "push", new[] { "Push", "l" } }, { "wipe", new[] { "Wipe", "l" } }, { "strips", new[] { "Strips", "lu" } },
            { "zoom", new[] { "Box", "out" } }, { "split", new[] { "Split", "out" } } };
        private static readonly Dictionary<string, string> Directions = new Dictionary<string, string> {
            { "l", "Left" }, { "u", "Up" }, { "r", "Right" }, { "d", "Down" }, { "lu", "LeftUp" }, { "ru", "RightUp" },
            { "ld", "LeftDown" }, { "rd", "RightDown" }, { "horz", "Horizontal" }, { "vert", "Vertical" }, { "in", "In" }, { "out", "Out" } };

        private static readonly string[] Bullets = { "buNone", "buChar", "buAutoNum", "buBlip" };

        /// <summary>What a shape's text inherits from.</summary>
        private class Context
        {
            internal OpenXmlPart Part;
            internal OpenXmlElement Layout, Master, TextStyles, DefaultStyle;
            internal A.Theme Theme;
            internal Dictionary<string, string> SlideJumps;
        }

        internal static Presentation Read(string path)
        {
            using (PresentationDocument doc = PresentationDocument.Open(path, false))
            {
                PresentationPart part = doc.PresentationPart;
                Presentation p = new Presentation();
                List<P.SlideId> ids = part.Presentation.SlideIdList?.Elements<P.SlideId>().ToList() ?? new List<P.SlideId>();
                p.TemplateName = part.SlideMasterParts.FirstOrDefault()?.ThemePart?.Theme?.Name?.Value ?? "";

                // Where a link to a slide leads, as Office writes it: slide id, number and title.
                Dictionary<string, string> jumps = new Dictionary<string, string>();
                for (int i = 0; i < ids.Count; i++)
                {
                    OpenXmlElement title = ((SlidePart)part.GetPartById(ids[i].RelationshipId)).Slide.Descendants<P.Shape>()
                        .FirstOrDefault(s => PlaceholderType(s) == "title" || PlaceholderType(s) == "ctrTitle");
                    jumps[part.GetPartById(ids[i].RelationshipId).Uri.ToString()] = ids[i].Id + "," + (i + 1) + "," +
                        string.Join("\r", title?.Descendants<A.Paragraph>().Select(x => string.Concat(x.Descendants<A.Text>().Select(t => t.Text))) ?? new string[0]);
                }

                for (int i = 0; i < ids.Count; i++)
                    p.Slides.Items.Add(ReadSlide((SlidePart)part.GetPartById(ids[i].RelationshipId), i + 1, part, jumps));

                OpenXmlElement show = part.PresentationPropertiesPart?.PresentationProperties?.ShowProperties;
                if (show != null)
                {
                    p.SlideShowSettings.LoopUntilStopped = Tri(Attr(show, "loop"), false);
                    p.SlideShowSettings.ShowWithNarration = Tri(Attr(show, "showNarration"), false);
                    p.SlideShowSettings.ShowWithAnimation = Tri(Attr(show, "showAnimation"), true);
                    p.SlideShowSettings.ShowType = Child(show, "browse") != null ? PpSlideShowType.ppShowTypeWindow
                        : Child(show, "kiosk") != null ? PpSlideShowType.ppShowTypeKiosk : PpSlideShowType.ppShowTypeSpeaker;
                }

                // Sections are an extension of the presentation (PowerPoint 2010 on).
                foreach (OpenXmlElement section in part.Presentation.Descendants().Where(e => e.LocalName == "section"))
                {
                    List<int> slides = section.Descendants().Where(e => e.LocalName == "sldId")
                        .Select(e => ids.FindIndex(x => x.Id.Value.ToString() == Attr(e, "id")) + 1).ToList();
                    p.SectionProperties.Items.Add((Attr(section, "name") ?? "", slides.Count > 0 ? slides[0] : 0, slides.Count));
                }
                return p;
            }
        }

        private static Slide ReadSlide(SlidePart part, int index, PresentationPart pres, Dictionary<string, string> jumps)
        {
            Slide slide = new Slide { SlideIndex = index };
            P.SlideLayout layout = part.SlideLayoutPart?.SlideLayout;
            SlideMasterPart master = part.SlideLayoutPart?.SlideMasterPart;
            int type = Array.IndexOf(Layouts, Attr(layout, "type") ?? "cust");
            slide.Layout = type < 0 ? PpSlideLayout.ppLayoutCustom : (PpSlideLayout)(type + 1);
            slide.CustomLayout.Name = layout?.CommonSlideData?.Name?.Value ?? "";
            slide.Design.Name = master?.ThemePart?.Theme?.Name?.Value ?? "";
            slide.DisplayMasterShapes = Tri(Attr(part.Slide, "showMasterSp"), true);

            // PowerPoint 2010 on writes its transitions in alternate content, with an older one as fallback.
            OpenXmlElement transition = part.Slide.Transition ?? part.Slide.Descendants<AlternateContentFallback>()
                .SelectMany(f => f.Elements<P.Transition>()).FirstOrDefault();
            if (transition != null)
            {
                SlideShowTransition t = slide.SlideShowTransition;
                string speed = Attr(transition, "spd");
                t.Speed = speed == "slow" ? PpTransitionSpeed.ppTransitionSpeedSlow : speed == "med" ? PpTransitionSpeed.ppTransitionSpeedMedium : PpTransitionSpeed.ppTransitionSpeedFast;
                t.AdvanceOnClick = Tri(Attr(transition, "advClick"), true);
                t.SoundEffect.Name = Attr(transition.Descendants().FirstOrDefault(e => e.LocalName == "snd"), "name") ?? "";
                t.EntryEffect = Effect(transition.Elements().FirstOrDefault(e => e.LocalName != "sndAc" && e.LocalName != "extLst"));
            }

            Context context = new Context
            {
                Part = part, Layout = layout?.CommonSlideData?.ShapeTree, Master = master?.SlideMaster?.CommonSlideData?.ShapeTree,
                TextStyles = master?.SlideMaster?.TextStyles, DefaultStyle = pres.Presentation.DefaultTextStyle,
                Theme = master?.ThemePart?.Theme, SlideJumps = jumps
            };
            ReadShapes(part.Slide.CommonSlideData?.ShapeTree, slide.Shapes.Items, context);

            // Office always has one notes page; its shapes are those of the notes slide, if any.
            Slide notes = new Slide();
            // Notes text gets a context with no layout, master or master text styles, so it
            // inherits only from its own shape, the presentation's default text style and the
            // theme. PowerPoint also applies the notes master's placeholders and notes text style,
            // so fonts, sizes and colours left to that master can read differently here.
            if (part.NotesSlidePart != null)
                ReadShapes(part.NotesSlidePart.NotesSlide.CommonSlideData?.ShapeTree, notes.Shapes.Items,
                    new Context { Part = part.NotesSlidePart, DefaultStyle = context.DefaultStyle, Theme = context.Theme, SlideJumps = jumps });
            slide.NotesPage.Items.Add(notes);
            return slide;
        }

        private static PpEntryEffect Effect(OpenXmlElement e)
        {
            if (e == null) return PpEntryEffect.ppEffectNone;
            bool black = Attr(e, "thruBlk") == "1" || Attr(e, "thruBlk") == "true";
            string[] effect;
            string name, word;
            if (e.LocalName == "cut") name = black ? "CutThroughBlack" : "Cut";
            else if (e.LocalName == "fade") name = black ? "Fade" : "FadeSmoothly";
            else if (e.LocalName == "checker") name = Attr(e, "dir") == "vert" ? "CheckerboardDown" : "CheckerboardAcross";
            else if (e.LocalName == "wheel") name = Attr(e, "spokes") == "1" ? "Wheel1Spoke" : "Wheel" + (Attr(e, "spokes") ?? "4") + "Spokes";
            else if (!Effects.TryGetValue(e.LocalName, out effect)) return PpEntryEffect.ppEffectNone;
            else
            {
                name = effect[0];
                if (e.LocalName == "split") name += Directions[Attr(e, "orient") == "vert" ? "vert" : "horz"];
                if (effect.Length > 1) name += Directions.TryGetValue(Attr(e, "dir") ?? effect[1], out word) ? word : "?";
            }
            PpEntryEffect result;
            return Enum.TryParse("ppEffect" + name, out result) ? result : PpEntryEffect.ppEffectNone;
        }

        private static void ReadShapes(OpenXmlElement tree, List<Shape> into, Context context)
        {
            if (tree == null) return;
            foreach (OpenXmlElement e in tree.Elements())
            {
                if (e is AlternateContent)
                {
                    ReadShapes((OpenXmlElement)e.Elements<AlternateContentChoice>().FirstOrDefault() ?? e.Elements<AlternateContentFallback>().FirstOrDefault(), into, context);
                    continue;
                }
                if (!(e is P.Shape || e is P.Picture || e is P.GraphicFrame || e is P.GroupShape || e is P.ConnectionShape)) continue;
                Shape shape = new Shape();
                OpenXmlElement nv = e.FirstChild, ph = nv?.Descendants<P.PlaceholderShape>().FirstOrDefault();
                P.NonVisualDrawingProperties cNvPr = nv?.GetFirstChild<P.NonVisualDrawingProperties>();
                shape.Name = cNvPr?.Name?.Value ?? "";
                shape.AlternativeText = cNvPr?.Description?.Value ?? "";
                ReadAction(Child(cNvPr, "hlinkClick"), shape.ActionSettings.Items[0], context);
                ReadAction(Child(cNvPr, "hlinkHover"), shape.ActionSettings.Items[1], context);

                OpenXmlElement layoutPh = ph == null ? null : FindPlaceholder(context.Layout, ph, true);
                OpenXmlElement masterPh = ph == null ? null : FindPlaceholder(context.Master, ph, false);
                OpenXmlElement xfrm = new[] { e, layoutPh, masterPh }.Select(Transform).FirstOrDefault(x => x != null);
                shape.Rotation = Number(Attr(xfrm, "rot"), 60000);
                shape.Left = Number(Attr(Child(xfrm, "off"), "x"), 12700);
                shape.Top = Number(Attr(Child(xfrm, "off"), "y"), 12700);
                shape.Width = Number(Attr(Child(xfrm, "ext"), "cx"), 12700);
                shape.Height = Number(Attr(Child(xfrm, "ext"), "cy"), 12700);

                MsoShapeType type = MsoShapeType.msoAutoShape;
                if (e is P.Shape)
                {
                    type = Attr(Child(nv, "cNvSpPr"), "txBox") == "1" ? MsoShapeType.msoTextBox
                        : e.Descendants<A.CustomGeometry>().Any() ? MsoShapeType.msoFreeform : MsoShapeType.msoAutoShape;
                    shape.Frame = ReadText(((P.Shape)e).TextBody, ph, layoutPh, masterPh, context);
                }
                else if (e is P.Picture)
                    type = nv.Descendants().Any(x => x.LocalName == "videoFile" || x.LocalName == "audioFile" || x.LocalName == "media") ? MsoShapeType.msoMedia : MsoShapeType.msoPicture;
                else if (e is P.GraphicFrame)
                {
                    string uri = e.Descendants<A.GraphicData>().FirstOrDefault()?.Uri?.Value ?? "";
                    type = uri.EndsWith("/chart") ? MsoShapeType.msoChart : uri.EndsWith("/table") ? MsoShapeType.msoTable
                        : uri.EndsWith("/diagram") ? MsoShapeType.msoSmartArt : uri.EndsWith("/ole") ? MsoShapeType.msoEmbeddedOLEObject : MsoShapeType.msoAutoShape;
                }
                else if (e is P.GroupShape)
                {
                    type = MsoShapeType.msoGroup;
                    ReadShapes(e, shape.GroupItems.Items, context);
                }
                if (ph != null) shape.PlaceholderFormat = new PlaceholderFormat { ContainedType = type };
                shape.Type = ph != null ? MsoShapeType.msoPlaceholder : type;
                into.Add(shape);
            }
        }

        /// <summary>A click or mouse-over action: a link to a file or page, or a jump to a slide.</summary>
        private static void ReadAction(OpenXmlElement link, ActionSetting into, Context context)
        {
            if (link == null) return;
            string action = Attr(link, "action") ?? "", id = Attr(link, "id");
            string jump = action.StartsWith("ppaction://hlinkshowjump?jump=") ? action.Substring(30) : null;
            // Only the five hlinkshowjump targets listed get their own action type; any other
            // action string, such as a program, a macro, a custom show or the last slide viewed,
            // reads as ppActionHyperlink here, while PowerPoint gives those their own PpActionType
            // members (ppActionRunProgram, ppActionRunMacro, ppActionNamedSlideShow,
            // ppActionLastSlideViewed).
            into.Action = jump == "nextslide" ? PpActionType.ppActionNextSlide : jump == "previousslide" ? PpActionType.ppActionPreviousSlide
                : jump == "firstslide" ? PpActionType.ppActionFirstSlide : jump == "lastslide" ? PpActionType.ppActionLastSlide
                : jump == "endshow" ? PpActionType.ppActionEndShow : PpActionType.ppActionHyperlink;
            if (string.IsNullOrEmpty(id)) return;
            HyperlinkRelationship external = context.Part.HyperlinkRelationships.FirstOrDefault(r => r.Id == id);
            string target = null;
            if (external != null) into.Hyperlink.Address = external.Uri.OriginalString;
            else if (context.Part.Parts.Any(x => x.RelationshipId == id) && context.SlideJumps.TryGetValue(context.Part.GetPartById(id).Uri.ToString(), out target))
                into.Hyperlink.SubAddress = target;
        }

        private static TextFrame ReadText(OpenXmlElement body, OpenXmlElement ph, OpenXmlElement layoutPh, OpenXmlElement masterPh, Context context)
        {
            TextFrame frame = new TextFrame();
            string phType = ph == null ? null : PlaceholderType(ph.Ancestors<P.Shape>().First());
            OpenXmlElement masterStyle = Child(context.TextStyles, ph == null ? "otherStyle" : phType == "title" || phType == "ctrTitle" ? "titleStyle" : "bodyStyle");
            OpenXmlElement[] styles = { Child(body, "lstStyle"), Child(Child(layoutPh, "txBody"), "lstStyle"), Child(Child(masterPh, "txBody"), "lstStyle"), masterStyle, context.DefaultStyle };
            if (body == null) return frame;
            foreach (A.Paragraph para in body.Elements<A.Paragraph>())
            {
                TextParagraph p = new TextParagraph();
                OpenXmlElement pPr = para.ParagraphProperties;
                int level = (int)Number(Attr(pPr, "lvl"), 1);
                p.IndentLevel = level + 1;
                List<OpenXmlElement> levels = styles.Select(s => Child(s, "lvl" + (level + 1) + "pPr")).Where(x => x != null).ToList();
                List<OpenXmlElement> chain = new[] { pPr }.Where(x => x != null).Concat(levels).ToList();
                p.Alignment = Alignment(First(chain, x => Attr(x, "algn")));
                string font = First(chain, x => Attr(x, "fontAlgn"));
                p.BaseLineAlignment = font == "t" ? PpBaselineAlignment.ppBaselineAlignTop : font == "ctr" ? PpBaselineAlignment.ppBaselineAlignCenter
                    : font == "base" ? PpBaselineAlignment.ppBaselineAlignBaseline : font == "b" ? PpBaselineAlignment.ppBaselineAlignFarEast50 : PpBaselineAlignment.ppBaselineAlignAuto;
                OpenXmlElement after = First(chain, x => Child(x, "spcAft"));
                p.SpaceAfter = Child(after, "spcPts") != null ? Number(Attr(Child(after, "spcPts"), "val"), 100) : Number(Attr(Child(after, "spcPct"), "val"), 100000);
                OpenXmlElement bullet = First(chain, x => x.Elements().FirstOrDefault(c => Bullets.Contains(c.LocalName)));
                p.Bullet = bullet != null && bullet.LocalName != "buNone";

                List<OpenXmlElement> defaults = levels.Select(x => Child(x, "defRPr")).ToList();
                bool title = phType == "title" || phType == "ctrTitle";
                ActionSetting last = null;
                string lastId = null;
                foreach (OpenXmlElement r in para.Elements().Where(x => x is A.Run || x is A.Break || x is A.Field))
                {
                    TextRun run = Run(Child(r, "rPr"), defaults, title, context);
                    run.Text = r is A.Break ? "\v" : string.Concat(r.Elements<A.Text>().Select(t => t.Text));
                    OpenXmlElement link = Child(Child(r, "rPr"), "hlinkClick");
                    if (link != null && Attr(link, "id") == lastId && last != null) run.Click = last;
                    else if (link != null) ReadAction(link, run.Click = new ActionSetting(), context);
                    if (run.Click != null) run.Click.Hyperlink.TextToDisplay += run.Text;
                    last = run.Click;
                    lastId = link == null ? null : Attr(link, "id");
                    p.Runs.Add(run);
                }
                p.End = Run(para.GetFirstChild<A.EndParagraphRunProperties>(), defaults, title, context);
                frame.Paragraphs.Add(p);
            }
            return frame;
        }

        /// <summary>A run's effective formatting: its own properties, then the inherited defaults.</summary>
        private static TextRun Run(OpenXmlElement rPr, List<OpenXmlElement> defaults, bool title, Context context)
        {
            List<OpenXmlElement> chain = new[] { rPr }.Concat(defaults).Where(x => x != null).ToList();
            string underline = First(chain, x => Attr(x, "u")) ?? "none";
            OpenXmlElement effects = First(chain, x => Child(x, "effectLst"));
            return new TextRun
            {
                Name = ThemeFont(First(chain, x => Attr(Child(x, "latin"), "typeface")) ?? (title ? "+mj-lt" : "+mn-lt"), context),
                NameFarEast = ThemeFont(First(chain, x => Attr(Child(x, "ea"), "typeface")) ?? (title ? "+mj-ea" : "+mn-ea"), context),
                Size = First(chain, x => Attr(x, "sz")) == null ? 18 : Number(First(chain, x => Attr(x, "sz")), 100),
                Bold = Flag(First(chain, x => Attr(x, "b"))),
                Italic = Flag(First(chain, x => Attr(x, "i"))),
                Underline = underline != "none",
                Shadow = Child(effects, "outerShdw") != null,
                BaselineOffset = Number(First(chain, x => Attr(x, "baseline")), 100000),
                RGB = Color(First(chain, x => Child(x, "solidFill"))?.FirstChild, context)
            };
        }

        /// <summary>Office's RGB (red + green * 256 + blue * 65536) of a colour stated as RGB, as a system colour or from the theme.</summary>
        private static int Color(OpenXmlElement color, Context context)
        {
            string hex = color?.LocalName == "srgbClr" ? Attr(color, "val") : color?.LocalName == "sysClr" ? Attr(color, "lastClr") : null;
            if (color?.LocalName == "schemeClr")
            {
                string name = Attr(color, "val");
                // tx1, bg1, tx2 and bg2 become dk1, lt1, dk2 and lt2 by a fixed rule, whereas
                // PowerPoint resolves them through the master's colour map, so on a master that
                // swaps them (light text on a dark background) a colour reads here as the opposite
                // theme colour. Modifiers under the colour element, such as lumMod or tint, are
                // not applied either, though PowerPoint's RGB reflects them.
                name = name == "tx1" ? "dk1" : name == "bg1" ? "lt1" : name == "tx2" ? "dk2" : name == "bg2" ? "lt2" : name;
                OpenXmlElement theme = Child(context.Theme?.ThemeElements?.ColorScheme, name)?.FirstChild;
                hex = Attr(theme, "lastClr") ?? Attr(theme, "val");
            }
            if (hex == null || hex.Length != 6) return 0;
            int rgb = int.Parse(hex, NumberStyles.HexNumber);
            return (rgb >> 16) + (rgb & 0xFF00) + ((rgb & 0xFF) << 16);
        }

        private static string ThemeFont(string typeface, Context context)
        {
            if (!typeface.StartsWith("+m")) return typeface;
            OpenXmlElement fonts = typeface.StartsWith("+mj") ? (OpenXmlElement)context.Theme?.ThemeElements?.FontScheme?.MajorFont : context.Theme?.ThemeElements?.FontScheme?.MinorFont;
            return Attr(Child(fonts, typeface.EndsWith("ea") ? "ea" : typeface.EndsWith("cs") ? "cs" : "latin"), "typeface") ?? "";
        }

        private static PpParagraphAlignment Alignment(string algn)
        {
            int i = Array.IndexOf(new[] { "l", "ctr", "r", "just", "dist", "thaiDist", "justLow" }, algn ?? "l");
            return i < 0 ? PpParagraphAlignment.ppAlignLeft : (PpParagraphAlignment)(i + 1);
        }

        /// <summary>On the layout, a placeholder matches by index, else by type; on the master, by type.</summary>
        private static OpenXmlElement FindPlaceholder(OpenXmlElement tree, OpenXmlElement ph, bool byIndex)
        {
            if (tree == null) return null;
            List<P.Shape> shapes = tree.Descendants<P.Shape>().Where(s => s.Descendants<P.PlaceholderShape>().Any()).ToList();
            string idx = Attr(ph, "idx"), type = PlaceholderType(ph.Ancestors().First(a => a is P.Shape || a is P.Picture || a is P.GraphicFrame));
            P.Shape found = byIndex && idx != null ? shapes.FirstOrDefault(s => Attr(s.Descendants<P.PlaceholderShape>().First(), "idx") == idx) : null;
            if (found != null || byIndex) return found ?? shapes.FirstOrDefault(s => PlaceholderType(s) == type);
            string general = type == "ctrTitle" ? "title" : type == "subTitle" || type == "obj" ? "body" : type;
            return shapes.FirstOrDefault(s => PlaceholderType(s) == general);
        }

        private static string PlaceholderType(OpenXmlElement shape)
        {
            OpenXmlElement ph = shape.FirstChild?.Descendants<P.PlaceholderShape>().FirstOrDefault();
            return ph == null ? null : Attr(ph, "type") ?? "obj";
        }

        private static OpenXmlElement Transform(OpenXmlElement shape) =>
            Child(shape, "xfrm") ?? Child(Child(shape, "spPr") ?? Child(shape, "grpSpPr"), "xfrm");

        private static OpenXmlElement Child(OpenXmlElement e, string localName) => e?.Elements().FirstOrDefault(c => c.LocalName == localName);

        private static string Attr(OpenXmlElement e, string localName) =>
            e?.GetAttributes().Where(a => a.LocalName == localName).Select(a => a.Value).FirstOrDefault();

        private static T First<T>(IEnumerable<OpenXmlElement> chain, Func<OpenXmlElement, T> get) where T : class =>
            chain.Select(get).FirstOrDefault(v => v != null);

        private static float Number(string value, float unit) =>
            value == null ? 0 : (float)(double.Parse(value, CultureInfo.InvariantCulture) / unit);

        private static bool Flag(string value) => value == "1" || value == "true";

        private static MsoTriState Tri(string value, bool missing) =>
            (value == null ? missing : Flag(value)) ? MsoTriState.msoTrue : MsoTriState.msoFalse;
    }
}
