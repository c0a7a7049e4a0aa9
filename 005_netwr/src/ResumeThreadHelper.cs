/// <summary>
/// Holds a native thread pointer and returns Module1.ResumeThread's result for it.
/// </summary>
class ResumeThreadHelper
{
    unsafe private void* thread;

    public unsafe ResumeThreadHelper(void* thread)
    {
        this.thread = thread;
    }

    public unsafe uint ResumeThread()
    {
        return Module1.ResumeThread(thread);
    }
}
