/*
 * Renders a plain HTML input of type button whose attributes come from the control's properties.
 * Render queues each attribute on the writer, then writes an empty input tag and finally any child
 * controls. When NormalCss is set, inline onmouseover and onmouseout handlers swap the element's
 * class between MouseOverCss and NormalCss.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data.SqlClient;

namespace WebUI.WebControls
{
    [DefaultProperty("WebButton"), ToolboxData("<{0}:WebButton runat=server></{0}:WebButton>")]
    public class WebButton : Control
    {
        private string _normalCss = "webbtn";
        private string _mouseOverCss="";
        private string _text = "";
        private string _onclick = "";
        private string _style = "";
        /// <summary>
        /// Returns the server ID unchanged, so the rendered id attribute and any client script see
        /// exactly the ID given in markup, with no naming-container prefix.
        /// </summary>
        public override string ClientID
        {
            get { return this.ID; }
        }
        public string NormalCss
        {
            get
            {
                return _normalCss;
            }
            set
            {
                _normalCss = value;
            }
        }
        public string MouseOverCss
        {
            get
            {
                return _mouseOverCss;
            }
            set
            {
                _mouseOverCss = value;
            }
        }
        public bool Disabled
        {
            get;
            set;
        }
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public string onClick
        {
            get { return _onclick; }
            set { _onclick = value; }
        }
        public string style
        {
            get { return _style; }
            set { _style = value; }
        }
        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Id,this.ID);
            if (NormalCss.Length > 0)
            {
                output.AddAttribute("class", NormalCss);
                // An empty MouseOverCss falls back to NormalCss, which makes hovering a no-op; the
                // fallback is written to the property itself, so it stays on the instance.
                if (MouseOverCss == "") MouseOverCss = NormalCss;
                output.AddAttribute("onmouseover", "this.className='" + MouseOverCss + "'");
                output.AddAttribute("onmouseout", "this.className='" + NormalCss + "'");
            }

            // Each optional attribute is emitted only when set; an empty string leaves the
            // attribute out entirely.
            if(Disabled) output.AddAttribute("disabled", "disabled");
            if (onClick.Length > 0) output.AddAttribute(HtmlTextWriterAttribute.Onclick, onClick);
            if (Text.Length > 0) output.AddAttribute("value", Text);
            if (style.Length > 0) output.AddAttribute("style", style);

            // Queued attributes attach to the next RenderBeginTag, so all of them must be added
            // before the tag is opened.
            output.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            output.RenderBeginTag("input");
            output.RenderEndTag();
            base.Render(output);
        }
    }
}
