using System.Resources;
using System.Web;

namespace Kingdee.K3.Setup.UI {
    internal class ResourcesHelper : Kingdee.K3.Setup.Fx.ResourcesBaseHelper 
    {
        private static ResourcesHelper helper = null;

        protected override ResourceManager GetCHSResourceManager()
        {
            Strings.Culture = this.CurrentSession.CurrentCulture;
            return Strings.ResourceManager;
        }

        protected override ResourceManager GetCHTResourceManager()
        {
            Strings.Culture = this.CurrentSession.CurrentCulture;
            return Strings.ResourceManager;
        }

        protected override ResourceManager GetENResourceManager()
        {
            Strings.Culture = this.CurrentSession.CurrentCulture;
            return Strings.ResourceManager;
        }

        public static ResourcesHelper getInstance()
        {
            if (helper == null)
                helper = new ResourcesHelper();
            return helper;
        }
    }
}
