/*
 * Checks the input controls on Post.aspx: first the attributes they render, then that a posted
 * value reaches the control. Result posts a fresh GET of the page with the given fields and
 * returns the result label, and the tests pick one field by its position after splitting on "|".
 */
using Xunit;

namespace WebUI.WebControls.Tests
{
    /// <summary>
    /// Post.aspx shows what its controls read from a post back in the result label:
    /// CheckBox.Checked|HiddenField.Value|SelectImage.Text|NumberTextBox.Text|CheckBoxList selected
    /// values|WebEditor.Text|[TextBox.Text].
    /// </summary>
    [Collection("site")]
    public class PostBackTests
    {
        private readonly Site _site;

        public PostBackTests(Site site)
        {
            _site = site;
        }

        private string Result(params string[] fields)
        {
            // The page is fetched anew on each call, so no post carries values left by another
            // test; fields are name and value pairs in turn.
            return Site.Result(_site.Post("Post.aspx", _site.Get("Post.aspx"), fields));
        }

        [Fact]
        public void CheckBox_HasAutocompleteOff_AndThePostedBoxComesBackChecked()
        {
            Assert.Equal("off", Site.Attr(Site.Tag(_site.Get("Post.aspx"), "cb"), "autocomplete"));
            // Posting "on" reads back as checked, and leaving the box out reads as unchecked, as a
            // browser sends it.
            Assert.StartsWith("True|", Result("cb", "on"));
            Assert.StartsWith("False|", Result());
        }

        [Fact]
        public void HiddenField_HasAutocompleteOff_AndThePostedValueComesBack()
        {
            string hf = Site.Tag(_site.Get("Post.aspx"), "hf");
            Assert.Equal("off", Site.Attr(hf, "autocomplete"));
            Assert.Equal("v0", Site.Attr(hf, "value"));
            Assert.Equal("v1", Result("hf", "v1").Split('|')[1]);
        }

        [Fact]
        public void SelectImage_IsReadOnlyWithPreviewAndSelectButton_AndThePostedValueComesBack()
        {
            string html = _site.Get("Post.aspx");
            string box = Site.Tag(html, "img");
            // Only the presence of readonly is checked, not its value.
            Assert.NotNull(Site.Attr(box, "readonly"));
            Assert.Equal("previewImage(this)", Site.Attr(box, "onmouseover"));
            Assert.Equal("previewImageHide(this)", Site.Attr(box, "onmouseout"));
            Assert.Contains("<input type=\"button\" id=\"img_btn\" value=\"选择\" class=\"shortbtn\" onclick=\"openSelectImage('img')\" />", html);
            Assert.Equal("a.png", Result("img", "a.png").Split('|')[2]);
        }

        [Fact]
        public void NumberTextBox_WritesNumberHooksAndArrows_AndThePostedTextComesBack()
        {
            string html = _site.Get("Post.aspx");
            string num = Site.Tag(html, "num");
            // The bounds are 0 and 100 with false as the last flag, and the arrows below use the
            // same 100 and 0.
            Assert.Equal("allowNumber(this,2,0,100,false);k()", Site.Attr(num, "onkeyup"));
            Assert.Equal("this.className='webtext';correctNumber(this);b()", Site.Attr(num, "onblur"));
            Assert.Equal("this.className='webtext_focus';", Site.Attr(num, "onfocus"));
            Assert.Equal("ime-mode:disabled;", Site.Attr(num, "style"));
            Assert.Equal("off", Site.Attr(num, "AutoComplete"));
            Assert.Contains("onclick=\"upNumber(this,100)\"", html);
            Assert.Contains("onclick=\"downNumber(this,0)\"", html);
            Assert.Equal("12.5", Result("num", "12.5").Split('|')[3]);
        }

        [Fact]
        public void NumberTextBox_WithOwnCssClass_DropsFocusAndBlurHooks()
        {
            string own = Site.Tag(_site.Get("Post.aspx"), "numCss");
            Assert.Equal("mine", Site.Attr(own, "class"));
            Assert.Null(Site.Attr(own, "onblur"));
            Assert.Null(Site.Attr(own, "onfocus"));
            // With its own class the box keeps the allowNumber keyup hook, with nothing after it.
            Assert.Equal("allowNumber(this,0,0,-1,false);", Site.Attr(own, "onkeyup"));
        }

        [Fact]
        public void CheckBoxList_NamesItemsByIndex_AndThePostedItemsComeBackSelected()
        {
            string html = _site.Get("Post.aspx");
            // Items are named cbl$ plus their index and carry their value; item a is written
            // checked.
            Assert.Contains("<input type=\"checkbox\" name=\"cbl$0\" id=\"cbl_0\" value=\"a\" checked=\"checked\"/><label for='cbl_0'>A</label>", html);
            Assert.Contains("<input type=\"checkbox\" name=\"cbl$1\" id=\"cbl_1\" value=\"b\"/><label for='cbl_1'>B</label>", html);
            // Posting only cbl$1 leaves b as the single selected value.
            Assert.Equal("b", Result("cbl$1", "b").Split('|')[4]);
        }

        [Fact]
        public void WebEditor_WritesEncodedTextarea_AndThePostedTextareaBecomesText()
        {
            // Raw skips HTML decoding, so the escaped textarea content is seen as the server sent
            // it; Get would turn &lt;b&gt; back into <b>.
            string raw = _site.Raw("Post.aspx");
            Assert.Contains("<textarea id=\"ed\" name=\"ed\" maxlength=\"500\"  style=\"width:300px;height:120px\">&lt;b&gt;x&lt;/b&gt;</textarea>", raw);
            Assert.Equal("<i>y</i>", Result("ed", "<i>y</i>").Split('|')[5]);
        }

        [Fact]
        public void TextBox_TrimsThePostedText_AndAnUntouchedHintReadsAsEmpty()
        {
            // The brackets show trimming: "  abc " becomes [abc], and posting the hint text reads
            // as empty.
            Assert.EndsWith("|[abc]", Result("txt", "  abc "));
            Assert.EndsWith("|[]", Result("txt", "hint"));
        }

        [Fact]
        public void Form_HasNameMethodAndIdButNoAction_SoItPostsToThePageItself()
        {
            // With no action attribute the form posts to the same address, query included, and the
            // answer still carries the posted hidden value.
            string html = _site.Get("Post.aspx?list=2");
            Assert.Contains("<form name=\"form1\" method=\"post\" id=\"form1\">", html);
            Assert.DoesNotContain("action=", html);
            string answer = _site.Post("Post.aspx?list=2", html, "hf", "again");
            Assert.Contains("|again|", answer);
        }
    }
}
