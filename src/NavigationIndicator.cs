/*
 * Keeps an ordered list of uniquely identified steps and shows them through the template's
 * itemControl_Steps ItemsControl. It tracks the current step by ID in the CurrentStep dependency
 * property. Every change to CurrentStep, whether made directly or through the GoStep, GoNextStep
 * and GoPreviousStep methods, runs OnCurrentStepChanged. That handler marks earlier items Past,
 * the matching item Now and later items Future. Steps are added with AddStep, and the
 * collection-change handler shows sequence numbers only when there are two or more steps.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Media;
using System.ComponentModel;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// Describes where an item sits relative to the current step.
    /// </summary>
    public enum NavigationState
    {
        Future,
        Now,
        Past
    }
}

namespace Kingdee.K3.Setup.UI.Controls
{
    public class NavigationIndicator : Control
    {
        /// <summary>
        /// Becomes the ItemsSource in OnApplyTemplate, so steps added before or after the template
        /// is applied still appear.
        /// </summary>
        ObservableCollection<NavigationItem> _items = new ObservableCollection<NavigationItem>();
        ItemsControl _stepCollection = null;
        public NavigationIndicator()
        {
            this.DefaultStyleKey = typeof(NavigationIndicator);
            _items.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_items_CollectionChanged);
        }

        static NavigationIndicator()
        {
            // A default of null means no step is current. Every change runs OnCurrentStepChanged.
            CurrentStepProperty = DependencyProperty.Register("CurrentStep", typeof(string),
                   typeof(NavigationIndicator), new PropertyMetadata(null, OnCurrentStepChanged));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NavigationIndicator), new FrameworkPropertyMetadata(typeof(NavigationIndicator)));
        }

        [Category("Kingdee")]
        public string CurrentStep
        {
            get
            {
                return GetValue(CurrentStepProperty) as string;
            }
            set
            {
                SetValue(CurrentStepProperty, value);
            }
        }

        public int StepCount
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// 当各个步骤集合变化后，设置步骤序号的可视情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_items != null)
            {
                // Example: with one step its number is hidden; adding a second step makes both
                // numbers visible.
                Visibility visible = (_items.Count > 1 ? Visibility.Visible : Visibility.Collapsed);
                foreach (var item in _items)
                {
                    item.SequenceNumVisiable = visible;
                }
            }
        }

        public static readonly DependencyProperty CurrentStepProperty;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _stepCollection = Template.FindName("itemControl_Steps", this) as ItemsControl;
            // The template must contain an ItemsControl named itemControl_Steps, or applying it
            // throws.
            if (_stepCollection == null)
                throw new UIException(Strings.Need_Template_Part);
            _stepCollection.ItemsSource = _items;
        }

        private static void OnCurrentStepChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

            NavigationIndicator indicator = sender as NavigationIndicator;
            if (indicator == null)
                return;
            string id = e.NewValue == null ? null : e.NewValue.ToString();
            // A null or blank ID resets every item to Future.
            if (string.IsNullOrWhiteSpace(id))
            {
                   foreach (var item in indicator._items)
                   {
                     item.State = NavigationState.Future;
                   }
            }
            else
            {
                int hitIndex = indicator.IndexOf(id);
                if (hitIndex == -1)
                {
                    // An unknown ID restores the old value. That re-enters this handler with the
                    // old ID, which re-applies the old states, or all Future if the old value was
                    // null.
                    indicator.CurrentStep = e.OldValue as string;
                    return;
                }

                // Example: with steps A, B and C and CurrentStep "B", hitIndex is 1, so A becomes
                // Past, B becomes Now and C becomes Future.
                for (int i = 0; i < hitIndex; i++)
                {
                    indicator._items[i].State = NavigationState.Past;
                }
                indicator._items[hitIndex].State = NavigationState.Now;
                for (int i = hitIndex + 1; i < indicator.StepCount; i++)
                {
                    indicator._items[i].State = NavigationState.Future;
                }
            }
        }

        /// <summary>
        /// 转到下一个步骤
        /// </summary> 
        public string GoNextStep()
        {
            // With no steps, nothing changes and the current value is returned, which is null if
            // it was never set.
            if (_items.Count == 0)
                return CurrentStep;
            if (string.IsNullOrWhiteSpace(CurrentStep))
            {
                // With no current step, both directions start at the first step.
                GoStep(0);
            }
            else
            {
                int curStepOrder = IndexOf(CurrentStep);
                // From the last step, the index equals Count, so GoStep throws. For example, three
                // steps at index 2 give index 3.
                GoStep(curStepOrder + 1);
            }
            return CurrentStep;
        }

        /// <summary>
        /// 转到上一个步骤
        /// </summary> 
        public string GoPreviousStep()
        {
            if (_items.Count == 0)
                return CurrentStep;
            if (string.IsNullOrWhiteSpace(CurrentStep))
            {
                GoStep(0);
            }
            else
            {
                int curStepOrder = IndexOf(CurrentStep);
                // From the first step, the index is -1, so GoStep throws.
                GoStep(curStepOrder - 1);
            }
            return CurrentStep;
        }

        /// <summary>
        /// 转到指定编号的步骤
        /// </summary>
        /// <param name="id"> ID</param> 
        public string GoStep(string id)
        {
            if (_items.Count == 0)
                return CurrentStep;
            // An unknown ID gives -1, which makes GoStep(int) throw.
            int curStepOrder = IndexOf(id);
            GoStep(curStepOrder);
            return CurrentStep;
        }

        /// <summary>
        /// 转到指定位置的步骤
        /// </summary>
        /// <param name="index"> index</param>
        public string GoStep(int index)
        {
            // Valid indexes run from 0 to Count - 1.
            if (index < 0 || index >= _items.Count)
            {
                throw new UIException(Strings.Value_Is_Out_Of_Index);
            }
            else
            {
                // Setting the property runs OnCurrentStepChanged before the next line, so the
                // returned value and the item states are already updated.
                CurrentStep = _items[index].ID;
                return CurrentStep;
            }

        }

        public int IndexOf(string id)
        {
            // Uses case-sensitive string equality. AddStep keeps IDs unique, so the first match is
            // the only one.
            if (_items.Count(x => x.ID == id) != 0)
                return _items.IndexOf(_items.First(x => x.ID == id));
            else
                return -1;
        }

        public void AddStep(string id, string name)
        {
            // Adding an ID that already exists throws, even when the name differs.
            if (_items.Count(x => x.ID == id) != 0)
                throw new UIException(Strings.Value_Can_Not_Be_Repeat);
            _items.Add(new NavigationItem(id, name));
        }

    }//end NavigationIndicator
}
