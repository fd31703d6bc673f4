/*
 * Renders a textarea that nicEdit turns into a rich-text editor in the browser, and reads the
 * submitted textarea value back into Text on postback. OnPreRender adds shared styles and scripts
 * to the page header once per page, while Render writes each instance's textarea and the script
 * that builds its editor once the DOM has loaded. The textarea's name is the UniqueID, which lets
 * the page route the posted value to LoadPostData. The page must have a server-side head element,
 * because the shared markup goes into Page.Header.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    [DefaultProperty("WebEditor"), ToolboxData("<{0}:WebEditor runat=server></{0}:WebEditor>")]
    public class WebEditor : Control, IPostBackDataHandler
    {
        private string _text = "";
        private int _width = 200;
        private int _height = 100;
        private string _imageMaxWidth = "600";
        private EditorType _showType = EditorType.Edit;
        public override string ClientID
        {
            get { return this.ID; }
        }
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public int MaxLength
        {
            get;
            set;
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        public string ImageMaxWidth
        {
            get { return _imageMaxWidth; }
            set { _imageMaxWidth = value; }
        }
        public EditorType ShowType
        {
            get { return _showType; }
            set { _showType = value; }
        }
        protected override void OnPreRender(EventArgs e)
        {
            // The type-and-key check keeps the shared block from being added again when several
            // editors sit on one page.
            if (!Page.ClientScript.IsClientScriptBlockRegistered(this.GetType(), "webeditor"))
            {
                StringBuilder sbScript = new StringBuilder();
                sbScript.Append("<style type=\"text/css\">");
                sbScript.Append(".nicEdit-face{width:270px;min-height:32px;height:auto!important;}");
                sbScript.Append(".nicEdit-face li{float:left;list-style:none;height:30px;width:30px;margin:1px;}");
                sbScript.Append(".nicEdit-face span{display:block;cursor:pointer;height:28px;width:28px;background-position-x: 50%;background-position-y: 50%;background-repeat: no-repeat;}");
                sbScript.Append(".edit_flash{background: url(http://static.example/images/flashlogo.gif) no-repeat 50% 45%;border: rgb(193, 194, 194) 1px solid;margin: 4px 1px;}");
                sbScript.Append("</style>");
                sbScript.AppendFormat("<script type=\"text/javascript\" src=\"{0}js/nicEdit.js\"></script>",CommonHelper.GetPrePath());
                sbScript.Append("<script type=\"text/javascript\">var nic_image = null;function insertImage(img,w,h){");
                // insertImage targets nic_image, the editor the user last selected, which is the
                // one whose image button can be clicked.
                sbScript.Append("nic_image.nicPanel.findButton(\"image\").selectImage(img,w,h);").Append("}</script>");
                Literal li = new Literal();
                li.Text = sbScript.ToString();
                Page.Header.Controls.Add(li);
                // An empty block is registered only as a marker for the check above; the real
                // markup has already gone into the header as a Literal.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "webeditor", "");
            }
            base.OnPreRender(e);
        }
        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            // Child controls are written first, ahead of the textarea and its script.
            base.Render(output);
            StringBuilder sbScript = new StringBuilder();
            // Text is HTML-encoded so markup in the content shows inside the textarea instead of
            // closing it; MaxLength fills the out-of-order {5} slot.
            sbScript.AppendFormat("<textarea id=\"{0}\" name=\"{1}\" maxlength=\"{5}\"  style=\"width:{2}px;height:{3}px\">{4}</textarea>", ClientID, UniqueID, Width, Height, HttpUtility.HtmlEncode(Text), MaxLength);
            sbScript.Append("<script type=\"text/javascript\">");
            // Each instance gets a global nic_ variable named from ClientID, so the ID must remain
            // a valid JavaScript identifier after that prefix.
            sbScript.AppendFormat("var nic_{0} = null;", ClientID);
            sbScript.Append("bkLib.onDomLoaded(function(){");
            // All adds alignment, image and video buttons, Reply keeps a short list, and Edit, the
            // default ShowType, falls through to the last case with the font controls.
            switch (this.ShowType)
            {
                case EditorType.All:
                    sbScript.AppendFormat("nic_{0} = new nicEditor(",ClientID).Append("{ buttonList: ['fontFamily','fontSize','bold', 'italic','forecolor','bgcolor','left','center','right','face','image','video']});");
                    break;
                case EditorType.Reply:
                    sbScript.AppendFormat("nic_{0} = new nicEditor(",ClientID).Append("{ buttonList: ['bold', 'italic','forecolor', 'face']});");
                    break;
                default:
                    sbScript.AppendFormat("nic_{0} = new nicEditor(",ClientID).Append("{ buttonList: ['fontFamily','fontSize','bold', 'italic','forecolor', 'face']});");
                    break;
            }
            // The limit is sent only when non-empty; with the default it becomes
            // imageMaxWidth='600'.
            if (ImageMaxWidth != "") sbScript.AppendFormat("nic_{0}.imageMaxWidth='" + ImageMaxWidth + "';",ClientID);
            // The {0} slot is used twice, so the editor attaches to the textarea whose id equals
            // the variable's suffix.
            sbScript.AppendFormat("nic_{0}.panelInstance('{0}');",ClientID);
            // Doubled braces are literal in AppendFormat; selecting this editor stores it in
            // nic_image, which insertImage then uses.
            sbScript.AppendFormat("nic_{0}.addEvent('selected',function(){{nic_image = nic_{0};}});",ClientID);
            sbScript.Append("});");
            sbScript.Append("</script>");
            output.Write(sbScript.ToString());
        }


        #region IPostBackDataHandler 成员

        /// <summary>
        /// Returning false means RaisePostDataChangedEvent is never called; if the field is absent,
        /// the indexer yields null and Text becomes null.
        /// </summary>
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string data = postCollection[postDataKey];
            this.Text = data;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        #endregion
    }
}
