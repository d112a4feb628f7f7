namespace PGEDITOR3.Properties
{
    /// <summary>
    /// The program's resources: the app icon (a blank placeholder).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("PGEDITOR3.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon AppIcon
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AppIcon"); }
        }
    }
}
