/*
 * Builds an HTML pager inside a div with id showpage. It emits a previous link, up to seven page
 * links before the current page, the current page in span.pagenow, up to six links after it, and a
 * next link. Each link is the given url with "page=N" appended directly, so url must already end
 * in "?" or "&".
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace renvazo
{
	public class mypage
	{
        private int half;
        private int top;
        private string showpage;
        private string show_back;
        private string show_num;
        private string show_numnow;
        private string show_nextnum;
        private string show_next;
        public mypage()
        {
        }
        public string getpage(int list, int pagenow, int pagec, string url)
        {
            // With zero or one page there is nothing to page through, so an empty string is
            // returned.
            if (pagec != 0 && pagec != 1)
            {
                // The list argument is overwritten with 15, so half is always 7.
                list = 15;
                half = list / 2;
                if (half < 1)
                {
                    showpage = "显示页数过小";
                }
                else
                {
                    // The string fields start as null, and concatenating null in C# yields empty
                    // text, so each part needs no initial value.
                    showpage = showpage + "<div id=\"showpage\">";
                    // With pagenow=3 and pagec=20, top is -4 and is clamped to 1, which gives
                    // links 1 and 2 before the current page.
                    top = pagenow - half;
                    if (top < 1)
                    {
                        top = 1;
                    }
                    if (pagenow != 1)
                    {
                        show_back = "<a href=\"" + url + "page=" + (pagenow - 1) + "\"><<</a>";
                    }
                    for (int i = top; i <= pagenow - 1; i++)
                    {
                        show_num = show_num + "<a href=\"" + url + "page=" + i + "\">" + i + "</a>";
                    }
                    // Continuing the same example, top is 3+7-1=9, so links 4 to 9 follow; the
                    // window ahead is one shorter than the window behind.
                    top = pagenow + half - 1;
                    if (top > pagec)
                    {
                        top = pagec;
                    }
                    show_numnow = "<span class=\"pagenow\">" + pagenow + "</span>";
                    for (int j = pagenow + 1; j <= top; j++)
                    {
                        show_nextnum = show_nextnum + "<a href=\"" + url + "page=" + j + "\">" + j + "</a>";
                    }
                    // The next link is left out on the last page.
                    if (pagenow != pagec && pagec != 0)
                    {
                        show_next = "<a href=\"" + url + "page=" + (pagenow + 1) + "\">>></a>";
                    }
                }
                return showpage + show_back + show_num + show_numnow + show_nextnum + show_next + "</div>";
            }
            else
            {
                return "";
            }
        }
	}
}
