/*
 * Server controls that write plain HTML inputs whose id is the declared ID rather than a
 * naming-container client id, plus small changes to stock controls. HtmlDateText reuses HtmlText's
 * input, forces it read-only and adds a span that hooks the page's calendar script. Its
 * OnPreRender puts the calendar stylesheet and script in the head once per page, using paths from
 * CommonHelper.GetPrePath. CheckBoxList writes each item's input and label itself, and Form writes
 * its own attribute list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Globalization;

namespace WebUI.WebControls
{
    /// <summary>
    /// Writes one text input whose id and name both equal ID, so the posted value arrives under the
    /// declared ID; an empty MaxLength, style or Text leaves that attribute out.
    /// </summary>
    [DefaultProperty("HtmlText")]
    [ToolboxData("<{0}:HtmlText runat=server></{0}:HtmlText>")]
    public class HtmlText : Control
    {
        private string _text = "";

        public override string ClientID //使ID不会改变
        {
            get
            {
                return ID;
            }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private string _class = "webtext";
        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        private string _style = "";
        public string style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Held as text and copied as is into maxlength; the empty default renders no limit.
        /// </summary>
        private string _maxLength = "";
        public string MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }

        public bool ReadOnly { get; set; }


        protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            output.AddAttribute(HtmlTextWriterAttribute.Name, ID);
            output.AddAttribute(HtmlTextWriterAttribute.Class, Class );
            // HtmlDateText sets this flag so the date cannot be typed.
            if(ReadOnly)
                output.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            if (MaxLength.Length > 0)
                output.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength);

            if (style.Length > 0)
                output.AddAttribute("style", style);

            if (Text.Length > 0)
                output.AddAttribute("value", Text);

            output.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            output.RenderBeginTag("input");
            output.RenderEndTag();
            base.Render(output);
        }
    }

    /// <summary>
    /// Writes a checkbox with an id but no name attribute, followed by an optional label holding
    /// Text.
    /// </summary>
    [DefaultProperty("HtmlCheck")]
    [ToolboxData("<{0}:HtmlCheck runat=server></{0}:HtmlCheck>")]
    public class HtmlCheck : Control
    {
        private string _text = "";
        private string _style = "";

        public override string ClientID
        {
            get
            {
                return ID;
            }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string style
        {
            get { return _style; }
            set { _style = value; }
        }

        public bool Checked { get; set; }


        protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);

            if (style.Length > 0)
                output.AddAttribute("style", style);

            // Only written when Checked, since the attribute's mere presence ticks the box.
            if (Checked)
                output.AddAttribute("checked", "true");

            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            output.RenderBeginTag("input");
            output.RenderEndTag();

            if (Text.Length > 0)
            {
                output.RenderBeginTag("label");
                output.Write(Text);
                output.RenderEndTag();
            }

            base.Render(output);
        }
    }

    /// <summary>
    /// Hidden input named and identified by ID; autocomplete off asks the browser not to restore an
    /// earlier value.
    /// </summary>
    [DefaultProperty("HtmlHidden")]
    [ToolboxData("<{0}:HtmlHidden runat=server></{0}:HtmlHidden>")]
    public class HtmlHidden : Control
    {
        private string _value = "";

        public override string ClientID
        {
            get
            {
                return ID;
            }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            output.AddAttribute(HtmlTextWriterAttribute.Name, ID);
            output.AddAttribute("autocomplete", "off");
            if (Value.Length > 0)
                output.AddAttribute("value", Value);

            output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            output.RenderBeginTag("input");
            output.RenderEndTag();
            base.Render(output);
        }
    }

    [DefaultProperty("HtmlDateText")]
    [ToolboxData("<{0}:HtmlDateText runat=server></{0}:HtmlDateText>")]
    public class HtmlDateText : HtmlText
    {
        //开始日期终止日期,父页面上ClienID,不是这个日期控件生成的TEXT的ClientID
        public bool IsStartCurrentDay { get; set; }

        private string _startDateID = "";
        public string StartDateID
        {
            get { return _startDateID; }
            set { _startDateID = value; }
        }

        private string _endDateID = "";
        public string EndDateID
        {
            get { return _endDateID; }
            set { _endDateID = value; }
        }

        /// <summary>
        /// When false the span still renders but gets no onclick.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private string _selFunc = "";
        public string SelFunc
        {
            get { return _selFunc; }
            set { _selFunc = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Registering an empty block under this type and key acts as a once-per-page flag, so
            // several date controls add the links to the head only once. Page.Header needs a head
            // element with runat=server.
            if (!Page.ClientScript.IsClientScriptBlockRegistered(this.GetType(), "calendar"))
            {
                // For a request to /a/b/page.aspx the prefix is ../../, giving
                // ../../Css/uiCalendar.css.
                string s = string.Format("<link href=\"{0}Css/uiCalendar.css\" rel=\"stylesheet\" type=\"text/css\" />", CommonHelper.GetPrePath());
                s += string.Format("<script type=\"text/javascript\" src=\"{0}js/calendar.js\" ></script>", CommonHelper.GetPrePath());

                Literal css = new Literal();
                css.Text = s;

                Page.Header.Controls.Add(css);

                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "calendar","");
            }

            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter output)
        {
            // Set before base rendering so the inherited input gets readonly; the property stays
            // true afterwards.
            ReadOnly = true;
            base.Render(output);

            // These attributes are queued after the input is closed, so they land on the span
            // rendered next and this in the handler is the span. With IsStartCurrentDay and
            // SelFunc onDate: calendar.setHook(this,true,'','','onDate');
            if (Enabled)
                output.AddAttribute("onclick", string.Format("calendar.setHook({0},{1},'{2}','{3}'{4});",
                    "this",
                    IsStartCurrentDay ? "true" : "false",
                    StartDateID,
                    EndDateID,
                    SelFunc == "" ? "" : ",'" + SelFunc + "'"
                    ));

            output.AddAttribute("author", "f");
            output.AddAttribute("class", "calendar_img");
            output.RenderBeginTag(HtmlTextWriterTag.Span);
            output.RenderEndTag();
        }
    }

    /// <summary>
    /// Each item becomes a checkbox input followed by a label, with the item's Attributes placed on
    /// the input itself.
    /// </summary>
    [ToolboxData("<{0}:CheckBoxList runat=\"server\"></{0}:CheckBoxList>")]
    public class CheckBoxList: System.Web.UI.WebControls.CheckBoxList,IRepeatInfoUser
    {
        #region IRepeatInfoUser 成员

        void IRepeatInfoUser.RenderItem(System.Web.UI.WebControls.ListItemType itemType, int repeatIndex, System.Web.UI.WebControls.RepeatInfo repeatInfo, System.Web.UI.HtmlTextWriter writer)
        {
            // For UniqueID list and item 2, with the default separators, the id is list_2 and the
            // name is list$2.
            string id = this.UniqueID + this.ClientIDSeparator.ToString() + repeatIndex.ToString(NumberFormatInfo.InvariantInfo);
            writer.WriteBeginTag("input");
            writer.WriteAttribute("type", "checkbox");
            writer.WriteAttribute("name", this.UniqueID + this.IdSeparator.ToString() + repeatIndex.ToString(NumberFormatInfo.InvariantInfo));
            writer.WriteAttribute("id", id);
            writer.WriteAttribute("value", this.Items[repeatIndex].Value);

            if (this.Items[repeatIndex].Selected)
            {
                writer.WriteAttribute("checked", "checked");
            }

            System.Web.UI.AttributeCollection attr = this.Items[repeatIndex].Attributes;
            foreach (string s in attr.Keys)
            {
                writer.WriteAttribute(s, attr[s]);
            }

            // WriteBeginTag leaves the tag open, so it is closed here before the label.
            writer.Write("/>");
            writer.Write("<label for='" + id + "'>");
            writer.Write(this.Items[repeatIndex].Text);
            writer.Write("</label>");
        }

        #endregion
    }

    [DefaultProperty("HiddenField")]
    [ToolboxData("<{0}:HiddenField runat=server></{0}:HiddenField>")]
	public class HiddenField : System.Web.UI.WebControls.HiddenField
	{
        public override string ClientID
        {
            get
            {
                return ID;
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            // Queued attributes apply to the next tag the writer begins, which is the input
            // written by the base control.
            output.AddAttribute("autocomplete", "off");
            base.Render(output);
        }
    }

    public class Form : HtmlForm
    {
        protected override void RenderAttributes(HtmlTextWriter writer)
        {
            // Name and method are written first and then removed from Attributes, so the
            // Attributes.Render call below does not write them twice.
            writer.WriteAttribute("name", this.Name);
            this.Attributes.Remove("name");

            writer.WriteAttribute("method", this.Method);
            this.Attributes.Remove("method");

            this.Attributes.Render(writer);
            this.Attributes.Remove("action");

            if (this.ID != null)
                writer.WriteAttribute("id", this.ClientID);
        }
    }
}
