/*
 * Renders an empty div holding the grid's settings as custom attributes, followed by an inline
 * script that builds a client JsGridTable for it and binds it. The client side fills the grid
 * using the data type, paging, keys, order, filter, edit URL and action-cell settings read from
 * those attributes. In OnPreRender, the first grid on a page adds the table stylesheet and the
 * XSLT plugin script to the page head, plus the column resizer script when that grid has
 * ResizeColumn set. Settings live in plain fields, not view state, so they must be set again on
 * each request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// GridTable 的摘要说明
    /// </summary>
    [DefaultProperty("GridTable")]
    [ToolboxData("<{0}:GridTable runat=server></{0}:GridTable>")]
    public class GridTable : System.Web.UI.WebControls.WebControl
    {
        private string _dataType = "";
        /// <summary>
        /// Paging starts at page 1, with 20 rows per page, unless set otherwise.
        /// </summary>
        private int _currentPage = 1;
        private int _pageSize = 20;
        private string _detailkeys = "";
        private string _order = "";
        private string _where="";
        private string _editUrl="";

        public override string ClientID { get { return ID; }}

        [Description("数据类型参数")]
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        [Description("当前页")]
        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        [Description("一页显示多少条")]
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        [Description("关键字段")]
        public string DetailKeys
        {
            get { return _detailkeys; }
            set { _detailkeys = value; }
        }

        [Description("排序")]
        public string Order
        { 
            get { return _order; }
            set { _order = value; }
        }
        [Description("条件")]
        public string Where
        {
            get { return _where; }
            set { _where = value; }
        }
        [Description("修改页面地址")]
        public string EditUrl
        {
            get { return _editUrl; }
            set { _editUrl = value; }
        }
        /// <summary>
        /// 允许拖动表头
        /// </summary>
        [Description("允许拖动表头")]
        public bool ResizeColumn { get; set; }

        /// <summary>
        /// Action cells are serialised into the "opcell" attribute in list order.
        /// </summary>
        public List<OperateCell> OperateCells = new List<OperateCell>();
        public GridTable()
        {
            ResizeColumn = false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The head links are added only once per page. The first grid's ResizeColumn decides
            // whether the resizer script is included for every grid on the page.
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered(GetType(), "initGrid"))
            {
                string cssStr = string.Format("<link href=\"{0}Css/uiTable.css\" rel=\"stylesheet\" type=\"text/css\" />", CommonHelper.GetPrePath());
                if (ResizeColumn)
                {
                    cssStr += string.Format("<script type=\"text/javascript\" src=\"{0}js/plugins/jquery.tableresizer.js\"></script>", CommonHelper.GetPrePath());
                }
                cssStr += string.Format("<script type=\"text/javascript\" src=\"{0}js/plugins/jquery.xslt.js\"></script>", CommonHelper.GetPrePath());

                System.Web.UI.WebControls.Literal lit = new System.Web.UI.WebControls.Literal();
                lit.Text = cssStr;
                this.Page.Header.Controls.Add(lit);

                // This empty block only marks that the head links were already added.
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "initGrid", "");
            }
            base.OnPreRender(e);
        }
        protected override void Render(HtmlTextWriter output)
        {
            System.Text.StringBuilder styleStr = new StringBuilder();

            // The div id is ID plus "_div", while the script below passes ID itself to
            // JsGridTable.
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID + "_div");
            output.AddAttribute(HtmlTextWriterAttribute.Class, "divTable");
            
            // An unset Unit converts to an empty string, so no width or height rule is written.
            if (Width.ToString() != "")
                styleStr.Append("width:" + Width.ToString() + ";");
            if (Height.ToString() != "")
                styleStr.Append("height:" + Height.ToString() + ";");
            if (styleStr.Length > 0)
                output.AddAttribute("style", styleStr.ToString());

            output.AddAttribute("ptype", DataType);
            output.AddAttribute("pcur", CurrentPage.ToString());
            output.AddAttribute("psize", PageSize.ToString());
            output.AddAttribute("pkeys", DetailKeys);
            output.AddAttribute("changeth", ResizeColumn?"1":"0");
            output.AddAttribute("order", Order);
            StringBuilder opcellstr = new StringBuilder();
            if (OperateCells.Count > 0) {
                for (int i=0;i<OperateCells.Count;i++) {
                    // Each cell becomes Type|Text|Handle, with ℃ as the separator between cells.
                    // Example: (url,"Edit","edit.aspx") and (url,"View","view.aspx") give
                    // "url|Edit|edit.aspx℃url|View|view.aspx" once the trailing separator is
                    // trimmed.
                    opcellstr.AppendFormat("{0}|{1}|{2}℃",OperateCells[i].Type,OperateCells[i].Text,OperateCells[i].Handle);
                }
            }
            // TrimEnd removes every trailing ℃, not just the one added after the last cell.
            output.AddAttribute("opcell",opcellstr.ToString().TrimEnd(new char[]{'℃'}));
            output.AddAttribute("where", Where);
            output.AddAttribute("editurl", EditUrl);

            output.RenderBeginTag(HtmlTextWriterTag.Div);
            output.RenderEndTag();

            StringBuilder strScript = new StringBuilder();

            strScript.AppendFormat("<script type=\"text/javascript\">");
            // The script is written right after the div closes, so the element already exists when
            // the binding runs. Each grid assigns the same global $jsGridTable.
            strScript.AppendFormat("$jsGridTable=new JsGridTable('{0}');", ClientID);
            strScript.AppendFormat("$jsGridTable.GridTableBind();");
            strScript.AppendFormat("</script>");

            output.Write(strScript.ToString());
        }
    }

    /// <summary>
    /// One action column entry: a type, display text and handle, serialised by GridTable into its
    /// "opcell" attribute. The type defaults to url, and the text and handle default to empty.
    /// </summary>
    public class OperateCell {
        public OperateType Type = OperateType.url;
        public string Text = "";
        public string Handle = "";
        
        public OperateCell()
        {
        }
        public OperateCell(OperateType sType, string sText, string sHandle)
        {
            Type = sType;
            Text = sText;
            Handle = sHandle;
        }
    }
}
