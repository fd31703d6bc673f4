/*
 * Renders a text input restricted to numbers. Client handlers receive the decimal places, the
 * bounds and whether minus is allowed. Keyup calls allowNumber with those settings. With the
 * default class, blur calls correctNumber and then OnClientBlur. ShowUpDown wraps the input in a
 * one-row table, with up and down arrows that call upNumber and downNumber with the bounds. IME
 * input is always disabled through the style attribute.
 */
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace WebUI.WebControls
{
    /// <summary>
    /// NumberTextBox 的摘要说明
    /// </summary>
    [DefaultProperty("NumberTextBox")]
    [ToolboxData("<{0}:NumberTextBox runat=server></{0}:NumberTextBox>")]
    public class NumberTextBox :
        System.Web.UI.WebControls.TextBox
    {
        private bool _autoComplete = false;
        public override string ClientID
        {
            get { return ID; }
        }
        //自动完整
        public bool AutoComplete
        {
            get { return _autoComplete; }
            set { _autoComplete = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("最小值")]
        public double MinValue { get; set; } 

        /// <summary>
        /// The maximum starts at -1 and MinValue at 0. These values are passed as written into the
        /// client calls.
        /// </summary>
        private double _maxValue = -1;
        /// <summary>
        /// 最大值
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("最大值")]
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        /// <summary>
        /// 小数位
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("小数位")]
        public int Decimals { get; set; }
        /// <summary>
        /// 是否允许负数
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("是否允许负数")]
        public bool AllowMinus { get; set; }
        /// <summary>
        /// blur
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("blur")]
        public string OnClientBlur { get; set; }
        /// <summary>
        /// 显示上下
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("显示上下")]
        public bool ShowUpDown { get; set; }
        //文本变化
        [System.ComponentModel.Browsable(true)]
        [Description("显示上下")]
        public string OnClientKeyUp { get; set; }

        /// <summary>
        /// Note the order: the optional wrapper opening is written before the input, and the
        /// closing arrow cell after it.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            // An empty CssClass becomes "webtext", which also turns on the focus and blur handlers
            // below.
            CssClass = this.CssClass == "" ? "webtext" : CssClass;

            if (!AutoComplete)
                Attributes.Add(HtmlTextWriterAttribute.AutoComplete.ToString(), "off");

            if (ShowUpDown)
            {
                output.Write("<span style=\"margin-left:auto;margin-right:auto;display:block\"><table border='0' cellspading='0' cellspacing='0'><tr><td>");
            }

            // Added directly to the writer before base.Render, so it lands on the input tag.
            // Example: Decimals 2, MinValue 0, MaxValue 100 and AllowMinus false give
            // onkeyup="allowNumber(this,2,0,100,false);" followed by OnClientKeyUp. The bounds are
            // written in the invariant culture, so a fraction keeps its decimal point.
            output.AddAttribute("onkeyup", string.Format(CultureInfo.InvariantCulture, "allowNumber(this,{0},{1},{2},{3});{4}",Decimals,MinValue,MaxValue,AllowMinus.ToString().ToLower(),OnClientKeyUp??""));

            // With a custom CssClass, neither correctNumber nor OnClientBlur is attached on blur.
            if (CssClass == "webtext")
            {
                Attributes.Add("onfocus", "this.className='webtext_focus';");
                Attributes.Add("onblur", "this.className='webtext';correctNumber(this);"+OnClientBlur);
            }
            // "ime-mode:disabled;" is placed in front of any style already set.
            Attributes.Add("style","ime-mode:disabled;"+Style.Value);

            base.Render(output);

            if (ShowUpDown)
            {
                // The up arrow gets MaxValue and the down arrow gets MinValue. With the defaults,
                // these are upNumber(this,-1) and downNumber(this,0).
                output.Write("</td><td><div class=\"num_updown\" onselectstart=\"return false;\" onclick=\"upNumber(this," + MaxValue.ToString(CultureInfo.InvariantCulture) + ")\" style=\"cursor:pointer\">▲</div><div class=\"num_updown\" onselectstart=\"return false;\"  onclick=\"downNumber(this," + MinValue.ToString(CultureInfo.InvariantCulture) + ")\" style=\"cursor:pointer\">▼</div></td></tr></table></span>");
            }
        }
    }
}
