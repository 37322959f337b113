// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: registry reads,
// the product edition and starting outside commands.
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Kingdee.K3.Setup.Fx
{
    public static class ConstTable
    {
        public static class Registry
        {
            public const string Subkey = @"SOFTWARE\SetupHost\Product";
            public const string CloudVersion = "Version";
        }
    }

    public static class RegistryHelper
    {
        public static string Read(RegistryHive hive, string subkey, string name)
        {
            using (var root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = root.OpenSubKey(subkey))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }
    }

    public static class Utility
    {
        public static int GetProductEdition()
        {
            int edition;
            int.TryParse(RegistryHelper.Read(RegistryHive.LocalMachine, ConstTable.Registry.Subkey, "Edition"), out edition);
            return edition;
        }
    }

    public static class UtilityEx
    {
        public static void StartCommand(SetupSession session, string fileName, string arguments)
        {
            try
            {
                Process.Start(fileName, arguments);
            }
            catch (Exception ex)
            {
                session.ShowUserError(ex.Message, ex);
            }
        }
    }
}
