// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: reads a string
// resource in the current session's culture from the manager a subclass gives for it.
using System.Resources;

namespace Kingdee.K3.Setup.Fx
{
    public abstract class ResourcesBaseHelper
    {
        protected abstract ResourceManager GetCHSResourceManager();
        protected abstract ResourceManager GetCHTResourceManager();
        protected abstract ResourceManager GetENResourceManager();

        protected SetupSession CurrentSession
        {
            get { return SetupSession.Current; }
        }

        public string ReadRes(string key)
        {
            var culture = CurrentSession.CurrentCulture;
            ResourceManager manager;
            if (culture.LCID == 2052)
                manager = GetCHSResourceManager();
            else if (culture.LCID == 1028)
                manager = GetCHTResourceManager();
            else
                manager = GetENResourceManager();
            return manager.GetString(key, culture);
        }
    }
}
