using System.Collections.Generic;

namespace PackLibrary.Data
{
    /// <summary>
    /// A thread-safe FIFO queue shared between producers and consumers.
    /// </summary>
    public class MemoryQueue<T>
    {
        private Queue<T> _queue;
        private object _lockFlag = new object();

        public MemoryQueue()
        {
            _queue = new Queue<T>();
        }

        public void AddObject(T someObject)
        {
            lock (_lockFlag)
            {
                _queue.Enqueue(someObject);
            }
        }

        /// <summary>
        /// Copies the items in, so the caller may clear its list afterwards.
        /// </summary>
        public void AddObject(List<T> someObjects)
        {
            lock (_lockFlag)
            {
                foreach (T someObject in someObjects)
                {
                    _queue.Enqueue(someObject);
                }
            }
        }

        /// <summary>
        /// Takes the oldest item, or default(T) when the queue is empty.
        /// </summary>
        public T GetObject()
        {
            lock (_lockFlag)
            {
                if (_queue.Count == 0)
                {
                    return default(T);
                }
                return _queue.Dequeue();
            }
        }

        /// <summary>
        /// Takes every queued item; the list is empty, never null, when nothing is queued.
        /// </summary>
        public List<T> GetAllObject()
        {
            lock (_lockFlag)
            {
                List<T> allObjects = new List<T>(_queue);
                _queue.Clear();
                return allObjects;
            }
        }

        public void DeleteAll()
        {
            lock (_lockFlag)
            {
                _queue.Clear();
            }
        }
    }
}
