using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace GALRALIX.XBPM.Design.Wpf.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("GALRALIX.XBPM.Design.Wpf.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Cancel16
        {
            get
            {
                object obj = ResourceManager.GetObject("Cancel16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Close16
        {
            get
            {
                object obj = ResourceManager.GetObject("Close16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Close216
        {
            get
            {
                object obj = ResourceManager.GetObject("Close216", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Error16
        {
            get
            {
                object obj = ResourceManager.GetObject("Error16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconDecisionNode
        {
            get
            {
                object obj = ResourceManager.GetObject("IconDecisionNode", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconDelayAction
        {
            get
            {
                object obj = ResourceManager.GetObject("IconDelayAction", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconEndNode
        {
            get
            {
                object obj = ResourceManager.GetObject("IconEndNode", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconStartNode
        {
            get
            {
                object obj = ResourceManager.GetObject("IconStartNode", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconSuspend
        {
            get
            {
                object obj = ResourceManager.GetObject("IconSuspend", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconTerminate
        {
            get
            {
                object obj = ResourceManager.GetObject("IconTerminate", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap IconWebServiceAction
        {
            get
            {
                object obj = ResourceManager.GetObject("IconWebServiceAction", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap In16
        {
            get
            {
                object obj = ResourceManager.GetObject("In16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap Out16
        {
            get
            {
                object obj = ResourceManager.GetObject("Out16", resourceCulture);
                return (Bitmap)obj;
            }
        }
    }
}
