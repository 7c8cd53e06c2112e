using System;
using System.Timers;
using log4net;

namespace PackLibrary.Task
{
    public abstract class Task
    {
        /// <summary>
        /// Seconds; every use multiplies by 1000 for the timer, so 5 gives 5000 ms and 0.5 gives
        /// 500 ms.
        /// </summary>
        private float _timeInterval = 5; //timer time interval
        private string _name = String.Empty; //task name
        private bool _terminate = false; //terminate after completion if true.

        private Timer _taskTimer; //timer
        private bool _setStop = false; //if set to do once, or outside call stop it
        private bool _doOnce = false; //stop after one do
        private bool _isBusy = false; //idle is false if task is not running
        private bool _done = true; //true if task is completed.
        private String _groupBelong = String.Empty;
        private String _errMsg = String.Empty;

        public float TimeInterval
        {
            get { return _timeInterval; }
            set { _timeInterval = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Terminate
        {
            get { return _terminate; }
            set { _terminate = value; }
        }

        public bool SetStop
        {
            get { return _setStop; }
            set { _setStop = value; }
        }

        public bool DoOnce
        {
            get { return _doOnce; }
            set { _doOnce = value; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }

        public bool Done
        {
            get { return _done; }
            set { _done = value; }
        }

        public string GroupBelong
        {
            get { return _groupBelong; }
            set { _groupBelong = value; }
        }

        public Timer TaskTimer
        {
            get { return _taskTimer; }
            set { _taskTimer = value; }
        }

        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        public ILog Logger { get => _logger; set => _logger = value; }

        private ILog _logger;

        public virtual void RunTask(object source, ElapsedEventArgs e)
        {
           

        }

        //Call this to init timer object for now.
        public void InitTimer()
        {
            //init timer.
            _taskTimer = new Timer(_timeInterval * 1000);
            // Each Elapsed calls RunTask on a thread-pool thread; with AutoReset a slow run can
            // overlap the next tick.
            _taskTimer.Elapsed += new ElapsedEventHandler(RunTask);
        }

        /// <summary>
        /// Restarting re-enables the timer even after StopTask, and the next tick comes a full new
        /// interval later.
        /// </summary>
        public void SetTimerInterval(float newInterval)
        {
            _timeInterval = newInterval;
            if (_taskTimer != null)
            {
                _taskTimer.Stop();
                _taskTimer.Interval = _timeInterval * 1000;
                _taskTimer.Start();
            }
            else
            {
                StartTask();
            }
        }

        //Call this to start a task
        //start the task here
        public void StartTask()
        {

            // An interval of -1 or less returns here, so this call neither creates nor enables a
            // timer.
            if (_timeInterval <= -1)
            {
                return;
            }

            if (_taskTimer == null)
            {
                InitTimer();
            }

            _setStop = false; //always reset setStop flag when app call this method manually
            _taskTimer.Interval = _timeInterval * 1000;

            //setup auto reset and start the timer.
            if (!_doOnce)
            {
                _taskTimer.AutoReset = true;
            }
            else
            {
                // Without AutoReset the timer fires once and disables itself; SetStop stays false.
                _taskTimer.AutoReset = false;
            }

            //enable the timer here.
            _taskTimer.Enabled = true;

        }


        //Call this to stop a task
        public void StopTask()
        {
            if (_taskTimer == null)
            {
                return;
            }

            _setStop = true;
            // Disabling does not end a RunTask already running, and a tick already queued may
            // still arrive.
            _taskTimer.Enabled = false;
        }

    }
}
