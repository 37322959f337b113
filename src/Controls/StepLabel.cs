/*
 * Defines a templated content control that shows a step number and description. Its State property
 * switches the control's template between the Wait, Activity and Excuted visual states. The static
 * constructor points the default style key at this type, so the theme style supplies the template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Kingdee.K3.Setup.UI.Controls
{
    public enum StepStates
    {
        Wait,
        Activity,
        Excuted
    }

    [TemplateVisualState(Name = "Wait")]
    [TemplateVisualState(Name = "Activity")]
    [TemplateVisualState(Name = "Excuted")]
    public class StepLabel : ContentControl
    {
        /// <summary>
        /// Defaults to "01" until a value is set.
        /// </summary>
        public static readonly DependencyProperty StepNumberProperty =
           DependencyProperty.Register("StepNumber", typeof(string), typeof(StepLabel), new UIPropertyMetadata("01"));

        public static readonly DependencyProperty StepDescriptionProperty =
            DependencyProperty.Register("StepDescription", typeof(string), typeof(StepLabel), new UIPropertyMetadata(""));

        public string StepNumber
        {
            get
            {
                return (string)GetValue(StepNumberProperty);
            }
            set
            {
                SetValue(StepNumberProperty, value);
            }
        }

        static StepLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StepLabel), new FrameworkPropertyMetadata(typeof(StepLabel)));
        }


        public string StepDescription
        {
            get
            {
                return (string)GetValue(StepDescriptionProperty);
            }
            set
            {
                SetValue(StepDescriptionProperty, value);
            }
        }

        /// <summary>
        /// A plain field, not a dependency property. The setter calls changeState only when the
        /// value actually changes, so setting the same value again does nothing.
        /// </summary>
        private StepStates state = StepStates.Wait;
        public StepStates State
        {
            get
            {
                return this.state;
            }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    this.changeState(this.state);
                }
            }
        }

        private void changeState(StepStates state)
        {
            // Uses the enum member's name as the state name, so those names must match the
            // TemplateVisualState attributes above.
            VisualStateManager.GoToState(this, state.ToString(), true);

        }


    }//end
}
