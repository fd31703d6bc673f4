/*
 * Wraps the framework drop-down list only to make its client id equal its server ID. Rendering is
 * left entirely to the base control.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// DropDownList 的摘要说明
    /// </summary>
    [DefaultProperty("DropDownList")]
    [ToolboxData("<{0}:DropDownList runat=server></{0}:DropDownList>")]
    public class DropDownList :
        System.Web.UI.WebControls.DropDownList
    {
        /// <summary>
        /// Returns ID directly, so script written against the markup ID finds the element.
        /// </summary>
        public override string ClientID
        {
            get { return ID; }
        }
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
