/*
 * Wraps the framework label only so that its client id equals its server ID, and leaves all
 * rendering unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// Label 的摘要说明
    /// </summary>
    [DefaultProperty("Label")]
    [ToolboxData("<{0}:Label runat=server></{0}:Label>")]
    public class Label :
        System.Web.UI.WebControls.Label
    {
        public override string ClientID { get { return ID; } }
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
