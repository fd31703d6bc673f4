/*
 * Renders a numeric text box whose key-up, focus and blur handlers call page script (allowNumber,
 * correctNumber) with the configured decimals, bounds and sign rule. With ShowUpDown it also wraps
 * the box in a one-row table between a minus link and a plus link. Render reads every property
 * once, and its only change to the control is giving an empty Class its default.
 */
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
namespace WebUI.WebControls
{
    public class HtmlNumberText : Control
    {
        /// <summary>
        /// Returns the declared ID as is, so the rendered id and any script that targets it carry
        /// no naming-container prefix.
        /// </summary>
        public override string ClientID //使ID不会改变
        {
            get
            {
                return ID;
            }
        }

        [Description("最小值"), Browsable(true)]
        public int MinValue { get; set; }
        /// <summary>
        /// Default upper bound; MinValue, Decimals and AllowMinus default to 0, 0 and false.
        /// </summary>
        double _maxValue = 99999;
        [Description("最大值"), Browsable(true)]
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        [Description("小数位"), Browsable(true)]
        public int Decimals { get; set; }
        [Description("是否允许负数"), Browsable(true)]
        public bool AllowMinus { get; set; }
        [Description("blur"), Browsable(true)]
        public string OnClientBlur { get; set; }
        [Description("显示上下"), Browsable(true)]
        public bool ShowUpDown { get; set; }
        [Description("客户端键盘事件"), Browsable(true)]
        public string OnClientKeyUp { get; set; }
        [Description("样式"), Browsable(true)]
        public string Class { get; set; }
        [Description("样式"), Browsable(true)]
        public string Style { get; set; }

        public string Text { get; set; }

        protected override void Render(HtmlTextWriter output)
        {
            // The minus cell passes MinValue to downNumber; the input sits in the middle cell, and
            // the plus cell written after it passes MaxValue to upNumber.
            if (ShowUpDown)
            {
                output.Write("<span style=\"margin-left:auto;margin-right:auto;display:block\"><table border='0' cellspading='0' cellspacing='0'><tr><td valign=\"middle\" style=\"padding:0px 5px;\"><a href=\"javascript:void(0)\" class=\"num_updown\" onclick=\"downNumber(this," +
                    this.MinValue.ToString() + ")\" >-</a></td><td>");
            }

            // The default is stored in the property itself, so the blur handler below also
            // restores webtext.
            if (string.IsNullOrEmpty(Class))
                Class = "webtext";

            output.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            output.AddAttribute(HtmlTextWriterAttribute.Class, Class);
            // ime-mode:disabled is only added together with a custom Style; with no Style the
            // input has no style attribute.
            if (!string.IsNullOrEmpty(Style))
                output.AddAttribute("style", "ime-mode:disabled;" + Style);

            output.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            // MinValue, MaxValue and Decimals are written straight into script, in the invariant
            // culture so that a fractional MaxValue keeps its decimal point.
            // Example: allowNumber(this,2,0,99999,false);
            output.AddAttribute("onkeyup", string.Format(CultureInfo.InvariantCulture, "allowNumber(this,{0},{1},{2},{3});{4}",
                this.Decimals,
                this.MinValue,
                this.MaxValue,
                this.AllowMinus.ToString().ToLower()
                , this.OnClientKeyUp == null ? "" : this.OnClientKeyUp));

            // Focus always switches to webtext_focus, whatever Class is.
            output.AddAttribute("onfocus", "this.className='webtext_focus';");
            // The blur handler restores Class, so a custom Class comes back after focus.
            output.AddAttribute("onblur", "this.className='" + Class + "';correctNumber(this);" + this.OnClientBlur);
            if (!string.IsNullOrEmpty(Text))
                output.AddAttribute("value", Text);
            output.RenderBeginTag("input");
            output.RenderEndTag();
            // Any child controls render after the input and, with ShowUpDown, before the plus
            // link.
            base.Render(output);
            if (ShowUpDown)
            {
                // With the default bound this writes upNumber(this,99999).
                output.Write("</td><td valign=\"middle\" style=\"padding:0px 5px;\"><a href=\"javascript:void(0)\" class=\"num_updown\"  onclick=\"upNumber(this," + this.MaxValue.ToString(CultureInfo.InvariantCulture) + ")\">+</a></td></tr></table></span>");
            }
        }
    }
}
