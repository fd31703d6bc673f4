/*
 * Renders an ASP.NET Web Forms paging bar with numeric page links, first/prev/next/last buttons,
 * "..." links that jump past the visible window, optional page-count labels and an optional jump
 * box (text input or drop-down). Settings are kept in ViewState. After OnInit finds the Pager
 * named by ClonePagerID, most getters read from that bar instead, so a second bar mirrors the
 * first. Page changes arrive by postback (LoadPostData and RaisePostBackEvent) or by URL (OnLoad
 * reads the query string, BuildUrlString builds the links), and both end in OnPageChanging and
 * then OnPageChanged. OnPreRender registers the stylesheet and client scripts once per page, and
 * RenderContents computes the visible window of page numbers and writes the markup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.Collections.Specialized;
using System.Resources;
using System.IO;
using System.Linq;

namespace WebUI.WebControls
{
    /// <summary>
    /// The class is a Panel, so Render writes the outer element and this class only fills
    /// RenderContents. It implements IPostBackEventHandler so __doPostBack calls aimed at it reach
    /// RaisePostBackEvent, and IPostBackDataHandler so posted fields named after its UniqueID reach
    /// LoadPostData.
    /// </summary>
    [DefaultProperty("PageSize")]
    [DefaultEvent("PageChanged")]
    [ParseChildren(false)]
    [PersistChildren(false)]
    [Description("分页控件")]
    [Designer(typeof(PagerDesigner))]
    [ToolboxData("<{0}:Pager runat=server></{0}:Pager>")]
    public class Pager : Panel, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        #region Fields

        // CSS Name
        private string cssClassName = "P_pager";
        /// <summary>
        /// These CSS class names are fixed fields, not properties, so the stylesheet given by
        /// SkinFilePath has to define rules under exactly these names to style each part of the
        /// bar.
        /// </summary>
        private string numericCurrentCss = "P_nCurrent";
        private string numericDefaultCss = "P_nDefault";
        private string numericOverCss = "P_nOver";
        private string ndisabled = "P_ndisabled";
        private string navigationCss = "P_navigation";
        private string navigationOver = "P_navigationOver";
        private string inputTextCss = "P_inputTextCss";
        private string buttonCss = "P_buttonCss";
        private string selectCss = "P_selectCss";
        private string centerInfoCss = "P_centerInfoCss";
        private string showInfoCss = "P_showInfoCss";
        private string moreCss = "P_moreCss";
        /// <summary>
        /// This holds the page number typed or selected in the jump box. OnLoad fills it in
        /// postback mode and LoadPostData fills it only when the value is in range.
        /// RaisePostBackEvent falls back to it when the postback argument is empty.
        /// </summary>
        string inputPageIndex;

        /// <summary>
        /// Only the identity of these objects matters: they are the keys under which handlers are
        /// stored in the control's Events list.
        /// </summary>
        private static readonly object EventPageChanging = new object();
        private static readonly object EventPageChanged = new object();

        /// <summary>
        /// This is the prefix that a page number is appended to in URL mode. When it is empty,
        /// BuildUrlString builds it from the current file name and query string on first use and
        /// caches it here.
        /// </summary>
        private string _pageUrl = "";
        public string PageUrl
        {
            // While mirroring, setting this writes through to the source bar, so a URL that either
            // bar builds is cached once and shared by both.
            set { if (clonePager != null) clonePager.PageUrl = value; else _pageUrl = value; }
            // While mirroring another bar, this returns and sets that bar's URL.
            get { if (clonePager != null) return clonePager.PageUrl; else return this._pageUrl; }
        }

        /// <summary>
        /// 页面当前的Url地址
        /// </summary>
        private string currentUrl;

        /// <summary>
        /// 页面当前的QueryString
        /// </summary>
        private string queryString;

        /// <summary>
        /// 克隆控件
        /// </summary>
        private Pager clonePager;

       /// <summary>
       /// When true, links are plain URLs with the page number in the query string and no postback
       /// happens. When false, links post back to this control.
       /// </summary>
       [Browsable(true)]
        [Description("是否URL带参数翻页")]
        [DefaultValue(false)]
        public bool UrlPaging
        {
            // Like the other settings, this setter writes this bar's own ViewState even while the
            // getter is reading the source bar.
            set { ViewState["UrlPaging"] = value; }
            // A missing ViewState entry counts as false.
            get { if (clonePager != null) return clonePager.UrlPaging; else return ViewState["UrlPaging"] != null && (bool)ViewState["UrlPaging"]; }
        }

        [Browsable(true)]
        [Description("是否在中间显示页数")]
        [DefaultValue(true)]
        public bool ShowCenterInfo
        {
            set { ViewState["ShowCenterInfo"] = value; }
            // A missing entry counts as true, so only an explicit false hides the "current/count"
            // label that AddCenterInfo writes between the numeric buttons and the next button.
            get { if (clonePager != null) return clonePager.ShowCenterInfo; else return ViewState["ShowCenterInfo"] == null || (bool)ViewState["ShowCenterInfo"]; }
        }

        [Browsable(true)]
        [Description("是否随记录数变化")]
        [DefaultValue(false)]
        public bool PitchCenter
        {
            set { ViewState["PitchCenter"] = value; }
            // RenderContents reads this to slide the numeric window so the current page sits near
            // its middle, instead of stepping in fixed blocks.
            get { if (clonePager != null) return clonePager.PitchCenter; else return ViewState["PitchCenter"] != null && (bool)ViewState["PitchCenter"]; }
        }

        [Browsable(true)]
        [Description("当页面数小于等于1时是否显示")]
        [DefaultValue(false)]
        public bool Always
        {
            set { ViewState["Always"] = value; }
            // When false and there is at most one page, RenderContents writes nothing. When true
            // the bar is still drawn, and CreateInput disables both the text box and the button.
            get { if (clonePager != null) return clonePager.Always; else return ViewState["Always"] != null && (bool)ViewState["Always"]; }
        }

        /// <summary>
        /// 是否显示按钮
        /// </summary>
        [Browsable(true)]
        [Description("是否显示按钮")]
        [DefaultValue(false)]
        public bool ShowButton
        {
            set { ViewState["ShowButton"] = value; }
            // When false, CreateInput still writes the go button but disables it and hides it with
            // display:none, so only the Enter key in the text box can trigger a jump.
            get { if (clonePager != null) return clonePager.ShowButton; else return ViewState["ShowButton"] != null && (bool)ViewState["ShowButton"]; }
        }

        /// <summary>
        /// 是否显示脚本
        /// </summary>
        [Browsable(true)]
        [Description("是否显示脚本")]
        [DefaultValue(false)]
        public bool ShowScript
        {
            set { ViewState["ShowScript"] = value; }
            // When true, GetHrefString returns the bare page number instead of a postback link,
            // numeric links get no CSS class, next/last lose their hover handlers, and OnPreRender
            // adds the pager_top.js script include.
            get { if (clonePager != null) return clonePager.ShowScript; else return ViewState["ShowScript"] != null && (bool)ViewState["ShowScript"]; }
        }

        /// <summary>
        /// 图片翻页控件用的图片
        /// </summary>
        [Browsable(true)]
        [Description("导航按钮是否用图片显示")]
        [DefaultValue(false)]
        public bool ShowNavigationImage
        {
            set { ViewState["ShowNavigationImage"] = value; }
            // When true, the first/prev/next/last buttons are drawn as images whose paths come
            // from dealImg, and a disabled button is left out entirely.
            get { if (clonePager != null) return clonePager.ShowNavigationImage; else return ViewState["ShowNavigationImage"] != null && (bool)ViewState["ShowNavigationImage"]; }
        }

        /// <summary>
        /// GO按钮是否使用图片
        /// </summary>
        [Browsable(true)]
        [Description("GO按钮是否用图片显示")]
        [DefaultValue(false)]
        public bool ShowButtonImage
        {
            set { ViewState["ShowButtonImage"] = value; }
            get { if (clonePager != null) return clonePager.ShowButtonImage; else return ViewState["ShowButtonImage"] != null && (bool)ViewState["ShowButtonImage"]; }
        }
        /// <summary>
        /// ShowNavigationImage为true时指定Navigation图片地址
        /// </summary>
        [Description("Navigation图片地址")]
        [DefaultValue("")]
        public string NavigationImage
        {
            set { ViewState["NavigationImage"] = value; }
            get { if (clonePager != null) return clonePager.NavigationImage; else return ViewState["NavigationImage"] == null ? "" : (string)ViewState["NavigationImage"]; }
        }
        /// <summary>
        /// 如果已经存在pagercolor函数,请更改脚本函数名称
        /// </summary>
        [Description("如果已经存在pagercolor函数,请更改脚本函数名称")]
        [DefaultValue("pagercolor")]
        public string FunctionName
        {
            set { ViewState["FunctionName"] = value; }
            get { if (clonePager != null) return clonePager.FunctionName; else return ViewState["FunctionName"] == null ? "pagercolor" : (string)ViewState["FunctionName"]; }
        }

        [Description("间隔宽度")]
        [DefaultValue("")]
        public Unit ButtonSpacing
        {
            set { ViewState["ButtonSpacing"] = value; }
            get { if (clonePager != null) return clonePager.ButtonSpacing; else return ViewState["ButtonSpacing"] == null ? Unit.Pixel(5) : Unit.Parse(ViewState["ButtonSpacing"].ToString()); }
        }


        [Description("间隔宽度")]
        [DefaultValue("")]
        public string NumericFormatString
        {
            set { ViewState["NumericFormatString"] = value; }
            // A composite format with one argument receives the page number: "[{0}]" turns page 3
            // into "[3]". Empty means the number is written as is.
            get { if (clonePager != null) return clonePager.NumericFormatString; else return ViewState["NumericFormatString"] == null ? "" : ViewState["NumericFormatString"].ToString(); }
        }
        /// <summary>
        /// 如果 ShowNavigationImage为true时此项设置无效
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("|&lt;")]
        public string FirstPageText
        {
            set { ViewState["FirstPageText"] = value; }
            // The default is already HTML-encoded and CreateNavigationButton writes the text raw,
            // so it displays as "|<". Custom text is likewise treated as markup.
            get { if (clonePager != null) return clonePager.FirstPageText; else return ViewState["FirstPageText"] == null ? "|&lt;" : (string)ViewState["FirstPageText"]; }
        }
        /// <summary>
        /// 如果 ShowNavigationImage为true时此项设置无效
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("&lt;&lt;")]
        public string PrevPageText
        {
            set { ViewState["PrevPageText"] = value; }
            get { if (clonePager != null) return clonePager.PrevPageText; else return ViewState["PrevPageText"] == null ? "&lt;&lt;" : (string)ViewState["PrevPageText"]; }
        }
        /// <summary>
        /// 如果 ShowNavigationImage为true时此项设置无效
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("&gt;&gt;")]
        public string NextPageText
        {
            set { ViewState["NextPageText"] = value; }
            get { if (clonePager != null) return clonePager.NextPageText; else return ViewState["NextPageText"] == null ? "&gt;&gt;" : (string)ViewState["NextPageText"]; }
        }
        /// <summary>
        /// 如果 ShowNavigationImage为true时此项设置无效
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("&gt;|")]
        public string LastPageText
        {
            set { ViewState["LastPageText"] = value; }
            get { if (clonePager != null) return clonePager.LastPageText; else return ViewState["LastPageText"] == null ? "&gt;|" : (string)ViewState["LastPageText"]; }
        }

        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(10)]
        public int NumericButtonCount
        {
            set { ViewState["NumericButtonCount"] = value; }
            // This is the width of the numeric window. RenderContents divides by it, so it must be
            // at least 1.
            get { if (clonePager != null) return clonePager.NumericButtonCount; else return ViewState["NumericButtonCount"] == null ? 10 : (int)ViewState["NumericButtonCount"]; }
        }

        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("")]
        public string BeforeText
        {
            // A null value is stored as an empty string. RenderContents writes this text only when
            // a jump box is shown.
            set { if (value == null) value = ""; ViewState["BeforeText"] = value; }
            get { if (clonePager != null) return clonePager.BeforeText; else return ViewState["BeforeText"] == null ? "" : (string)ViewState["BeforeText"]; }
        }

        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("")]
        public string AfterText
        {
            // As with BeforeText, this text is written after the jump box and only when one is
            // shown.
            set { if (value == null) value = ""; ViewState["AfterText"] = value; }
            get { if (clonePager != null) return clonePager.AfterText; else return ViewState["AfterText"] == null ? "" : (string)ViewState["AfterText"]; }
        }

        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("go")]
        public string ButtonText
        {
            // A null value falls back to "go". The value becomes the value attribute of the jump
            // button.
            set { if (value == null) value = "go"; ViewState["ButtonText"] = value; }
            get { if (clonePager != null) return clonePager.ButtonText; else return ViewState["ButtonText"] == null ? "go" : (string)ViewState["ButtonText"]; }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// 跳转URL的参数名称
        /// </summary>
        [Browsable(true)]
        [Description("跳转URL的参数名称")]
        [DefaultValue("pg")]
        public string UrlQueryingName
        {
            set { ViewState["UrlQueryingName"] = value; }
            // BuildUrlString drops any existing pair with this key from the current query and ends
            // the URL with "key=", so the page number can be appended to it.
            get { if (clonePager != null) return clonePager.UrlQueryingName; else return ViewState["UrlQueryingName"] == null ? "pg" : (string)ViewState["UrlQueryingName"]; }
        }

        /// <summary>
        /// 图片的路径
        /// </summary>
        [Browsable(true)]
        [Description("图片的路径")]
        [DefaultValue("")]
        public string ImagePath
        {
            set { ViewState["ImagePath"] = value; }
            // dealImg trims trailing slashes from this path before joining it with the image name.
            get { if (clonePager != null) return clonePager.ImagePath; else return ViewState["ImagePath"] == null ? "" : (string)ViewState["ImagePath"]; }
        }

        /// <summary>
        /// 名称防止重名
        /// </summary>
        [Browsable(true)]
        [Description("名称防止重名")]
        [DefaultValue("")]
        public string ImageExtendName
        {
            set { ViewState["ImageExtendName"] = value; }
            // When this is non-empty, dealImg inserts it between the button name and the
            // extension.
            get { if (clonePager != null) return clonePager.ImageExtendName; else return ViewState["ImageExtendName"] == null ? "" : (string)ViewState["ImageExtendName"]; }
        }

        /// <summary>
        /// 图片扩展名
        /// </summary>
        [Browsable(true)]
        [Description("图片扩展名")]
        [DefaultValue(".gif")]
        public string ImageExtension
        {
            set { ViewState["ImageExtension"] = value; }
            // The extension includes its leading dot, and dealImg appends it as is.
            get { if (clonePager != null) return clonePager.ImageExtension; else return ViewState["ImageExtension"] == null ? ".gif" : (string)ViewState["ImageExtension"]; }
        }

        /// <summary>
        /// 当前页索引
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [DefaultValue(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentPageIndex
        {
            // Writes are clamped to 1..PageCount, so RecordCount and PageSize must be set before
            // the index. For example, while RecordCount is still 0, PageCount is 1 and setting 5
            // stores 1.
            set
            {
                int newIndex = value;
                if (newIndex < 1)
                    newIndex = 1; // 1 --being the first entry
                else if (newIndex > PageCount)
                    newIndex = PageCount;
                ViewState["CurrentPageIndex"] = newIndex;
            }
            get
            {
                if (clonePager != null)
                    return clonePager.CurrentPageIndex;

                // Reads are clamped again because RecordCount may shrink after the index is
                // stored. For example, with 8 stored, 45 records and a page size of 10, PageCount
                // is 5 and 5 is returned.
                int i = ViewState["CurrentPageIndex"] == null ? 1 : (int)ViewState["CurrentPageIndex"];
                if (i > PageCount && PageCount > 0) return PageCount;
                else if (i < 1) return 1;
                else return i;
            }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        [Browsable(false)]
        [Category("Data")]
        [DefaultValue(0)]
        public int RecordCount
        {
            // This is the total number of rows being paged. The caller sets it, and every count
            // and index below is derived from it.
            set { ViewState["RecordCount"] = value; }
            get { if (clonePager != null) return clonePager.RecordCount; else return ViewState["RecordCount"] == null ? 0 : (int)ViewState["RecordCount"]; }
        }

        /// <summary>
        /// 页面尺寸
        /// </summary>
        [Browsable(true)]
        [DefaultValue(10)]
        public int PageSize
        {
            // PageCount divides by this value.
            set { ViewState["PageSize"] = value; }
            get { if (clonePager != null) return clonePager.PageSize; else return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
        }

        /// <summary>
        /// 页数
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageCount
        {
            get
            {
                // With no records there is still one page, so the bar stays hidden unless Always
                // is set. Otherwise PageCount rounds up: 45 records at 10 per page gives ceil(4.5)
                // = 5.
                if (RecordCount == 0) return 1;
                return (int)Math.Ceiling((double)RecordCount / (double)PageSize);
            }
        }

        /// <summary>
        /// 剩余页数
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PagesRemain
        {
            // For example, page 2 of 5 leaves 3.
            get { return PageCount - CurrentPageIndex; }
        }

        /// <summary>
        /// 剩余记录
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RecordsRemain
        {
            // These are the records after the current page. For 45 records at 10 per page on page
            // 2 that is 45 - 20 = 25. On the last page it is 0.
            get { return ((CurrentPageIndex < PageCount) ? (RecordCount - (CurrentPageIndex * PageSize)) : 0); }
        }

        /// <summary>
        /// 当前记录开始索引
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int StartRecordIndex
        {
            // The index is 1-based. Page 3 at 10 per page starts at record 21.
            get { return (CurrentPageIndex - 1) * PageSize + 1; }
        }

        /// <summary>
        /// 当前记录结束索引
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EndRecordIndex
        {
            // The result follows from RecordsRemain: page 2 of 45 records gives 45 - 25 = 20, and
            // the last page gives 45 - 0 = 45, so a short last page ends at RecordCount. With no
            // records it is 0 while StartRecordIndex is 1.
            get { return RecordCount - RecordsRemain; }
        }

        /// <summary>
        /// 显示页面信息
        /// </summary>
        [Browsable(true)]
        [Description("显示分页信息")]
        [DefaultValue(ShowInfo.None)]
        public ShowInfo ShowInfo
        {
            set { ViewState["ShowInfo"] = value; }
            // Left writes the record and page summary before the buttons, Right writes it after
            // the jump box, and None omits it.
            get { if (clonePager != null) return clonePager.ShowInfo; else return ViewState["ShowInfo"] == null ? ShowInfo.None : (ShowInfo)ViewState["ShowInfo"]; }
        }

        /// <summary>
        /// 显示导航按钮类型
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(ShowType.NumericNavigation)]
        public ShowType ShowType
        {
            set { ViewState["ShowType"] = value; }
            // Numeric makes CreateNavigationButton return at once, so no first/prev/next/last
            // buttons appear. Navigation skips the numeric buttons and "..." links.
            // NumericNavigation shows both.
            get { if (clonePager != null) return clonePager.ShowType; else return ViewState["ShowType"] == null ? ShowType.NumericNavigation : (ShowType)ViewState["ShowType"]; }
        }


        /// <summary>
        /// 设置对齐方式
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(HorizontalAlign.NotSet)]
        public HorizontalAlign Align
        {
            set { ViewState["Align"] = value; }
            get
            {
                // OnInit reads this once and copies it to Panel.HorizontalAlign. That copy decides
                // the alignment that is rendered.
                if (clonePager != null) return clonePager.Align; else return ViewState["Align"] == null ? HorizontalAlign.NotSet : (HorizontalAlign)ViewState["Align"];
            }
        }

        /// <summary>
        ///显示跳转文本框类型
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue(PageBoxType.None)]
        public PageBoxType PageBoxType
        {
            set { ViewState["PageBoxType"] = value; }
            // DropDownList renders CreateSelect, Text renders CreateInput, and any value other
            // than None also makes OnPreRender register the jump-box scripts.
            get { if (clonePager != null) return clonePager.PageBoxType; else return ViewState["PageBoxType"] == null ? PageBoxType.None : (PageBoxType)ViewState["PageBoxType"]; }
        }

        /// <summary>
        /// 样式文件地址
        /// </summary>
        [Description("样式文件地址")]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
        public string SkinFilePath
        {
            set { ViewState["SkinFilePath"] = value; }
            // When this is non-empty, OnPreRender adds a stylesheet link for this path to the page
            // header, once per page.
            get { if (clonePager != null) return clonePager.SkinFilePath; else return ViewState["SkinFilePath"] == null ? "" : (string)ViewState["SkinFilePath"]; }
        }

        /// <summary>
        /// 克隆控件ID
        /// </summary>
        [Browsable(true)]
        [Themeable(true)]
        [DefaultValue("")]
        public string ClonePagerID
        {
            get
            {
                // This reads this bar's own ViewState even while mirroring, and returns null when
                // unset.
                return (string)ViewState["ClonePagerID"];
            }
            set
            {
                // Null is accepted and means no mirroring. A whitespace-only ID is rejected.
                if ((value != null && value.Trim() == string.Empty))
                {
                    throw new ArgumentNullException("ClonePagerID", "Property Eroor");
                }
                // A bar cannot mirror itself. The comparison ignores case.
                if (this.ID.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Property Eroor", "ClonePagerID");
                }
                ViewState["ClonePagerID"] = value;
            }
        }
        #endregion

        /// <summary>
        /// 根据URL地址,PageIndex的值创建链接地址
        /// </summary>
        /// <param name="sv">PageIndex的值</param>
        /// <returns>完整的URL地址</returns>
        private string BuildUrlString(string sv)
        {
            // For example, with currentUrl "/shop/list.aspx", queryString "cat=3&pg=2" and key
            // "pg", the pair "cat=3" is kept and "pg=2" dropped, which gives
            // "list.aspx?cat=3&pg=". Appending "4" yields "list.aspx?cat=3&pg=4". With no query
            // the prefix is "list.aspx?pg=".
            StringBuilder sb = new StringBuilder();

            if (PageUrl == "")
            {
                if (queryString != null && queryString != "")
                {
                    string[] qs = queryString.Split('&');
                    for (int i = 0; i < qs.Length; i++)
                    {
                        // Only the name before '=' is compared, so every earlier value of the
                        // paging key is dropped and the page number never appears twice.
                        if (qs[i].Split('=')[0] != UrlQueryingName)
                            sb.Append(qs[i]).Append("&");
                    }
                }
                // Path.GetFileName keeps only the file name, so the link is relative to the
                // current directory. Assigning PageUrl caches the prefix, so later calls skip this
                // block.
                PageUrl = sb.Insert(0, "?").Insert(0, Path.GetFileName(currentUrl)).Append(UrlQueryingName).Append("=").ToString();
            }

            // The builder is reused: it is cleared and refilled with the cached prefix and the
            // requested page.
            sb.Remove(0, sb.Length);
            sb.Append(PageUrl).Append(sv);
            return sb.ToString();
        }

        /// <summary>
        /// 获取跳转链接
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        private string GetHrefString(int pageIndex)
        {
            // In URL mode the result is a real URL. When pageIndex is -1, the text "+pi+" wrapped
            // in quotes is spliced in place of a number, which closes and reopens a quoted
            // JavaScript string around a variable named pi.
            if (UrlPaging)
            {
                //直接跳转
                return BuildUrlString(pageIndex == -1 ? "\"+pi+\"" : pageIndex.ToString());
            }
            else if (!ShowScript)
            {
                // This is a javascript: link that posts back to this control with the page number
                // as the event argument, which RaisePostBackEvent receives.
                return this.Page.ClientScript.GetPostBackClientHyperlink(this, pageIndex.ToString());
            }
            else
            {
                // With ShowScript the href is just the page number.
                return pageIndex.ToString();
            }
        }

        /// <summary>
        /// 添加ToolTip属性
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        /// <param name="index">数字</param>
        private void AddToolTip(HtmlTextWriter writer, int index)
        {
            // HtmlTextWriter queues attributes until the next RenderBeginTag, so this and
            // AddCssClass must be called before the tag they belong to is opened.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, index.ToString());
        }

        /// <summary>
        /// 添加样式
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        /// <param name="cName">样式名称</param>
        private void AddCssClass(HtmlTextWriter writer, string cName)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cName);
        }

        /// <summary>
        /// 创建中间页面信息
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        private void AddCenterInfo(HtmlTextWriter writer)
        {
            // This writes, for example, "3/5" for page 3 of 5.
            AddCssClass(writer, centerInfoCss);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(CurrentPageIndex.ToString() + "/" + PageCount.ToString());
            writer.RenderEndTag();
        }

        /// <summary>
        /// 显示页面信息
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        private void AddShowInfo(HtmlTextWriter writer)
        {
            AddCssClass(writer, showInfoCss);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            // The text reads as a total of RecordCount records, currently on page current/count,
            // for example 45 records on page 3/5.
            writer.Write("共 " + RecordCount.ToString() + " 条记录,当前 " + CurrentPageIndex.ToString() + "/" + PageCount.ToString() + " 页");
            writer.RenderEndTag();
        }


        /// <summary>
        /// 创建页数按钮
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        /// <param name="index">当前数字</param>
        private void CreateNumericButton(HtmlTextWriter writer, int index)
        {
            //当前页数
            bool current = index == CurrentPageIndex;
            // The current page is a span rather than a link, so it cannot be clicked.
            if (current)
            {
                AddCssClass(writer, numericCurrentCss);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(index);
                writer.RenderEndTag();
            }
            else
            {
                // A disabled bar still writes the anchor and its tooltip, but without an href.
                if (Enabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(index));
                }
                AddToolTip(writer, index);
                if (!ShowScript)
                {
                    AddCssClass(writer, numericDefaultCss);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                // NumericFormatString is applied only to link text. The current page in the span
                // above is always written as a bare number.
                if (NumericFormatString != "")
                    writer.Write(string.Format(NumericFormatString, index));
                else
                    writer.Write(index);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Builds an image path for a button name. For example, ImagePath "images/pager/" and
        /// "next" give "images/pager/next.gif", or "images/pager/next_blue.gif" with
        /// ImageExtendName "_blue". An empty ImagePath yields the root-relative "/next.gif".
        /// </summary>
        private string dealImg(string name)
        {
            string img = "";
            string path = ImagePath;
            path = path.TrimEnd(new char[] { '/' });
            if (ImageExtendName == "")
            {
                img = path + "/" + name + ImageExtension;
            }
            else
            {
                img = path + "/" + name + ImageExtendName + ImageExtension;
            }
            return img;
        }

        /// <summary>
        /// 创建导航按钮
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        /// <param name="btnname">要创建的按钮名称</param>
        private void CreateNavigationButton(HtmlTextWriter writer, string btnname)
        {
            // In Numeric mode no navigation button is written, whatever its name.
            if (this.ShowType == ShowType.Numeric)
                return;

            string msg;
            string src;
            bool isDisabled;
            int pageIndex;

            // "first" and "prev" take this branch, and every other name goes to the next/last
            // branch.
            if (btnname == "prev" || btnname == "first")
            {
                // These buttons are disabled on page 1 or when the whole bar is disabled.
                isDisabled = (CurrentPageIndex <= 1 | !Enabled);
                // For example, on page 3 "prev" goes to 2 and "first" goes to 1.
                pageIndex = (btnname == "first") ? 1 : (CurrentPageIndex - 1);
                msg = (btnname == "prev") ? PrevPageText : FirstPageText;
                src = dealImg(btnname);
                // In image mode a disabled button is not drawn at all, and an enabled image is
                // wrapped in the same link the text button gets.
                if (ShowNavigationImage)
                {
                    if (!isDisabled)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
                        writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                        writer.RenderBeginTag(HtmlTextWriterTag.Img);
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                    }
                }
                else
                {
                    // In text mode a disabled button becomes a non-clickable span with the
                    // disabled class, so the bar keeps the same layout.
                    if (isDisabled)
                    {
                        AddCssClass(writer, ndisabled);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    }
                    else
                    {
                        // An enabled button is an anchor whose tooltip is the target page.
                        AddCssClass(writer, navigationCss);
                        AddToolTip(writer, pageIndex);
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                    }
                    writer.Write(msg);
                    writer.RenderEndTag();
                }
            }
            else
            {
                // These buttons are disabled on the last page, for example page 5 of 5, or when
                // the bar is disabled.
                isDisabled = (CurrentPageIndex >= PageCount) | !Enabled;
                // "next" goes to CurrentPageIndex + 1 and "last" goes to PageCount.
                pageIndex = (btnname == "last") ? PageCount : (CurrentPageIndex + 1);
                msg = (btnname == "next") ? NextPageText : LastPageText;
                src = dealImg(btnname);
                if (ShowNavigationImage)
                {
                    if (!isDisabled)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
                        writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                        writer.RenderBeginTag(HtmlTextWriterTag.Img);
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                    }
                }
                else
                {
                    if (isDisabled)
                    {
                        AddCssClass(writer, ndisabled);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    }
                    else
                    {
                        AddCssClass(writer, navigationCss);
                        AddToolTip(writer, pageIndex);
                        // Only the next and last text buttons get these inline hover handlers,
                        // which swap the class between navigationOver and navigationCss. They are
                        // omitted when ShowScript is set.
                        if (!ShowScript)
                        {
                            writer.AddAttribute("onmouseover", "this.className='" + navigationOver + "'");
                            writer.AddAttribute("onmouseout", "this.className='" + navigationCss + "'");
                        }
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                    }
                    writer.Write(msg);
                    writer.RenderEndTag();
                }
            }
        }

        /// <summary>
        /// 创建更多页数按钮
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        /// <param name="pageIndex">创建按钮后的当前值</param>
        private void CreateMoreButton(HtmlTextWriter writer, int pageIndex)
        {
            // Like a numeric link, a disabled bar leaves out the href.
            if (Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Href, GetHrefString(pageIndex));
            // The "..." link uses the moreCss class, and its tooltip shows the page it jumps to.
            AddCssClass(writer, moreCss);
            AddToolTip(writer, pageIndex);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write("...");
            writer.RenderEndTag();
        }

        /// <summary>
        /// 创建输入框
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        private void CreateInput(HtmlTextWriter writer)
        {
            // The text box name UniqueID + "_input" is the key that OnLoad, LoadPostData and
            // CreateSelect also use, so the text box and drop-down are read the same way on the
            // server.
            string textName = this.UniqueID + "_input";
            string btnName = this.UniqueID + "_bnt";
            // PageUrl is JavaScript-encoded because it is placed inside single-quoted strings in
            // the inline handlers below.
            string safePageUrl = HttpUtility.JavaScriptStringEncode(PageUrl);
            //写文本输入框
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "30px");
            // The box starts filled with the current page number.
            writer.AddAttribute(HtmlTextWriterAttribute.Value, CurrentPageIndex.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Class, inputTextCss);
            // The box is disabled when the bar is disabled, or when only one page exists and the
            // bar is shown only because Always is set.
            if (!Enabled || ((PageCount <= 1) && Always)) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, textName);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, textName);
            // This builds a client-side check such as P_checkText('<UniqueID>_input',3,5), which
            // the registered script evaluates to true only for a whole number from 1 to 5.
            string check = "P_checkText('" + textName + "'," + CurrentPageIndex.ToString() + "," + PageCount.ToString() + ")";
            // Used as the button's click handler in URL mode: if the check passes, it navigates to
            // PageUrl followed by the typed number.
            string onclickfunction = "if(" + check + "){P_gotoPage(document.getElementById('" + textName + "'),'" + safePageUrl + "');}";
            writer.AddAttribute("onfocus", "this.select();");
            // When Enter is pressed on a valid page, URL mode navigates to PageUrl plus the typed
            // value. Postback mode posts back with an empty argument, so RaisePostBackEvent falls
            // back to inputPageIndex, which OnLoad read from the form.
            writer.AddAttribute("onkeydown", "if(P_InputEnter$(event,'" + UniqueID + "_input'," + CurrentPageIndex.ToString() + "," + PageCount.ToString() + "))" + "{" + ((UrlPaging) ? ("P_gotoPage(this,'" + safePageUrl + "');") : ((Page.ClientScript.GetPostBackEventReference(this, null)))) + "}");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.RenderEndTag();
            //写按钮
            writer.AddAttribute(HtmlTextWriterAttribute.Type, UrlPaging ? "Button" : "Submit");
            // Naming the button UniqueID means a click posts a field under this control's ID,
            // which leads the page to call LoadPostData here.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, btnName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ButtonText);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, buttonCss);
            if (!Enabled || ((PageCount <= 1) && Always)) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            // Hiding the button also disables it, so it is never posted.
            if (!ShowButton)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            }
            // In postback mode the handler returns the check result, so an invalid entry cancels
            // the form submit.
            string onclickstr = UrlPaging ? onclickfunction : "return " + check;
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onclickstr);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        /// <summary>
        /// 创建下拉输入框
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        private void CreateSelect(HtmlTextWriter writer)
        {
            // This uses the same field name as the text box, so OnLoad and LoadPostData need no
            // separate handling for the drop-down.
            string sName = this.UniqueID + "_input";
            writer.AddAttribute(HtmlTextWriterAttribute.Name, sName);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, sName);
            AddCssClass(writer, selectCss);
            // Choosing a page either navigates in URL mode or posts back with an empty argument,
            // so RaisePostBackEvent reads the selected value from inputPageIndex.
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange, UrlPaging ? "P_gotoPage(this,'" + HttpUtility.JavaScriptStringEncode(PageUrl) + "')" : Page.ClientScript.GetPostBackEventReference(this, null));
            writer.RenderBeginTag(HtmlTextWriterTag.Select);

            // There is one option per page, from 1 to PageCount, with the count read once into
            // num. For example, 5 pages give options 1 to 5.
            for (int i = 1, num = PageCount; i <= num; i++)
            {
                writer.Write("<option value=\"");
                writer.Write(i);
                writer.Write("\"");
                // The current page's option is preselected.
                if (i == CurrentPageIndex) writer.Write(" selected=\"true\"");
                writer.Write(">");
                writer.Write(i);
                writer.Write("</option>");
            }
            writer.RenderEndTag();
        }

        /// <summary>
        /// 页面初始化方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The outer CSS class is always forced to the fixed name, and Align is copied here
            // once.
            this.CssClass = cssClassName;
            this.HorizontalAlign = this.Align;
            base.OnInit(e);
            //克隆Pager
            if(ClonePagerID!=null && string.Empty!=ClonePagerID.Trim())
            {
                // The source bar is looked up through the parent. If it cannot be found, or is not
                // a Pager, an exception is thrown.
                Pager tempPager=this.Parent.FindControl(ClonePagerID) as Pager;
                if(tempPager==null)
                {
                    throw new ArgumentException("Error",ClonePagerID);
                }
                // Two bars that name each other directly are rejected. Only the pair that has
                // already run OnInit can detect this.
                if(tempPager.clonePager!=null && this==tempPager.clonePager)
                {
                    throw new ArgumentException("Error",ClonePagerID);
                }
                // From here on, most getters read from the source bar. The appearance properties
                // below are copied once, at this point.
                this.clonePager=tempPager;
                this.Width=clonePager.Width;
                this.Height=clonePager.Height;
                this.HorizontalAlign=clonePager.HorizontalAlign;
                this.BackColor=clonePager.BackColor;
                this.BackImageUrl=clonePager.BackImageUrl;
                this.BorderColor=clonePager.BorderColor;
                this.BorderStyle=clonePager.BorderStyle;
                this.BorderWidth=clonePager.BorderWidth;
                this.Font.CopyFrom(clonePager.Font);
                this.ForeColor=clonePager.ForeColor;
                this.EnableViewState=clonePager.EnableViewState;
                this.Enabled=clonePager.Enabled;
            }
        }

        /// <summary>
        /// 给定URL处理QueryString
        /// </summary>
        /// <param name="rUrl">给定的URL地址</param>
        /// <returns>正确的QueryString</returns>
        private string getRawQuery(string rUrl)
        {
            // Removes from the current query every pair that is empty, has no value, or whose
            // value equals a path segment after the first. For example, for "/news/list/5" and
            // query "id=5&type=a&x=", the segments compared are "list" and "5", so "id=5" and "x="
            // are dropped, leaving "type=a".
            rUrl = rUrl.TrimStart(new char[] { '/' });
            string[] sArray = rUrl.Split(new char[] { '/' });

            if (sArray.Length < 1)
            {
                return "";
            }
            else
            {
                //获取QueryString 根据URL在QueryString中 去除相同键值
                string currentQuery = this.Page.Request.ServerVariables["Query_String"];

                // With no query string there is nothing to keep.
                if (string.IsNullOrEmpty(currentQuery)) return "";
                string[] currentArray = currentQuery.Split(new char[] { '&' });
                IList<string> queryParts = new List<string>();
                for (int i = 0; i < currentArray.Length; i++)
                {
                    if (currentArray[i] == "") { }
                    else if (currentArray[i].Split(new char[] { '=' }).Length < 2 || currentArray[i].Split(new char[] { '=' })[1] == "")
                    {
                        currentArray[i] = "";
                    }
                    else
                    {
                        // j starts at 1, so the first path segment is never compared against query
                        // values.
                        for (int j = 1; j < sArray.Length; j++)
                        {
                            if (currentArray[i].Split(new char[] { '=' })[1] == sArray[j])
                            {
                                currentArray[i] = "";
                                break;
                            }
                        }
                    }
                }
                for (int i = 0; i < currentArray.Length; i++)
                {
                    if (currentArray[i] != "")
                        queryParts.Add(currentArray[i]);
                }
                // Only the surviving pairs are joined, so no stray '&' is left where pairs were
                // removed.
                return String.Join("&", queryParts.ToArray());
            }
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // URL mode records the current path and the filtered query so BuildUrlString can build
            // the link prefix.
            if (UrlPaging)
            {
                if (!string.IsNullOrEmpty(this.Page.Request.RawUrl))
                {
                    // The query is stripped from RawUrl, so currentUrl holds only the path.
                    this.currentUrl = Page.Request.RawUrl;
                    if (currentUrl.IndexOf("?") != -1)
                        this.currentUrl = currentUrl.Substring(0, currentUrl.IndexOf("?"));
                    //处理条件查询分页
                    this.queryString = getRawQuery(currentUrl);
                }
                else
                {

                    // Without RawUrl, the unfiltered query string from the server variables is
                    // used instead.
                    this.currentUrl = Page.Request.Path;
                    this.queryString = Page.Request.ServerVariables["Query_String"];
                }
                //直接跳转方式
                if ((!Page.IsPostBack) && clonePager == null)
                {
                    // The query string is read only on a first request and only by the source bar.
                    // A missing or non-numeric value makes TryParse give 0, which becomes page 1.
                    // PageChanging is then raised so handlers can load that page's data.
                    int pageIndex;
                    int.TryParse(Page.Request.QueryString[UrlQueryingName], out pageIndex);
                    if (!(pageIndex > 0)) pageIndex = 1;

                    PageChangingEventArgs e1 = new PageChangingEventArgs(pageIndex);
                    OnPageChanging(e1);
                }
            }
            else
            {
                // In postback mode, the posted jump-box value is kept for RaisePostBackEvent. On a
                // first request the value is null.
                inputPageIndex = this.Page.Request.Form[this.UniqueID + "_input"];
            }
            base.OnLoad(e);
        }


        /// <summary>
        /// 预输出
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            string registerString = "";
            Type t = this.GetType();//得到当前控件类型
            // A head control added here needs a server-side head element, because Page.Header is
            // used directly.
            if (SkinFilePath != "")
            {
                // An empty script block registered under this control's type serves only as a
                // once-per-page flag. With several bars, only the first one's SkinFilePath is
                // linked.
                if (!Page.ClientScript.IsClientScriptBlockRegistered(t, "pager_stylesheet"))
                {
                    registerString = "<link href=\"" + SkinFilePath + "\" rel=\"stylesheet\" type=\"text/css\" />\r\n";
                    Literal lit = new Literal();
                    lit.Text = registerString;
                    this.Page.Header.Controls.Add(lit);
                    Page.ClientScript.RegisterClientScriptBlock(t, "pager_stylesheet", "");
                }
            }
            if (ShowScript)
            {
                if (!Page.ClientScript.IsClientScriptBlockRegistered(t, "pager_script"))
                {
                    StringBuilder sb = new StringBuilder();
                    // The script path is prefixed with the value of CommonHelper.GetPrePath().
                    sb.Append("<script type=\"text/javascript\" src=\"" + CommonHelper.GetPrePath() + "js/pager_top.js\" ></script>");
                    Literal lit = new Literal();
                    lit.Text = sb.ToString();
                    this.Page.Header.Controls.Add(lit);
                    Page.ClientScript.RegisterClientScriptBlock(t, "pager_script", "");
                }
            }
            // The jump-box helper functions are needed by both kinds of jump box, so they are
            // registered whenever PageBoxType is not None.
            if (PageBoxType != PageBoxType.None)
            {
                // The jump box calls these: P_checkText accepts a whole page from 1 to pageCount,
                // P_InputEnter$ answers Enter on such a page and stops the form's own submit, and
                // P_gotoPage goes to pageUrl followed by the typed page.
                if (!Page.ClientScript.IsClientScriptBlockRegistered(t, "pager_gotopage"))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("function P_checkText(id,current,pageCount){var v=document.getElementById(id).value;return /^\\d+$/.test(v)&&v>=1&&v<=pageCount;}\r\n");
                    sb.Append("function P_InputEnter$(e,id,current,pageCount){e=e||window.event;if(e.keyCode!=13||!P_checkText(id,current,pageCount))return false;");
                    sb.Append("if(e.preventDefault)e.preventDefault();else e.returnValue=false;return true;}\r\n");
                    sb.Append("function P_gotoPage(box,pageUrl){location.href=pageUrl+box.value;}\r\n");
                    // The final true wraps the block in script tags, and the key makes the block
                    // appear once per page however many bars render.
                    Page.ClientScript.RegisterClientScriptBlock(t, "pager_gotopage", sb.ToString(), true);
                }
            }
            base.OnPreRender(e);
        }

        /// <summary>
        /// 控件主体
        /// </summary>
        /// <param name="writer">要写入的HTML编写器</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Only the contents are skipped: the Panel's outer element is still rendered around
            // nothing.
            if (PageCount <= 1 && !Always) return;

            //默认创建相应数量按钮
            int beginPageIndex = (CurrentPageIndex - 1) / NumericButtonCount * NumericButtonCount;
            // beginPageIndex is the page just before the window, rounded down to a block of
            // NumericButtonCount. With 10 buttons, page 15 gives (14 / 10) * 10 = 10, so the
            // window is pages 11 to 20.
            int endPageIndex;
            //对按数量创建按钮的类型进行处理
            if (PageCount > NumericButtonCount)
            {
                // With PitchCenter the window slides so the current page sits near the middle. For
                // example, with 10 buttons and page 15: centredBeginIndex = 15 - 5 = 10, so pages
                // 11 to 20 are shown.
                int centredBeginIndex = (CurrentPageIndex - (int)Math.Ceiling(NumericButtonCount / 2.0));
                // On early pages the centred start is not positive, so the block start is kept.
                // For example, page 4 with 10 buttons gives 4 - 5 = -1, so the window stays at 1
                // to 10.
                if (PitchCenter && (centredBeginIndex > 0))
                {
                    beginPageIndex = centredBeginIndex;
                    // The window is held against the end so it always shows a full
                    // NumericButtonCount. For example, with page 17 of 20: centredBeginIndex = 12,
                    // which is capped to 10, so pages 11 to 20 are shown.
                    if (beginPageIndex > (PageCount - NumericButtonCount))
                        beginPageIndex = PageCount - NumericButtonCount;
                }
            }
            // The end is capped at PageCount. For example, with 23 pages on page 22, the block
            // start is 20 and the end is 23.
            endPageIndex = ((beginPageIndex + NumericButtonCount) > PageCount) ? PageCount : (beginPageIndex + NumericButtonCount);
            if (ShowInfo == ShowInfo.Left) AddShowInfo(writer);
            // First and last buttons appear only when there are at least as many pages as numeric
            // buttons.
            if (PageCount >= NumericButtonCount) CreateNavigationButton(writer, "first");
            CreateNavigationButton(writer, "prev");
            if (ShowType != ShowType.Navigation)
            {
                // The leading "..." link goes to page beginPageIndex, the page just before the
                // window.
                if (beginPageIndex > 0) CreateMoreButton(writer, beginPageIndex);
                for (int i = beginPageIndex + 1; i <= endPageIndex; i++)
                {
                    CreateNumericButton(writer, i);
                }
                // The trailing "..." link goes to the page just after the window, and only when
                // the window stops before the last page.
                if ((PageCount > NumericButtonCount) && (endPageIndex < PageCount)) CreateMoreButton(writer, (endPageIndex + 1));
            }
            // The center label sits between the numeric buttons and the next button.
            if (ShowCenterInfo) AddCenterInfo(writer);
            CreateNavigationButton(writer, "next");
            if (PageCount >= NumericButtonCount) CreateNavigationButton(writer, "last");
            if (!string.IsNullOrEmpty(BeforeText))
                if (PageBoxType != PageBoxType.None)
                    writer.Write(BeforeText);
            if (PageBoxType == PageBoxType.DropDownList) CreateSelect(writer);
            if (PageBoxType == PageBoxType.Text) CreateInput(writer);
            if (!string.IsNullOrEmpty(AfterText))
                if (PageBoxType != PageBoxType.None)
                    writer.Write(AfterText);
            if (ShowInfo == ShowInfo.Right) AddShowInfo(writer);

        }

        /// <summary>
        /// 回传处理
        /// </summary>
        /// <param name="args">参数</param>
        public void RaisePostBackEvent(string args)
        {
            // The current page is the default, so an unparsable argument raises PageChanging for
            // the page already shown.
            int pageIndex = CurrentPageIndex;
            try
            {
                //点击Submit按钮后会回传 pageIndex没有值 
                if (args == null || args == "")
                    args = inputPageIndex;
                // int.Parse throws on null or non-numeric text, and the empty catch keeps the
                // default page.
                pageIndex = int.Parse(args);
            }
            catch
            { }

            PageChangingEventArgs e = new PageChangingEventArgs(pageIndex);
            // A mirroring bar forwards the change to its source bar, so the source's handlers run
            // and the source's index is updated, and the mirroring bar then reads that index.
            if (clonePager != null)
            {
                clonePager.OnPageChanging(e);
            }
            else
            {
                OnPageChanging(e);
            }
        }


        /// <summary>
        /// 解决输入页数回传数据丢失问题
        /// </summary>
        /// <param name="pkey"></param>
        /// <param name="pcol"></param>
        /// <returns></returns>
        public virtual bool LoadPostData(string pkey, NameValueCollection pcol)
        {
            // Reads the jump-box field, which the text box and the drop-down both post under this
            // name.
            string value = pcol[this.UniqueID + "_input"];
            if (value != null && value.Trim().Length > 0)
            {
                // 回发的是当前的页码
                try
                {
                    int pageIndex = Int32.Parse(value);
                    // Only pages from 1 to PageCount are accepted. Anything else, including text
                    // that fails to parse, is ignored and raises nothing.
                    if (pageIndex > 0
                        && pageIndex <= PageCount)
                    {
                        inputPageIndex = value;
                        // This asks the page to call RaisePostBackEvent on this control later in
                        // the same request. That call then reads inputPageIndex.
                        Page.RegisterRequiresRaiseEvent(this);
                    }
                }
                catch
                {
                    // 如果出错，就直接忽略
                }
            }
            // Returning false tells the page that no data-changed event is needed, so
            // RaisePostDataChangedEvent is never called.
            return false;

        }

        /// <summary>
        /// 处理回传数据
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
        }

        /// <summary>
        /// 页面正在更改(Url方式时为页码链接按钮时会执行一次)
        /// </summary>
        public event PageChangingEventHandler PageChanging
        {
            // Handlers are kept in the control's Events list under the static key object.
            add { Events.AddHandler(EventPageChanging, value); }
            remove { Events.RemoveHandler(EventPageChanging, value); }
        }

        /// <summary>
        /// 页面更改以后
        /// </summary>
        public event EventHandler PageChanged
        {
            // Same storage scheme as PageChanging, under its own key.
            add { Events.AddHandler(EventPageChanged, value); }
            remove { Events.RemoveHandler(EventPageChanged, value); }
        }

        /// <summary>
        /// 翻页方式为Url方式时每次更新控件会调用两次
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPageChanging(PageChangingEventArgs e)
        {
            // When handlers exist, they may set Cancel. The new index is applied when Cancel stays
            // false, and always in URL mode. The setter clamps it, so for example 9 with 5 pages
            // becomes 5. The index is set before PageChanged fires, so PageChanged handlers see
            // the new page.
            PageChangingEventHandler handler = (PageChangingEventHandler)Events[EventPageChanging];
            if (handler != null)
            {
                handler(this, e);
                //如果事件中没有将Cancel设置为true并且是直接跳转方式
                if (!e.Cancel || UrlPaging)
                {
                    CurrentPageIndex = e.NewPageIndex;
                    OnPageChanged(EventArgs.Empty);
                }
            }
            else
            {
                //如果没有添加激发事件PageChanging,则将e中属性赋给当前属性之后激发PageChanged
                CurrentPageIndex = e.NewPageIndex;
                // With no PageChanging handler, the change is applied directly and PageChanged
                // still fires.
                OnPageChanged(EventArgs.Empty);
            }
            
        }
        /// <summary>
        /// Raises PageChanged to any handlers. It is called only after CurrentPageIndex has been
        /// updated in OnPageChanging.
        /// </summary>
        protected virtual void OnPageChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)
                Events[EventPageChanged];
            if (handler != null)
                handler(this, e);
        }
    }
}
