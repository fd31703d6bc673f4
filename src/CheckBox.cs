/*
 * Wraps the framework check box so its client id equals its server ID, and turns browser
 * autocomplete off for it.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// CheckBox 的摘要说明
    /// </summary>
    [DefaultProperty("CheckBox")]
    [ToolboxData("<{0}:CheckBox runat=server></{0}:CheckBox>")]
    public class CheckBox :
        System.Web.UI.WebControls.CheckBox
    {
        public override string ClientID { get { return ID; } }
        protected override void Render(HtmlTextWriter output)
        {
            // Added to the writer before base.Render, so it attaches to the first tag the base
            // control opens.
            output.AddAttribute("autocomplete","off");
            base.Render(output);
        }
    }
}
