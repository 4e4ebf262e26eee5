// Stand-in for the com.ximpleware XML navigation library, written from the calls of the
// ximple_dev_csharp harness and built on System.Xml: VTDGen parses, VTDNav navigates a
// cursor over the document's tokens, AutoPilot runs XPath and element iteration, BookMark
// saves a cursor, XMLModifier inserts text. It is not the library: it keeps no byte
// offsets, and its index file is a copy of the document.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace com.ximpleware
{
    /// <summary>
    /// Parses a document from a file or bytes, with or without namespace awareness.
    /// </summary>
    public class VTDGen
    {
        private const string IndexHeader = "VtdXml stand-in index 1";
        private const string XmlNamespace = "http://www.w3.org/XML/1998/namespace";

        private byte[] m_Bytes;
        private bool m_IgnoredWhiteSpace;
        private bool m_NamespaceAware;
        private string m_Text;
        private VTDNav m_Nav;

        /// <summary>
        /// The depth of the library's location cache; it changes no result here.
        /// </summary>
        public void selectLcDepth(int depth)
        {
        }

        /// <summary>
        /// Keeps white-space-only text as tokens when true.
        /// </summary>
        public void enableIgnoredWhiteSpace(bool keep)
        {
            m_IgnoredWhiteSpace = keep;
        }

        public void setDoc(byte[] bytes)
        {
            m_Bytes = bytes;
            m_Nav = null;
        }

        /// <summary>
        /// Reads ASCII or UTF-8, or UTF-16 in either byte order with or without a byte order mark.
        /// </summary>
        public void parse(bool namespaceAware)
        {
            m_NamespaceAware = namespaceAware;
            m_Text = Decode(m_Bytes);
            m_Nav = Load(m_Text, namespaceAware, m_IgnoredWhiteSpace);
        }

        /// <summary>
        /// False when the file cannot be read or does not parse.
        /// </summary>
        public bool parseFile(string fileName, bool namespaceAware)
        {
            try
            {
                setDoc(File.ReadAllBytes(fileName));
                parse(namespaceAware);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ParseException)
            {
                return false;
            }
        }

        public VTDNav getNav()
        {
            if (m_Nav == null)
            {
                throw new NavException("No document has been parsed.");
            }
            return m_Nav;
        }

        /// <summary>
        /// Writes the parsed document with its parse options to a file that loadIndex reads.
        /// </summary>
        public void writeIndex(string fileName)
        {
            getNav();
            File.WriteAllText(fileName, IndexHeader + "\n" + m_NamespaceAware + "\n" + m_IgnoredWhiteSpace + "\n" + m_Text, Encoding.UTF8);
        }

        public VTDNav loadIndex(string fileName)
        {
            string[] parts = File.ReadAllText(fileName, Encoding.UTF8).Split(new[] { '\n' }, 4);
            if (parts.Length != 4 || parts[0] != IndexHeader)
            {
                throw new ParseException(fileName + " is not an index file.");
            }
            m_NamespaceAware = bool.Parse(parts[1]);
            m_IgnoredWhiteSpace = bool.Parse(parts[2]);
            m_Text = parts[3];
            m_Nav = Load(m_Text, m_NamespaceAware, m_IgnoredWhiteSpace);
            return m_Nav;
        }

        private static string Decode(byte[] bytes)
        {
            if (bytes.Length >= 2 && ((bytes[0] == 0xFE && bytes[1] == 0xFF) || (bytes[0] == 0 && bytes[1] != 0)))
            {
                return Encoding.BigEndianUnicode.GetString(bytes).TrimStart('\uFEFF');
            }
            if (bytes.Length >= 2 && ((bytes[0] == 0xFF && bytes[1] == 0xFE) || (bytes[0] != 0 && bytes[1] == 0)))
            {
                return Encoding.Unicode.GetString(bytes).TrimStart('\uFEFF');
            }
            string text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
            Match declared = Regex.Match(text, "^<\\?xml[^>]*encoding\\s*=\\s*['\"]([^'\"]+)['\"]");
            if (declared.Success)
            {
                try
                {
                    return Encoding.GetEncoding(declared.Groups[1].Value).GetString(bytes);
                }
                catch (ArgumentException)
                {
                }
            }
            return text;
        }

        private static VTDNav Load(string text, bool namespaceAware, bool keepWhiteSpace)
        {
            var document = new XmlDocument { PreserveWhitespace = keepWhiteSpace, XmlResolver = null };
            try
            {
                using (var reader = new XmlTextReader(new StringReader(text)) { Namespaces = namespaceAware, DtdProcessing = DtdProcessing.Ignore })
                {
                    document.Load(reader);
                }
            }
            catch (XmlException e)
            {
                throw new ParseException(e.Message, e);
            }
            if (namespaceAware)
            {
                CheckNamespaces(document.DocumentElement);
            }
            return new VTDNav(document);
        }

        /// <summary>
        /// The namespace rules System.Xml lets through: no element in the xmlns prefix, and no
        /// default namespace bound to the xml namespace name.
        /// </summary>
        private static void CheckNamespaces(XmlElement element)
        {
            if (element.Prefix == "xmlns")
            {
                throw new ParseException("The element " + element.Name + " uses the reserved prefix xmlns.");
            }
            XmlAttribute defaultNamespace = element.Attributes["xmlns"];
            if (defaultNamespace != null && defaultNamespace.Value == XmlNamespace)
            {
                throw new ParseException("The default namespace cannot be bound to " + XmlNamespace + ".");
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    CheckNamespaces((XmlElement)child);
                }
            }
        }
    }
}
