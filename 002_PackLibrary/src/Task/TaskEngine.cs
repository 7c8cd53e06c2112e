/*
 * Runs a set of timer-driven Tasks, one thread each. Tasks are registered in a list, and
 * startEngine builds one WorkerThread per task and starts its thread, which only calls StartTask.
 * stopEngine calls StopTask through every worker. Adding and deleting tasks lock the list, but
 * building workers reads it without that lock.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace PackLibrary.Task
{
    public class TaskEngine
    {
        private ILog _logger;
        /// <summary>
        /// This is just a list, it doesn't manipulate any lock.
        /// </summary>
        private List<Task> _taskList;

        private List<WorkerThread> _workerList;

        private Object _lockFlag = new Object();

        public List<Task> TaskList
        {
            get
            {
                return _taskList;
            }
            set
            {
                _taskList = value;
            }
        }

        public TaskEngine()
        {
            _taskList = new List<Task>();
            _workerList = new List<WorkerThread>();
        }

        public void setLogger(ILog logger)
        {
            _logger = logger;
        }

        public void addTask(Task addSomeTask)
        {
            lock (_lockFlag)
            {
                _taskList.Add(addSomeTask);
            }
        }

        private void createWorkers()
        {
            // On a second startEngine the old workers' tasks are stopped and the workers are
            // dropped, because a Thread that has already been started cannot be started again.
            if (_workerList.Count > 0)
            {
                stopWorkers();
                _workerList.Clear();
            }

            // Only tasks in the list at this moment get a worker; a task added later waits for the
            // next startEngine.
            foreach (Task subTask in _taskList)
            {
                WorkerThread subWorker = new WorkerThread(subTask);
                _workerList.Add(subWorker);
            }
        }

        /// <summary>
        /// Delete a task
        /// </summary>
        /// <param name="delSomeTask"></param>
        /// <returns></returns>
        public int deleteTask(Task delSomeTask)
        {
            int retVal = 0;
            lock(_lockFlag)
            {
                try
                {
                    // Remove only drops the task from the list, so a worker that was already
                    // started still holds it and stopEngine still stops it.
                    _taskList.Remove(delSomeTask);
                }
                catch (Exception hhh)
                {
                    _logger.Error(hhh.StackTrace);
                    retVal = -1;
                }
            }
            return retVal;
        }

        public int deleteAllTask()
        {
            int retVal = 0;
            lock (_lockFlag)
            {
                try
                {
                    _taskList.Clear();
                }
                catch (Exception hh)
                {
                    _logger.Error(hh.StackTrace);
                    retVal = -1;
                 
                }
            }
            return retVal;
        }


        /// <summary>
        /// Start a task engine, this starts all the worker threads as needed.
        /// </summary>
        public void startEngine()
        {
            createWorkers();
            lock (_lockFlag)
            {
                foreach (WorkerThread subThread in _workerList)
                {
                    // Start returns at once, and the thread ends after StartTask enables the
                    // task's timer, so RunTask later fires on timer threads rather than on this
                    // one.
                    subThread.TheThread.Start();
                }
            }
        }

        public void stopEngine()
        {
            // Workers are kept after stopping; the next startEngine replaces them through
            // createWorkers.
            stopWorkers();
            return;

        }

        private void stopWorkers()
        {
            foreach (WorkerThread subWorker in _workerList)
            {
                subWorker.stopTask();
            }
        }

    }
}
