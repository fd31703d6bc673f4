/*
 * A design-time collection editor that offers ToolbarItem and ToolbarSeparator as new entries.
 * ToolbarItem is the default item type, and only one instance can be selected at a time.
 */
using System;
using System.ComponentModel.Design;

namespace WebUI.WebControls
{
    public class ItemCollectionEditor : CollectionEditor
    {

        public ItemCollectionEditor(Type type)
              : base(type)
        {

        }
        protected override bool CanSelectMultipleInstances()
        {
            return false;
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(ToolbarItem), typeof(ToolbarSeparator) };
        }
        protected override Type CreateCollectionItemType()
        {
            return typeof(ToolbarItem);
        }
    }
}
