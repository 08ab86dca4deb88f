// Stand-in for the product's own setups, "Brabefen Content Matrix Console Web Setup.exe" and
// "Brabefen Content Matrix SharePoint WSPs Web Setup.exe", which can't be had here. The bootstrapper
// embeds this one program under both names; it tells from its own file name which product it is,
// removes that product's Uninstall key when it holds this version, else writes it, and exits.
namespace StandInSetup
{
    using System;
    using System.IO;
    using System.Reflection;
    using Microsoft.Win32;

    static class Program
    {
        private const string Version = "8.7.0008";

        static void Main()
        {
            string name = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            string product = name.Contains("SharePoint") ? "{0446B305-5E5A-46C3-B9F0-80F21F82CCC0}" : "{673EE86D-354D-4836-9803-6A29CFDEF9AA}";
            string key = $@"SOFTWARE\{(IntPtr.Size == 8 ? "Wow6432Node\\" : "")}Microsoft\Windows\CurrentVersion\Uninstall\{product}";

            string installed;
            using (RegistryKey rki = Registry.LocalMachine.OpenSubKey(key))
                installed = (string)rki?.GetValue("DisplayVersion");

            if (installed == Version)
            {
                Registry.LocalMachine.DeleteSubKeyTree(key);
                Console.WriteLine($"{name}: removed {Version}");
            }
            else
            {
                using (RegistryKey rki = Registry.LocalMachine.CreateSubKey(key))
                    rki.SetValue("DisplayVersion", Version);
                Console.WriteLine($"{name}: installed {Version}");
            }
        }
    }
}
