/*
 * Describes one disk for data binding, with each setter storing its value and raising
 * PropertyChanged with the property's name. FreeSpace and RequestSpace are compared after either
 * one changes, and the result is published through Validated, which only these two setters can
 * change. Setting either space therefore raises two notifications: first the space property, then
 * Validated.
 */
using System.ComponentModel;

namespace Kingdee.K3.Setup.UI
{
    public class DiskInfo : INotifyPropertyChanged
    {
        public string Name
        {
            get { return _name; }
            set 
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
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
                NotifyPropertyChanged("Description");
            }
        }

        public double FreeSpace
        {
            get
            {
                return _freeSpace;
            }
            set
            {
                _freeSpace = value;
                NotifyPropertyChanged("FreeSpace");
                // Both space setters run the same comparison, so they can be assigned in any
                // order; with request 10 and free 8, Validated is false until free reaches 10.
                Validated = _requestSpace <= _freeSpace;
            }
        }

        public double RequestSpace
        {
            get
            {
                return _requestSpace;
            }
            set
            {
                _requestSpace = value;
                NotifyPropertyChanged("RequestSpace");

                Validated = _requestSpace <= _freeSpace;
            }
        }

        public bool Validated
        {
            get
            {
                return _validated;
            }
            // Validated is raised on every space assignment, even when its value stays the same.
            private set
            {
                _validated = value;
                NotifyPropertyChanged("Validated");
            }
        }

        private void NotifyPropertyChanged(string info)
        {
            // Skips raising when nothing is subscribed, so the setters work before any binding
            // attaches.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _name = "";
        private string _title = "";
        private string _description = "";
        private double _freeSpace = 0;
        private double _requestSpace = 0;
        /// <summary>
        /// Both spaces start at 0, but Validated starts false and becomes true only once either
        /// space setter runs.
        /// </summary>
        private bool _validated = false;

    }
}
