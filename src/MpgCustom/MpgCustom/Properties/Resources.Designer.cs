namespace MpgCustom.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MpgCustom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Icon cm000 { get { object obj = ResourceManager.GetObject("cm000", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm001 { get { object obj = ResourceManager.GetObject("cm001", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm002 { get { object obj = ResourceManager.GetObject("cm002", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm003 { get { object obj = ResourceManager.GetObject("cm003", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm004 { get { object obj = ResourceManager.GetObject("cm004", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm005 { get { object obj = ResourceManager.GetObject("cm005", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm006 { get { object obj = ResourceManager.GetObject("cm006", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm007 { get { object obj = ResourceManager.GetObject("cm007", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm008 { get { object obj = ResourceManager.GetObject("cm008", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm009 { get { object obj = ResourceManager.GetObject("cm009", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm010 { get { object obj = ResourceManager.GetObject("cm010", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm011 { get { object obj = ResourceManager.GetObject("cm011", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm012 { get { object obj = ResourceManager.GetObject("cm012", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm013 { get { object obj = ResourceManager.GetObject("cm013", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm014 { get { object obj = ResourceManager.GetObject("cm014", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm015 { get { object obj = ResourceManager.GetObject("cm015", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm016 { get { object obj = ResourceManager.GetObject("cm016", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm017 { get { object obj = ResourceManager.GetObject("cm017", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm018 { get { object obj = ResourceManager.GetObject("cm018", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm019 { get { object obj = ResourceManager.GetObject("cm019", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm020 { get { object obj = ResourceManager.GetObject("cm020", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm021 { get { object obj = ResourceManager.GetObject("cm021", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm022 { get { object obj = ResourceManager.GetObject("cm022", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm023 { get { object obj = ResourceManager.GetObject("cm023", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm024 { get { object obj = ResourceManager.GetObject("cm024", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm025 { get { object obj = ResourceManager.GetObject("cm025", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm026 { get { object obj = ResourceManager.GetObject("cm026", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm027 { get { object obj = ResourceManager.GetObject("cm027", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm028 { get { object obj = ResourceManager.GetObject("cm028", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm029 { get { object obj = ResourceManager.GetObject("cm029", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm030 { get { object obj = ResourceManager.GetObject("cm030", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm031 { get { object obj = ResourceManager.GetObject("cm031", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm032 { get { object obj = ResourceManager.GetObject("cm032", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm033 { get { object obj = ResourceManager.GetObject("cm033", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm034 { get { object obj = ResourceManager.GetObject("cm034", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm035 { get { object obj = ResourceManager.GetObject("cm035", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm036 { get { object obj = ResourceManager.GetObject("cm036", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm037 { get { object obj = ResourceManager.GetObject("cm037", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm038 { get { object obj = ResourceManager.GetObject("cm038", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm039 { get { object obj = ResourceManager.GetObject("cm039", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm040 { get { object obj = ResourceManager.GetObject("cm040", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm041 { get { object obj = ResourceManager.GetObject("cm041", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm042 { get { object obj = ResourceManager.GetObject("cm042", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm043 { get { object obj = ResourceManager.GetObject("cm043", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm044 { get { object obj = ResourceManager.GetObject("cm044", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm045 { get { object obj = ResourceManager.GetObject("cm045", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm046 { get { object obj = ResourceManager.GetObject("cm046", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm047 { get { object obj = ResourceManager.GetObject("cm047", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm048 { get { object obj = ResourceManager.GetObject("cm048", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm049 { get { object obj = ResourceManager.GetObject("cm049", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm050 { get { object obj = ResourceManager.GetObject("cm050", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm051 { get { object obj = ResourceManager.GetObject("cm051", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm052 { get { object obj = ResourceManager.GetObject("cm052", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm053 { get { object obj = ResourceManager.GetObject("cm053", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm054 { get { object obj = ResourceManager.GetObject("cm054", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm055 { get { object obj = ResourceManager.GetObject("cm055", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm056 { get { object obj = ResourceManager.GetObject("cm056", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm057 { get { object obj = ResourceManager.GetObject("cm057", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm058 { get { object obj = ResourceManager.GetObject("cm058", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm059 { get { object obj = ResourceManager.GetObject("cm059", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm060 { get { object obj = ResourceManager.GetObject("cm060", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm061 { get { object obj = ResourceManager.GetObject("cm061", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm062 { get { object obj = ResourceManager.GetObject("cm062", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm063 { get { object obj = ResourceManager.GetObject("cm063", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm064 { get { object obj = ResourceManager.GetObject("cm064", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm065 { get { object obj = ResourceManager.GetObject("cm065", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm066 { get { object obj = ResourceManager.GetObject("cm066", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm067 { get { object obj = ResourceManager.GetObject("cm067", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm068 { get { object obj = ResourceManager.GetObject("cm068", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm069 { get { object obj = ResourceManager.GetObject("cm069", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm070 { get { object obj = ResourceManager.GetObject("cm070", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm071 { get { object obj = ResourceManager.GetObject("cm071", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm072 { get { object obj = ResourceManager.GetObject("cm072", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm073 { get { object obj = ResourceManager.GetObject("cm073", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm074 { get { object obj = ResourceManager.GetObject("cm074", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm075 { get { object obj = ResourceManager.GetObject("cm075", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm076 { get { object obj = ResourceManager.GetObject("cm076", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm077 { get { object obj = ResourceManager.GetObject("cm077", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm078 { get { object obj = ResourceManager.GetObject("cm078", resourceCulture); return ((System.Drawing.Icon)(obj)); } }
        internal static System.Drawing.Icon cm079 { get { object obj = ResourceManager.GetObject("cm079", resourceCulture); return ((System.Drawing.Icon)(obj)); } }

        internal static byte[] serial00
        {
            get
            {
                object obj = ResourceManager.GetObject("serial00", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
