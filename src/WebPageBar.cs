/*
 * Declares the delegate signature for handlers of page-changing events.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Data.SqlClient;

namespace WebUI.WebControls
{
    public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);
}
