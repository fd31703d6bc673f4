/*
 * Checks Toolbar.aspx: items render in collection order with a separator div between them, and a
 * click posts back to the toolbar with the item's id as the event argument, which raises the
 * toolbar's click for that item.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace WebUI.WebControls.Tests
{
    [Collection("site")]
    public class ToolbarTests
    {
        private readonly Site _site;

        public ToolbarTests(Site site)
        {
            _site = site;
        }

        [Fact]
        public void ItemClick_PostsItsIdBackToTheToolbar_AndRaisesToolbarClick()
        {
            string html = _site.Get("Toolbar.aspx");
            // Pins the order btnAdd, then the separator, then btnDel and btnOff.
            Assert.Matches("id=\"btnAdd\".*<div  class=\"tlbtn2\">\\|</div><div id=\"btnDel\".*id=\"btnOff\"", html);

            // Post exactly what the rendered onclick sends.
            Match click = Regex.Match(Site.Attr(Site.Tag(html, "btnAdd"), "onclick"), "^__doPostBack\\('(.*)','(.*)'\\)$");
            Assert.True(click.Success);
            // The two groups hold the target and argument from the rendered onclick, so this post
            // matches a real click.
            string answer = _site.Post("Toolbar.aspx", html, "__EVENTTARGET", click.Groups[1].Value, "__EVENTARGUMENT", click.Groups[2].Value);
            Assert.Equal("clicked btnAdd", Site.Result(answer));
        }

        [Fact]
        public void PreClickFuncGuards_SetEnabledByInxDisables_AndItemsNamesItsEditor()
        {
            string html = _site.Get("Toolbar.aspx");
            // PreClickFunc's confirm guards the post back, which carries btnDel as its argument.
            Assert.Equal("if (confirm('Delete?'))__doPostBack('tb','btnDel')", Site.Attr(Site.Tag(html, "btnDel"), "onclick"));
            // The page calls SetEnabledByInx("3", false); index 3 is btnOff, counting the separator.
            Assert.Null(Site.Attr(Site.Tag(html, "btnOff"), "onclick"));
            // The page writes out the type name it gets for the Items editor.
            Assert.Contains("<span id=\"editor\">WebUI.WebControls.ItemCollectionEditor</span>", html);
        }
    }
}
