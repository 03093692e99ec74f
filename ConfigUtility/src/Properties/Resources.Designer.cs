namespace ConfigurationTool.Properties
{
    /// <summary>
    /// The setup tool's images, read from Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ConfigurationTool.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon FormImage
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("FormImage"); }
        }

        internal static global::System.Drawing.Bitmap Process
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Process"); }
        }

        internal static global::System.Drawing.Bitmap Ok
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ok"); }
        }

        internal static global::System.Drawing.Bitmap Error
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error"); }
        }
    }
}
