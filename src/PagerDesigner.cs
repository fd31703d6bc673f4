/*
 * The design-time designer named by Pager and WebPager. It adds nothing to the base designer, so
 * a designer shows the bar as the control renders it.
 */
using System.Web.UI.Design;

namespace WebUI.WebControls
{
    public class PagerDesigner : ControlDesigner
    {
    }
}
