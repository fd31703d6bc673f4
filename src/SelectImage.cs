/*
 * Renders a read-only text input for an image path, plus a "选择" button next to it. The button's
 * click calls openSelectImage with the input's ID. Mouse enter and leave on the input call
 * previewImage and previewImageHide.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// SelectImage 的摘要说明
    /// </summary>
    [DefaultProperty("SelectImage")]
    [ToolboxData("<{0}:SelectImage runat=server></{0}:SelectImage>")]
    public class SelectImage : System.Web.UI.WebControls.TextBox
    {
        public override string ClientID{get{return ID;}}
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }
        protected override void Render(HtmlTextWriter output)
        {
            // The class and read-only flag are forced on every render, so values set in markup do
            // not apply.
            CssClass = "webtext";
            ReadOnly = true;

            // These are added to the writer before base.Render, so they attach to the input tag.
            output.AddAttribute("onmouseover", "previewImage(this)");
            output.AddAttribute("onmouseout", "previewImageHide(this)");
            

            Attributes.Add("onfocus", "this.className='webtext_focus';");
            Attributes.Add("onblur", "this.className='webtext';");

            
            base.Render(output);
            output.Write("&nbsp;");
            output.AddAttribute(HtmlTextWriterAttribute.Type,"button");
            
            // The button id is derived from ID. Example: ID "imgPath" gives a button "imgPath_btn"
            // whose click calls openSelectImage('imgPath').
            output.AddAttribute(HtmlTextWriterAttribute.Id,ID+"_btn");
            
            output.AddAttribute(HtmlTextWriterAttribute.Value, "选择");
            output.AddAttribute(HtmlTextWriterAttribute.Class, "shortbtn");
            output.AddAttribute(HtmlTextWriterAttribute.Onclick, "openSelectImage('"+ID+"')");
            
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
        }
    }
}
