/*
 * Keeps paging state and moves between pages by asking a PageHandleEvent handler to load a page
 * and report the total record count, then recomputes PageCount, clamps PageIndex and raises
 * PageChangeEvent. Every navigation method routes through GoPage, which runs the load inline or on
 * a background thread depending on Async. PageCount starts at 0, so the first load must pass
 * isInitialize, as FirstPage(true) does, or no page passes the range check.
 */
namespace TalriLix.BaseControl
{
    public class PageLogic
    {
        public event PageChangeDelegate PageChangeEvent;
        public event PageHandleDelegate PageHandleEvent;
        
        /// <summary>
        /// 页码（第几页）
        /// </summary>
        public int PageIndex { get; private set; }
        /// <summary>
        /// 每页大小（每页多少记录）
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 共几页
        /// </summary>
        public int PageCount { get; private set; }
        /// <summary>
        /// 共几条记录
        /// </summary>
        public int TotalCount { get; private set; }

        /// <summary>
        /// 是否异步调用
        /// </summary>
        public bool Async { get; set; }

        public PageLogic()
            : this(0, 10, false)
        { }
        public PageLogic(int pageIndex, int pageSize, bool async)
        {
            this.PageIndex = pageIndex;
            this.PageSize = pageSize;
            this.Async = async;
        }

        /// <summary>
        /// 第一页
        /// </summary>
        public void FirstPage(bool isInitialize = false)
        {
            this.GoPage(1, isInitialize);
        }
        /// <summary>
        /// 上一页
        /// </summary>
        public void PreviousPage()
        {
            this.GoPage(this.PageIndex - 1);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        public void NextPage()
        {
            this.GoPage(this.PageIndex + 1);
        }
        /// <summary>
        /// 最后一页
        /// </summary>
        public void LastPage()
        {
            this.GoPage(this.PageCount);
        }
        /// <summary>
        /// 重载
        /// </summary>
        public void Refresh()
        {
            // Reloads the current index, so a changed total can shrink PageCount and pull
            // PageIndex back.
            this.GoPage(this.PageIndex);
        }
        /// <summary>
        /// 跳转指定页
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="isInitialize">是否为初始页</param>
        public void GoPage(int pageIndex, bool isInitialize = false)
        {
            // The check uses PageCount from the previous load; isInitialize skips all three
            // conditions.
            if (pageIndex <= 0 || pageIndex > this.PageCount || PageSize == 0)
            {
                if (!isInitialize)
                    return;
            }

            System.Threading.ThreadStart ts = new System.Threading.ThreadStart(() =>
            {
                // With no handler, or a handler returning false, nothing is updated and
                // PageChangeEvent is not raised.
                if (!this.TriggerLoadEvent(pageIndex))
                    return;

                // Ceiling division, e.g. 25 records at size 10 gives 2, and the remainder 5 adds
                // one for 3 pages; 0 records gives 0 pages.
                this.PageCount = this.TotalCount / this.PageSize;
                if (this.TotalCount != 0 && this.TotalCount % this.PageSize != 0)
                    this.PageCount += 1;

                // Clamps to the new last page, e.g. page 3 of 15 records at size 10 becomes page
                // 2; with 0 pages PageIndex becomes 0.
                if (pageIndex < this.PageCount)
                {
                    this.PageIndex = pageIndex;
                }
                else
                {
                    this.PageIndex = this.PageCount;
                }
                this.TriggerChangeEvent();
            });
            // When Async, handlers run and properties change on the worker thread, not the
            // caller's.
            if (this.Async)
            {
                (new System.Threading.Thread(ts) { IsBackground = true }).Start();
            }
            else
            {
                ts();
            }
        }

        /// <summary>
        /// 触发PageChangeEvent事件
        /// </summary>
        private void TriggerChangeEvent()
        {
            if (this.PageChangeEvent != null)
            {
                this.PageChangeEvent();
            }
        }
        /// <summary>
        /// 触发PageHandleEvent事件
        /// </summary>
        private bool TriggerLoadEvent(int pageIndex)
        {
            if (this.PageHandleEvent != null)
            {
                int totalCount = 0;
                // TotalCount is overwritten only when the handler reports success.
                if (this.PageHandleEvent(pageIndex, this.PageSize, out totalCount))
                {
                    this.TotalCount = totalCount;
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
