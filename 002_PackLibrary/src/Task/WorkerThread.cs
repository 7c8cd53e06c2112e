/*
 * Wraps one Task with its own Thread, whose body only calls the task's StartTask; stopTask calls
 * StopTask directly on the caller's thread.
 */
using System.Threading;

namespace PackLibrary.Task
{
    public class WorkerThread
    {
        private Thread theThread;
        private Task _task;

     

        public Thread TheThread
        {
            get { return theThread; }
            set { theThread = value; }
        }

        public WorkerThread(Task task)
        {
            _task = task;
            theThread = new Thread(new ThreadStart(run));
        }

        public void run()
        {
            _task.StartTask();
        }

        public void stopTask()
        {
            _task.StopTask();
        }
    }
}
