/*
 * Renders a read-only text input inside a "calendar_con" span, followed by an em icon. Clicking
 * the icon hands the input to a client calendar object. In OnPreRender, the first date box on the
 * page adds the calendar stylesheet and script to the page head. An empty client script block
 * keyed "calendar" acts as the marker that stops later boxes from adding them again, so the page
 * needs a server-side head element.
 */
using System;
using System.Web.UI;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// DateTextBox 的摘要说明
    /// </summary>
    [DefaultProperty("DateTextBox")]
    [ToolboxData("<{0}:DateTextBox runat=server></{0}:DateTextBox>")]
    public class DateTextBox :System.Web.UI.WebControls.TextBox
    {
        private string _startDateID = "";
        private string _endDateID="";
        private string _func = "";

        public override string ClientID
        {
            get { return ID; }
        }
        /// <summary>
        /// When true, the calendar hook is given true as its second argument.
        /// </summary>
        public bool IsStartCurrentDay { get; set; }

        /// <summary>
        /// IDs of other date boxes passed to the calendar hook, together with Func, as quoted
        /// strings.
        /// </summary>
        public string StartDateID
        {
            get{ return _startDateID;}
            set{ _startDateID=value;}
        }

        public string EndDateID
        {
            get{ return _endDateID;}
            set{ _endDateID=value;}
        }

        public string Func
        {
            get { return _func; }
            set { _func = value; }
        }
        protected override void OnPreRender(EventArgs e)
        {         
            
                if (!this.Page.ClientScript.IsClientScriptBlockRegistered(GetType(),"calendar"))
                {
                    // The path prefix comes from CommonHelper.GetPrePath, and the css and js
                    // folders are resolved under it.
                    string cssStr = string.Format("<link href=\"{0}css/calendar.css\" rel=\"stylesheet\" type=\"text/css\" />", CommonHelper.GetPrePath());
                    cssStr += string.Format("<script type=\"text/javascript\" src=\"{0}js/calendar.js\" ></script>", CommonHelper.GetPrePath());

                    System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
                    lit.Text = cssStr;
                    this.Page.Header.Controls.Add(lit);

                    // This empty block only records that the head links were already added for
                    // this control type.
                    this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "calendar","");
                }
            

            base.OnPreRender(e);
        }
        protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute("class", "calendar_con");
            output.RenderBeginTag("span");

            // The class and read-only flag are forced on every render, so values set in markup are
            // overwritten.
            CssClass = "webtext";
            ReadOnly = true;
            base.Render(output);
            // These attributes are added after the input is written, so they land on the em icon,
            // not the input. Example: IsStartCurrentDay true and StartDateID "dtFrom" give
            // calendar.setHook(this,true,'dtFrom','','').
            output.AddAttribute("onclick", string.Format("calendar.setHook({0},{1},'{2}','{3}','{4}');", "this", IsStartCurrentDay ? "true" : "false", StartDateID, EndDateID, Func));
            output.AddAttribute("author", "f");
            output.AddAttribute("class", "calendar_img");
            output.RenderBeginTag(HtmlTextWriterTag.Em);
            output.RenderEndTag();
            
            output.RenderEndTag();
        }
    }
}
