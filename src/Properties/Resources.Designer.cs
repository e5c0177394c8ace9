namespace GalneRa.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("GalneRa.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Lood
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lood", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Max1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Max1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Max2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Max2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Min1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Min1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Min2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Min2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap NotesFindMain
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NotesFindMain", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap NotesMain
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NotesMain", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsEsc1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsEsc1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsEsc2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsEsc2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsFindOK1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsFindOK1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsFindOK2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsFindOK2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsFindOK3
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsFindOK3", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsSave1
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsSave1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TagsSave2
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TagsSave2", resourceCulture)));
            }
        }
    }
}
