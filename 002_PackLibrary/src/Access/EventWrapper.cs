/*
 * Generic contract for queuing events of type T under string keys into MemoryQueue instances,
 * which a Workers array of threads processes while IsRunning holds.
 */
using System.Collections.Generic;
using System.Threading;

using PackLibrary.Data;

namespace PackLibrary.Access
{
    public interface EventWrapper<T>
    {
        bool IsRunning { get; set; }
        Dictionary<string, MemoryQueue<T>> EventMap { get; set; }
        Thread[] Workers { get; set; }

        void initWrap(int numWorkers);
        void insertEvent(T someEvent, string key);
        void run();
        void stopWorker();
    }
}
