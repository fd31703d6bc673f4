/*
 * Renders a paging bar as links that move between pages by changing a page-number parameter in the
 * URL, rather than by postback. Settings live in ViewState, and paging maths (page count, clamped
 * current page, record ranges) is computed from RecordCount and PageSize. OnInit may bind the
 * control to another pager found by ClonePagerID, after which most getters read that pager
 * instead. OnLoad captures the request URL and, on a first request, the page number.
 * RenderContents then writes back, first, numeric, next and last links, an optional page box and a
 * page-size selector, all building hrefs from one cached base URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.IO;

namespace WebUI.WebControls
{
    /// <summary>
    /// 翻页控件
    /// </summary>
    [DefaultProperty("PageSize")]
    [ToolboxData("<{0}:WebPager runat=server></{0}:WebPager>")]
    [ParseChildren(false), PersistChildren(false)]
    [Designer(typeof(PagerDesigner))]
    [Description("分页控件")]
    public class WebPager : Panel, INamingContainer
    {
        /// <summary>
        /// Base URL that ends just before the page number. It is a plain field, not ViewState, so
        /// it starts empty on every request unless set; BuildUrlString fills it the first time a
        /// link href is needed.
        /// </summary>
        private string _pageUrl = "";
        /// <summary>
        /// 跳转URL，当值为空时，跳转自动采用querying方式，链接到当前URL，当该项不为空时，翻页时直接跳转到PageUrl
        /// </summary>
        public string PageUrl
        {
            get
            {
                // Most getters in this class start with this check. Once OnInit has bound a clone
                // source, the value comes from that pager, and this pager's own stored value is
                // ignored.
                if (clonePager != null)
                {
                    return clonePager.PageUrl;
                }
                return _pageUrl;
            }
            // Unlike the other setters, this one writes through to the clone source. So when a
            // cloned pager builds its base URL, the result is cached on the source pager.
            set { if (clonePager != null) clonePager.PageUrl = value; else _pageUrl = value; }
        }

        #region 公共属性
        /// <summary>
        /// 页数个数大于指定值时，是否随记录数变化而变化（显示索引为中间）
        /// </summary>
        [Browsable(true)]
        [Description("是否随记录数变化")]
        [DefaultValue(true)]
        public bool PitchCenter
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.PitchCenter;
                }
                // A missing ViewState entry means the property was never set, so the default is
                // returned; the same pattern is used by the other ViewState-backed properties.
                object state = ViewState["PitchCenter"];
                return (state == null ? true : (bool)state);
            }
            set
            {
                // Setters store into this pager's own ViewState even while a clone source is
                // bound, and the getter does not read that value while the clone is in place.
                ViewState["PitchCenter"] = value;
            }
        }

        /// <summary>
        /// 当总页数小于等于1时，是否显示翻页控件
        /// </summary>
        [Browsable(true)]
        [Description("当页面数小于等于1时是否显示")]
        [DefaultValue(false)]
        public bool Always
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.Always;
                }
                object state = ViewState["Always"];
                return (state == null ? false : (bool)state);
            }
            set
            {
                ViewState["Always"] = value;
            }
        }

        /// <summary>
        /// 返回按钮的名称
        /// </summary>
        [Browsable(true)]
        [Description("返回按钮的名称")]
        [DefaultValue("")]
        public string ReturnText
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.ReturnText;
                }
                object state = ViewState["ReturnText"];
                return (state == null ? "" : (string)state);
            }
            set
            {
                ViewState["ReturnText"] = value;
            }
        }

        /// <summary>
        /// 返回的URL
        /// </summary>
        [Browsable(true)]
        [Description("返回的URL")]
        [DefaultValue("")]
        public string ReturnUrl
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.ReturnUrl;
                }
                object state = ViewState["ReturnUrl"];
                return (state == null ? "" : (string)state);
            }
            set
            {
                ViewState["ReturnUrl"] = value;
            }
        }

        /// <summary>
        /// 返回第一页的链接显示文字
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("|&lt;")]
        public string FirstPageText
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.FirstPageText;
                }
                object state = ViewState["FirstPageText"];
                return (state == null ? "|&lt;" : (string)state);
            }
            set
            {
                ViewState["FirstPageText"] = value;
            }
        }

        /// <summary>
        /// 返回前一页的链接显示文字
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("上一页")]
        public string PrevPageText
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.PrevPageText;
                }
                object state = ViewState["PrevPageText"];
                return (state == null ? "上一页" : (string)state);
            }
            set
            {
                ViewState["PrevPageText"] = value;
            }
        }

        /// <summary>
        /// 下一页的链接显示文字
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("下一页")]
        public string NextPageText
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.NextPageText;
                }
                object state = ViewState["NextPageText"];
                return (state == null ? "下一页" : (string)state);
            }
            set
            {
                ViewState["NextPageText"] = value;
            }
        }

        /// <summary>
        /// 返回最末页的链接显示文字
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("&gt;|")]
        public string LastPageText
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.LastPageText;
                }
                object state = ViewState["LastPageText"];
                return (state == null ? "&gt;|" : (string)state);
            }
            set
            {
                ViewState["LastPageText"] = value;
            }
        }

        /// <summary>
        /// WebPager控件导航条中最大的导航条数量
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(8)]
        public int NumericButtonCount
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.NumericButtonCount;
                }
                object state = ViewState["NumericButtonCount"];
                // Must be positive: RenderContents divides the current page index by this value to
                // find the start of the visible block.
                return (state == null ? 8 : (int)state);
            }
            set
            {
                ViewState["NumericButtonCount"] = value;
            }
        }

        /// <summary>
        /// 跳转URL的参数名称
        /// </summary>
        [Browsable(true)]
        [Description("跳转URL的参数名称")]
        [DefaultValue("pg")]
        public string UrlQueryingName
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.UrlQueryingName;
                }
                object state = ViewState["UrlQueryingName"];
                // This name is compared with query parameter names, put into a regular expression
                // in BuildUrlString, and used in the client script of the jump button.
                return (state == null ? "pg" : (string)state);
            }
            set
            {
                ViewState["UrlQueryingName"] = value;
            }
        }

        /// <summary>
        /// 获取当前页码
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1)]
        [ReadOnly(true)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int CurrentPageIndex
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.CurrentPageIndex;
                }
                object state = ViewState["CurrentPageIndex"];
                // The stored index is clamped on every read because RecordCount or PageSize may
                // change after it was stored. For example, a stored 9 with PageCount 5 reads as 5,
                // and 0 reads as 1.
                int index = (state == null ? 1 : (int)state);
                if (index > PageCount && PageCount > 0)
                    return PageCount;
                else if (index < 1)
                    return 1;
                else
                    return index;
            }
            set
            {

                // Clamping uses PageCount at the moment of the set. If RecordCount has not been
                // set yet, PageCount is 1 and any value is stored as 1, so RecordCount should be
                // assigned before this setter when the index matters.
                int newIndex = value;
                if (newIndex < 1)
                    newIndex = 1;
                else if (newIndex > PageCount)
                    newIndex = PageCount;
                ViewState["CurrentPageIndex"] = newIndex;

            }
        }

        /// <summary>
        /// 获取或设置记录总数
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        [Category("Data")]
        public int RecordCount
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.RecordCount;
                }
                // Defaults to 0, which PageCount treats as one empty page.
                object i = ViewState["RecordCount"];
                return (i == null ? 0 : (int)i);
            }

            set
            {
                ViewState["RecordCount"] = value;
            }
        }

        /// <summary>
        /// 获取或设置每页纪录数
        /// </summary>
        [Browsable(true)]
        [DefaultValue(10)]
        public int PageSize
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.PageSize;
                }
                object objpz = ViewState["PageSize"];
                // A positive integer in the "ps" query parameter overrides the stored size. The
                // page-size selector writes that parameter, so a URL with ps=20 gives 20 even if
                // 10 was set. Zero, negative or unparsable values fall back to ViewState or 10.
                string request_ps = this.Page.Request.QueryString["ps"];
                int ps;
                if (int.TryParse(request_ps, out ps) && ps > 0) return ps;
                return (objpz == null ? 10 : (int)objpz);
            }

            set
            {
                ViewState["PageSize"] = value;
            }
        }

        /// <summary>
        /// 获取页总数
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int PageCount
        {
            get
            {
                // With no records there is still one page, so CurrentPageIndex is never clamped to
                // 0. Otherwise the count rounds up: 25 records at 10 per page give ceil(2.5) = 3
                // pages.
                if (RecordCount == 0)
                    return 1;
                else
                    return (int)Math.Ceiling((double)this.RecordCount / (double)this.PageSize);
            }
        }

        /// <summary>
        /// 尚余页数
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int PagesRemain
        {
            // For example, with 3 pages on page 1 this returns 2; on the last page it returns 0.
            get { return PageCount - CurrentPageIndex; }
        }

        /// <summary>
        /// 尚余记录数
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int RecordsRemain
        {
            get
            {
                // Counts the records after the current page. With 25 records, 10 per page and page
                // 2, this is 25 - 20 = 5; on page 3, the last page, it is 0.
                if (CurrentPageIndex < PageCount)
                    return RecordCount - CurrentPageIndex * PageSize;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 开始记录序号
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int StartRecordIndex
        {
            // One-based number of the first record on the current page: page 2 with 10 per page
            // gives 11.
            get { return (CurrentPageIndex - 1) * PageSize + 1; }
        }

        /// <summary>
        /// 当前页结束记录序号
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public int EndRecordIndex
        {
            // Derived from RecordsRemain so the last page ends at RecordCount. With 25 records and
            // 10 per page, page 2 gives 25 - 5 = 20 and page 3 gives 25 - 0 = 25.
            get { return RecordCount - RecordsRemain; }
        }

        /// <summary>
        /// 分页状态
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(ShowType.NumericNavigation)]
        public ShowType ShowType
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.ShowType;
                }
                object state = ViewState["ShowType"];
                return (state == null ? ShowType.NumericNavigation : (ShowType)state);
            }
            set
            {
                ViewState["ShowType"] = value;
            }
        }

        /// <summary>
        /// 页面样式
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(HorizontalAlign.Right)]
        public HorizontalAlign Align
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.Align;
                }
                object state = ViewState["Align"];
                return (state == null ? HorizontalAlign.Right : (HorizontalAlign)state);
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// 显示方式（下拉列表框和文本输入框）
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(PageBoxType.None)]
        public PageBoxType PageBoxType
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.PageBoxType;
                }
                object state = ViewState["PageBoxType"];
                return (state == null ? PageBoxType.None : (PageBoxType)state);
            }
            set
            {
                ViewState["PageBoxType"] = value;
            }
        }

        /// <summary>
        /// 是否在底部显示每页记录数选择（分页尺寸）
        /// </summary>
        [Browsable(true)]
        [Description("当页面数小于等于1时是否显示")]
        [DefaultValue(false)]
        public bool ShowPageSizeSel
        {
            get
            {
                if (clonePager != null)
                {
                    return clonePager.ShowPageSizeSel;
                }
                object state = ViewState["ShowPageSizeSel"];
                return (state == null ? false : (bool)state);
            }
            set
            {
                ViewState["ShowPageSizeSel"] = value;
            }
        }
        /// <summary>
        /// 复制另一个翻页控件的ID，会把属性也复制过来
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("")]
        public string ClonePagerID
        {
            get
            {
                // Returns null when never set; OnInit treats null or blank as no cloning.
                return (string)ViewState["ClonePagerID"];
            }
            set
            {
                // Null is allowed and clears cloning, but a blank or whitespace-only ID is
                // rejected.
                if (value != null && String.Empty == value.Trim())
                    throw new System.ArgumentNullException("ClonePagerID", "Property Eroor");

                // A pager cannot clone itself. Comparison ignores case, and this control's ID must
                // already be set because Equals is called on it.
                if (this.ID.Equals(value, StringComparison.OrdinalIgnoreCase))
                    throw new System.ArgumentException("Property Eroor", "ClonePagerID");

                ViewState["ClonePagerID"] = value;
            }
        }
        #endregion

        #region 全局变量
        private string inputPageIndex;
        /// <summary>
        /// Set in OnLoad from the request and read by BuildUrlString and GetCurrentUrlString.
        /// Rendering therefore depends on OnLoad having run first.
        /// </summary>
        private string currentUrl;
        /// <summary>
        /// Empty when the raw URL is used; otherwise holds the server's query string for
        /// BuildUrlString to filter.
        /// </summary>
        private string queryString;
        #endregion

        #region CssClasss


        /// <summary>
        /// CSS class names written into the markup; they must match the stylesheet linked in
        /// OnPreRender.
        /// </summary>
        private const string cssClassName = "pager";
        /// <summary>
        /// Class given to disabled first, previous, next and last buttons, which render as spans.
        /// </summary>
        private const string ndisabled = "disabel";//nextdisabled,prevdisable
        private const string nextClass = "next";
        private const string prevClass = "prev";
        private const string inputTextCss = "txt";
        private const string buttonCss = "btn";
        private const string curCss = "cur";
        private const string moreCss = "more";
        private const string returnCss = "return";
        #endregion

        /// <summary>
        /// Pager whose settings this one reads, bound in OnInit from ClonePagerID; null when not
        /// cloning.
        /// </summary>
        private WebPager clonePager;//用来复制
        #region 函数
        /// <summary>
        /// Returns a link for page value sv by appending it to the cached base URL. The base keeps
        /// the file name and every other query parameter, but drops any existing page-number
        /// parameter.
        /// </summary>
        private string BuildUrlString(string sv)
        {
            StringBuilder _url = new StringBuilder();
            string _pathname = "";

            // PageUrl is built once and then cached through its own setter. Later calls reuse it
            // even if the query string has changed. When cloning, both the setter and the getter
            // use the clone source.
            if (PageUrl == "")
            {
                // Only the path part is cut down to its file name; the query is kept as it is.
                int q = currentUrl.IndexOf('?');
                // Only the file name of the path is kept, plus the query. For example,
                // "/list/items.aspx?cat=3&pg=2" becomes "items.aspx?cat=3&pg=2".
                _pathname = q == -1 ? Path.GetFileName(currentUrl) : Path.GetFileName(currentUrl.Substring(0, q)) + currentUrl.Substring(q);

                // In the Path plus Query_String case, each parameter whose name differs from
                // UrlQueryingName is kept, and each kept one is followed by "&".
                if (queryString != null && queryString != "")
                {
                    string[] _querystrings = queryString.Split('&');
                    for (int i = 0; i < _querystrings.Length; i++)
                    {
                        //url中是否设置了pageIndex参数
                        if (_querystrings[i].Split('=')[0] != UrlQueryingName)
                            _url.Append(_querystrings[i]).Append("&");
                    }
                }
                else
                {

                    // Strips the old page parameter and any leading ampersands.
                    // "items.aspx?cat=3&pg=2" becomes "items.aspx?cat=3", which then gets "&pg=".
                    // "items.aspx?pg=2" becomes "items.aspx?", which gets "&", and the Replace
                    // turns "?&" back into "?", giving "items.aspx?pg=".
                    _pathname = Regex.Replace(_pathname, "&*(" + UrlQueryingName + "=)\\d*", "");
                }
                //pagepath变量是不包括pageIndex的url;最终生成的url用它连接
                PageUrl = _url.Insert(0, _pathname).Append(_pathname.IndexOf("?") == -1 ? "?" : "&").Replace("?&", "?").Append(UrlQueryingName).Append("=").ToString();
            }
            // The builder is cleared and reused for the final link, so the result is always the
            // cached base plus sv, e.g. "items.aspx?cat=3&pg=" + "4".
            _url.Remove(0, _url.Length);
            _url.Append(PageUrl).Append(sv);

            return _url.ToString();
        }

        /// <summary>
        /// Ensures a "?" is present so the page-size script can append "&amp;ps=" to any URL;
        /// "items.aspx" becomes "items.aspx?".
        /// </summary>
        private string GetCurrentUrlString()
        {
            if (currentUrl.IndexOf("?") == -1)
                return currentUrl + "?";
            else
                return currentUrl;
        }

        /// <summary>
        /// Index -1 yields a fragment that closes a JavaScript string, inserts a variable named pi
        /// and reopens the string, for use inside script text. Other values give an ordinary href.
        /// </summary>
        private string GetHrefString(int pageIndex)
        {
            //用与scripts函数
            return BuildUrlString(pageIndex == -1 ? "\"+pi+\"" : pageIndex.ToString());
        }

        /// <summary>
        /// HtmlTextWriter queues added attributes for the next RenderBeginTag. So this helper and
        /// AddCssClass must be called before the tag they belong to is begun.
        /// </summary>
        private void AddToolTip(HtmlTextWriter writer, int index)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Title, index.ToString());
        }
        /// <summary>
        /// 增加CssClass样式
        /// </summary>
        /// <param name="cName"></param>
        private void AddCssClass(HtmlTextWriter writer, string cName)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cName);
        }

        #region 按钮创建函数

        /// <summary>
        /// 创建数字按钮
        /// </summary>
        /// <param name="index"></param>
        private void CreateNumericButton(HtmlTextWriter writer, int index)
        {

            // The current page is written as an unlinked span with the "cur" class; other pages
            // become links whose title is the page number.
            bool isCurrentPage = (index == CurrentPageIndex);
            if (isCurrentPage)
            {
                AddCssClass(writer, curCss);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(index);
                writer.RenderEndTag();
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(index));
                AddToolTip(writer, index);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(index);
                writer.RenderEndTag();
            }
        }
        /// <summary>
        /// 创建导航按钮
        /// </summary>
        private void CreateNavigationButton(HtmlTextWriter writer, string btnname)
        {
            string btnText; bool disable; int pageIndex;
            // First and previous links share the disabled rule: they are disabled on page 1 or
            // when the control is disabled.
            if (btnname == prevClass || btnname == "first")
            {
                disable = CurrentPageIndex <= 1 | !this.Enabled;
                // The first button targets page 1 and the previous button targets the page before.
                // When the button is disabled the index can be 0, but it is then not used in a
                // link.
                pageIndex = (btnname == "first" ? 1 : CurrentPageIndex - 1);
                btnText = (btnname == prevClass ? PrevPageText : FirstPageText);
            }
            else
            {
                // Next and last links are disabled the same way on the last page or when the
                // control is disabled.
                disable = CurrentPageIndex >= PageCount | !this.Enabled;
                // Next targets the following page and last targets PageCount. Any name other than
                // the first and previous names falls into this branch.
                pageIndex = btnname == "last" ? PageCount : CurrentPageIndex + 1;
                btnText = (btnname == nextClass ? NextPageText : LastPageText);
            }
            // A disabled button is written as a span instead of a link.
            if (disable)
            {
                AddCssClass(writer, ndisabled);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            else
            {
                // Only the previous and next links get a class; the first and last links have none
                // when enabled.
                if (btnname == prevClass || btnname == nextClass)
                    AddCssClass(writer, btnname);
                AddToolTip(writer, pageIndex);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            writer.Write(btnText);
            writer.RenderEndTag();
        }
        /// <summary>
        /// 创建返回按钮
        /// </summary>
        private void CreateReturnButton(HtmlTextWriter writer)
        {
            // With ReturnText empty, its default, no return link is written at all, whatever
            // ReturnUrl holds.
            if (ReturnText == "") return;
            writer.AddAttribute(HtmlTextWriterAttribute.Href, ReturnUrl);
            AddCssClass(writer, returnCss);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write(ReturnText);
            writer.RenderEndTag();
        }
        /// <summary>
        /// 创建省略号
        /// </summary>
        /// <param name="pageIndex"></param>
        private void CreateMoreButton(HtmlTextWriter writer, int pageIndex)
        {
            // Writes a plain "..." span with no link, marking pages skipped before or after the
            // visible block.
            writer.RenderBeginTag("span");
            writer.Write("...");
            writer.RenderEndTag();
        }
        /// <summary>
        /// 创建文本输入框
        /// </summary>
        /// <param name="writer"></param>
        private void CreateInput(HtmlTextWriter writer)
        {
            // The id is the pager's ClientID plus "_input" so the jump button's script can find
            // this box; its content is selected on focus so a new number replaces it.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, CurrentPageIndex.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Class, inputTextCss);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_input");
            writer.AddAttribute("onfocus", "this.select();");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        /// <summary>
        /// 创建跳转按钮
        /// </summary>
        /// <param name="writer"></param>
        private void CreateButton(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "Button");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_btn");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, buttonCss);
            // Uses PageUrl as it stands, which the links rendered before this button fill through
            // BuildUrlString. The script removes the first "pg=" from it and appends "pg=" plus
            // the typed value: "items.aspx?cat=3&pg=" with input 5 goes to
            // "items.aspx?cat=3&pg=5". Both values are JavaScript-encoded because they sit inside
            // single-quoted script strings.
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, string.Format(
                "var s=document.getElementById('" + this.ClientID + "_input').value;location.href='{0}'.replace('{1}=','')+'{1}='+s;", HttpUtility.JavaScriptStringEncode(PageUrl), HttpUtility.JavaScriptStringEncode(UrlQueryingName)));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
        /// <summary>
        /// 创建每页记录数选择
        /// </summary>
        /// <param name="writer"></param>
        private void CreatePageSizeSel(HtmlTextWriter writer)
        {
            writer.Write("&nbsp;&nbsp;每页");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_sel");
            // On change, the script swaps an existing ps=digits in the current URL for the chosen
            // size, or appends "&ps=" plus the size. The doubled escaping yields the pattern
            // ps=\d+ in the browser. PageSize reads that parameter on the next request.
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange, string.Format("var ps=document.getElementById('" + this.ClientID + "_sel').value;var reg = new RegExp('ps=\\\\d+');if(reg.test('{0}'))location.href='{0}'.replace(reg,'ps='+ps); else location.href='{0}&ps='+ps;", HttpUtility.JavaScriptStringEncode(GetCurrentUrlString())));
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            // Fixed choices offered in the selector; the option matching the effective PageSize is
            // marked selected.
            int[] sizes = new int[] { 10, 20, 30, 50, 100 };
            bool selected = false;
            for (int i = 0; i < sizes.Length; i++)
            {
                int size = sizes[i];
                if (PageSize == size)
                {
                    selected = true;
                    writer.Write(string.Format("<option value=\"{0}\" selected=\"true\">{0}</option>", size));
                }
                else
                {
                    writer.Write("<option value=\"{0}\">{0}</option>", size);
                }
            }
            // A PageSize outside the fixed list, such as 25, is added as one more selected option
            // so the selector still shows the real size.
            if (!selected)
            {
                writer.Write(string.Format("<option value=\"{0}\" selected=\"true\">{0}</option>", PageSize));
            }
            writer.RenderEndTag();
            writer.Write("条记录");
        }
        #endregion

        #endregion
        protected override void OnInit(EventArgs e)
        {
            // The "pager" class and alignment are applied before cloning, and the clone branch
            // below may overwrite the alignment.
            this.CssClass = cssClassName;//设置class属性
            HorizontalAlign = Align;
            base.OnInit(e);

            // Binding happens in OnInit, so the source pager must already be reachable through
            // this control's parent at this point.
            if (ClonePagerID != null && String.Empty != ClonePagerID.Trim())
            {
                WebPager wp = this.Parent.FindControl(ClonePagerID) as WebPager;

                if (wp == null)
                {
                    throw new System.ArgumentException("Error", ClonePagerID);
                }

                // Rejects a source that already clones this pager. The delegating getters would
                // otherwise call each other without end.
                if (wp.clonePager != null && this == wp.clonePager)
                {
                    throw new System.ArgumentException("Error", ClonePagerID);
                }

                clonePager = wp;

                // Appearance, view-state and enabled settings are copied once here. Later changes
                // to the source's style are not picked up, although the delegating getters keep
                // reading its paging settings.
                Width = clonePager.Width;
                Height = clonePager.Height;
                HorizontalAlign = clonePager.HorizontalAlign;
                BackColor = clonePager.BackColor;
                BackImageUrl = clonePager.BackImageUrl;
                BorderColor = clonePager.BorderColor;
                BorderStyle = clonePager.BorderStyle;
                BorderWidth = clonePager.BorderWidth;
                Font.CopyFrom(clonePager.Font);
                ForeColor = clonePager.ForeColor;
                EnableViewState = clonePager.EnableViewState;
                Enabled = clonePager.Enabled;
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            //当前url
            if (!string.IsNullOrEmpty(this.Page.Request.RawUrl))
            {
                // When a raw URL exists it already contains the query, so queryString is left
                // empty and BuildUrlString takes its other branch.
                currentUrl = this.Page.Request.RawUrl;
                queryString = "";
            }
            else
            {
                // Without a raw URL, the path and the server's query string are kept apart.
                currentUrl = this.Page.Request.Path;
                queryString = this.Page.Request.ServerVariables["Query_String"];
            }

            // The page number is read from the URL only on a first request and only for a pager
            // that is not cloning. A cloned pager already reads CurrentPageIndex from its source.
            if (this.Page.IsPostBack == false && clonePager == null)
            {
                //从url中获取CurrentIndex
                int pageIndex;
                // A missing or unparsable value leaves 0, which the next line turns into page 1.
                int.TryParse(this.Page.Request.QueryString[UrlQueryingName], out pageIndex);
                if (!(pageIndex > 0)) { pageIndex = 1; }
                // The setter clamps against the PageCount of this moment, so RecordCount needs to
                // be known by now for pages beyond 1 to be kept.
                CurrentPageIndex = pageIndex;
            }

            base.OnLoad(e);
        }
        protected override void OnPreRender(EventArgs e)
        {
            // The empty script block serves only as a once-per-page marker. With several pagers on
            // a page, the stylesheet link is added to the header only once, and the page needs a
            // server-side head for Page.Header.
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered(GetType(), "pager_stylesheet"))
            {
                Literal myLiteral = new Literal();
                myLiteral.Text = "<link href=\"" + CommonHelper.GetPrePath() + "css/pager.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n";
                this.Page.Header.Controls.Add(myLiteral);
                this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "pager_stylesheet", "");
            }
            base.OnPreRender(e);
        }
        /// <summary>
        /// 输出HTML文档的主函数
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // With a single page, nothing is rendered unless Always is true; the panel itself is
            // still written by the base class.
            if (PageCount <= 1 && this.Always == false) return;
            //计算导航条起始页码
            int beginPageIndex = (CurrentPageIndex - 1) / NumericButtonCount * NumericButtonCount;
            int endPageIndex;
            if (PageCount > NumericButtonCount)
            {
                // Centring applies only when pages outnumber buttons and the current page is past
                // the first half-block. With 8 buttons, page 11 gives 11 - 4 = 7. For pages 1 to 4
                // this is 0 or less and the block offset above is kept.
                int begin_pi = CurrentPageIndex - (int)Math.Ceiling(this.NumericButtonCount / 2.0);
                if (PitchCenter && begin_pi > 0)
                {
                    beginPageIndex = begin_pi;
                    // Keeps a full block at the end: with 20 pages and 8 buttons, the offset is at
                    // most 12, so page 19 shows pages 13 to 20 instead of running past 20.
                    if (beginPageIndex > PageCount - NumericButtonCount)
                        beginPageIndex = PageCount - NumericButtonCount;
                }
            }
            //计算导航条结束页码
            endPageIndex = (beginPageIndex + NumericButtonCount) > PageCount ? PageCount : (beginPageIndex + NumericButtonCount);


            //返回按钮
            CreateReturnButton(writer);
            //左导航按钮
            CreateNavigationButton(writer, prevClass);
            // The first-page link is written only away from page 1 and only when there are at
            // least as many pages as numeric buttons.
            if (CurrentPageIndex > 1)
            {
                if (!(PageCount < NumericButtonCount))
                {
                    //第一页导航按钮
                    CreateNavigationButton(writer, "first");
                }
            }
            // In Navigation mode, the numeric links and ellipses are left out and only the text
            // links remain.
            if (ShowType != ShowType.Navigation)
            {
                //如果页数小于导航最大显示数，则中间不需要三个连续的点
                if (beginPageIndex > 0)
                    CreateMoreButton(writer, beginPageIndex);
                //创建导航条
                for (int i = beginPageIndex + 1; i <= endPageIndex; i++)
                {
                    // The loop runs from offset plus 1 to the end page inclusive: offset 7 with 20
                    // pages shows pages 8 to 15.
                    CreateNumericButton(writer, i);
                }
                //尾部省略号
                if (PageCount > NumericButtonCount && endPageIndex < PageCount)
                    CreateMoreButton(writer, endPageIndex + 1);
            }
            //右导航按钮
            if (CurrentPageIndex < PageCount)
            {
                // Next is only rendered when there is a later page. Unlike the previous button,
                // which is always written and shown disabled on page 1, it therefore appears
                // disabled only when the control is disabled.
                CreateNavigationButton(writer, nextClass);
                // Like the first-page link, the last-page link needs at least as many pages as
                // numeric buttons.
                if (!(PageCount < NumericButtonCount))
                {
                    //最后一页导航按钮
                    CreateNavigationButton(writer, "last");
                }
            }
            //输出小文本框和跳转按钮
            if (PageBoxType == PageBoxType.Text)
            {
                // In text-box mode, the total is followed by the page input and the jump button.
                writer.Write("共" + PageCount.ToString() + "页到第");
                CreateInput(writer);
                writer.Write("页");
                CreateButton(writer);
            }
            else
            {
                // In every other box mode, only the total page count is written.
                writer.Write("共" + PageCount.ToString() + "页");
            }
            //输出底部每页记录数选择器
            if (ShowPageSizeSel)
                CreatePageSizeSel(writer);
        }



    }
}
