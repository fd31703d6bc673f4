<%@ Page Language="C#" %>
<html><head runat="server"><title>Pager</title></head><body>
<wc:Form ID="form1" runat="server">
<wc:Pager ID="p" runat="server" RecordCount="95" NumericButtonCount="5" ShowInfo="Right" PageBoxType="Text" ShowButton="true" BeforeText="to" AfterText="page" SkinFilePath="css/skin.css" OnPageChanging="Changing" OnPageChanged="Changed" />
<wc:Pager ID="pc" runat="server" ClonePagerID="p" />
<wc:Pager ID="pw" runat="server" RecordCount="95" NumericButtonCount="5" />
<wc:Pager ID="pcenter" runat="server" RecordCount="95" NumericButtonCount="5" PitchCenter="true" SkinFilePath="css/skin.css" />
<wc:Pager ID="pimg" runat="server" RecordCount="95" ShowType="Navigation" ShowCenterInfo="false" ShowNavigationImage="true" ImagePath="img/" ImageExtendName="_b" PageBoxType="DropDownList" />
<wc:Pager ID="poff" runat="server" RecordCount="95" NumericButtonCount="5" Enabled="false" />
<wc:Pager ID="palways" runat="server" RecordCount="5" Always="true" PageBoxType="Text" ShowScript="true" />
<wc:Pager ID="pnone" runat="server" RecordCount="5" ShowScript="true" />
<wc:Label ID="result" runat="server" />
</wc:Form>
</body></html>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    if (!IsPostBack) pw.CurrentPageIndex = pcenter.CurrentPageIndex = pimg.CurrentPageIndex = 7;
}
void Changing(object src, WebUI.WebControls.PageChangingEventArgs e) { result.Text = "changing " + e.NewPageIndex; e.Cancel = e.NewPageIndex == 9; }
void Changed(object src, EventArgs e) { result.Text += " changed " + p.CurrentPageIndex; }
</script>
