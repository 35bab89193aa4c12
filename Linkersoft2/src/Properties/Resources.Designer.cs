namespace Linkersoft2.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Linkersoft2.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap AllAnnotations_Info_48x48_72
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AllAnnotations_Info_48x48_72", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap AutoList
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AutoList", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap RefreshArrow_Green_48x48_72
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RefreshArrow_Green_48x48_72", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap settings_48
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("settings_48", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Task_48x48_72
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Task_48x48_72", resourceCulture))); }
        }
    }
}
