using System.Timers;

namespace PackLibrary.Task
{
    /// <summary>
    /// 定义借助C#进行任务的透明化处理Interface.
    /// <para>
    /// 能够在system.timer.timer中进行调用的回调函数类(.net 2.0也类似).
    /// </para>
    /// </summary>
    public interface ITask
    {
        #region

        #region [[属性]]
        /// <summary>
        /// 开启任务的时间间隔.
        /// </summary>
        int TimeInterval { get; set; }

        /// <summary>
        /// 连接所挂的任务.
        /// </summary>
        bool Terminate { get; set; }

        /// <summary>
        /// 连接指定的系统timer.
        /// </summary>
        Timer TaskTimer { get; set; }
        #endregion
        #region [[方法]]

        /// <summary>
        /// 实现System.Timers.Timer.Elapsed事件的回调函数.
        /// </summary>
        /// <param name="source">obj，触发事件的sender.</param>
        /// <param name="e">参数.</param>
        void runTask(object source, ElapsedEventArgs e);

        /// <summary>
        /// 初始化定时器.
        /// </summary>
        void initTimer();

        /// <summary>
        /// 停止定时器.
        /// </summary>
        void stopTask();

        /// <summary>
        /// 启动定时器以及回调函数.
        /// </summary>
        void startTask();
        #endregion
        #endregion
    }
}
