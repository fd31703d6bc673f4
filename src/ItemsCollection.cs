/*
 * The list type behind Toolbar.Items. The page parser adds each ToolbarItem and ToolbarSeparator
 * written inside <Items> in markup, and the toolbar reads them back through Count and the indexer
 * in collection order.
 */
using System.Collections.Generic;

namespace WebUI.WebControls
{
    public class ItemsCollection<T> : List<T>
    {
    }
}
