<%@ Page Language="C#" %>
<html><head runat="server"><title>Display</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:DateTextBox ID="dFrom" runat="server" IsStartCurrentDay="true" StartDateID="dFrom" EndDateID="dTo" Func="picked" />
<wc:DateTextBox ID="dTo" runat="server" />
<asp:Repeater ID="rp" runat="server"><ItemTemplate>
  <wc:DropDownList ID="ddl" runat="server"><asp:ListItem Text="one" /></wc:DropDownList>
  <wc:GridView ID="gv" runat="server" DataSource='<%# new int[] { 7 } %>' />
  <wc:Label ID="lb" runat="server" Text="label" />
  <wc:ListBox ID="lst" runat="server"><asp:ListItem Text="one" /></wc:ListBox>
  <wc:RadioButtonList ID="rbl" runat="server"><asp:ListItem Text="one" /></wc:RadioButtonList>
  <wc:HtmlText ID="ht" runat="server" Text="t1" MaxLength="9" ReadOnly="true" style="color:red" />
  <wc:HtmlHidden ID="hh" runat="server" Value="h1" />
</ItemTemplate></asp:Repeater>
<wc:HtmlCheck ID="hc" runat="server" Checked="true" Text="Tick" />
<wc:GridTable ID="g1" runat="server" DataType="user" CurrentPage="2" PageSize="5" DetailKeys="id" Order="name" Where="a=1" EditUrl="edit.aspx" Width="300px" ResizeColumn="true" />
<wc:GridTable ID="g2" runat="server" />
<wc:HtmlNumberText ID="hn" runat="server" Decimals="2" MinValue="1" MaxValue="500" AllowMinus="true" OnClientKeyUp="k()" OnClientBlur="b()" Text="5" ShowUpDown="true" />
<wc:WebButton ID="wb" runat="server" Text="Web" NormalCss="n" MouseOverCss="o" onClick="go()" style="width:9px" Disabled="true" />
<wc:WebButton ID="wbPlain" runat="server" Text="Plain" />
<wc:cButton ID="cbShort" runat="server" Text="S" IsShort="true" IsRever="true" MouseOverCss="over" onClick="go()" style="width:9px" />
<wc:cButton ID="cbRever" runat="server" Text="R" IsRever="true" Enabled="false" />
<wc:cButton ID="cbNormal" runat="server" Text="N" />
<wc:cButton ID="cbOwn" runat="server" Text="O" IsShort="true" NormalCss="big" />
<wc:HtmlDateText ID="hd1" runat="server" StartDateID="a" EndDateID="b" SelFunc="sel" IsStartCurrentDay="true" />
<wc:HtmlDateText ID="hd2" runat="server" />
<wc:HtmlDateText ID="hd3" runat="server" Enabled="false" />
<wc:TextBox ID="tHint" runat="server" DefaultText="Enter name" Text="  " />
<wc:TextBox ID="tHint2" runat="server" DefaultText="Enter city" />
<wc:TextBox ID="tPlain" runat="server" Text=" abc " HideIme="true" />
<wc:TextBox ID="tOwn" runat="server" CssClass="mine" AutoComplete="true" />
<wc:WebEditor ID="edAll" runat="server" ShowType="All" ImageMaxWidth="800" />
<wc:WebEditor ID="edReply" runat="server" ShowType="Reply" ImageMaxWidth="" />
<wc:WebEditor ID="edEdit" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    rp.DataSource = new int[] { 1 };
    rp.DataBind();
    g1.OperateCells.Add(new OperateCell(OperateType.url, "Edit", "edit.aspx"));
    g1.OperateCells.Add(new OperateCell(OperateType.func, "Del", "del"));
}
</script>
