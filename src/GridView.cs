/*
 * Wraps the framework grid view only so that its client id equals its server ID, and leaves all
 * rendering unchanged.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// GridView 的摘要说明
    /// </summary>
    [DefaultProperty("GridView")]
    [ToolboxData("<{0}:GridView runat=server></{0}:GridView>")]
    public class GridView :
        System.Web.UI.WebControls.GridView
    {
        public override string ClientID { get { return ID; } }
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }
    }
}
