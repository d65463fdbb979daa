/*
 * Checks how the main sequence of a page's custom animation becomes the slide's p:timing tree.
 * Timing puts effect markup into a page that holds a two-paragraph frame and a custom shape. It
 * converts the page through Converter.Slide and returns the slide's p:timing element, or null when
 * the slide has none. The tests then walk the nested time nodes (root, main sequence, click group,
 * with/after group, effect) and check preset attributes, targets, delays and converted behaviours.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The custom animation's timing tree.
/// </summary>
public class AnimationTests {
    /// <summary>
    /// The timing of a page whose first click group holds a with/after group of effects, then more
    /// with/after groups; more click groups follow.
    /// </summary>
    private static XElement Timing(string effects, string groups = "", string clickGroups = "") {
        // The frame is the page's first child and the custom shape its second, so their shape ids
        // are 2 and 3; effects refer to them by draw:id title, second and star. effects fills the
        // first with/after group of the first click group, groups follows that group in the same
        // click group, and clickGroups follows the first click group.
        return Converter.Slide("<draw:frame draw:id='title'><draw:text-box><text:p>A</text:p><text:p text:id='second'>B</text:p></draw:text-box></draw:frame><draw:custom-shape draw:id='star'/>"
            + "<anim:par><anim:seq presentation:node-type='main-sequence'><anim:par smil:begin='next'><anim:par smil:begin='0s'>" + effects
            + "</anim:par>" + groups + "</anim:par>" + clickGroups + "</anim:seq></anim:par>").Entry("ppt/slides/slide1.xml").One("p:timing");
    }

    [Fact]
    public void EffectsBecomeTimeNodesOnTheirShapes() {
        XElement timing = Timing(
            "<anim:par presentation:node-type='on-click' presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-appear'>"
            + "<anim:set smil:dur='0.001s' smil:targetElement='star' smil:attributeName='visibility' smil:to='visible'/></anim:par>"
            + "<anim:par smil:begin='1.5s' presentation:node-type='after-previous' presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-wipe' presentation:preset-sub-type='from-left'>"
            + "<anim:transitionFilter smil:dur='0.5s' smil:targetElement='second' smil:type='barWipe' smil:subtype='leftToRight'/></anim:par>"
            + "<anim:par presentation:preset-class='emphasis' presentation:preset-id='ooo-emphasis-spin'>"
            + "<anim:animateTransform smil:dur='2s' smil:targetElement='title' smil:by='360' svg:type='rotate'/></anim:par>");

        Assert.Equal("tmRoot", timing.Value("p:tnLst/p:par/p:cTn/@nodeType"));
        // Each effect sits five cTn levels below the root: root, main sequence, click group,
        // with/after group, effect. All three effects here share one with/after group, so they
        // come back in document order.
        XElement[] effects = timing.All("p:tnLst/p:par/p:cTn/p:childTnLst/p:seq/p:cTn/p:childTnLst/p:par/p:cTn/p:childTnLst/p:par/p:cTn/p:childTnLst/p:par/p:cTn").ToArray();
        Assert.Equal(new[] { "1", "22", "8" }, effects.Select(effect => effect.Attribute("presetID").Value));
        Assert.Equal(new[] { "entr", "entr", "emph" }, effects.Select(effect => effect.Attribute("presetClass").Value));
        Assert.Equal(new[] { "0", "8", "0" }, effects.Select(effect => effect.Attribute("presetSubtype").Value));
        Assert.Equal(new[] { "clickEffect", "afterEffect", "clickEffect" }, effects.Select(effect => effect.Attribute("nodeType").Value));
        // smil:begin='1.5s' on the after-previous effect becomes a start delay in milliseconds,
        // 1.5 x 1000 = 1500.
        Assert.Equal("1500", effects[1].Value("p:stCondLst/p:cond/@delay"));
        // The custom shape is the page's second child, so its id is 3; the paragraph is the frame's second.
        Assert.Equal("3", effects[0].Value("p:childTnLst/p:set/p:cBhvr/p:tgtEl/p:spTgt/@spid"));
        Assert.Equal("visible", effects[0].Value("p:childTnLst/p:set/p:to/p:strVal/@val"));
        XElement wipe = effects[1].One("p:childTnLst/p:animEffect");
        Assert.Equal("wipe(right)", wipe.Attribute("filter").Value);
        // The wipe targets the paragraph with text:id 'second', which resolves to its frame's
        // shape id 2 plus a paragraph range; st is 1 because that paragraph is the frame's second,
        // counted from 0.
        Assert.Equal("2", wipe.Value("p:cBhvr/p:tgtEl/p:spTgt/@spid"));
        Assert.Equal("1", wipe.Value("p:cBhvr/p:tgtEl/p:spTgt/p:txEl/p:pRg/@st"));
        // smil:by='360' becomes 360 x 60000 = 21600000, and smil:dur='2s' becomes 2000
        // milliseconds.
        Assert.Equal("21600000", effects[2].Value("p:childTnLst/p:animRot/@by"));
        Assert.Equal("2000", effects[2].Value("p:childTnLst/p:animRot/p:cBhvr/p:cTn/@dur"));
    }

    [Fact]
    public void IteratedEffectsGetTheirIterateType() {
        // The anim:iterate element carries the target and the preset itself, so the effect's cTn
        // is found by its presetID rather than by a fixed path.
        XElement effect = Timing("<anim:iterate presentation:preset-class='exit' presentation:preset-id='ooo-exit-fade-out' smil:targetElement='title' anim:iterate-type='by-word' anim:iterate-interval='0.05s'>"
            + "<anim:transitionFilter smil:dur='1s' smil:type='fade' smil:mode='out'/></anim:iterate>").One(".//p:par/p:cTn[@presetID]");

        // by-word maps to 'wd' and the 0.05s interval is written as 5000; the fade with
        // smil:mode='out' targets the title frame, shape id 2.
        Assert.Equal("wd", effect.Value("p:iterate/@type"));
        Assert.Equal("5000", effect.Value("p:iterate/p:tmPct/@val"));
        Assert.Equal("out", effect.Value("p:childTnLst/p:animEffect/@transition"));
        Assert.Equal("2", effect.Value("p:childTnLst/p:animEffect/p:cBhvr/p:tgtEl/p:spTgt/@spid"));
    }

    [Fact]
    public void UnsupportedOrUnresolvedEffectsAreLeftOut() {
        // The three effects are dropped for different reasons: the fly-in preset, a target id that
        // no shape carries, and an anim:animate of the x attribute.
        string flyIn = "<anim:par presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-fly-in'><anim:set smil:targetElement='star' smil:attributeName='visibility' smil:to='visible'/></anim:par>";
        string unresolved = "<anim:par presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-appear'><anim:set smil:targetElement='nowhere' smil:attributeName='visibility' smil:to='visible'/></anim:par>";
        string appear = "<anim:par presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-appear'><anim:set smil:targetElement='star' smil:attributeName='visibility' smil:to='visible'/></anim:par>";

        // A page whose effects are all skipped gets no timing.
        Assert.Null(Timing(flyIn + unresolved + "<anim:par presentation:preset-class='entrance' presentation:preset-id='ooo-entrance-appear'><anim:animate smil:targetElement='star' smil:attributeName='x'/></anim:par>"));
        // Beside a converted effect, a with/after group and a click group left without effects get no time node.
        XElement timing = Timing(appear, "<anim:par smil:begin='0s'>" + flyIn + "</anim:par>", "<anim:par smil:begin='next'><anim:par smil:begin='0s'>" + unresolved + "</anim:par></anim:par>");
        Assert.Empty(timing.All(".//p:childTnLst[not(*)]"));
        Assert.Equal("1", timing.Value(".//p:cTn[@presetID]/@presetID"));
        // Outside the one converted effect, only the root, main sequence, click group and
        // with/after group remain, and their ids run 1 to 4 with no gaps, so dropped groups
        // consume no ids.
        Assert.Equal(new[] { "1", "2", "3", "4" }, timing.All(".//p:cTn[not(@presetID) and not(ancestor::p:cTn[@presetID])]").Select(node => node.Attribute("id").Value));
    }
}
