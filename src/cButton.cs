/*
 * Renders a plain input of type button with no server postback. Its onclick is whatever client
 * script onClick holds. The class is picked from IsShort, IsRever or the default, and a non-empty
 * NormalCss overrides that choice. Mouseover and mouseout swap between MouseOverCss and the chosen
 * class. All settings live in ordinary fields, not view state, so they must be set again on each
 * request.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// cButton 的摘要说明
    /// </summary>
    [DefaultProperty("cButton")]
    [ToolboxData("<{0}:cButton runat=server></{0}:cButton>")]
    public class cButton : System.Web.UI.Control
    {
        private string _normalCss="";
        private string _mouseOverCss="";
        private string _text = "";
        private bool _enabled = true;
        private string _onclick = "";
        private string _style = "";
        

        /// <summary>
        /// Returns ID unchanged, and Render writes the same value as the element id.
        /// </summary>
        public override string ClientID
        {
            get { return ID; }
        }

        /// <summary>
        /// 平时样式
        /// </summary>
        public string NormalCss
        {
            get{ return _normalCss;}
            set{ _normalCss=value;}
        }
        /// <summary>
        /// 鼠标移上去的样式
        /// </summary>
        public string MouseOverCss
        {
            get{ return _mouseOverCss;}
            set{ _mouseOverCss=value;}
        }

        /// <summary>
        /// 按钮文本
        /// </summary>
        public string Text
        {
            get{ return _text;}
            set{ _text=value;}
        }

        /// <summary>
        /// 矮按钮样式
        /// </summary>
        public bool IsShort { get; set; }

        /// <summary>
        /// 按钮可用
        /// </summary>
        public bool Enabled
        {
            get{ return _enabled;}
            set{ _enabled=value;}
        }

        /// <summary>
        /// 是否使用取消样式
        /// </summary>
        public bool IsRever { get; set; }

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
        protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);

            string className = "";
            // IsShort takes precedence over IsRever. Example: IsShort and IsRever both true with
            // NormalCss "" give "short_btn"; NormalCss "big" gives "big" whatever the flags.
            if (IsShort)
                className = "short_btn";
            else if (IsRever)
                className = "rever_btn";
            else
                className = "normal_btn";

            className = NormalCss == "" ? className : NormalCss;

            output.AddAttribute("class",className);
            // Hover is wired only when MouseOverCss is non-empty, but mouseout is always written
            // and restores the chosen class.
            if(MouseOverCss.Length>0)
            output.AddAttribute("onmouseover", "this.className='" + MouseOverCss + "'");
            output.AddAttribute("onmouseout", "this.className='" + className + "'");
           
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, onClick);
            output.AddAttribute("value", Text);
            // "border:0px;" always comes first, so a border set in style can override it.
            output.AddAttribute("style", "border:0px;" + style);

            if (!Enabled)
                output.AddAttribute("disabled","disabled");

            output.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            
            output.RenderBeginTag("input");
            output.RenderEndTag();

            // Renders any child controls after the input element.
            base.Render(output);
        }
    }
}
