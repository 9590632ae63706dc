using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;



namespace LogViewer.Views
{
    /// <summary> 
    /// Interaction logic for AboutBox.xaml 
    /// </summary> 
    public partial class AboutBox : Window
    {
        #region Variables

        private const string propertyNameTitle = "Title";
        private const string propertyNameDescription = "Description";
        private const string propertyNameProduct = "Product";
        private const string propertyNameCopyright = "Copyright";
        private const string propertyNameCompany = "Company";

        private const string xPathRoot = "ApplicationInfo/";
        private const string xPathTitle = "ApplicationInfo/Title";
        private const string xPathVersion = "ApplicationInfo/Version";
        private const string xPathDescription = "ApplicationInfo/Description";
        private const string xPathProduct = "ApplicationInfo/Product";
        private const string xPathCopyright = "ApplicationInfo/Copyright";
        private const string xPathCompany = "ApplicationInfo/Company";
        private const string xPathLink = "ApplicationInfo/Link";
        private const string xPathLinkUri = "ApplicationInfo/Link/@Uri";

        private XmlDocument xmlDoc = null;

        #endregion

        #region Constructor

        /// <summary> 
        /// Constructor 
        /// </summary> 
        protected AboutBox()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Alternative Constructor that allows to set the parent window. 
        /// </summary> 
        public AboutBox(Window parent)
            : this()
        {
            this.Owner = parent;
            VersionText.Text = Version;
        }

        #endregion

        #region Events

        /// <summary> 
        /// Catches the click of the hyperlink and opens a new browser with the corresponding Uri. 
        /// </summary> 
        private void hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Relative URIs would make AbsoluteUri throw, so this handler assumes the link carries
            // an absolute URI.
            if (e.Uri != null && !String.IsNullOrEmpty(e.Uri.OriginalString))
            {
                string uriToLaunch = e.Uri.AbsoluteUri;
                Process.Start(new ProcessStartInfo(uriToLaunch));
                e.Handled = true;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets the product's title using reflection, or the xml resource if the assembly's property is not set.
        /// </summary>
        public string ProductTitle
        {
            get
            {
                string title = CalculatePropertyValue<AssemblyTitleAttribute>(AboutBox.propertyNameTitle, xPathTitle);
                if (string.IsNullOrEmpty(title))
                {
                    title = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }
                return title;
            }
        }


        /// <summary>
        /// The assembly version is used whenever GetName returns one. The resource lookup is only a
        /// fallback.
        /// </summary>
        public string Version
        {
            get
            {
                // Get the version from the executing assembly, or the logical resource if not set. 
                string version = String.Empty;
                Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                if (ver != null)
                {
                    version = ver.ToString();
                }
                else
                {
                    version = this.GetLogicalResourceString(xPathVersion);
                }
                return "EasyLog Graph Version " + version;
            }
        }

        public string Description
        {
            get { return CalculatePropertyValue<AssemblyDescriptionAttribute>(AboutBox.propertyNameDescription, xPathDescription); }
        }

        public string Product
        {
            get { return CalculatePropertyValue<AssemblyProductAttribute>(AboutBox.propertyNameProduct, xPathProduct); }
        }

        public string Copyright
        {
            get
            {
                string cr = CalculatePropertyValue<AssemblyCopyrightAttribute>(AboutBox.propertyNameCopyright, xPathCopyright);
               //Strip the old date out of the copyright
                cr = cr.Substring(0, cr.Length - 4);
                DateTime date = DateTime.Now;
                //Construct new string
                cr += date.Year;
                return cr;
            }
        }

        public string Company
        {
            get { return CalculatePropertyValue<AssemblyCompanyAttribute>(AboutBox.propertyNameCompany, xPathCompany); }
        }

        public string LinkText
        {
            get { return this.GetLogicalResourceString(xPathLink); }
        }

        public string LinkUri
        {
            get { return this.GetLogicalResourceString(xPathLinkUri); }
        }

        #endregion

        #region Private Helper Methods

        /// <summary> 
        /// Uses reflection to resolve an attribute's value. 
        /// If the value isn't set in the assembly's property it'll then fetch it from the xml resource. 
        /// </summary> 
        private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            string s = string.Empty;
            object[] assemblyAttributes =
                Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            if (assemblyAttributes.Length > 0)
            {
                T titleAttribute = (T)assemblyAttributes[0];
                PropertyInfo propertyInfo =
                   titleAttribute.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
                if (propertyInfo != null)
                {
                    s = propertyInfo.GetValue(assemblyAttributes[0], null) as string;
                }
            }
            if (s == string.Empty)
            {
                s = this.GetLogicalResourceString(xpathQuery);
            }
            return s;
        }

        /// <summary> 
        /// Tries to find the logcical resource "aboutProvider" and returns its xml document. 
        /// If not found an empty document is returned. 
        /// </summary> 
        protected virtual XmlDocument ResourceXmlDocument
        {
            // Caches only a found document. While the resource is missing, the lookup is retried
            // on every access and null is returned.
            get
            {
                if (xmlDoc == null)
                {
                    XmlDataProvider xmlProvider =
                        this.TryFindResource("aboutProvider") as XmlDataProvider;
                    if (xmlProvider != null)
                    {
                        xmlDoc = xmlProvider.Document;
                    }
                }
                return xmlDoc;
            }
        }

        /// <summary> 
        /// Looks for a logical resource with the given xPath query in the xml document of the 
        /// "AboutProvider.xaml" resource. 
        /// </summary> 
        /// <example> 
        /// When xpathQuery is "ApplicationInfo/Version", i.e. root element "ApplicationInfo", node is "Version", 
        /// the xml document must look similar to this: 
        ///    <?xml version="1.0" encoding="utf-8" ?> 
        ///       <ApplicationInfo> 
        ///          <Version>1.0.0.1</Version> 
        ///       </ApplicationInfo> 
        /// </example> 
        protected virtual string GetLogicalResourceString(string xpathQuery)
        {
            string s = string.Empty;
            XmlDocument xmlDoc = this.ResourceXmlDocument;
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.SelectSingleNode(xpathQuery);
                if (node != null)
                {
                    if (node is XmlAttribute)
                    {
                        s = node.Value;
                    }
                    else
                    {
                        s = node.InnerText;
                    }
                }
            }
            return s;
        }

        #endregion
    }
}
