/*
 * Holds one command for a device: its subsystem, code, sequence number, target MAC, arguments,
 * timeout, progress and result. A caller sets the IDs and calls calculateCmdSequence with a shared
 * counter to assign the sequence. getCmdIdentity then joins subsystem, code and sequence into the
 * identity string. The class is marked Serializable, so binary serialization can copy its instance
 * fields.
 */
using System;
using System.Collections.Generic;

namespace PackLibrary.Protocols
{
    /// <summary>
    /// 命令类(内部定义字段)
    /// </summary>
    [Serializable]
    public class Command
    {
        /// <summary>
        /// 命令唯一标识
        /// </summary>
        private string _identity;
        /// <summary>
        /// 所属子系统(2位ASC码)
        /// </summary>
        private string _subSysID;
        /// <summary>
        /// 命令ID号(2位ASC码)
        /// </summary>
        private string _cmdCodeID;
        /// <summary>
        /// 命令ID类型(2位Byte)
        /// </summary>
        private int _cmdCode;
        /// <summary>
        /// 命令序列号(从0--2047)
        /// </summary>
        private string _cmdSequence;
        /// <summary>
        /// 错误信息
        /// </summary>
        private string _errMsg;
        /// <summary>
        /// 状态码(默认:1 成功:0 失败:1)
        /// </summary>
        private int _retStatus = 1;
        /// <summary>
        /// 保存返回结果
        /// </summary>
        private string _retString = string.Empty;
        /// <summary>
        /// 目标设备网卡
        /// </summary>
        private string _targetMac;

        /// <summary>
        /// Static, so one lock covers every Command. It keeps sequence assignment atomic only for
        /// counters changed solely through calculateCmdSequence.
        /// </summary>
        private static object cmdCreateLocker = new object();

        /// <summary>
        /// 存储通用参数列表
        /// </summary>
        private List<object> _cmdArguList;

        /// <summary>
        /// 超时时限,以秒为单位
        /// </summary>
        private int _timeoutInSecs = 120;

        /// <summary>
        /// 命令创建时间
        /// </summary>
        private DateTime _cmdCreateTime;

        /// <summary>
        /// Progress fields that are set from outside, starting at 0, -100 and empty.
        /// </summary>
        int _percentage = 0;
        int _currentStaus = -100;
        string _description = string.Empty;

        public string SubSysID
        {
            get
            {
                return _subSysID;
            }
            set
            {
                _subSysID = value;
            }
        }

        public string CmdCodeID
        {
            get
            {
                return _cmdCodeID;
            }
            set
            {
                _cmdCodeID = value;
            }
        }

        public int CmdCode
        {
            get
            {
                return _cmdCode;
            }
            set
            {
                _cmdCode = value;
            }
        }

        public string CmdSequence
        {
            get
            {
                return _cmdSequence;
            }
            set
            {
                _cmdSequence = value;
            }
        }

        public int RetStatus
        {
            get
            {
                return _retStatus;
            }
            set
            {
                _retStatus = value;
            }
        }

        public string ErrMsg
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        public string RetString
        {
            get
            {
                return _retString;
            }
            set
            {
                _retString = value;
            }
        }

        public string TargetMac
        {
            get
            {
                return _targetMac;
            }
            set
            {
                _targetMac = value;
            }
        }

        public List<object> CmdArguList
        {
            get
            {
                // There is no setter, but the list itself is returned, so callers add and remove
                // arguments on it directly.
                return _cmdArguList;
            }
        }

        public int TimeoutInSecs
        {
            get
            {
                return _timeoutInSecs;
            }
            set
            {
                _timeoutInSecs = value;
            }
        }

        public DateTime CmdCreateTime
        {
            get
            {
                // Read-only, fixed by the constructor.
                return _cmdCreateTime;
            }
        }

        public int Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                _percentage = value;
            }
        }

        public int CurrentStaus
        {
            get
            {
                return _currentStaus;
            }
            set
            {
                _currentStaus = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// 构造Command对象
        /// </summary>
        public Command()
        {
            _cmdArguList = new List<object>();
            // Stamped with local time when the object is built.
            _cmdCreateTime = DateTime.Now;
        }

        /// <summary>
        /// 按照 子系统ID + 命令ID + 序列号 的顺序组合
        /// </summary>
        /// <returns></returns>
        public string getCmdIdentity()
        {
            // Plain concatenation with no separator, so 01 + 23 + 5 gives 01235. A null field
            // counts as empty, so calling this before calculateCmdSequence gives an identity
            // without a sequence. The value is recomputed and cached in _identity on every call.
            _identity = this._subSysID + this._cmdCodeID + this._cmdSequence;

            return _identity;
        }

        /// <summary>
        /// 计算Command对象的当前序列号
        /// </summary>
        public void calculateCmdSequence(ref int cmdCounter)
        {
            lock (cmdCreateLocker)
            {
                // Wraps the counter into 0 to 2047 before use. A counter of 2047 gives sequence
                // 2047 and leaves 2048; the next call turns 2048 into 0, giving sequence 0 and
                // leaving 1. A negative counter stays negative, since % keeps the sign.
                cmdCounter = cmdCounter % 2048;
                this._cmdSequence = cmdCounter.ToString();
                cmdCounter = cmdCounter + 1;
            }
        }
    }
}
