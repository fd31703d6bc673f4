/*
 * Carries the page index a pager is about to switch to; because it derives from CancelEventArgs, a
 * handler can set Cancel to stop the change.
 */
using System.ComponentModel;

namespace WebUI.WebControls
{
    public sealed class PageChangingEventArgs : CancelEventArgs
    {
        private readonly int _newpageindex;
        public PageChangingEventArgs(int newPageIndex)
        {
            _newpageindex = newPageIndex;
        }
        public int NewPageIndex
        {
            get { return _newpageindex; }
        }
    }
}
