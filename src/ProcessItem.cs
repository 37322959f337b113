/*
 * Mirrors one environment check as a bindable progress row. The constructor copies the check's
 * Name and Progress and subscribes to its PropertyChanged. After that, a Name change updates
 * Title, and a Progress change updates ProcessPercent and then State through GetState. Every
 * setter raises PropertyChanged for the view, and the rest-time properties combine into
 * DisplayRestTime unless that property has been set explicitly.
 */
using System;
using Kingdee.K3.Setup.Fx;
using System.Threading;
using System.ComponentModel;

namespace Kingdee.K3.Setup.UI
{
    public class ProcessItem : INotifyPropertyChanged
    {
        CheckEnvBase _chk = null;

        public ProcessItem()
        {

        }

        public ProcessItem(CheckEnvBase chk)
        {
            _chk = chk;
            this.Title = chk.Name;
            this.ProcessPercent = chk.Progress;
            this.State = GetState(chk.Progress);

            if (_chk != null) _chk.PropertyChanged += new PropertyChangedEventHandler(_chk_PropertyChanged);
        }

        /// <summary>
        /// Runs on whichever thread raises the check's event, and property names other than Name
        /// and Progress are ignored.
        /// </summary>
        void _chk_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                this.Title = _chk.Name;
            }
            else if (e.PropertyName == "Progress")
            {
                this.ProcessPercent = _chk.Progress;
                // On reaching 100, the handling thread pauses for 200 ms after ProcessPercent is
                // published and before State turns Complete.
                if (ProcessPercent >= 100)
                    Thread.Sleep(200);

                this.State = GetState(this.ProcessPercent);
            }
        }

        private ProcessState GetState(int process)
        {
            // Maps progress to state: 0 is Waiting, 100 or more is Complete, and anything else,
            // including negative values, is Processing; for example, 45 gives Processing.
            if (process == 0)
                return ProcessState.Waiting;
            else if (process >= 100)
                return ProcessState.Complete;
            else
                return ProcessState.Processing;
        }

        /// <summary>
        /// 通知属性值发生变化的事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                // 通知绑定起作用
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Starts as Waiting, which matches GetState(0).
        /// </summary>
        private ProcessState _state = ProcessState.Waiting;

        public ProcessState State
        {
            get { return _state; }
            set { _state = value; NotifyPropertyChanged("State"); }
        }

        private string _title;
        /// <summary>
        /// 配置项目名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                // Notifies only when the title really changes, compared case-insensitively in the
                // current culture: changing "Disk" to "DISK" keeps "Disk" and raises nothing,
                // while setting null always assigns and notifies.
                if (value == null || !value.Equals(_title, StringComparison.CurrentCultureIgnoreCase))
                {
                    _title = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }

        private string _restTime;
        /// <summary>
        /// 剩余时间
        /// </summary>
        public string RestTime
        {
            get { return _restTime; }
            // Clearing DisplayRestTime makes its getter fall back to the combined prefix and time,
            // and it also means DisplayRestTime is raised before RestTime.
            set { _restTime = value; this.DisplayRestTime = string.Empty; NotifyPropertyChanged("RestTime"); }
        }
        private string restTimePrefix;

        public string RestTimePrefix
        {
            get { return restTimePrefix; }
            set { restTimePrefix = value; this.DisplayRestTime = string.Empty; NotifyPropertyChanged("RestTimePrefix"); }
        }
        private string displayRestTime;

        public string DisplayRestTime
        {
            get
            {
                // An explicit value wins; when it is null or empty, the getter returns
                // RestTimePrefix followed by RestTime, so "Left: " and "3 min" give "Left: 3 min".
                if (string.IsNullOrEmpty(displayRestTime))
                {
                    return string.Format("{0}{1}", RestTimePrefix, RestTime);
                }
                else
                {
                    return displayRestTime;
                }
            }
            set { displayRestTime = value; NotifyPropertyChanged("DisplayRestTime"); }
        }
        private string _exceptionDescription;
        /// <summary>
        /// 异常描述
        /// </summary>
        public string ExceptionDescription
        {
            get { return _exceptionDescription; }
            set { _exceptionDescription = value; NotifyPropertyChanged("ExceptionDescription"); }
        }
        private string _description;
        /// <summary>
        /// 当前进度
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; NotifyPropertyChanged("Description"); }
        }
        private int _processPercent;

        public int ProcessPercent
        {
            get { return _processPercent; }
            set { _processPercent = value; NotifyPropertyChanged("ProcessPercent"); }
        }
    }
}
