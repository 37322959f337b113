/*
 * A bindable navigation step that holds an id, a name, a Visibility for the sequence number and a
 * NavigationState, and every setter raises PropertyChanged with the property's name so that a
 * bound view updates.
 */
namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// 步骤导航项
    /// </summary>
    public class NavigationItem : System.ComponentModel.INotifyPropertyChanged
    {
        public NavigationItem()
        {
            // Both constructors start the item in the Future state, and SequenceNumVisiable starts
            // as Visible, which is the Visibility enum's zero value.
            this._state = NavigationState.Future;
        }
        public NavigationItem(string id, string name)
        {
            this._id = id;
            this._name = name;
            this._state = NavigationState.Future;
        }
        private string _id;

        public string ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged("ID"); }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }
        private System.Windows.Visibility _sequenceNumVisiable;

        public System.Windows.Visibility SequenceNumVisiable
        {
            get { return _sequenceNumVisiable; }
            set { _sequenceNumVisiable = value; NotifyPropertyChanged("SequenceNumVisiable"); }
        }
        private NavigationState _state;

        public NavigationState State
        {
            get { return _state; }
            // State is raised even when the new value equals the old one, as every setter in this
            // class does.
            set { _state = value; NotifyPropertyChanged("State"); }
        }
        /// <summary>
        /// 通知属性值发生变化的事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            // Nothing is raised when there are no subscribers, so the setters also work before any
            // binding is attached.
            if (PropertyChanged != null)
            {
                // 通知绑定起作用
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
