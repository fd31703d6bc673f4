/*
 * Checks the Pager and WebPager bars on Pager.aspx, Url.aspx and Clone.aspx: numbered windows, the
 * jump box and drop-down, image links, disabled and single-page bars, clones, and paging by URL.
 * Bar cuts out the inner markup of one bar by its div id, and Text flattens that to its visible
 * words, so a window's layout can be compared as one short string. The post-back tests send what a
 * rendered link or box would send, then read the result label, where the page logs "changing" and
 * "changed" as its handlers run.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace WebUI.WebControls.Tests
{
    [Collection("site")]
    public class PagerTests
    {
        private readonly Site _site;

        public PagerTests(Site site)
        {
            _site = site;
        }

        /// <summary>The inside of the bar whose id is id.</summary>
        private static string Bar(string html, string id)
        {
            // The lazy group ends at the first </div>, so a bar with a nested div would be cut
            // short; Singleline lets "." cross line breaks.
            return Regex.Match(html, "<div id=\"" + id + "\"[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>The texts of a bar with its tags taken out, one space apart.</summary>
        private static string Text(string bar)
        {
            // A tag only matches when "<" is followed by a letter or "/", so "<<" and "|<" stay as
            // text. Each tag becomes a space and runs of white space shrink to one, so "<span
            // class=\"P_nCurrent\">3</span><a ...>4</a>" reads "3 4".
            return Regex.Replace(Regex.Replace(bar, "<[a-zA-Z/][^>]*>", " "), "\\s+", " ").Trim();
        }

        [Fact]
        public void PostBackLink_FiresPageChangingAndPageChanged_AndACancelKeepsThePage()
        {
            string html = _site.Get("Pager.aspx");
            // A numbered link posts back with the pager's id as target and the page number as
            // event argument.
            Assert.Contains("<a href=\"javascript:__doPostBack('p','3')\" title=\"3\" class=\"P_nDefault\">3</a>", html);

            // This sends what the link for page 3 would send.
            string third = _site.Post("Pager.aspx", html, "__EVENTTARGET", "p", "__EVENTARGUMENT", "3");
            Assert.Equal("changing 3 changed 3", Site.Result(third));
            Assert.Contains("<span class=\"P_nCurrent\">3</span>", Bar(third, "p"));

            // The page's handler cancels page 9.
            string cancelled = _site.Post("Pager.aspx", third, "__EVENTTARGET", "p", "__EVENTARGUMENT", "9");
            // Since the handler cancels, only "changing 9" is logged, and the bar still marks page
            // 3 as current because this post came from the page that showed 3.
            Assert.Equal("changing 9", Site.Result(cancelled));
            Assert.Contains("<span class=\"P_nCurrent\">3</span>", Bar(cancelled, "p"));
        }

        [Fact]
        public void JumpBoxAndDropDown_PostTheTypedPage_AndTheirScriptIsWrittenOnce()
        {
            string html = _site.Get("Pager.aspx");
            // The keydown hook passes the box id, current page 1 and page count 10, and on Enter
            // it posts back to p with an empty argument.
            Assert.Equal("if(P_InputEnter$(event,'p_input',1,10)){__doPostBack('p','')}", Site.Attr(Site.Tag(html, "p_input"), "onkeydown"));
            Assert.Equal("return P_checkText('p_input',1,10)", Site.Attr(Site.Tag(html, "p_bnt"), "onclick"));
            Assert.Equal("__doPostBack('pimg','')", Site.Attr(Site.Tag(html, "pimg_input"), "onchange"));
            // Several bars on the page use these functions, but each is written once.
            foreach (string function in new[] { "function P_checkText(id,current,pageCount)", "function P_InputEnter$(e,id,current,pageCount)", "function P_gotoPage(box,pageUrl)" })
                Assert.Equal(1, Site.Count(html, function));

            // Enter in the box posts back with no argument; the typed page comes under p_input.
            string typed = _site.Post("Pager.aspx", html, "__EVENTTARGET", "p", "__EVENTARGUMENT", "", "p_input", "6");
            Assert.Equal("changing 6 changed 6", Site.Result(typed));
            // The go button is a submit named with the pager's UniqueID.
            Assert.Equal("changing 4 changed 4", Site.Result(_site.Post("Pager.aspx", html, "p", "go", "p_input", "4")));
            // The drop-down posts its choice under pimg_input, and the re-rendered bar marks
            // option 4 as selected.
            string chosen = _site.Post("Pager.aspx", html, "__EVENTTARGET", "pimg", "__EVENTARGUMENT", "", "pimg_input", "4");
            Assert.Contains("<option value=\"4\" selected=\"true\">", Bar(chosen, "pimg"));
        }

        [Fact]
        public void NumberedWindow_FollowsThePageBlockOrCentresWithPitchCenter_AndShowsInfo()
        {
            string html = _site.Get("Pager.aspx");
            // On page 7 of 10, pw shows the block 6 to 10 with "..." before it, while pcenter
            // centres on 7 and shows 5 to 9 with "..." on both sides.
            Assert.Equal("|< << ... 6 7 8 9 10 7/10 >> >|", Text(Bar(html, "pw")));
            Assert.Equal("|< << ... 5 6 7 8 9 ... 7/10 >> >|", Text(Bar(html, "pcenter")));
            // On page 1, p shows 1 to 5 and then "...", and only this bar also carries the jump
            // text and the record info.
            Assert.Equal("|< << 1 2 3 4 5 ... 1/10 >> >| to page 共 95 条记录,当前 1/10 页", Text(Bar(html, "p")));
        }

        [Fact]
        public void DisabledAlwaysAndSinglePageBars_AndTheHeadLinksOnce()
        {
            string html = _site.Get("Pager.aspx");
            string off = Bar(html, "poff");
            // The poff bar still writes its links but with no href, and its next arrow is a
            // P_ndisabled span.
            Assert.Contains("<a title=\"2\" class=\"P_nDefault\">2</a>", off);
            Assert.Contains("<span class=\"P_ndisabled\">>></span>", off);
            // palways has a single page, 1/1, yet is still shown, with its input disabled; pnone
            // writes nothing.
            Assert.Equal("<< 1 1/1 >>", Text(Bar(html, "palways")));
            Assert.Equal("disabled", Site.Attr(Site.Tag(html, "palways_input"), "disabled"));
            Assert.Equal("", Bar(html, "pnone").Trim());

            string head = Site.Head(html);
            Assert.Equal(1, Site.Count(head, "<link href=\"css/skin.css\" rel=\"stylesheet\" type=\"text/css\" />"));
            Assert.Equal(1, Site.Count(head, "<script type=\"text/javascript\" src=\"js/pager_top.js\" ></script>"));
        }

        [Fact]
        public void NavigationImages_AreLinksToTheirPages()
        {
            string bar = Bar(_site.Get("Pager.aspx"), "pimg");
            // The links point to 1, 6, 8 and 10, so this bar is on page 7 of 10: first, current
            // minus one, current plus one, and last.
            Assert.StartsWith("<a href=\"javascript:__doPostBack('pimg','1')\"><img src=\"img/first_b.gif\" border=\"0\" /></a>"
                + "<a href=\"javascript:__doPostBack('pimg','6')\"><img src=\"img/prev_b.gif\" border=\"0\" /></a>"
                + "<a href=\"javascript:__doPostBack('pimg','8')\"><img src=\"img/next_b.gif\" border=\"0\" /></a>"
                + "<a href=\"javascript:__doPostBack('pimg','10')\"><img src=\"img/last_b.gif\" border=\"0\" /></a><select", bar.Trim());
        }

        [Fact]
        public void UrlPaging_LinksKeepTheQuery_AndAFirstRequestFiresPageChanging()
        {
            // A first GET with pg=3 raises PageChanging only, so the result holds no "changed".
            string html = _site.Get("Url.aspx?a=1&pg=3");
            Assert.Equal("changing 3", Site.Result(html));
            string bar = Bar(html, "pu");
            // The link for page 4 keeps a=1 from the query and replaces only the value of pg.
            Assert.Contains("<span class=\"P_nCurrent\">3</span><a href=\"Url.aspx?a=1&pg=4\" title=\"4\" class=\"P_nDefault\">4</a>", bar);
            // P_gotoPage gets the address ending in "pg=", to which the typed page is added.
            Assert.Equal("if(P_InputEnter$(event,'pu_input',3,10)){P_gotoPage(this,'Url.aspx?a=1&pg=');}", Site.Attr(Site.Tag(html, "pu_input"), "onkeydown"));
            Assert.Equal("P_gotoPage(this,'Url.aspx?a=1&pg=')", Site.Attr(Site.Tag(html, "pud_input"), "onchange"));
            Assert.Equal(1, Site.Count(html, "function P_gotoPage(box,pageUrl)"));
        }

        [Fact]
        public void Clones_ShowTheirSource_AndAClonesClickChangesIt()
        {
            string html = _site.Get("Pager.aspx");
            // The clone's visible text matches its source's.
            Assert.Equal(Text(Bar(html, "p")), Text(Bar(html, "pc")));
            // Posting to the clone pc moves both pc and its source p to page 5.
            string fifth = _site.Post("Pager.aspx", html, "__EVENTTARGET", "pc", "__EVENTARGUMENT", "5");
            Assert.Equal("changing 5 changed 5", Site.Result(fifth));
            Assert.Contains("<span class=\"P_nCurrent\">5</span>", Bar(fifth, "p"));
            Assert.Contains("<span class=\"P_nCurrent\">5</span>", Bar(fifth, "pc"));

            string url = _site.Get("Url.aspx?a=1&pg=3");
            // Swapping the id prefix shows that the clone's markup matches its source's in
            // everything but the ids.
            Assert.Equal(Bar(url, "wp").Replace("wp_", "wc_"), Bar(url, "wc"));
            // A clone above its source renders first and builds the source's link address.
            Assert.Equal(Bar(url, "wp").Replace("wp_", "wa_"), Bar(url, "wa"));
            // The link in pa keeps the query of the address, as its source's links do.
            Assert.Contains("<a href=\"Url.aspx?a=1&pg=4\" title=\"4\" class=\"P_nDefault\">4</a>", Bar(url, "pa"));
        }

        [Fact]
        public void ClonePagerID_BlankOwnOrUnknown_Throws()
        {
            // The label holds two exception names for each id: a blank id gives
            // ArgumentNullException, and the other two ids give ArgumentException.
            Assert.Equal("ArgumentNullException ArgumentNullException", Site.Result(_site.Get("Clone.aspx?id=%20")).Trim());
            Assert.Equal("ArgumentException ArgumentException", Site.Result(_site.Get("Clone.aspx?id=BAD")).Trim());
            Assert.Equal("ArgumentException ArgumentException", Site.Result(_site.Get("Clone.aspx?id=none")).Trim());
        }

        [Fact]
        public void WebPager_WritesUrlLinksReturnJumpAndPageSize_AndPsOverridesPageSize()
        {
            string html = _site.Get("Url.aspx?a=1&pg=3");
            string bar = Bar(html, "wp");
            // On page 3 of 10, WebPager shows the back link, the previous link, pages 1 to 8 with
            // "..." after them, then the next and last links, the page count, the jump box and the
            // page sizes.
            Assert.Equal("back 上一页 |< 1 2 3 4 5 6 7 8 ... 下一页 >| 共10页到第 页 每页 10 20 30 50 100 条记录", Text(bar));
            Assert.Contains("<a href=\"List.aspx\" class=\"return\">back</a><a class=\"prev\" title=\"2\" href=\"Url.aspx?a=1&pg=2\">", bar);
            Assert.Contains("<a class=\"next\" title=\"4\" href=\"Url.aspx?a=1&pg=4\">下一页</a><a title=\"10\" href=\"Url.aspx?a=1&pg=10\">>|</a>", bar);
            // Traced: 'Url.aspx?a=1&pg='.replace('pg=','') gives 'Url.aspx?a=1&', and adding
            // 'pg='+s gives the typed page.
            Assert.Equal("var s=document.getElementById('wp_input').value;location.href='Url.aspx?a=1&pg='.replace('pg=','')+'pg='+s;", Site.Attr(Site.Tag(html, "wp_btn"), "onclick"));
            // The page-size select keeps pg=3 and adds ps to the path, rooted with "/".
            Assert.Contains("location.href='/Url.aspx?a=1&pg=3&ps='+ps;", Site.Attr(Site.Tag(html, "wp_sel"), "onchange"));
            Assert.Equal(1, Site.Count(Site.Head(html), "<link href=\"css/pager.css\" rel=\"stylesheet\" type=\"text/css\" />"));
            // This bar uses n as its page key, which the query lacks, so it builds
            // 'Url.aspx?a=1&pg=3&' and then adds 'n='+s.
            Assert.Equal("var s=document.getElementById('wn_input').value;location.href='Url.aspx?a=1&pg=3&n='.replace('n=','')+'n='+s;", Site.Attr(Site.Tag(html, "wn_btn"), "onclick"));
            // A slash in the query is not taken for a folder.
            Assert.Contains("<a class=\"next\" title=\"4\" href=\"Url.aspx?back=/x&pg=4\">", Bar(_site.Get("Url.aspx?back=/x&pg=3"), "wp"));

            // The last page has no next or last link; "ps" makes it 5 pages of 20.
            Assert.Equal("back 上一页 1 2 3 4 5 共5页到第 页 每页 10 20 30 50 100 条记录", Text(Bar(_site.Get("Url.aspx?pg=5&ps=20"), "wp")));
        }
    }
}
