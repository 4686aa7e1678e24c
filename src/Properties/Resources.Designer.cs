namespace SNMPBrowser.Installer.Properties
{
    /// <summary>
    /// Typed access to the files embedded from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static readonly System.Resources.ResourceManager resourceMan =
            new System.Resources.ResourceManager("SNMPBrowser.Installer.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] ASocket => (byte[])resourceMan.GetObject("ASocket");

        internal static byte[] Interop_ASOCKETLib => (byte[])resourceMan.GetObject("Interop_ASOCKETLib");

        internal static byte[] SNMPBrowser => (byte[])resourceMan.GetObject("SNMPBrowser");

        internal static byte[] SNMPBrowser_exe => (byte[])resourceMan.GetObject("SNMPBrowser_exe");
    }
}
