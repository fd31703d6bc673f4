/*
 * Wraps the framework list box only so that its client id equals its server ID, and leaves all
 * rendering unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// ListBox 的摘要说明
    /// </summary>
    [DefaultProperty("ListBox")]
    [ToolboxData("<{0}:ListBox runat=server></{0}:ListBox>")]
    public class ListBox :
        System.Web.UI.WebControls.ListBox
    {
        public override string ClientID { get {return ID;}}
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
