/*
 * Base class for parsers that load capture files. It holds the shared manager, a running record
 * index and the earliest and latest record times, and leaves file loading to subclasses through
 * LoadFile and ReadCapturedFile. Initial resets the base state, then calls the SubInitial hook so
 * a subclass can clear its own.
 */
namespace TurboRoamingAnalyzer.Data
{
    using System;
    using System.ComponentModel;

    abstract class PacketParser
    {
        #region member variables
        /// <summary>
        /// Taken from the SharedManager singleton when the parser is constructed.
        /// </summary>
        protected SharedManager _manager = null;
        /// <summary>
        /// Protected so subclasses can advance it. Initial and the PacketIndex setter reset it.
        /// </summary>
        protected int packetIndex = 0;
        protected string _errMsg = string.Empty;
        protected string _timeIgnore = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks a range that no file has set yet.
        /// </summary>
        private DateTime _recordStartTime = DateTime.MinValue;
        private DateTime _recordEndTime = DateTime.MinValue;        
        private BackgroundWorker _backgroundWorker = new System.ComponentModel.BackgroundWorker();
        
        #endregion

        public PacketParser()
        {
            _manager = SharedManager.Instance;
        }

        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value;}
        }

        public string TimeIgnore
        {
            get { return _timeIgnore; }
            set { _timeIgnore = value; }
        }
           
        public DateTime RecordStartTime
        {
            get { return _recordStartTime; }
            set { _recordStartTime = value; }
        }

        public DateTime RecordEndTime
        {
            get { return _recordEndTime; }
            set { _recordEndTime = value; }
        }

        public object TraceLogger
        {
            get;
            internal set;
        }

        public BackgroundWorker BackgroundWorker
        {
            get { return _backgroundWorker; }
            set { _backgroundWorker = value; }
        }

        public int PacketIndex
        {
            get { return packetIndex; }
            set { packetIndex = value; }
        }

        /// <summary>
        /// Clears the record index and time range before a new load, then the subclass's own
        /// state.
        /// </summary>
        public void Initial()
        {
            packetIndex = 0;
            _recordStartTime = DateTime.MinValue;
            _recordEndTime = DateTime.MinValue;
            // Runs after the base reset, so an override sees the index and time range already
            // cleared.
            SubInitial();
        }

        public virtual void SubInitial()
        {
        }

        /// <summary>
        /// Both return false when loading should stop.
        /// </summary>
        public abstract bool LoadFile(string[] fileList);
        public abstract bool ReadCapturedFile(string filePath);
    }
}
