// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: the product model
// (packages, setup types, features), environment checks and slideshow frames.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Kingdee.K3.Setup.Fx
{
    public class KDProduct
    {
        public KDProduct()
        {
            Packages = new List<AbstractPackage>();
        }

        public List<AbstractPackage> Packages { get; private set; }
    }

    public abstract class AbstractPackage
    {
        protected AbstractPackage()
        {
            SetupTypes = new List<SetupType>();
        }

        public bool BeInstalled { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        public List<SetupType> SetupTypes { get; private set; }
    }

    public class SetupType : IComparable<SetupType>
    {
        public SetupType()
        {
            Features = new List<KDFeature>();
        }

        public string Display_Name { get; set; }
        public string Description { get; set; }
        public bool Selected { get; set; }
        public bool IsReadOnly { get; set; }
        public List<KDFeature> Features { get; private set; }

        public int CompareTo(SetupType other)
        {
            return string.CompareOrdinal(Display_Name, other.Display_Name);
        }
    }

    public class KDFeature : IComparable<KDFeature>
    {
        public KDFeature()
        {
            ChildrenFeatures = new List<KDFeature>();
            DependencyFeatures = new List<KDFeature>();
        }

        public string FeatureName { get; set; }
        public string FeatureTitle { get; set; }
        public string Description { get; set; }
        public string ParentFeatureName { get; set; }
        public bool IsReadOnly { get; set; }
        public bool BeInstalled { get; set; }
        public bool PerVersionInstalled { get; set; }
        public int Display { get; set; }
        public List<KDFeature> ChildrenFeatures { get; private set; }
        public List<KDFeature> DependencyFeatures { get; private set; }

        public int CompareTo(KDFeature other)
        {
            return Display.CompareTo(other.Display);
        }
    }

    public abstract class CheckEnvBase : INotifyPropertyChanged
    {
        private string name;
        private int progress;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return name; }
            set { name = value; Notify("Name"); }
        }

        public int Progress
        {
            get { return progress; }
            set { progress = value; Notify("Progress"); }
        }

        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class AnimationConfig
    {
        public AnimationConfig()
        {
            Frames = new List<AnimationFrame>();
        }

        public IList<AnimationFrame> Frames { get; private set; }
    }

    public class AnimationFrame
    {
        public string Description { get; set; }
        public string ImageSource { get; set; }
    }
}
