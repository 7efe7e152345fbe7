/*
 * Drives a paged list by wiring first, previous, next, last, page-number and go controls to a
 * PageLogic instance, and keeps their enabled states and a prompt label in step with it. Button
 * clicks and Enter in the number box call into PageLogic. PageLogic's PageChangeEvent comes back
 * to PageChangeHandle, which refreshes control states and the prompt. Its PageHandleEvent comes to
 * PageHandle, which runs BeforeLoadEvent, LoadDataEvent and DataHandleEvent in that order. When
 * Async is set, Scheduler marshals UI-facing callbacks onto the carrier control's thread, and
 * ExceptionAction and FinallyAction receive failures and completion from both handlers.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace TalriLix.BaseControl
{
    public class PageManager
    {
        private readonly Control _carrier;
        private readonly Control _prompt;

        /// <summary>
        /// Initialize skips any null control, so a layout without some of the buttons still sets
        /// up; it runs last so every field is assigned before handlers are attached.
        /// </summary>
        public PageManager(Control carrier, Control prompt, Control firstPage, Control prePage, Control nextPage,
            Control lastPage, Control num, Control go)
        {
            _carrier = carrier;
            _prompt = prompt;
            _prePage = prePage;
            _firstPage = firstPage;
            _nextPage = nextPage;
            _lastPage = lastPage;
            _num = num;
            _goPage = go;
            Initialize();
        }

        /// <summary>
        /// Callbacks keyed by control Name; SetEnable calls the matching one with the enabled state
        /// it has just applied to that control.
        /// </summary>
        public IDictionary<string, Action<bool>> StatusDic = new Dictionary<string, Action<bool>>();

        public event PageChangeDelegate PageChangeEvent;
        public event BeforeLoadDataDeleagte BeforeLoadEvent;
        public event LoadDataDelegate LoadDataEvent;
        public event DataHandleDeleaget DataHandleEvent;

        /// <summary>
        /// Field initializers run before the constructor body, so this instance already exists when
        /// Initialize subscribes to its events; assigning a different instance later leaves that
        /// one without these subscriptions.
        /// </summary>
        public PageLogic PageLogic = new PageLogic(0, 10, false);

        public bool Async
        {
            // Reports false while PageLogic is null, and the setter is then ignored.
            get { return PageLogic == null ? false : PageLogic.Async; }
            set
            {
                if (PageLogic != null)
                    PageLogic.Async = value;
            }
        }

        private Control _prePage;
        private Control _firstPage;
        private Control _nextPage;
        private Control _lastPage;
        private Control _num;
        private Control _goPage;

        /// <summary>
        /// Placeholders {0}, {1} and {2} take PageIndex, PageCount and TotalCount in that order,
        /// here in Initialize and in PageChangeHandle.
        /// </summary>
        private string _promptFormat = "当前第{0}/{1}页 共{2}条";

        public Action<Exception> ExceptionAction;
        public Action<object> FinallyAction;

        private void Initialize()
        {
            // The prompt shows the starting PageLogic values and every navigation control starts
            // disabled; PageChangeHandle enables them after the first page change.
            if (_prompt != null)
                _prompt.Text = string.Format(_promptFormat, PageLogic.PageIndex, PageLogic.PageCount,
                    PageLogic.TotalCount);

            //按钮假如有初始化为false
            SetEnabel(_firstPage, false);
            SetEnabel(_prePage, false);
            SetEnabel(_nextPage, false);
            SetEnabel(_lastPage, false);
            SetEnabel(_num, false);
            SetEnabel(_goPage, false);

            PageLogic.PageChangeEvent += PageChangeHandle; //事件触发:上一页,下一页控制
            PageLogic.PageHandleEvent += PageHandle; //事件触发：FirstPage、LastPage、GoPage处理

            SetClickHandle(_firstPage, FirstPage);
            SetClickHandle(_prePage, PrePage);
            SetClickHandle(_nextPage, NextPage);
            SetClickHandle(_lastPage, LastPage);

            SetEnterHandle(_num, NumEnter);
            SetClickHandle(_goPage, GoPage);
        }

        private void SetEnabel(Control control, bool enable)
        {
            if (control != null)
                control.Enabled = enable;
        }

        /// <summary>
        /// The lambda drops sender and event args so the parameterless navigation methods can serve
        /// as click handlers.
        /// </summary>
        private void SetClickHandle(Control control, PageHandleAction handle)
        {
            if (control != null)
                control.Click += (o, e) => { handle(); };
        }

        private void SetEnterHandle(Control control, KeyEventHandler handle)
        {
            if (control != null)
                control.KeyDown += handle;
        }

        private void NumEnter(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a jump; other keys go on to normal text editing.
            if (e.KeyCode == Keys.Return)
                GoPage();
        }

        public void Start()
        {
            // The carrier blocks input while the synchronous PageLogic call runs and is re-enabled
            // after it returns.
            _carrier.Enabled = false;
            PageLogic.FirstPage(true);
            _carrier.Enabled = true;
        }

        public void StartPage()
        {
            _carrier.Enabled = false;
            // Reloads the page PageLogic already holds instead of resetting to the first one.
            PageLogic.GoPage(PageLogic.PageIndex, false);
            _carrier.Enabled = true;
        }

        public void Refresh()
        {
            _carrier.Enabled = false;
            PageLogic.Refresh();
            _carrier.Enabled = true;
        }

        public void FirstPage()
        {
            // Each navigation method disables its own button during the call, then SetEnable
            // recomputes it from the new position; e.g. after landing on page 1 of 4 the
            // first-page button stays disabled.
            _firstPage.Enabled = false;
            PageLogic.FirstPage(false);
            SetEnable(_firstPage, () => { return PageLogic.PageIndex <= 1; });
        }

        public void PrePage()
        {
            _prePage.Enabled = false;
            PageLogic.PreviousPage();
            SetEnable(_prePage, () => { return PageLogic.PageIndex <= 1; });
        }

        public void NextPage()
        {
            _nextPage.Enabled = false;
            PageLogic.NextPage();
            // Next is disabled when PageIndex equals PageCount, e.g. page 4 of 4, and also when
            // both are 0.
            SetEnable(_nextPage, () => { return PageLogic.PageIndex == PageLogic.PageCount; });
        }

        public void LastPage()
        {
            _lastPage.Enabled = false;
            PageLogic.LastPage();
            SetEnable(_lastPage, () => { return PageLogic.PageIndex == PageLogic.PageCount; });
        }

        public void GoPage()
        {
            // Empty input is ignored. Non-numeric text is ignored before either control is
            // disabled.
            if (string.IsNullOrEmpty(_num.Text))
                return;
            int index;
            if (!int.TryParse(_num.Text, out index))
                return;
            _num.Enabled = false;
            _goPage.Enabled = false;

            // Typing the page already shown skips the reload, but the controls are still
            // re-enabled below; e.g. "3" while on page 3 only restores the number box and go
            // button.
            if (index != PageLogic.PageIndex)
                PageLogic.GoPage(index, false);

            // Number box and go button stay disabled only while PageCount is 0.
            SetEnable(_num, () => { return PageLogic.PageCount == 0; });
            SetEnable(_goPage, () => { return PageLogic.PageCount == 0; });
        }

        private delegate T SchedulerDelegate<T>(SchedulerAction<T> action);

        /// <summary>
        /// Synchronous mode runs the action in place. In Async mode a call from another thread goes
        /// through Control.Invoke on the carrier, which blocks until the UI thread has run it and
        /// returns its result cast to T.
        /// </summary>
        public T Scheduler<T>(SchedulerAction<T> action)
        {
            if (!Async)
                return action();
            if (_carrier.InvokeRequired)
                return (T) _carrier.Invoke(action);
            else
                return action();
        }

        private void PageChangeHandle()
        {
            // All updates run through Scheduler, so in Async mode they happen on the carrier's
            // thread; exceptions go to ExceptionAction rather than propagating, and
            // FinallyAction(null) runs on success and failure alike.
            Scheduler<bool>(() =>
            {
                try
                {
                    SetEnable(_firstPage, () => { return PageLogic.PageIndex <= 1; });
                    SetEnable(_prePage, () => { return PageLogic.PageIndex <= 1; });
                    SetEnable(_nextPage, () => { return PageLogic.PageIndex == PageLogic.PageCount; });
                    SetEnable(_lastPage, () => { return PageLogic.PageIndex == PageLogic.PageCount; });
                    SetEnable(_num, () => { return PageLogic.PageCount == 0; });
                    SetEnable(_goPage, () => { return PageLogic.PageCount == 0; });

                    if (_prompt != null)
                        _prompt.Text = string.Format(_promptFormat, PageLogic.PageIndex, PageLogic.PageCount,
                            PageLogic.TotalCount);
                    // The number box keeps its text while PageIndex is 0.
                    if (_num != null && PageLogic.PageIndex > 0)
                        _num.Text = PageLogic.PageIndex.ToString();
                    if (PageChangeEvent != null)
                        PageChangeEvent();
                    return true;
                }
                catch (Exception e)
                {
                    if (ExceptionAction != null)
                        ExceptionAction(e);
                    return false;
                }
                finally
                {
                    if (FinallyAction != null)
                        FinallyAction(null);
                }
            });
        }

        /// <summary>
        /// The condition says when the control must be disabled, so true yields Enabled false; the
        /// result is then passed to any StatusDic callback registered under the control's Name.
        /// </summary>
        private void SetEnable(Control control, ConditionAction condition)
        {
            if (control == null)
                return;
            bool enable = false;
            if (condition())
                enable = false;
            else
                enable = true;
            control.Enabled = enable;

            Action<bool> action;
            if (StatusDic.TryGetValue(control.Name, out action))
            {
                action(enable);
            }
        }

        private bool PageHandle(int pageIndex, int pageSize, out int totalCount)
        {
            // Assigned first so the out parameter holds 0 if any handler throws.
            totalCount = 0;
            try
            {
                object param = null;
                // BeforeLoadEvent goes through Scheduler, so in Async mode it runs on the
                // carrier's thread; its result reaches LoadDataEvent as param, which stays null
                // when no BeforeLoadEvent handler exists.
                if (BeforeLoadEvent != null)
                    Scheduler<bool>(() =>
                    {
                        param = BeforeLoadEvent(pageIndex, pageSize);
                        return true;
                    });

                object data = null;
                // Called directly rather than through Scheduler, so it runs on the thread that
                // raised PageHandleEvent; it also supplies totalCount.
                if (LoadDataEvent != null)
                    data = LoadDataEvent(param, pageIndex, pageSize, out totalCount);

                // DataHandleEvent's result becomes the return value; with no DataHandleEvent
                // handler, or after an exception, the method returns false.
                if (DataHandleEvent != null)
                    return
                        Scheduler<bool>(() => { return DataHandleEvent(data, pageIndex, pageSize); });
            }
            catch (Exception exp)
            {
                // Unlike PageChangeHandle, where the whole body is already scheduled, here
                // ExceptionAction and FinallyAction are each sent through Scheduler separately.
                if (ExceptionAction != null)
                    Scheduler<bool>(() =>
                    {
                        ExceptionAction(exp);
                        return true;
                    });
            }
            finally
            {
                if (FinallyAction != null)
                    Scheduler<bool>(() =>
                    {
                        FinallyAction(null);
                        return true;
                    });
            }
            return false;
        }
    }
}
