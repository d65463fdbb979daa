/*
 * Checks how a page's shapes and text are written into the slide's shape tree: footer
 * placeholders, shape fills, paragraph spacing, underline, lists with bullets and numbers, and
 * groups. Slide(archive) returns the p:spTree of slide 1. Each test passes shapes and styles to
 * Converter.Slide and compares the converted attributes, most of them values turned from cm, in,
 * pt or percent into output units.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The slide's footer, fills, paragraphs, underline, lists and groups.
/// </summary>
public class SlideTests {
    /// <summary>
    /// A master footer frame at 2cm, 18cm, 8cm wide and 1cm high, whose only text is the
    /// presentation:footer field in a span styled MT1.
    /// </summary>
    private const string FooterFrame = "<draw:frame presentation:class='footer' svg:x='2cm' svg:y='18cm' svg:width='8cm' svg:height='1cm'><draw:text-box><text:p><text:span text:style-name='MT1'><presentation:footer/></text:span></text:p></draw:text-box></draw:frame>";

    private static XElement Slide(XDocument archive) {
        return archive.Entry("ppt/slides/slide1.xml").One("p:cSld/p:spTree");
    }

    [Fact]
    public void SlideFooterTakesTheTextOfItsFooterDeclaration() {
        // The page names its footer declaration through use-footer-name. ftr1 matches the
        // declaration's presentation:name, and its text ACME takes the place of the field.
        XElement tree = Slide(Converter.Slide("", masters: Converter.Master(FooterFrame), pageAttributes: "presentation:use-footer-name='ftr1'",
            presentation: "<presentation:footer-decl presentation:name='ftr1'>ACME</presentation:footer-decl>"));

        XElement footer = tree.One("p:sp[p:nvSpPr/p:nvPr/p:ph/@type='ftr']");
        Assert.Equal("ACME", footer.Value("p:txBody/a:p/a:r/a:t"));
        // Position and size come from the master frame at 360000 EMU per cm: 2cm gives 720000 and
        // 8cm gives 2880000.
        Assert.Equal("720000", footer.Value("p:spPr/a:xfrm/a:off/@x"));
        Assert.Equal("2880000", footer.Value("p:spPr/a:xfrm/a:ext/@cx"));
    }

    [Fact]
    public void FooterFrameWithTextNeedsAFooterDeclaration() {
        // Without a declaration the field has no text to show; a frame without a field is written anyway.
        Assert.Empty(Slide(Converter.Slide("", masters: Converter.Master(FooterFrame))).All("p:sp[p:nvSpPr/p:nvPr/p:ph/@type='ftr']"));

        // MT1 is defined in office:styles here, the third argument, not among the automatic
        // styles; its asian language and country give the run locale.
        XElement footer = Slide(Converter.Slide("", "", "<style:style style:name='MT1'><style:text-properties style:language-asian='fr' style:country-asian='CA'/></style:style>",
            Converter.Master("<draw:frame presentation:class='footer'><draw:text-box><text:p><text:span text:style-name='MT1'>Page<text:s text:c='2'/>one</text:span></text:p></draw:text-box></draw:frame>")))
            .One("p:sp[p:nvSpPr/p:nvPr/p:ph/@type='ftr']");
        // text:s with text:c='2' expands to two spaces.
        Assert.Equal("Page  one", footer.Value("p:txBody/a:p/a:r/a:t"));
        Assert.Equal("fr-CA", footer.Value("p:txBody/a:p/a:r/a:rPr/@lang"));
    }

    [Fact]
    public void ShapesGetTheirFillsAndTransparency() {
        // Six shapes, one per fill case: solid with opacity, a fill colour without draw:fill,
        // none, gradient, bitmap, and a style whose fill comes only from its parent.
        XDocument archive = Converter.Slide(
            "<draw:rect draw:style-name='solid'/><draw:rect draw:style-name='colour'/><draw:ellipse draw:style-name='none'/>"
            + "<draw:custom-shape draw:style-name='gradient'/><draw:rect draw:style-name='bitmap'/><draw:rect draw:style-name='inherited'/>",
            "<style:style style:name='solid'><style:graphic-properties draw:fill='solid' draw:fill-color='#ff8000' draw:opacity='40%'/></style:style>"
            + "<style:style style:name='colour'><style:graphic-properties draw:fill-color='#00aa00'/></style:style>"
            + "<style:style style:name='none'><style:graphic-properties draw:fill='none'/></style:style>"
            + "<style:style style:name='gradient'><style:graphic-properties draw:fill='gradient' draw:fill-gradient-name='G1'/></style:style>"
            + "<style:style style:name='bitmap'><style:graphic-properties draw:fill='bitmap' draw:fill-image-name='I1' style:repeat='stretch'/></style:style>"
            + "<style:style style:name='inherited' style:parent-style-name='blue'><style:graphic-properties/></style:style>",
            "<draw:gradient draw:name='G1' draw:style='linear' draw:start-color='#ff0000' draw:end-color='#0000ff' draw:angle='0'/>"
            + "<draw:fill-image draw:name='I1' xlink:href='Pictures/photo.png'/>"
            + "<style:style style:name='blue'><style:graphic-properties draw:fill='solid' draw:fill-color='#0000ff'/></style:style>");
        XElement[] shapes = Slide(archive).All("p:sp/p:spPr").ToArray();

        // Colours are written upper-case without '#'; 40% opacity becomes alpha 40000, the percent
        // times 1000.
        Assert.Equal("FF8000", shapes[0].Value("a:solidFill/a:srgbClr/@val"));
        Assert.Equal("40000", shapes[0].Value("a:solidFill/a:srgbClr/a:alpha/@val"));
        // A fill colour alone, with no draw:fill, still gives a solid fill.
        Assert.Equal("00AA00", shapes[1].Value("a:solidFill/a:srgbClr/@val"));
        // The ellipse gets the ellipse preset geometry, and fill none gives noFill.
        Assert.Equal("ellipse", shapes[2].Value("a:prstGeom/@prst"));
        Assert.NotNull(shapes[2].One("a:noFill"));
        // The linear gradient's draw:angle of 0 comes out as 5400000, and its start and end
        // colours become the two stops in that order.
        Assert.Equal("5400000", shapes[3].Value("a:gradFill/a:lin/@ang"));
        Assert.Equal("FF0000,0000FF", string.Join(",", shapes[3].All("a:gradFill/a:gsLst/a:gs/a:srgbClr").Select(colour => colour.Attribute("val").Value)));
        // The bitmap fill names the draw:fill-image I1 from office:styles and gets relationship id
        // bitmap5; style:repeat='stretch' adds a:stretch.
        Assert.Equal("bitmap5", shapes[4].Value("a:blipFill/a:blip/@r:embed"));
        Assert.NotNull(shapes[4].One("a:blipFill/a:stretch/a:fillRect"));
        // The inherited style has empty graphic properties, so its fill comes from the parent
        // style 'blue' in office:styles.
        Assert.Equal("0000FF", shapes[5].Value("a:solidFill/a:srgbClr/@val"));
        // The image's Pictures/photo.png path becomes ../media/photo.png in the slide's
        // relationships.
        Assert.Equal("../media/photo.png", archive.Entry("ppt/slides/_rels/slide1.xml.rels").Value("rel:Relationship[@Id='bitmap5']/@Target"));
    }

    [Fact]
    public void ParagraphsGetTheirIndentAndSpacing() {
        XElement[] properties = Slide(Converter.Slide(
            "<draw:frame><draw:text-box><text:p text:style-name='P1'>One</text:p><text:p text:style-name='P2'>Two</text:p></draw:text-box></draw:frame>",
            "<style:style style:name='P1'><style:paragraph-properties fo:margin-left='1.27cm' fo:margin-top='0.5cm' fo:margin-bottom='12pt' fo:line-height='150%'/></style:style>"
            + "<style:style style:name='P2'><style:paragraph-properties fo:line-height='100%' style:line-spacing='0.5cm' style:line-height-at-least='1in'/></style:style>"))
            .All("p:sp/p:txBody/a:p/a:pPr").ToArray();

        // A 1.27cm margin becomes 1.27 x 360000 = 457200 EMU, and a 150% line height becomes
        // 150000.
        Assert.Equal("457200", properties[0].Attribute("marL").Value);
        Assert.Equal("150000", properties[0].Value("a:lnSpc/a:spcPct/@val"));
        // Paragraph spacing is in hundredths of a point: 0.5cm is about 14.17pt, so 1418, and 12pt
        // gives 1200.
        Assert.Equal("1418", properties[0].Value("a:spcBef/a:spcPts/@val"));
        Assert.Equal("1200", properties[0].Value("a:spcAft/a:spcPts/@val"));
        // 100% writes no line spacing of its own; the two heights are written in points x 100.
        Assert.Null(properties[1].One("a:lnSpc/a:spcPct"));
        // line-spacing 0.5cm gives 1418, as in P1. line-height-at-least of 1in (72pt) comes out as
        // 7201, and the two values are read in document order.
        Assert.Equal(new[] { "1418", "7201" }, properties[1].All("a:lnSpc/a:spcPts").Select(points => points.Attribute("val").Value));
    }

    [Fact]
    public void SpansGetTheirUnderline() {
        XElement[] runs = Slide(Converter.Slide(
            "<draw:frame><draw:text-box><text:p>plain <text:span text:style-name='double'>a</text:span><text:span text:style-name='single'>b</text:span>"
            + "<text:span text:style-name='wave'>c</text:span><text:span text:style-name='dotted'>d</text:span></text:p></draw:text-box></draw:frame>",
            "<style:style style:name='double'><style:text-properties style:text-underline-style='solid' style:text-underline-type='double'/></style:style>"
            + "<style:style style:name='single'><style:text-properties style:text-underline-type='single'/></style:style>"
            + "<style:style style:name='wave'><style:text-properties style:text-underline-style='wave' style:text-underline-type='double' style:text-underline-width='bold'/></style:style>"
            + "<style:style style:name='dotted'><style:text-properties style:text-underline-style='dotted' style:text-underline-width='bold'/></style:style>"))
            .All("p:sp/p:txBody/a:p/a:r").ToArray();

        // The text before the first span forms a run of its own.
        Assert.Equal(new[] { "plain ", "a", "b", "c", "d" }, runs.Select(run => run.Value("a:t")));
        // solid plus double gives dbl, single alone gives sng, wave with double and bold width
        // gives wavyDbl, and dotted with bold width gives dottedHeavy. The plain run has no u
        // attribute, so Value returns an empty string.
        Assert.Equal(new[] { "", "dbl", "sng", "wavyDbl", "dottedHeavy" }, runs.Select(run => run.Value("a:rPr/@u")));
    }

    [Fact]
    public void ListsGetTheirLevelsBulletsAndNumbers() {
        XElement body = Slide(Converter.Slide(
            "<draw:frame><draw:text-box><text:list text:style-name='L1'><text:list-item><text:p>First</text:p></text:list-item>"
            + "<text:list-item><text:list><text:list-item><text:p>Second</text:p></text:list-item></text:list></text:list-item></text:list>"
            + "<text:list text:style-name='L2'><text:list-item><text:p>Third</text:p></text:list-item></text:list>"
            + "<text:list text:style-name='L3'><text:list-item><text:p>Fourth</text:p></text:list-item></text:list></draw:text-box></draw:frame>",
            "<text:list-style style:name='L1'><text:list-level-style-bullet text:level='1' text:bullet-char='*'><style:text-properties fo:font-family='Symbol' fo:color='#3366ff' fo:font-size='45%'/></text:list-level-style-bullet>"
            + "<text:list-level-style-bullet text:level='2' text:bullet-char='-'><style:text-properties fo:font-size='10%'/></text:list-level-style-bullet></text:list-style>"
            + "<text:list-style style:name='L2'><text:list-level-style-number text:level='1' style:num-format='a' style:num-suffix=')' text:start-value='0'/></text:list-style>"
            + "<text:list-style style:name='L3'><text:list-level-style-number text:level='1' style:num-format=''/></text:list-style>"))
            .One("p:sp/p:txBody");
        XElement[] properties = body.All("a:p/a:pPr").ToArray();

        Assert.Equal(new[] { "First", "Second", "Third", "Fourth" }, body.All("a:p/a:r/a:t").Select(text => text.Value));
        // The list nested in L1's second item gets level 1 and uses L1's level-2 bullet; the lists
        // styled L2 and L3 each start again at level 0.
        Assert.Equal(new[] { "0", "1", "0", "0" }, properties.Select(paragraph => paragraph.Attribute("lvl").Value));
        // The bullet colour keeps the source's letter case (3366ff), unlike fill colours; a 45%
        // size becomes 45000.
        Assert.Equal("3366ff", properties[0].Value("a:buClr/a:srgbClr/@val"));
        Assert.Equal("45000", properties[0].Value("a:buSzPct/@val"));
        Assert.Equal("Symbol", properties[0].Value("a:buFont/@typeface"));
        Assert.Equal("*", properties[0].Value("a:buChar/@char"));
        // A bullet size under 25% is raised to 25000.
        Assert.Equal("25000", properties[1].Value("a:buSzPct/@val"));
        Assert.Equal("-", properties[1].Value("a:buChar/@char"));
        // A start value of 0 starts at 1.
        Assert.Equal("alphaLcParenR", properties[2].Value("a:buAutoNum/@type"));
        Assert.Equal("1", properties[2].Value("a:buAutoNum/@startAt"));
        // An empty style:num-format gives no bullet at all.
        Assert.NotNull(properties[3].One("a:buNone"));
        // L1's level-2 bullet is also written into the body's list style, so lvl2pPr carries '-'.
        Assert.Equal("-", body.Value("a:lstStyle/a:lvl2pPr/a:buChar/@char"));
    }

    [Fact]
    public void ListsSavedByLibreOfficeKeepTheirNestedLevelsAndLinks() {
        // Only the outermost list names a style, and L2 is not defined in this test. The nested
        // lists carry no style name, yet levels still follow the nesting depth, and links in
        // deeper items still get relationships.
        XDocument archive = Converter.Slide("<draw:frame><draw:text-box><text:list text:style-name='L2'><text:list-item><text:p>Costs</text:p>"
            + "<text:list><text:list-item><text:p>Travel <text:a xlink:href='https://acme.test/travel'>policy</text:a></text:p>"
            + "<text:list><text:list-item><text:p>Deep <text:a xlink:href='https://acme.test/deep'>item</text:a></text:p></text:list-item></text:list>"
            + "</text:list-item></text:list></text:list-item></text:list></draw:text-box></draw:frame>");
        XElement[] paragraphs = Slide(archive).All("p:sp/p:txBody/a:p").ToArray();
        XElement relationships = archive.Entry("ppt/slides/_rels/slide1.xml.rels");

        // Value joins all a:t of a paragraph, so the plain text and the link text read as one
        // string.
        Assert.Equal(new[] { "Costs", "Travel policy", "Deep item" }, paragraphs.Select(paragraph => paragraph.Value("a:r/a:t")));
        Assert.Equal(new[] { "0", "1", "2" }, paragraphs.Select(paragraph => paragraph.Value("a:pPr/@lvl")));
        string[] ids = paragraphs.SelectMany(paragraph => paragraph.All("a:r/a:rPr/a:hlinkClick")).Select(link => link.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")).Value).ToArray();
        Assert.Equal(new[] { "https://acme.test/travel", "https://acme.test/deep" }, ids.Select(id => relationships.Value("rel:Relationship[@Id='" + id + "']/@Target")));
        // Exactly one hyperlink relationship per link.
        Assert.Equal(2, relationships.All("rel:Relationship[contains(@Type, 'hyperlink')]").Count());
    }

    [Fact]
    public void GroupsGetTheirTransformAndMemberIds() {
        // The first rectangle has id 2 and the group, as the second child, id 3. The group holds a
        // rectangle at 1cm, 2cm sized 3cm x 4cm, a line from (5cm, 1cm) to (2cm, 3cm), and a
        // circle with no geometry.
        XElement group = Slide(Converter.Slide(
            "<draw:rect/><draw:g><draw:rect svg:x='1cm' svg:y='2cm' svg:width='3cm' svg:height='4cm'/><draw:line svg:x1='5cm' svg:y1='1cm' svg:x2='2cm' svg:y2='3cm'/><draw:circle/></draw:g>"))
            .One("p:grpSp");

        Assert.Equal("3", group.Value("p:nvGrpSpPr/p:cNvPr/@id"));
        // The offset is written as text naming the calculation (onlyX, or onlyChCY below), then
        // after '@' one x,y,width,height box in EMU per member, each ended by ';'. The rectangle
        // gives 360000,720000,1080000,1440000. The line's box takes the smaller endpoint
        // coordinates (2cm, 1cm) and the differences (3cm, 2cm), giving
        // 720000,360000,1080000,720000. The circle adds no box.
        Assert.Equal("group-svgXYWidthHeight:onlyX@360000,720000,1080000,1440000;720000,360000,1080000,720000;", group.Value("p:grpSpPr/a:xfrm/a:off/@x"));
        Assert.Equal("group-svgXYWidthHeight:onlyChCY@360000,720000,1080000,1440000;720000,360000,1080000,720000;", group.Value("p:grpSpPr/a:xfrm/a:chExt/@cy"));
        // Only two members are p:sp, with ids 301 and 303, matching the group id 3 times 100 plus
        // the position of the first and third members.
        Assert.Equal(new[] { "301", "303" }, group.All("p:sp/p:nvSpPr/p:cNvPr").Select(names => names.Attribute("id").Value));
    }
}
