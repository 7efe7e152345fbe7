/*
 * Relays upload progress to subscribers: SetProgressValue raises ProgressChangeEvent with an
 * argument holding the total, current value and elapsed milliseconds.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public class UploadProgressEvent
    {
        public delegate void ProgressChangeHandle(UploadProgressEventArg arg);

        public event ProgressChangeHandle ProgressChangeEvent;

        public void SetProgressValue(UploadProgressEventArg arg)
        {
            // The null-conditional call makes reporting with no subscribers a no-op.
            ProgressChangeEvent?.Invoke(arg);
        }
    }

    public class UploadProgressEventArg
    {
        public long Total
        {
            get;
            set;
        }

        public long CurValue
        {
            get;
            set;
        }

        public long ElapsedMilliseconds
        {
            get;
            set;
        }
    }
}
