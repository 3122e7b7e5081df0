using System;

using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Result of a check version request. 
    /// </summary>
    public class CheckVersionResult
    {
        /// <summary>
        /// New version available ?
        /// </summary>
        public bool NewVersionReleased;
        /// <summary>
        /// Need to upgrade to perform the function requested ?
        /// </summary>
        public bool ItIsNecessaryToUpdate;
        /// <summary>
        /// A message describling the result of the check version execution
        /// </summary>
        public string OutputMessage = "";
    }

    /// <summary>
    /// Link label with URL functionality - open a new browser window by clicking on the label
    /// </summary>
    public class URLLinkLabel : LinkLabel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public URLLinkLabel()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            // The label's Text is the target handed to the shell, so it must hold the full
            // address. Click handlers are not raised, because base.OnClick is not called.
            Process.Start(this.Text);
        }
    }

    /// <summary>
    /// Class containing xml loading and saving
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// The full path to the xml file
        /// </summary>
        public string FilePath = "";

        /// <summary>
        /// Xml document loaded in memory 
        /// </summary>
        public XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Load the xml file from the path
        /// </summary>
        public void Load()
        {
            // FilePath must be set first. Load discards whatever doc held before.
            doc.Load(FilePath);
        }

        /// <summary>
        /// Save the xml file to the path
        /// </summary>
        public void Save()
        {
            // Overwrites the file at FilePath.
            doc.Save(FilePath);
        }

        /// <summary>
        /// Load xml passed in the argument 
        /// </summary>
        /// <param name="xml">Xml document to load</param>
        public void LoadXml(string xml)
        {
            doc.LoadXml(xml);
        }

        /// <summary>
        /// Return the xml document as string
        /// </summary>
        /// <returns>Xml as string</returns>
        public string GetXml()
        {
            return doc.OuterXml;
        }
       
        /// <summary>
        /// Add an attribute to an Xml element
        /// </summary>
        /// <param name="el">Xml element to attach the attribute to</param>
        /// <param name="attribute_name">Attribute name</param>
        /// <param name="attribute_value">Attribute value</param>
        /// <returns>Xml attribute</returns>
        public XmlAttribute AddAttributeToElement(XmlElement el, string attribute_name, string attribute_value)
        {
            // The attribute is created by this document, so el must belong to doc. Append replaces
            // an existing attribute of the same name.
            XmlAttribute attr = doc.CreateAttribute(attribute_name);
            attr.Value = attribute_value;
            el.Attributes.Append(attr);
            return attr;
        }

        /// <summary>
        /// Add a child tag to an Xml element
        /// </summary>
        /// <param name="el">Xml element to attach the child to</param>
        /// <param name="child_name">Child name</param>
        /// <param name="child_value">Child value</param>
        /// <returns>Created Xml tag</returns>
        public XmlElement AddChildToElement(XmlElement el, string child_name, string child_value)
        {
            // Duplicate names are not checked; repeated calls add sibling elements, and the path
            // lookups then see only the first one.
            XmlElement el1 = doc.CreateElement(child_name);
            el1.InnerText = child_value;
            el.AppendChild(el1);
            return el1;
        }

        /// <summary>
        /// Set a tag value in the Xdocument
        /// </summary>
        /// <param name="element_path">Full Tag path i.e. = AppData/Title</param>
        /// <param name="element_value">New value for the tag</param>
        public void SetElementText(string element_path, string element_value)
        {
            // The path is XPath against the whole document, and only the first match is changed.
            // Setting InnerText replaces any child elements of that node.
            doc.SelectSingleNode(element_path).InnerText = element_value;
        }

        /// <summary>
        /// Get Xml tag attribute
        /// </summary>
        /// <param name="element_path">Full tag path i.e. = AppData/Title</param>
        /// <param name="attribute_name">Attribute name</param>
        /// <returns>Returns Xml tag attribute</returns>
        public string GetAttribute(string element_path, string attribute_name)
        {
            // Throws NullReferenceException if the path matches no node or the node has no
            // attribute of this name; no empty-string fallback is returned.
            return doc.SelectSingleNode(element_path).Attributes.GetNamedItem(attribute_name).Value.ToString();
        }

        /// <summary>
        /// Set Xml tag attribute
        /// </summary>
        /// <param name="element_path">Full tag path i.e. = AppData/Title</param>
        /// <param name="attribute_name">Attribute name</param>
        /// <param name="attribute_value">Attribute new value</param>
        public void SetAttribute(string element_path, string attribute_name, string attribute_value)
        {
 
           // Changes only an existing attribute; a missing node or attribute throws
           // NullReferenceException instead of creating it. Use AddAttributeToElement to create
           // one.
           doc.SelectSingleNode(element_path).Attributes.GetNamedItem(attribute_name).Value = attribute_value;
        }

        /// <summary>
        /// Get the value of a tag
        /// </summary>
        /// <param name="element_path">Full tag path i.e. = AppData/Title</param>
        /// <returns>Returns the tag value - content</returns>
        public string GetElementText(string element_path)
        {
            return doc.SelectSingleNode(element_path).InnerText;
        }
    }
}

namespace IxveZo.PhotoSideBySide
{
    public static class Utils
    {
        /// <summary>
        /// The high 16 bits of a message parameter, such as the wheel delta of WM_MOUSEWHEEL.
        /// </summary>
        public static int HIWORD(IntPtr ptr)
        {
            return (int)((ptr.ToInt64() >> 16) & 0xFFFF);
        }
    }

    /// <summary>
    /// Edit distance between two strings.
    /// </summary>
    public class Levenshtein
    {
        /// <summary>
        /// The number of single character insertions, deletions and substitutions that turn s into t.
        /// </summary>
        public int iLD(string s, string t)
        {
            int[,] d = new int[s.Length + 1, t.Length + 1];
            for (int i = 0; i <= s.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= t.Length; j++) d[0, j] = j;
            for (int i = 1; i <= s.Length; i++)
            {
                for (int j = 1; j <= t.Length; j++)
                {
                    int cost = s[i - 1] == t[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }
            return d[s.Length, t.Length];
        }
    }

    public enum DisplayMessageType1
    {
        License_Expired,
        License_N_Days_Remaining
    }

    public class StringArrayList : System.Collections.Generic.List<string>
    {
    }

    public class NotValidImageTypeException : Exception
    {
        public NotValidImageTypeException() : base("Invalid Image File Type !")
        {
        }
    }

    public static class ArgsHelper
    {
        /// <summary>
        /// Keeps the arguments a start or a second launch hands over in Module.args. A second
        /// launch sends its paths as one string, each path in quotes; they are split apart.
        /// </summary>
        public static void ExamineArgsForAlreadyRunning(string[] args)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (string arg in args)
            {
                if (!arg.Contains("\""))
                    list.Add(arg);
                else
                    foreach (string part in arg.Split('"'))
                        if (part.Trim() != "") list.Add(part.Trim());
            }
            Module.args = list.ToArray();
        }
    }

    public static class MessageHelper
    {
        public const int WM_ACTIVATEAPP = 0x001C;

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string lpData;
        }
    }
}
