/*
 * Renders a toolbar div holding buttons and separators taken from the Items collection, which is
 * filled from inner markup. Each ToolbarItem becomes nested divs carrying its ID, an icon class
 * and its text. On postback, RaisePostBackEvent treats the event argument as the clicked item's ID
 * and raises ToolbarClick, whose handlers are kept in the control's Events list under a static
 * key. Items is held in a plain field, not view state, while ToolbarItem keeps its own properties
 * in view state.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;

namespace WebUI.WebControls
{
    /// <summary>
    /// Toolbar 的摘要说明
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    [ToolboxData("<{0}:Toolbar runat=server><Items></Items></{0}:Toolbar>")]
    public class Toolbar: System.Web.UI.WebControls.WebControl, IPostBackEventHandler
    {
        /// <summary>
        /// Created empty in the constructor, so Items is never null unless a caller assigns null.
        /// </summary>
        private ItemsCollection<ToolbarBase> _items;

        public Toolbar()
        {
            _items = new ItemsCollection<ToolbarBase>();
        }
        /// <summary>事件处理</summary>
        public delegate void ToolbarEventHandler(object src, ToolbarEventArgs e);
        public event ToolbarEventHandler ToolbarClick
        {
            add { Events.AddHandler(EventToolbarClick, value); }
            remove { Events.RemoveHandler(EventToolbarClick, value); }
        }
        /// <summary>
        /// Shared key object under which ToolbarClick handlers are stored in Events.
        /// </summary>
        private static readonly object EventToolbarClick = new object();
        /// <summary>属性</summary>
        [NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor(typeof(ItemCollectionEditor), typeof(UITypeEditor))]
        public ItemsCollection<ToolbarBase> Items
        {
            get
            {
                return _items;
            }
            set { _items = value; }
        }

        [Bindable(true)]
        public bool UniteExecute
        {
            // Returns true until a value has been stored in view state.
            get
            {
                // in case user doesn't set explicitly
                if (ViewState["UniteExecute"] == null) return true;
                else return (bool)ViewState["UniteExecute"];
            }
            set
            {
                ViewState["UniteExecute"] = value;
            }
        }
        #region public methed
        public void SetEnabledByInx(string sIndex, bool bDisplay)
        {
            if (sIndex == "")
                return;

            string[] sArr = sIndex.Split(new char[] { ',' });
            foreach (string s in sArr)
            {
                ToolbarItem item = Items[int.Parse(s)] as ToolbarItem;
                if (item != null)
                    item.Enabled = bDisplay;
            }
        }
        #endregion

        #region private methed

        private void CreateToolbarSeparator(HtmlTextWriter writer)
        {
           writer.Write("|");
        }
        #endregion

        #region Override
        /// <summary>重写AddParsedSubObject方法，使在容器控件中只添加ToolbarItem</summary> 
        protected override void AddParsedSubObject(object obj)
        {
            // Anything parsed inside the toolbar other than an item or separator is silently
            // dropped.
            if (obj is ToolbarItem || obj is ToolbarSeparator)
                base.AddParsedSubObject(obj);
        }
        protected override void Render(HtmlTextWriter writer)
        {
             // The wrapper id is the fixed text "toolbar_div", not derived from the control's ID.
             writer.Write("<div id=\"toolbar_div\" class=\"gTlBar\">");

             int count = Items.Count;
             for (int i = 0; i < count; i++)
             {
                 // Items are written in collection order, and entries of any other ToolbarBase
                 // type are skipped.
                 if (Items[i] is ToolbarItem)
                     WriteItem(Items[i], writer);
                 else if(Items[i] is ToolbarSeparator)
                     WriteSepartor(writer);
             }
             writer.Write("</div>");
        }

        private void WriteItem(ToolbarBase obj,HtmlTextWriter writer) 
        {
             ToolbarItem item = obj as ToolbarItem;

             if (item == null)
                 return;

             StringBuilder sb_link = new StringBuilder();
             // Placeholder 0 is the item ID, 1 the icon class and 2 the text. Example: ID
             // "btnSave", Icon "ico_save" and Text "Save" give a div with id "btnSave", a b tag
             // with class "icoBtn ico_save" and a span containing "Save".
             sb_link.Append("<div id=\"{0}\" class=\"tlbtn2\"  checkbox=\"false\" checked=\"false\"{3}>");
             sb_link.Append("<div class=\"btnLe\"></div><b class=\"icoBtn {1}\"></b><span class=\"btnTxt\">{2}</span>");
             sb_link.Append("<div class=\"btnRi\"></div></div>");

             // Placeholder 3 is the click that posts the item ID back to the toolbar, guarded by
             // PreClickFunc the way Button guards with OnClientClick. Disabled items get none.
             string click = "";
             if (item.Enabled)
             {
                 click = Page.ClientScript.GetPostBackEventReference(this, item.ID);
                 if (item.PreClickFunc.Length > 0)
                     click = "if (" + item.PreClickFunc + ")" + click;
                 click = " onclick=\"" + HttpUtility.HtmlAttributeEncode(click) + "\"";
             }

             writer.Write(string.Format(sb_link.ToString(),item.ID,item.Icon,item.Text,click));
        }

        private void WriteSepartor(HtmlTextWriter writer) {
            string sp = "<div  class=\"tlbtn2\">|</div>";
            writer.Write(sp);
        }
            #endregion
        #region "IPostBackEventHandler implement"
        /// <summary>
        /// The postback argument is passed through unchanged as CurrentItemID.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            ToolbarEventArgs args = new ToolbarEventArgs(eventArgument);
            OnClick(args);
        }
        protected virtual void OnClick(ToolbarEventArgs e)
        {
            // Reads the combined handler stored under EventToolbarClick. It is null when nothing
            // has subscribed, and then no event is raised.
            ToolbarEventHandler handler = (ToolbarEventHandler)Events[EventToolbarClick];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
    }
    /// <summary>
    /// Carries the ID of the toolbar item that caused the postback, exactly as received in the
    /// event argument.
    /// </summary>
    public sealed class ToolbarEventArgs : EventArgs
    {
        private readonly string _ItemId = string.Empty;

        public ToolbarEventArgs(string value)
        {
            _ItemId = value;
        }
        public string CurrentItemID
        {
            get { return _ItemId; }
        }
    }
    /// <summary>
    /// Common base type, so Items can hold both buttons and separators.
    /// </summary>
    public abstract class ToolbarBase : Control
    {
        protected ToolbarBase()
        {

        }
    }
    [System.ComponentModel.ToolboxItem(false)]
    public class ToolbarItem :ToolbarBase
    {
        [Bindable(true)]
        public string Text
        {
            get { string s = (string)ViewState["Text"]; return (s == null) ? "" : s; }
            set { ViewState["Text"] = value; }
        }

        [Bindable(true)]
        public string Icon
        {
            get { string iUrl = (string)ViewState["Icon"]; return (iUrl == null) ? "" : iUrl; }
            set { ViewState["Icon"] = value; }
        }
        [Bindable(true)]
        public bool Enabled
        {
            // Stored under the view state key "dis", and true when never set.
            get { if (ViewState["dis"] == null) return true; else return (bool)ViewState["dis"]; }
            set { ViewState["dis"] = value; }
        }

        [Bindable(true)]
        public string PreClickFunc
        {
            get { string s = (string)ViewState["OnPreClick"]; return (s == null) ? "" : s; }
            set { ViewState["OnPreClick"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
    [System.ComponentModel.ToolboxItem(false)]
    public class ToolbarSeparator : ToolbarBase
    {
        /// <summary>
        /// The toolbar writes its own separator markup, so this only renders child controls.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}
