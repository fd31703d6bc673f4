<%@ Page Language="C#" %>
<html><head runat="server"><title>Prefix</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:DateTextBox ID="d" runat="server" />
<wc:GridTable ID="g" runat="server" />
<wc:HtmlDateText ID="hd" runat="server" />
<wc:WebEditor ID="ed" runat="server" />
<wc:Pager ID="p" runat="server" ShowScript="true" />
<wc:WebPager ID="wp" runat="server" />
</wc:Form>
</body></html>
