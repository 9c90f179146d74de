// Stand-in for the third-party pager server control Wuqi.Webdiyer.AspNetPager
// (AspNetPager.dll, namespace Wuqi.Webdiyer), which no package serves.
// Written from how the pages use it; only those members exist here:
// RecordCount, PageSize, CurrentPageIndex (1-based), PageCount, and the
// PageChanged event with PageChangedEventArgs.NewPageIndex.
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

    public class PageChangedEventArgs : EventArgs
    {
        private readonly int newPageIndex;

        public PageChangedEventArgs(int newPageIndex)
        {
            this.newPageIndex = newPageIndex;
        }

        // 1-based index of the page whose link was clicked.
        public int NewPageIndex
        {
            get { return newPageIndex; }
        }
    }

    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        private static readonly object PageChangedKey = new object();

        // Total number of records to page through.
        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value < 0 ? 0 : value; }
        }

        // Records per page (set in markup); 10 when not set.
        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set
            {
                if (value < 1) throw new ArgumentOutOfRangeException("value", "PageSize must be at least 1.");
                ViewState["PageSize"] = value;
            }
        }

        // Number of pages: RecordCount / PageSize, rounded up (0 when there are no records).
        public int PageCount
        {
            get { return (RecordCount + PageSize - 1) / PageSize; }
        }

        // 1-based current page. The stored value is kept as set (pages set 0
        // when the list is empty); reading it gives a value between 1 and
        // PageCount (1 when there are no records), whatever order the page
        // sets RecordCount and CurrentPageIndex in.
        public int CurrentPageIndex
        {
            get
            {
                object o = ViewState["CurrentPageIndex"];
                int i = o == null ? 1 : (int)o;
                if (i > PageCount) i = PageCount;
                return i < 1 ? 1 : i;
            }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public event PageChangedEventHandler PageChanged
        {
            add { Events.AddHandler(PageChangedKey, value); }
            remove { Events.RemoveHandler(PageChangedKey, value); }
        }

        protected virtual void OnPageChanged(PageChangedEventArgs e)
        {
            PageChangedEventHandler handler = (PageChangedEventHandler)Events[PageChangedKey];
            if (handler != null) handler(this, e);
        }

        // A page link was clicked; the argument is the 1-based page number.
        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int n;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return;
            if (n > PageCount) n = PageCount;
            if (n < 1) n = 1;
            OnPageChanged(new PageChangedEventArgs(n));
        }

        // 首页 上一页 [numbers] 下一页 尾页; the current page and links that
        // would lead nowhere are plain text.
        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = CurrentPageIndex;
            int last = count < 1 ? 1 : count;

            RenderLink(writer, "首页", 1, current > 1);
            RenderLink(writer, "上一页", current - 1, current > 1);

            int start = Math.Max(1, current - 5);
            int end = Math.Min(last, start + 9);
            start = Math.Max(1, end - 9);
            for (int i = start; i <= end; i++)
                RenderLink(writer, i.ToString(CultureInfo.InvariantCulture), i, i != current);

            RenderLink(writer, "下一页", current + 1, current < count);
            RenderLink(writer, "尾页", last, current < count);
        }

        private void RenderLink(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            if (enabled && Page != null)
            {
                string arg = page.ToString(CultureInfo.InvariantCulture);
                writer.AddAttribute(HtmlTextWriterAttribute.Href,
                    Page.ClientScript.GetPostBackClientHyperlink(this, arg, true));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(HttpUtility.HtmlEncode(text));
                writer.RenderEndTag();
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(text));
            }
            writer.Write("&nbsp;");
        }
    }
}
