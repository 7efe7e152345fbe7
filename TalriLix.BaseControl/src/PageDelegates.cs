namespace TalriLix.BaseControl
{
    /// <summary>
    /// Raised after a page has been loaded and the paging state updated.
    /// </summary>
    public delegate void PageChangeDelegate();

    /// <summary>
    /// Loads page pageIndex of pageSize rows; reports the row count in total and returns whether
    /// the load succeeded.
    /// </summary>
    public delegate bool PageHandleDelegate(int pageIndex, int pageSize, out int total);

    /// <summary>
    /// Runs on the UI thread before loading and returns the parameter passed to LoadDataDelegate.
    /// </summary>
    public delegate object BeforeLoadDataDeleagte(int pageIndex, int pageSize);

    /// <summary>
    /// Loads the rows of one page and reports the total row count.
    /// </summary>
    public delegate object LoadDataDelegate(object param, int pageIndex, int pageSize, out int totalCount);

    /// <summary>
    /// Shows the loaded rows on the UI thread and returns whether that succeeded.
    /// </summary>
    public delegate bool DataHandleDeleaget(object data, int pageIndex, int pageSize);

    public delegate void PageHandleAction();

    public delegate T SchedulerAction<T>();

    public delegate bool ConditionAction();
}
