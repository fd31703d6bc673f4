/*
 * Checks the markup that the display controls write into Display.aspx, and the links they add to
 * the head, by matching strings and regexes against the page as Site.Get decodes it. The
 * constructor fetches the page, and xUnit builds a new instance for each test, so each test works
 * on its own GET with no post back. Head narrows the page to its head element for counting links.
 * Many tests count a link or a function to show that several controls of one kind register it only
 * once. The last test compares this page with sub/Prefix.aspx to check the relative prefix on head
 * links.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace WebUI.WebControls.Tests
{
    [Collection("site")]
    public class DisplayTests
    {
        private readonly Site _site;
        private readonly string _html;

        public DisplayTests(Site site)
        {
            _site = site;
            _html = site.Get("Display.aspx");
        }

        /// <summary>
        /// Site.Head returns the whole head element, so a count made on it ignores the same text
        /// written elsewhere in the body.
        /// </summary>
        private string Head
        {
            get { return Site.Head(_html); }
        }

        [Fact]
        public void DateTextBox_WritesReadOnlyBoxAndCalendarHook_AndTheHeadLinksOnce()
        {
            // The date box is written read-only, and its em hook passes true, the two linked box
            // ids and a callback name to calendar.setHook.
            Assert.Contains("<span class=\"calendar_con\"><input type=\"text\" readonly=\"ReadOnly\" name=\"dFrom\" id=\"dFrom\" class=\"webtext\" />"
                + "<em onclick=\"calendar.setHook(this,true,'dFrom','dTo','picked');\" author=\"f\" class=\"calendar_img\"></em></span>", _html);
            // A second date box writes false and three empty strings, so DateTextBox always passes
            // five arguments; compare HtmlDateText below, which passes four when no selection
            // function is set.
            Assert.Contains("<em onclick=\"calendar.setHook(this,false,'','','');\"", _html);
            // The page holds at least two date boxes, and a count of exactly one shows that the
            // stylesheet is added to the head only once.
            Assert.Equal(1, Site.Count(Head, "<link href=\"css/calendar.css\" rel=\"stylesheet\" type=\"text/css\" />"));
        }

        [Fact]
        public void FrameworkWrappers_KeepTheServerIdInsideANamingContainer()
        {
            // The posted name carries the repeater's rp$ctl00$ prefix while the id stays the bare
            // server id.
            Assert.Contains("<select name=\"rp$ctl00$ddl\" id=\"ddl\">", _html);
            // Any attributes may come before the id, so for the grid view only the id is pinned.
            Assert.Matches("<table [^>]*id=\"gv\"", _html);
            Assert.Contains("<span id=\"lb\">label</span>", _html);
            Assert.Contains("<select name=\"rp$ctl00$lst\" size=\"4\" id=\"lst\">", _html);
            Assert.Contains("<table id=\"rbl\">", _html);
        }

        [Fact]
        public void GridTable_WritesSettingsAndBinding_AndTheFirstGridDecidesTheHead()
        {
            // The first grid writes each of its settings as an attribute of its wrapper div;
            // opcell holds two entries split by ℃, and each entry's parts are split by "|".
            Assert.Contains("<div id=\"g1_div\" class=\"divTable\" ptype=\"user\" pcur=\"2\" psize=\"5\" pkeys=\"id\" changeth=\"1\" order=\"name\" "
                + "opcell=\"url|Edit|edit.aspx℃func|Del|del\" where=\"a=1\" editurl=\"edit.aspx\" style=\"width:300px;\">", _html);
            // The binding script names the grid by its id, and JsGridTable finds the wrapper div
            // as id plus "_div".
            Assert.Contains("<script type=\"text/javascript\">$jsGridTable=new JsGridTable('g1');$jsGridTable.GridTableBind();</script>", _html);
            // The second grid sets nothing, so this shows the defaults the test expects: page 1,
            // 20 rows a page, changeth 0, and empty strings for every other setting.
            Assert.Contains("<div id=\"g2_div\" class=\"divTable\" ptype=\"\" pcur=\"1\" psize=\"20\" pkeys=\"\" changeth=\"0\" order=\"\" opcell=\"\" where=\"\" editurl=\"\">", _html);
            // There are two grids on the page, but each stylesheet and script link appears once in
            // the head.
            Assert.Equal(1, Site.Count(Head, "Css/uiTable.css"));
            Assert.Equal(1, Site.Count(Head, "js/plugins/jquery.xslt.js"));
            Assert.Equal(1, Site.Count(Head, "js/plugins/jquery.tableresizer.js"));
            // The grid of sub/Prefix.aspx has no ResizeColumn.
            Assert.DoesNotContain("jquery.tableresizer.js", _site.Get("sub/Prefix.aspx"));
        }

        [Fact]
        public void HtmlNumberText_WritesNumberHooksAndUpDownLinks()
        {
            string box = Site.Tag(_html, "hn");
            // In allowNumber(this,2,1,500,true) the bounds are 1 and 500, and k() runs after the
            // built-in call; the blur hook likewise resets the class and calls correctNumber
            // before b().
            Assert.Equal("allowNumber(this,2,1,500,true);k()", Site.Attr(box, "onkeyup"));
            Assert.Equal("this.className='webtext';correctNumber(this);b()", Site.Attr(box, "onblur"));
            Assert.Equal("5", Site.Attr(box, "value"));
            // The minus link passes the lower bound 1 and the plus link the upper bound 500, the
            // same numbers as in the keyup call.
            Assert.Contains("onclick=\"downNumber(this,1)\" >-</a>", _html);
            Assert.Contains("onclick=\"upNumber(this,500)\">+</a>", _html);
        }

        [Fact]
        public void TextBox_ShowsTheHintWhenEmpty_AndRegistersItsScriptOnce()
        {
            // With no text, the hint itself is the value and the class is webtext_default; the
            // focus and blur hooks get the hint so that script can clear it and restore it.
            string hint = Site.Tag(_html, "tHint");
            Assert.Equal("Enter name", Site.Attr(hint, "value"));
            Assert.Equal("webtext_default", Site.Attr(hint, "class"));
            Assert.Equal("txtFocus(this,'Enter name');", Site.Attr(hint, "onfocus"));
            Assert.Equal("txtBlur(this,'Enter name');", Site.Attr(hint, "onblur"));
            Assert.Equal("off", Site.Attr(hint, "AutoComplete"));
            // These functions are written inline in the body, so the count is over the whole page;
            // exactly one copy of each shows the script is registered once.
            Assert.Equal(1, Site.Count(_html, "function txtFocus(obj,txt)"));
            Assert.Equal(1, Site.Count(_html, "function txtBlur(obj,txt)"));
        }

        [Fact]
        public void TextBox_WithTextSwapsClassesOnFocus_AndOwnClassKeepsItsClass()
        {
            // A box that has text gets no hint hooks, and its focus and blur only swap between
            // webtext_focus and webtext.
            string plain = Site.Tag(_html, "tPlain");
            Assert.Equal("abc", Site.Attr(plain, "value"));
            Assert.Equal("webtext", Site.Attr(plain, "class"));
            Assert.Equal("this.className='webtext_focus';", Site.Attr(plain, "onfocus"));
            Assert.Equal("this.className='webtext';", Site.Attr(plain, "onblur"));
            Assert.Equal("ime-mode:disabled", Site.Attr(plain, "style"));
            // The whole tag is compared, to show that a CssClass set in markup stays and no focus
            // or blur hooks are written.
            Assert.Equal("<input type=\"text\" name=\"tOwn\" id=\"tOwn\" class=\"mine\" />", Site.Tag(_html, "tOwn"));
        }

        [Fact]
        public void WebButton_WritesHoverSwapClickStyleAndDisabled()
        {
            // Comparing the whole tag also pins the attribute order; mouseover swaps to class o
            // and mouseout back to n.
            Assert.Equal("<input id=\"wb\" class=\"n\" onmouseover=\"this.className='o'\" onmouseout=\"this.className='n'\" disabled=\"disabled\" "
                + "onclick=\"go()\" value=\"Web\" type=\"button\" style=\"width:9px\" />", Site.Tag(_html, "wb"));
            // With no classes set, the button falls back to webbtn in its hover hooks.
            Assert.Equal("this.className='webbtn'", Site.Attr(Site.Tag(_html, "wbPlain"), "onmouseover"));
        }

        [Fact]
        public void CButton_PicksItsClass_WithHoverClickAndBorderStyle()
        {
            // The short button's style gets border:0px placed before the width given in markup.
            string shortBtn = Site.Tag(_html, "cbShort");
            Assert.Equal("short_btn", Site.Attr(shortBtn, "class"));
            Assert.Equal("this.className='over'", Site.Attr(shortBtn, "onmouseover"));
            Assert.Equal("this.className='short_btn'", Site.Attr(shortBtn, "onmouseout"));
            Assert.Equal("go()", Site.Attr(shortBtn, "onclick"));
            Assert.Equal("border:0px;width:9px", Site.Attr(shortBtn, "style"));
            Assert.Null(Site.Attr(shortBtn, "disabled"));
            // A disabled CButton keeps its class but gets no hover hooks.
            string rever = Site.Tag(_html, "cbRever");
            Assert.Equal("rever_btn", Site.Attr(rever, "class"));
            Assert.Equal("disabled", Site.Attr(rever, "disabled"));
            Assert.Null(Site.Attr(rever, "onmouseover"));
            Assert.Equal("normal_btn", Site.Attr(Site.Tag(_html, "cbNormal"), "class"));
            // A class set in markup wins over the class the button would pick for itself.
            Assert.Equal("big", Site.Attr(Site.Tag(_html, "cbOwn"), "class"));
        }

        [Fact]
        public void HtmlInputs_AreWrittenByHand_AndPostUnderTheBareId()
        {
            // These inputs write the bare id as their name, so they post under the id and not
            // under a name qualified by a container.
            Assert.Equal("<input id=\"ht\" name=\"ht\" class=\"webtext\" readonly=\"readonly\" maxlength=\"9\" value=\"t1\" type=\"text\" style=\"color:red\" />", Site.Tag(_html, "ht"));
            Assert.Equal("<input id=\"hh\" name=\"hh\" autocomplete=\"off\" value=\"h1\" type=\"hidden\" />", Site.Tag(_html, "hh"));
            Assert.Contains("<input id=\"hc\" checked=\"true\" type=\"checkbox\" /><label>Tick</label>", _html);
        }

        [Fact]
        public void HtmlDateText_AddsCalendarHook_WithSelFuncOnlyWhenSet_AndNoneWhenDisabled()
        {
            // The hook passes true, both linked ids and the selection function sel.
            Assert.Contains("<input id=\"hd1\" name=\"hd1\" class=\"webtext\" readonly=\"readonly\" type=\"text\" />"
                + "<span onclick=\"calendar.setHook(this,true,'a','b','sel');\" author=\"f\" class=\"calendar_img\"></span>", _html);
            // With no selection function, the hook has only four arguments.
            Assert.Contains("<span onclick=\"calendar.setHook(this,false,'','');\" author=\"f\" class=\"calendar_img\"></span>", _html);
            // A disabled date text still writes the icon span, but the span has no onclick.
            Assert.Contains("<input id=\"hd3\" name=\"hd3\" class=\"webtext\" readonly=\"readonly\" type=\"text\" /><span author=\"f\" class=\"calendar_img\"></span>", _html);
            Assert.Equal(1, Site.Count(Head, "Css/uiCalendar.css"));
        }

        [Fact]
        public void WebEditor_WritesTheToolbarOfEachShowType_AndItsHeadOnce()
        {
            // Each show type yields its own buttonList; the instance is named nic_ plus the editor
            // id, and imageMaxWidth is written only for editors that set it, as the reply editor
            // shows.
            Assert.Contains("nic_edAll = new nicEditor({ buttonList: ['fontFamily','fontSize','bold', 'italic','forecolor','bgcolor','left','center','right','face','image','video']});"
                + "nic_edAll.imageMaxWidth='800';nic_edAll.panelInstance('edAll');", _html);
            Assert.Contains("nic_edReply = new nicEditor({ buttonList: ['bold', 'italic','forecolor', 'face']});nic_edReply.panelInstance('edReply');", _html);
            Assert.Contains("nic_edEdit = new nicEditor({ buttonList: ['fontFamily','fontSize','bold', 'italic','forecolor', 'face']});"
                + "nic_edEdit.imageMaxWidth='600';nic_edEdit.panelInstance('edEdit');", _html);
            Assert.Equal(1, Site.Count(Head, "<style type=\"text/css\">.nicEdit-face{"));
            Assert.Equal(1, Site.Count(Head, "<script type=\"text/javascript\" src=\"js/nicEdit.js\"></script>"));
            // insertImage goes to the editor last selected, not to the first on the page.
            Assert.Contains("function insertImage(img,w,h){nic_image.nicPanel.findButton(\"image\").selectImage(img,w,h);}", Head);
            // Each editor's selected event stores that editor in nic_image, which is the object
            // insertImage uses.
            Assert.Contains("nic_edReply.addEvent('selected',function(){nic_image = nic_edReply;});", _html);
            // The page holds three editors but only one insertImage function.
            Assert.Equal(1, Site.Count(_html, "function insertImage"));
        }

        [Fact]
        public void PathPrefix_APageOneFolderDownGetsDotDotBeforeEveryHeadLink()
        {
            string head = Site.Head(_site.Get("sub/Prefix.aspx"));
            // Collects the value of every href and src attribute in the head.
            MatchCollection links = Regex.Matches(head, "(?:href|src)=\"([^\"]*)\"");
            // The prefixed page has nine head links and each one starts with "../"; none on
            // Display.aspx does, so the prefix follows the folder depth of the page.
            Assert.Equal(9, links.Count);
            foreach (Match link in links)
                Assert.StartsWith("../", link.Groups[1].Value);
            foreach (Match link in Regex.Matches(Head, "(?:href|src)=\"([^\"]*)\""))
                Assert.DoesNotContain("../", link.Groups[1].Value);
        }
    }
}
