<%@ Page Language="C#" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>WebUI.WebControls example</title></head>
<body>
<wc:Form ID="form1" runat="server">
<wc:Toolbar ID="tb" runat="server" OnToolbarClick="Toolbar_Click">
  <Items>
    <wc:ToolbarItem ID="btnAdd" Text="新增" Icon="ico_add" />
    <wc:ToolbarSeparator />
    <wc:ToolbarItem ID="btnDel" Text="删除" Icon="ico_del" />
  </Items>
</wc:Toolbar>
<wc:Pager ID="pager" runat="server" RecordCount="95" PageSize="10" ShowInfo="Right" OnPageChanged="Pager_Changed" />
<wc:Label ID="msg" runat="server" />
</wc:Form>
</body>
</html>
<script runat="server">
void Toolbar_Click(object src, ToolbarEventArgs e)
{
    msg.Text = "点击了 " + e.CurrentItemID;
}
void Pager_Changed(object src, EventArgs e)
{
    msg.Text = "当前第 " + pager.CurrentPageIndex + " 页";
}
</script>
