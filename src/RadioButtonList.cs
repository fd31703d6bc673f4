/*
 * Wraps the framework radio button list so its client id equals its server ID. All rendering is
 * left to the base control.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// RadioButtonList 的摘要说明
    /// </summary>
    [DefaultProperty("RadioButtonList")]
    [ToolboxData("<{0}:RadioButtonList runat=server></{0}:RadioButtonList>")]
    public class RadioButtonList :
        System.Web.UI.WebControls.RadioButtonList
    {
        /// <summary>
        /// Returns ID unchanged so client script can use the markup ID.
        /// </summary>
        public override string ClientID{ get {return ID;}}
        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);            
        }
    }
}
