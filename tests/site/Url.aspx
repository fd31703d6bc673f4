<%@ Page Language="C#" %>
<html><head runat="server"><title>Url</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:Pager ID="pa" runat="server" ClonePagerID="pu" />
<wc:WebPager ID="wa" runat="server" ClonePagerID="wp" />
<wc:Pager ID="pu" runat="server" UrlPaging="true" RecordCount="95" PageBoxType="Text" OnPageChanging="Changing" />
<wc:Pager ID="pud" runat="server" UrlPaging="true" RecordCount="95" PageBoxType="DropDownList" />
<wc:WebPager ID="wp" runat="server" RecordCount="95" ReturnText="back" ReturnUrl="List.aspx" PageBoxType="Text" ShowPageSizeSel="true" />
<wc:WebPager ID="wc" runat="server" ClonePagerID="wp" />
<wc:WebPager ID="wn" runat="server" RecordCount="95" UrlQueryingName="n" PageBoxType="Text" />
<wc:Label ID="result" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Changing(object src, WebUI.WebControls.PageChangingEventArgs e) { result.Text = "changing " + e.NewPageIndex; }
</script>
