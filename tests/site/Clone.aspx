<%@ Page Language="C#" %>
<html><head runat="server"><title>Clone</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:Pager ID="src" runat="server" />
<wc:WebPager ID="wsrc" runat="server" />
<wc:Label ID="result" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
// Adds a Pager and a WebPager named "bad" that clone the query's "id", and shows what each threw.
void Page_Load(object sender, EventArgs e)
{
    foreach (Panel bar in new Panel[] { new WebUI.WebControls.Pager(), new WebUI.WebControls.WebPager() })
    {
        bar.ID = "bad";
        try
        {
            bar.GetType().GetProperty("ClonePagerID").SetValue(bar, Request.QueryString["id"], null);
            form1.Controls.Add(bar);
            result.Text += "added ";
        }
        catch (Exception x) { result.Text += (x.InnerException ?? x).GetType().Name + " "; form1.Controls.Remove(bar); }
    }
}
</script>
