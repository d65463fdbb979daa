/*
 * Checks the slide masters and slide layouts written for each master page, and the order of the
 * archive's entries. Each test builds styles.xml around Converter.Master, sometimes adding frames
 * or styles, runs the conversion and reads masters and layouts through Entry. The checks cover
 * entry order and layout links, the locale and prompt text of master placeholders, text taken from
 * master frames, and the date, footer and number placeholders carried into layouts.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The archive's entries, the slide masters' text and the layouts' placeholders.
/// </summary>
public class MasterTests {
    [Fact]
    public void ArchiveHasEntriesPerMasterAndPage() {
        XDocument archive = Converter.Run(
            "<office:body><office:presentation><draw:page draw:master-page-name='Default'/><draw:page draw:master-page-name='Other'/></office:presentation></office:body>",
            "<office:master-styles>" + Converter.Master() + Converter.Master("", "Other") + "</office:master-styles>");

        // Each master is followed by its two layouts, with layout numbers continuing across
        // masters (1-2, then 3-4). The slides come only after all masters, each followed by its
        // relationships part.
        Assert.Equal(new[] {
            "ppt/slideMasters/slideMaster1.xml", "ppt/slideLayouts/slideLayout1.xml", "ppt/slideLayouts/slideLayout2.xml",
            "ppt/slideMasters/slideMaster2.xml", "ppt/slideLayouts/slideLayout3.xml", "ppt/slideLayouts/slideLayout4.xml",
            "ppt/slides/slide1.xml", "ppt/slides/_rels/slide1.xml.rels", "ppt/slides/slide2.xml", "ppt/slides/_rels/slide2.xml.rels",
        }, archive.Root.Elements().Select(entry => entry.Attributes().Single().Value));
        // Each slide uses the first layout of its own master.
        Assert.Equal("../slideLayouts/slideLayout3.xml", archive.Entry("ppt/slides/_rels/slide2.xml.rels").Value("rel:Relationship[@Id='rId1']/@Target"));
    }

    [Fact]
    public void MasterTitleAndBodyTakeTheLocaleOfTheirStyles() {
        // The styles are found by the master's name plus the frame class, Default-title and
        // Default-outline1, and their asian language and country are joined as language-country.
        XDocument archive = Converter.Run("",
            "<office:styles><style:style style:name='Default-title'><style:text-properties style:language-asian='fr' style:country-asian='CA'/></style:style>"
            + "<style:style style:name='Default-outline1'><style:text-properties style:language-asian='de' style:country-asian='DE'/></style:style></office:styles>"
            + "<office:master-styles>" + Converter.Master() + "</office:master-styles>");
        XElement master = archive.Entry("ppt/slideMasters/slideMaster1.xml");

        XElement title = master.One("p:cSld/p:spTree/p:sp[p:nvSpPr/p:nvPr/p:ph/@type='title']");
        Assert.Equal("fr-CA", title.Value("p:txBody/a:p/a:r/a:rPr/@lang"));
        Assert.Equal("Click to edit the title text format", title.Value("p:txBody/a:p/a:r/a:t"));
        // The title frame's svg:x of 1cm becomes 360000 EMU.
        Assert.Equal("360000", title.Value("p:spPr/a:xfrm/a:off/@x"));
        // An empty body frame falls back to the five prompt paragraphs.
        XElement body = master.One("p:cSld/p:spTree/p:sp[p:nvSpPr/p:nvPr/p:ph/@type='body']");
        Assert.Equal(new[] { "Click to edit Master text styles", "Second level", "Third level", "Fourth level", "Fifth level" }, body.All("p:txBody/a:p/a:r/a:t").Select(text => text.Value));
        // The prompt paragraphs take levels 0 to 4 in order, and every run carries the outline1
        // locale.
        Assert.Equal(new[] { "0", "1", "2", "3", "4" }, body.All("p:txBody/a:p/a:pPr").Select(properties => properties.Attribute("lvl").Value));
        Assert.All(body.All("p:txBody/a:p/a:r/a:rPr"), properties => Assert.Equal("de-DE", properties.Attribute("lang").Value));
        Assert.NotNull(master.One("p:clrMap[@bg1='lt1' and @folHlink='folHlink']"));
    }

    [Fact]
    public void MasterTextComesFromTheFramesWhenTheyHaveIt() {
        XDocument archive = Converter.Run("", "<office:master-styles><style:master-page style:name='Default'>"
            + "<draw:frame presentation:class='title'><draw:text-box><text:p>Big <text:span>title</text:span></text:p></draw:text-box></draw:frame>"
            + "<draw:frame presentation:class='outline'><draw:text-box><text:list><text:list-item><text:p>One</text:p></text:list-item></text:list><text:list><text:list-item><text:p>Two</text:p></text:list-item></text:list></draw:text-box></draw:frame>"
            + "</style:master-page></office:master-styles>");
        XElement master = archive.Entry("ppt/slideMasters/slideMaster1.xml");

        // Spans win over whole paragraphs; without a title style the locale is en-US.
        Assert.Equal("title", master.Value("p:cSld/p:spTree/p:sp[1]/p:txBody/a:p/a:r/a:t"));
        Assert.Equal("en-US", master.Value("p:cSld/p:spTree/p:sp[1]/p:txBody/a:p/a:r/a:rPr/@lang"));
        // One paragraph per list, its level the list's position.
        Assert.Equal(new[] { "One", "Two" }, master.All("p:cSld/p:spTree/p:sp[2]/p:txBody/a:p/a:r/a:t").Select(text => text.Value));
        // The two lists are siblings, not nested, yet the second paragraph still gets level 1.
        Assert.Equal(new[] { "0", "1" }, master.All("p:cSld/p:spTree/p:sp[2]/p:txBody/a:p/a:pPr").Select(properties => properties.Attribute("lvl").Value));
    }

    [Fact]
    public void LayoutsCarryTheMastersDateFooterAndNumberPlaceholders() {
        XDocument archive = Converter.Run("", "<office:master-styles>" + Converter.Master(
            "<draw:frame presentation:class='page-number'/><draw:frame presentation:class='footer'/><draw:frame presentation:class='date-time'/>") + "</office:master-styles>");

        foreach (string layout in new[] { "ppt/slideLayouts/slideLayout1.xml", "ppt/slideLayouts/slideLayout2.xml" }) {
            // On each layout, shapes with an id of 5 or more are the date, footer and number
            // placeholders; the XPath comparison is numeric.
            XElement[] placeholders = archive.Entry(layout).All("p:cSld/p:spTree/p:sp[p:nvSpPr/p:cNvPr/@id >= 5]/p:nvSpPr").ToArray();
            Assert.Equal(new[] { "dt", "ftr", "sldNum" }, placeholders.Select(shape => shape.Value("p:nvPr/p:ph/@type")));
            // The idx values 10, 11 and 12 and the names follow the order dt, ftr, sldNum, not the
            // order of the frames on the master (page-number, footer, date-time).
            Assert.Equal(new[] { "10", "11", "12" }, placeholders.Select(shape => shape.Value("p:nvPr/p:ph/@idx")));
            Assert.Equal(new[] { "Date Placeholder 4", "Footer Placeholder 5", "Slide Number Placeholder 6" }, placeholders.Select(shape => shape.Value("p:cNvPr/@name")));
        }
        // The two layouts of a master differ in type: the first is objTx, the second picTx.
        Assert.Equal("objTx", archive.Entry("ppt/slideLayouts/slideLayout1.xml").Attribute("type").Value);
        Assert.Equal("picTx", archive.Entry("ppt/slideLayouts/slideLayout2.xml").Attribute("type").Value);
        // On the master itself, the date placeholder's shape id is 4.
        Assert.Equal("4", archive.Entry("ppt/slideMasters/slideMaster1.xml").Value("p:cSld/p:spTree/p:sp[p:nvSpPr/p:nvPr/p:ph/@type='dt']/p:nvSpPr/p:cNvPr/@id"));
    }

    [Fact]
    public void MasterWithoutFooterFrameGetsNoFooterPlaceholder() {
        // Only a date-time frame is added, so the layout gets the dt placeholder but neither ftr
        // nor sldNum.
        XDocument archive = Converter.Run("", "<office:master-styles>" + Converter.Master("<draw:frame presentation:class='date-time'/>") + "</office:master-styles>");

        XElement layout = archive.Entry("ppt/slideLayouts/slideLayout1.xml");
        Assert.Single(layout.All("p:cSld/p:spTree/p:sp/p:nvSpPr/p:nvPr/p:ph[@type='dt']"));
        Assert.Empty(layout.All("p:cSld/p:spTree/p:sp/p:nvSpPr/p:nvPr/p:ph[@type='ftr' or @type='sldNum']"));
    }
}
