/*
 * Enumerations of option values for the web controls; EditorType chooses the WebEditor toolbar,
 * and Edit gets the fallback button list.
 */
namespace WebUI.WebControls
{
    public enum OperateType
    {
        url = 0,
        func = 1
    }
    public enum EditorType
    {
        All = 0,
        Reply = 1,
        Edit = 2
    }
    public enum BooleanType
    {
        False = 0,
        True
    }
    public enum PageBoxType
    {
        None = 0,
        Text = 1,
        DropDownList = 2
    }
    public enum ShowInfo
    {
        None = 0,
        Left,
        Right
    }
    public enum ShowType
    {
        Numeric = 0,
        NumericNavigation,
        Navigation
    }
}
