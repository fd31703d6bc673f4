<%@ Page Language="C#" %>
<%@ Import Namespace="System.ComponentModel" %>
<%@ Import Namespace="System.Drawing.Design" %>
<html><head runat="server"><title>Toolbar</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:Toolbar ID="tb" runat="server" OnToolbarClick="Clicked">
<Items>
<wc:ToolbarItem ID="btnAdd" Text="Add" Icon="ico_add" />
<wc:ToolbarSeparator />
<wc:ToolbarItem ID="btnDel" Text="Del" PreClickFunc="confirm('Delete?')" />
<wc:ToolbarItem ID="btnOff" Text="Off" />
</Items>
</wc:Toolbar>
<wc:Label ID="result" runat="server" />
<wc:Label ID="editor" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    tb.SetEnabledByInx("3", false);
    editor.Text = TypeDescriptor.GetProperties(tb)["Items"].GetEditor(typeof(UITypeEditor)).GetType().FullName;
}
void Clicked(object sender, WebUI.WebControls.ToolbarEventArgs e) { result.Text = "clicked " + e.CurrentItemID; }
</script>
