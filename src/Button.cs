/*
 * Renders a single input element by hand instead of calling the base renderer, and writes its own
 * id, name, class, style, value and click script. With UseSubmitBehavior off, the element is a
 * plain button whose onclick calls __doPostBack with the control's UniqueID. Any OnClientClick
 * script is turned into a guard condition for that call.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// Button 的摘要说明
    /// </summary>
    [DefaultProperty("Button")]
    [ToolboxData("<{0}:Button runat=server></{0}:Button>")]
    public class Button :
        System.Web.UI.WebControls.Button
    {
        /// <summary>
        /// Returns the server ID unchanged, so the rendered id matches the ID written in markup.
        /// </summary>
        public override string ClientID
        {
            get {return ID;}
        }

        //over时的样式
        public string OverCss{get;set;}

        protected override void Render(HtmlTextWriter output)        
        {
            // The name is UniqueID so that the posted form field maps back to this control on
            // postback.
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            output.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);

            // The default class is stored on the control, so later reads of CssClass also see
            // "webbtn".
            if (CssClass.Length < 1)
                CssClass = "webbtn";

            output.AddAttribute("class", CssClass);

            if (!string.IsNullOrEmpty(Style.Value)) {
                output.AddAttribute("style", Style.Value);
            }
            
            // Any non-empty OverCss turns on hover swapping. The mouseover class is OverCss, and
            // mouseout restores CssClass.
            if (!string.IsNullOrEmpty(OverCss)) {
                output.AddAttribute("onmouseover", "this.className='" + OverCss + "'");
                output.AddAttribute("onmouseout", "this.className='" + CssClass + "'");
            }

            if (!UseSubmitBehavior)
            {
                output.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                // The onclick below is written by hand, so ask the page for __doPostBack and its
                // hidden fields, which the base renderer would otherwise have requested.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                if (OnClientClick.Length > 0)
                {
                    // Every occurrence of "return" and a closing ";" are stripped, and only the last
                    // statement becomes the guard; those before it run first. Example: OnClientClick
                    // "return confirm('Delete?');" on a button with UniqueID "btnDel" renders
                    // onclick="if (confirm('Delete?'))__doPostBack('btnDel','')".
                    string script = OnClientClick.Replace("return", "").Trim().TrimEnd(';');
                    int last = script.LastIndexOf(';') + 1;
                    output.AddAttribute("onclick",string.Format("{2}if ({0})__doPostBack('{1}','')", script.Substring(last).Trim(), UniqueID, script.Substring(0, last)));
                }
                else
                {
                    output.AddAttribute("onclick", string.Format("__doPostBack('{0}','')", UniqueID));
                }
            }
            else
            {
                // In submit mode, OnClientClick is passed through untouched, and the browser's own
                // form submit carries the postback.
                output.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
                if (OnClientClick.Length > 0)
                {
                    output.AddAttribute("onclick", OnClientClick);
                }
            }
            output.AddAttribute("value", Text);
            if (!Enabled)
                output.AddAttribute("disabled", "disabled");
            
            output.RenderBeginTag("input");
            output.RenderEndTag();
        }
    }
}
