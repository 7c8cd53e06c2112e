/*
 * Shows a progress dialog with a spinning indicator and a status label while a long task runs on
 * another thread. The caller sets TaskMode and TaskParameterList before showing the form. When the
 * form is shown, a new thread starts the matching work (for LoadingFile, a PcapPacketParser
 * background worker), waits for it to finish, and then closes the form through the UI thread.
 * Status text arrives through the shared UIDelegate's UpdateLabel event and is marshalled onto the
 * label's thread. The shared manager's IsBusy flag is set when the form is constructed and cleared
 * whenever closing is attempted.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.View.Event;
using TurboRoamingAnalyzer.View.WinForm;

namespace TurboRoamingAnalyzer.View.WinForm
{
    public class ProcessForm : Form
    {
        /// <summary>
        /// 取得或設定執行結果狀態
        /// </summary>
        private bool _retResult = true;
        /// <summary>
        /// 取得或設定執行結果狀態
        /// </summary>
        public bool RetResult
        {
            get
            {
                return _retResult;
            }
            set
            {
                _retResult = value;
            }
        }
        /// <summary>
        /// 判斷畫面是否關閉
        /// </summary>
        private bool _triggerClose = false;
        /// <summary>
        /// 更新介面用的 UIDelegate
        /// </summary>
        private UIDelegate _uiDelegate;
        /// <summary>
        /// Shared singleton that holds the parser, the UI delegate and the IsBusy flag, so the work
        /// started here stays reachable after the form closes.
        /// </summary>
        private SharedManager _manager;
        private TimeConsumeTaskMode _taskMode;
        /// <summary>
        /// Read in the Shown handler by both StartProcessing and InitUI, so it must be set before
        /// the form is shown.
        /// </summary>
        public TimeConsumeTaskMode TaskMode
        {
            get
            {
                return _taskMode;
            }
            set
            {
                _taskMode = value;
            }
        }
        /// <summary>
        /// 儲存 Task 相對應的參數
        /// </summary>
        private List<object> _taskParameterList;
        /// <summary>
        /// 取得或設定 Task 相對應的參數
        /// </summary>
        public List<object> TaskParameterList
        {
            // For LoadingFile, element 0 must hold a string[] of file paths, or StartProcessing
            // fails on the index or the cast.
            get
            {
                return _taskParameterList;
            }
            set
            {
                _taskParameterList = value;
            }
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CircularProgress circular_progress;
        private DevComponents.DotNetBar.LabelX action_label;

        /// <summary>
        /// InitializeComponent must run before Initial, because Initial writes to action_label. The
        /// parameter list starts empty and is filled by the caller.
        /// </summary>
        public ProcessForm()
        {
            _manager = SharedManager.Instance;
            InitializeComponent();

            // 初始化設定
            Initial();

            // 初始化 TaskParameterList
            _taskParameterList = new List<object>();

            // 綁定 Update Progress Label 事件
            BindUpdateProgressLabelEvent();
        }
        #region 執行緒處理事件-更新介面
        private delegate void updateProgressLabelDelegate(string updateMessage);
        /// <summary>
        /// Called from worker threads through UpdateLabel. Invoke blocks the caller and re-enters
        /// this method on the label's thread, where the InvokeRequired check is false and the text
        /// is set.
        /// </summary>
        public void UpdateProgressLabel(string updateMessage)
        {
            if (this.action_label.InvokeRequired)
            {
                updateProgressLabelDelegate d = UpdateProgressLabel;
                this.action_label.Invoke(d, new object[] { updateMessage });
                return;
            }
            this.action_label.Text = updateMessage;
        }
        #endregion

        #region  指定委派事件內容
        /// <summary>
        /// 初始化設定
        /// </summary>
        private void Initial()
        {
            // 設定判斷畫面關閉的變數值
            _triggerClose = false;

            // 設定不顯示關閉按鈕
            this.ControlBox = false;

            // 設定忙碌碌中
            _manager.IsBusy = true;

            // 設定預設顯示標籤
            this.action_label.Text = "Please wait...";
        }
        /// <summary>
        /// 綁定 Update Progress Label 事件
        /// </summary>
        private void BindUpdateProgressLabelEvent()
        {
            // 取得 UIDelegate
            _uiDelegate = _manager.UIDelegate;
            // Removing the handler before adding it means repeated binding leaves a single
            // subscription. When the manager has no UIDelegate, label updates simply never arrive.
            if (_uiDelegate != null)
            {
                // 把以存在的事件先移除
                _uiDelegate.UpdateLabel -= this.UpdateProgressLabel;

                // 綁定事件
                _uiDelegate.UpdateLabel += this.UpdateProgressLabel;
            }
        }
        /// <summary>
        /// 開始準備執行相關處理
        /// </summary>
        private void StartProcessing()
        {
            // 執行
            switch (_taskMode)
            {
                // RunWorkerAsync returns at once, and the parse runs on the worker's own thread
                // with the paths as its argument.
                case TimeConsumeTaskMode.LoadingFile:

                    // 取得bw_ProcessPcapFile 須要傳遞的參數
                    string[] filePaths = (string[])_taskParameterList[0];

                    // 初始 PcapPacketParser
                    _manager.PacketParser = new PcapPacketParser();

                    // 執行 Background Worker
                    _manager.PacketParser.BackgroundWorker.RunWorkerAsync(filePaths);

                    break;
            }
            // Spins on the thread started in the Shown handler rather than the UI thread, so the
            // dialog keeps repainting while the parser's worker stays busy.
            while (_manager.PacketParser.BackgroundWorker.IsBusy)
            {
            }
            // Called from the non-UI thread, so CloseForm has to marshal the close.
            StopProcessing();
        }
        /// <summary>
        /// Task結束停止轉檔
        /// </summary>
        private void StopProcessing()
        {
            // 停止procsssing
            this.circular_progress.IsRunning = false;
            // 關閉 ProcessingForm
            CloseForm();
        }
        /// <summary>
        /// 關閉Form
        /// </summary>
        private delegate void closeFormDelegate();
        /// <summary>
        /// The flag is set before Close so that the FormClosing handler lets this close through.
        /// </summary>
        private void CloseForm()
        {
            if (this.InvokeRequired)
            {
                closeFormDelegate d = CloseForm;
                this.Invoke(d);
                return;
            }
            _triggerClose = true;
            Close();
        }
        /// <summary>
        /// 在 Form Show 之後初始化 UI
        /// </summary>
        private void InitUI()
        {
            // Receives bindUIText's out argument. In the two loading modes, ControlBox is turned
            // on here, overriding the false set in Initial.
            string description = string.Empty;

            switch (this._taskMode)
            {
                case TimeConsumeTaskMode.LoadingRange:
                    this.ControlBox = true;
                    break;
                case TimeConsumeTaskMode.LoadingFile:
                    this.ControlBox = true;
                    break;
                case TimeConsumeTaskMode.FilteringData:
                    this.action_label.Text = _manager.bindUIText("Filtering...", "Rssi_Filter_Action_Label_Txt", out description);
                    break;
                case TimeConsumeTaskMode.Charting:
                    this.action_label.Text = _manager.bindUIText("Charting...", "Rssi_Chart_Action_Label_Txt", out description);
                    break;
            }
        }
        /// <summary>
        /// Processing Form Show 之後執行的動作
        /// </summary>
        private void ProcessForm_Shown(object sender, EventArgs e)
        {
            // 因為 ProcessingForm 需呼叫建構者時把參數帶進來，
            // 所以無法在 ProcessingForm_Load 事件中開始處理

            // 以 Async 方式執行 RunWorker
            Thread startProcessThread = new Thread(new ThreadStart(StartProcessing));
            // The thread starts before the spinner and the label are set up, so the worker may
            // already be posting label updates while InitUI runs.
            startProcessThread.Start();

            // 啟用 Circular Progress Control
            this.circular_progress.IsRunning = true;

            // 初始化 UI 介面
            InitUI();
        }
        /// <summary>
        /// Processing Form 關閉時觸發
        /// </summary>
        private void ProcessForm_Closing(object sender, FormClosingEventArgs e)
        {
            #region 判斷系統是否正在忙碌中
            // TriggerClose -> True：   表示工作已經完成可以關閉 Processing Form。
            // TriggerClose -> False：  表示工作沒完成。
            //                          1.  使用者強制把Processing Form關閉
            //                          2.  工作有遭遇到錯誤

            if (!_triggerClose)
            {
                // 設定不關閉 Processing Form
                // 系統可能正處理繁忙工作中或 BackGroundWorker 正資料工作中
                e.Cancel = true;
            }

            // 設定非繁忙中
            _manager.IsBusy = false;
            #endregion
        }

        #endregion

        #region 程式碼由 Windows Forms 設計工具產生
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the spinner and the label, and wires the Shown and FormClosing handlers that
        /// start the work and gate closing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessForm));
            this.circular_progress = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.action_label = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // circular_progress
            // 
            this.circular_progress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.circular_progress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circular_progress.FocusCuesEnabled = false;
            this.circular_progress.Location = new System.Drawing.Point(120, 38);
            this.circular_progress.Name = "circular_progress";
            this.circular_progress.Size = new System.Drawing.Size(48, 48);
            this.circular_progress.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circular_progress.TabIndex = 0;
            // 
            // action_label
            // 
            this.action_label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.action_label.Location = new System.Drawing.Point(1, 114);
            this.action_label.Name = "action_label";
            this.action_label.Size = new System.Drawing.Size(294, 26);
            this.action_label.TabIndex = 1;
            this.action_label.Text = "Please wait...";
            this.action_label.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // ProcessForm
            // 
            this.ClientSize = new System.Drawing.Size(294, 152);
            this.Controls.Add(this.action_label);
            this.Controls.Add(this.circular_progress);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Processing...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessForm_Closing);
            this.Shown += new System.EventHandler(this.ProcessForm_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
