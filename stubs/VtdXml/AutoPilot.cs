// Stand-in for the com.ximpleware library (see VTDGen.cs): XPath and element iteration.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace com.ximpleware
{
    /// <summary>
    /// Evaluates XPath from the navigator's cursor. evalXPath walks a node set, moving the cursor
    /// to each node and giving its token index; the evalXPathTo* calls leave the cursor where it
    /// is. iterate walks the elements below the cursor that have a qualified name.
    /// </summary>
    public class AutoPilot
    {
        private readonly VTDNav m_Nav;
        private string m_Expression;
        private Queue<XmlNode> m_Pending;
        private string m_ElementName;

        public AutoPilot(VTDNav nav)
        {
            m_Nav = nav;
        }

        public void selectXPath(string expression)
        {
            XPathExpression.Compile(expression);
            m_Expression = expression;
            m_Pending = null;
        }

        public string getExprString()
        {
            return m_Expression;
        }

        public void resetXPath()
        {
            m_Pending = null;
        }

        /// <summary>
        /// The token index of the next node of the set, with the cursor moved there; -1 at the
        /// end, after which the set is evaluated again. The document node itself is skipped.
        /// </summary>
        public int evalXPath()
        {
            if (m_Pending == null)
            {
                var nodes = (XPathNodeIterator)Navigator().Evaluate(m_Expression);
                m_Pending = new Queue<XmlNode>(nodes.Cast<XPathNavigator>()
                    .Select(node => ((IHasXmlNode)node).GetNode())
                    .Where(node => m_Nav.IndexOf(node) >= 0));
            }
            if (m_Pending.Count == 0)
            {
                m_Pending = null;
                return -1;
            }
            XmlNode next = m_Pending.Dequeue();
            m_Nav.MoveTo(next);
            return m_Nav.IndexOf(next);
        }

        public double evalXPathToNumber()
        {
            return (double)Navigator().Evaluate("number(" + m_Expression + ")");
        }

        public bool evalXPathToBoolean()
        {
            return (bool)Navigator().Evaluate("boolean(" + m_Expression + ")");
        }

        public string evalXPathToString()
        {
            return (string)Navigator().Evaluate("string(" + m_Expression + ")");
        }

        private XPathNavigator Navigator()
        {
            return m_Nav.CurrentNode.CreateNavigator();
        }

        /// <summary>
        /// Selects the elements that iterate visits by qualified name; "*" selects all.
        /// </summary>
        public void selectElement(string name)
        {
            m_ElementName = name;
            m_Pending = null;
        }

        /// <summary>
        /// Moves the cursor to the next matching element below where iteration began, in
        /// document order; false at the end.
        /// </summary>
        public bool iterate()
        {
            if (m_Pending == null)
            {
                m_Pending = new Queue<XmlNode>(m_Nav.Element.GetElementsByTagName("*").Cast<XmlElement>()
                    .Where(element => m_ElementName == "*" || element.Name == m_ElementName));
            }
            if (m_Pending.Count == 0)
            {
                m_Pending = null;
                return false;
            }
            m_Nav.MoveTo(m_Pending.Dequeue());
            return true;
        }
    }

    /// <summary>
    /// Remembers a cursor position of a navigator.
    /// </summary>
    public class BookMark
    {
        private readonly VTDNav m_Nav;
        private object m_Saved;

        public BookMark(VTDNav nav)
        {
            m_Nav = nav;
        }

        public void recordCursorPosition()
        {
            m_Saved = m_Nav.SaveCursor();
        }

        /// <summary>
        /// False when no position was recorded.
        /// </summary>
        public bool setCursorPosition()
        {
            if (m_Saved == null)
            {
                return false;
            }
            m_Nav.RestoreCursor(m_Saved);
            return true;
        }
    }

    /// <summary>
    /// Inserts XML into a parsed document and writes the result.
    /// </summary>
    public class XMLModifier
    {
        private readonly VTDNav m_Nav;

        public XMLModifier(VTDNav nav)
        {
            m_Nav = nav;
        }

        /// <summary>
        /// Inserts the text, which may hold markup, right after the cursor element's start tag.
        /// </summary>
        public void insertAfterHead(string text)
        {
            XmlDocumentFragment fragment = m_Nav.Document.CreateDocumentFragment();
            fragment.InnerXml = text;
            m_Nav.Element.PrependChild(fragment);
        }

        /// <summary>
        /// Writes the document in the encoding its declaration names.
        /// </summary>
        public void output(string fileName)
        {
            m_Nav.Document.Save(fileName);
        }
    }
}
