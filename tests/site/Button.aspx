<%@ Page Language="C#" %>
<html><head runat="server"><title>Button</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:Button ID="btnDel" runat="server" Text="Del" UseSubmitBehavior="false" OnClientClick="check(); return confirm('Delete?');" OverCss="x" OnClick="Clicked" />
<wc:Button ID="btnPlain" runat="server" Text="Plain" UseSubmitBehavior="false" OnClick="Clicked" />
<wc:Button ID="btnSave" runat="server" Text="Save" OnClientClick="return check()" OnClick="Clicked" />
<wc:Button ID="btnOff" runat="server" Text="Off" CssClass="big" Enabled="false" />
<wc:Label ID="result" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Clicked(object sender, EventArgs e) { result.Text = "clicked " + ((Control)sender).ID; }
</script>
