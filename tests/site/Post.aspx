<%@ Page Language="C#" ValidateRequest="false" %>
<html><head runat="server"><title>Post</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:CheckBox ID="cb" runat="server" Text="Agree" />
<wc:HiddenField ID="hf" runat="server" Value="v0" />
<wc:SelectImage ID="img" runat="server" />
<wc:NumberTextBox ID="num" runat="server" Decimals="2" MaxValue="100" OnClientKeyUp="k()" OnClientBlur="b()" ShowUpDown="true" />
<wc:NumberTextBox ID="numCss" runat="server" CssClass="mine" />
<wc:CheckBoxList ID="cbl" runat="server">
  <asp:ListItem Value="a" Text="A" Selected="True" />
  <asp:ListItem Value="b" Text="B" />
</wc:CheckBoxList>
<wc:WebEditor ID="ed" runat="server" MaxLength="500" Width="300" Height="120" />
<wc:TextBox ID="txt" runat="server" DefaultText="hint" />
<wc:Label ID="result" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    if (!IsPostBack) { ed.Text = "<b>x</b>"; return; }
    string items = "";
    foreach (ListItem item in cbl.Items) if (item.Selected) items += item.Value;
    result.Text = string.Join("|", new string[] { cb.Checked.ToString(), hf.Value, img.Text, num.Text, items, ed.Text, "[" + txt.Text + "]" });
}
</script>
