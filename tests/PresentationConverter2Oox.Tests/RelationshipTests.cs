/*
 * Checks the relationship parts written beside each slide: hyperlinks in text, OLE objects with
 * their VML drawing and preview images, event sounds, and notes pages. Each test converts a page
 * and reads the slide or notes entry together with its .rels entry. It then resolves the
 * relationship ids found in the markup against the Relationship elements.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// Hyperlinks, OLE objects, sounds and notes, with their relationships.
/// </summary>
public class RelationshipTests {
    /// <summary>
    /// Builds a draw element of the given name with no content except an event listener that plays
    /// Sounds/file.
    /// </summary>
    private static string Sound(string shape, string file) {
        return "<draw:" + shape + "><office:event-listeners><presentation:event-listener><presentation:sound xlink:href='Sounds/" + file + "'/></presentation:event-listener></office:event-listeners></draw:" + shape + ">";
    }

    [Fact]
    public void HyperlinksPointAtTheirRelationships() {
        // Three external links: one in a plain paragraph, one in a span inside a list item and one
        // four lists deep. The '#Slide 2' link points inside the document.
        XDocument archive = Converter.Slide("<draw:frame><draw:text-box>"
            + "<text:p>See <text:a xlink:href='http://example.com/a'>this</text:a> and <text:a xlink:href='#Slide 2'>that</text:a></text:p>"
            + "<text:list><text:list-item><text:p><text:span><text:a xlink:href='http://example.com/b'>item</text:a></text:span></text:p></text:list-item>"
            + "<text:list-item><text:list><text:list-item><text:list><text:list-item><text:list><text:list-item><text:p><text:a xlink:href='http://example.com/c'>deep</text:a></text:p>"
            + "</text:list-item></text:list></text:list-item></text:list></text:list-item></text:list></text:list-item></text:list>"
            + "</draw:text-box></draw:frame>");
        XElement body = archive.Entry("ppt/slides/slide1.xml").One("p:cSld/p:spTree/p:sp/p:txBody");
        XElement relationships = archive.Entry("ppt/slides/_rels/slide1.xml.rels");

        // Ids are read from r:id on each hlinkClick in document order, so ids[0] to ids[2] match
        // the three external links.
        string[] ids = body.All("a:p/a:r/a:rPr/a:hlinkClick").Select(link => link.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")).Value).ToArray();
        Assert.Equal(3, ids.Length);
        Assert.Equal("http://example.com/a", relationships.Value("rel:Relationship[@Id='" + ids[0] + "']/@Target"));
        Assert.Equal("http://example.com/b", relationships.Value("rel:Relationship[@Id='" + ids[1] + "']/@Target"));
        Assert.Equal("http://example.com/c", relationships.Value("rel:Relationship[@Id='" + ids[2] + "']/@Target"));
        Assert.Equal("External", relationships.Value("rel:Relationship[@Id='" + ids[0] + "']/@TargetMode"));
        // The "#" link stays in the document: no relationship.
        Assert.Equal(3, relationships.All("rel:Relationship[contains(@Type, 'hyperlink')]").Count());
    }

    [Fact]
    public void OleObjectsGetVmlShapesAndImageRelationships() {
        // Page 1 is empty. On page 2, three rectangles come before the OLE frame, and a group
        // holds a rectangle and a second object written as draw:object-ole.
        XDocument archive = Converter.Run("<office:body><office:presentation><draw:page/><draw:page><draw:rect/><draw:rect/><draw:rect/>"
            + "<draw:frame draw:id='ole1' svg:x='2.54cm' svg:y='1in' svg:width='72pt' svg:height='10mm'><draw:object xlink:href='./Object 1'/><draw:image xlink:href='./Object 1.png'/></draw:frame>"
            + "<draw:g><draw:rect/><draw:frame><draw:object-ole xlink:href='./Object 2'/></draw:frame></draw:g></draw:page></office:presentation></office:body>", "");
        XElement slide = archive.Entry("ppt/slides/slide2.xml").One("p:cSld/p:spTree");
        XElement drawing = archive.Entry("ppt/drawings/vmlDrawing2.vml");

        // The fourth child of page 2 has id 5, so its VML id is 2 x 1024 + 5.
        Assert.Equal("_x0000_s2053", slide.Value("p:graphicFrame/a:graphic/a:graphicData/p:oleObj/@spid"));
        // The grouped object's VML id uses the same 2 x 1024 base.
        Assert.Equal("_x0000_s2051", slide.Value("p:grpSp/p:graphicFrame/a:graphic/a:graphicData/p:oleObj/@spid"));
        // VML shapes appear in page order: the frame first, then the grouped object.
        Assert.Equal(new[] { "_x0000_s2053", "_x0000_s2051" }, drawing.All("v:shape").Select(shape => shape.Attribute("id").Value));
        // 2.54cm, 1in and 72pt each equal 72pt; 10mm is about 28.3pt and is written as 28pt.
        Assert.Equal("position:absolute;left:72pt;top:72pt;width:72pt;height:28pt", drawing.Value("v:shape[1]/@style"));
        XElement images = archive.Entry("ppt/drawings/_rels/vmlDrawing2.vml.rels");
        foreach (XElement image in drawing.All("v:shape/v:imagedata")) {
            string id = image.Attribute(XName.Get("relid", "urn:schemas-microsoft-com:office:office")).Value;
            Assert.StartsWith("../media/oleObjectImage_", images.Value("rel:Relationship[@Id='" + id + "']/@Target"));
        }
        Assert.Equal("../drawings/vmlDrawing2.vml", archive.Entry("ppt/slides/_rels/slide2.xml.rels").Value("rel:Relationship[@Id='rId3']/@Target"));
        // Page 1 has no OLE object, so no VML drawing is written for it.
        Assert.Null(archive.Entry("ppt/drawings/vmlDrawing1.vml"));
    }

    [Fact]
    public void EachSoundIsLinkedOnce() {
        // Four shapes with ids 2 to 5 by position: chime, chime again, bell, and a rectangle with
        // chime.
        XElement relationships = Converter.Slide(Sound("custom-shape", "chime.wav") + Sound("custom-shape", "chime.wav") + Sound("custom-shape", "bell.wav") + Sound("rect", "chime.wav"))
            .Entry("ppt/slides/_rels/slide1.xml.rels");

        // The second custom shape with chime.wav adds none; a rectangle is checked against the custom shapes.
        Assert.Equal(new[] { "sound2", "sound4" }, relationships.All("rel:Relationship[contains(@Type, 'audio')]").Select(sound => sound.Attribute("Id").Value));
        // Each relationship id is 'sound' plus the id of the first shape using that file: chime is
        // sound2, and bell, on the third child, is sound4. The file under Sounds/ is linked from
        // ../media/.
        Assert.Equal("../media/bell.wav", relationships.Value("rel:Relationship[@Id='sound4']/@Target"));
    }

    [Fact]
    public void NotesBecomeANotesSlideLinkedToItsSlide() {
        // The notes frame holds a paragraph, a one-item list and a paragraph with a link; the page
        // thumbnail adds no text.
        XDocument archive = Converter.Slide("<presentation:notes><draw:page-thumbnail/><draw:frame><draw:text-box><text:p>Say hello</text:p>"
            + "<text:list><text:list-item><text:p>then this</text:p></text:list-item></text:list>"
            + "<text:p>Mention the <text:a xlink:href='https://acme.test/notes'>notes link</text:a></text:p></draw:text-box></draw:frame></presentation:notes>");

        XElement notes = archive.Entry("ppt/notesSlides/notesSlide1.xml");
        XElement relationships = archive.Entry("ppt/notesSlides/_rels/notesSlide1.xml.rels");
        Assert.Equal("body", notes.Value("p:cSld/p:spTree/p:sp/p:nvSpPr/p:nvPr/p:ph/@type"));
        // Each paragraph and list item becomes body text, and the link text stays a run of its
        // own.
        Assert.Equal(new[] { "Say hello", "then this", "Mention the ", "notes link" }, notes.All("p:cSld/p:spTree/p:sp/p:txBody/a:p/a:r/a:t").Select(text => text.Value));
        // WriteNotesSlideRelationships links only the slide and the notes master, so the notes text links nothing.
        Assert.All(notes.Descendants().Attributes(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")), id => Assert.NotNull(relationships.One("rel:Relationship[@Id='" + id.Value + "']")));
        // In the notes relationships rId2 points to the slide; in the slide's relationships rId2
        // points to the notes slide.
        Assert.Equal("../slides/slide1.xml", relationships.Value("rel:Relationship[@Id='rId2']/@Target"));
        Assert.Equal("../notesSlides/notesSlide1.xml", archive.Entry("ppt/slides/_rels/slide1.xml.rels").Value("rel:Relationship[@Id='rId2']/@Target"));
    }
}
