/*
 * Checks the Button control on Button.aspx through the shared Site fixture. Each test reads the
 * rendered tags and attributes, then posts the form back as a browser would and expects the page's
 * result label to name the clicked button. The first test covers a button of type "button", whose
 * click goes through __doPostBack and the hidden event fields; the second covers submit buttons,
 * which post under their own name.
 */
using Xunit;

namespace WebUI.WebControls.Tests
{
    [Collection("site")]
    public class ButtonTests
    {
        private readonly Site _site;

        public ButtonTests(Site site)
        {
            _site = site;
        }

        [Fact]
        public void NonSubmitButton_PostsBackToItsUniqueId_AndRaisesClick()
        {
            string html = _site.Get("Button.aspx");
            string del = Site.Tag(html, "btnDel");
            // A button that does not submit must be written as type "button", or a browser would
            // submit the form as well as run the post-back call.
            Assert.Equal("button", Site.Attr(del, "type"));
            // Only the last statement guards the post back, without its "return" and ";".
            Assert.Equal("check();if (confirm('Delete?'))__doPostBack('btnDel','')", Site.Attr(del, "onclick"));
            Assert.Equal("this.className='x'", Site.Attr(del, "onmouseover"));
            Assert.Equal("this.className='webbtn'", Site.Attr(del, "onmouseout"));
            Assert.Equal("__doPostBack('btnPlain','')", Site.Attr(Site.Tag(html, "btnPlain"), "onclick"));
            // Nothing else on the page asks for the post-back script, so the buttons must.
            Assert.Matches("function __doPostBack|__doPostBack = function", html);
            Assert.Equal("hidden", Site.Attr(Site.Tag(html, "__EVENTTARGET"), "type"));
            Assert.Equal("hidden", Site.Attr(Site.Tag(html, "__EVENTARGUMENT"), "type"));

            // Site.Post resends the hidden fields scraped from html and sets __EVENTTARGET to the
            // button's id, the same values its onclick passes to __doPostBack.
            string answer = _site.Post("Button.aspx", html, "__EVENTTARGET", "btnDel", "__EVENTARGUMENT", "");
            Assert.Equal("clicked btnDel", Site.Result(answer));
        }

        [Fact]
        public void SubmitButton_KeepsOnClientClick_AndItsPostedNameRaisesClick()
        {
            string html = _site.Get("Button.aspx");
            string save = Site.Tag(html, "btnSave");
            Assert.Equal("submit", Site.Attr(save, "type"));
            Assert.Equal("return check()", Site.Attr(save, "onclick"));
            Assert.Null(Site.Attr(save, "onmouseover"));
            string off = Site.Tag(html, "btnOff");
            Assert.Equal("big", Site.Attr(off, "class"));
            Assert.Equal("disabled", Site.Attr(off, "disabled"));

            // No event fields are set here: the submit button's own name and value identify it,
            // and the page still reports btnSave as clicked.
            string answer = _site.Post("Button.aspx", html, "btnSave", "Save");
            Assert.Equal("clicked btnSave", Site.Result(answer));
        }
    }
}
