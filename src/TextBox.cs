/*
 * Renders a styled text input that trims its value on read and swaps CSS classes on focus and
 * blur. When the box is empty and DefaultText is set, Render fills in the hint text, gives the box
 * the "webtext_default" class, and registers two client functions. On focus, those functions clear
 * the hint, and on blur they restore it if the box is still empty. HideIme and AutoComplete only
 * add attributes to the rendered input.
 */
using System;
using System.Web;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// TextBox 的摘要说明
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:TextBox runat=server></{0}:TextBox>")]
    public class TextBox :
        System.Web.UI.WebControls.TextBox
    {
        private bool _autoComplete = false;
        private bool _hideIme = false;
        private string _defaultText = "";

        /// <summary>
        /// Leading and trailing spaces are removed on every read, so "  " counts as empty both here
        /// and in the DefaultText check in Render. A posted hint left in place also reads as empty.
        /// </summary>
        public override string Text
        {
            get { string text = base.Text.Trim(); return text == DefaultText ? "" : text; }
            set { base.Text = value; }
        }
        //自动完整
        public bool AutoComplete
        {
            get{ return _autoComplete;}
            set{ _autoComplete=value;}
        }
        /// <summary>
        /// 隐藏IME输入法输入
        /// </summary>
        public bool HideIme
        {
            get{ return _hideIme;}
            set{ _hideIme=value;}
        }
        /// <summary>
        /// 默认提示文字
        /// </summary>
        public string DefaultText
        {
            get{ return _defaultText;}
            set{ _defaultText=value;}
        }

        /// <summary>
        /// Returns the server ID unchanged, so client script can find the element by the ID written
        /// in markup.
        /// </summary>
        public override string ClientID
        {
            get { return ID; }
        }
        protected override void Render(HtmlTextWriter output)
        {
            // An empty CssClass becomes "webtext". That class is what makes the else branch below
            // add the focus and blur class swaps.
            CssClass = CssClass == "" ? "webtext" : CssClass;

            if (!AutoComplete)
                Attributes.Add(HtmlTextWriterAttribute.AutoComplete.ToString(), "off");

            // Example: Text is "  " and DefaultText is "Enter name". The trimmed Text is empty, so
            // the box is rendered with value "Enter name" and class "webtext_default".
            if (Text == "" && DefaultText != "")
            {
                // The script is registered under type and key "txtScript", so every hinted box on
                // the page shares one copy of txtFocus and txtBlur.
                if (!this.Page.ClientScript.IsClientScriptBlockRegistered(GetType(), "txtScript"))
                {                
                    System.Text.StringBuilder strScript = new System.Text.StringBuilder();
                    strScript.Append("<script type=\"text/javascript\">");
                    strScript.Append("function txtFocus(obj,txt){obj.className='webtext_focus';if(obj.value==txt)obj.value='';}");
                    strScript.Append("function txtBlur(obj,txt){if(obj.value==''){obj.className='webtext_default';obj.value=txt;}else {obj.className='webtext';}}");
                    strScript.Append("</script>");
                    this.Page.ClientScript.RegisterStartupScript(GetType(),"txtScript",strScript.ToString());
                }
                this.CssClass = "webtext_default";
                // The hint is written into the value itself. If the user leaves it in place, it is
                // posted back, and Text reads it as empty.
                Attributes.Add("value", DefaultText);
                Attributes.Add("def", DefaultText);
                Attributes.Add("onfocus", "txtFocus(this,'" + HttpUtility.JavaScriptStringEncode(DefaultText) + "');");
                Attributes.Add("onblur", "txtBlur(this,'" + HttpUtility.JavaScriptStringEncode(DefaultText) + "');");
            }
            else
            {
                // A custom CssClass skips these handlers, so the box keeps that class on focus and
                // blur.
                if (this.CssClass == "webtext")
                {
                    Attributes.Add("onfocus", "this.className='webtext_focus';");
                    Attributes.Add("onblur", "this.className='webtext';");
                }
            }
            // The text is appended to whatever style is already there, after a separator.
            if (HideIme)
                Style.Value += (string.IsNullOrEmpty(Style.Value) ? "" : ";") + "ime-mode:disabled";
            if (!string.IsNullOrEmpty(Style.Value)) {
                Attributes.Add("style", Style.Value);
            }
            base.Render(output);
        }
    }
}
