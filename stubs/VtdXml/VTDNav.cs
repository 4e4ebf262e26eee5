// Stand-in for the com.ximpleware library (see VTDGen.cs): the cursor over a parsed document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace com.ximpleware
{
    /// <summary>
    /// Numbers the document's tokens in document order (the declaration's attributes, then each
    /// element's start tag, its attributes as name then value, and its content) and keeps a
    /// cursor on an element, or on a text, comment, instruction or attribute inside it.
    /// </summary>
    public class VTDNav
    {
        public const int ROOT = 0;
        public const int PARENT = 1;
        public const int P = 1;
        public const int FIRST_CHILD = 2;
        public const int FC = 2;
        public const int LAST_CHILD = 3;
        public const int LC = 3;
        public const int NEXT_SIBLING = 4;
        public const int NS = 4;
        public const int PREV_SIBLING = 5;
        public const int PS = 5;

        public const int TOKEN_STARTING_TAG = 0;
        public const int TOKEN_ATTR_NAME = 2;
        public const int TOKEN_ATTR_NS = 3;
        public const int TOKEN_ATTR_VAL = 4;
        public const int TOKEN_CHARACTER_DATA = 5;
        public const int TOKEN_COMMENT = 6;
        public const int TOKEN_PI_NAME = 7;
        public const int TOKEN_PI_VAL = 8;
        public const int TOKEN_DEC_ATTR_NAME = 9;
        public const int TOKEN_DEC_ATTR_VAL = 10;
        public const int TOKEN_CDATA_VAL = 11;
        public const int TOKEN_DTD_VAL = 12;

        private struct Token
        {
            public int Type;
            public int Depth;
            public string Text;
        }

        private struct Cursor
        {
            public XmlElement Element;
            public XmlNode Terminal;
        }

        private readonly List<Token> m_Tokens = new List<Token>();
        private readonly Dictionary<XmlNode, int> m_Index = new Dictionary<XmlNode, int>();
        private readonly List<XmlNode> m_Nodes = new List<XmlNode>();
        private readonly Stack<Cursor> m_Stack = new Stack<Cursor>();
        private Cursor m_Cursor;

        internal VTDNav(XmlDocument document)
        {
            Document = document;
            foreach (XmlNode node in document.ChildNodes)
            {
                var declaration = node as XmlDeclaration;
                if (declaration != null)
                {
                    AddPair(node, TOKEN_DEC_ATTR_NAME, -1, "version", declaration.Version);
                    if (declaration.Encoding.Length > 0)
                    {
                        AddPair(null, TOKEN_DEC_ATTR_NAME, -1, "encoding", declaration.Encoding);
                    }
                    if (declaration.Standalone.Length > 0)
                    {
                        AddPair(null, TOKEN_DEC_ATTR_NAME, -1, "standalone", declaration.Standalone);
                    }
                }
                else
                {
                    AddContent(node, -1);
                }
            }
            m_Cursor.Element = document.DocumentElement;
        }

        internal XmlDocument Document { get; private set; }

        internal XmlElement Element
        {
            get { return m_Cursor.Element; }
        }

        /// <summary>
        /// The node the cursor is on: the element, or the text or attribute inside it.
        /// </summary>
        internal XmlNode CurrentNode
        {
            get { return m_Cursor.Terminal ?? m_Cursor.Element; }
        }

        private void Add(XmlNode node, int type, int depth, string text)
        {
            if (node != null)
            {
                m_Index[node] = m_Tokens.Count;
            }
            m_Nodes.Add(node);
            m_Tokens.Add(new Token { Type = type, Depth = depth, Text = text });
        }

        private void AddPair(XmlNode node, int nameType, int depth, string name, string value)
        {
            Add(node, nameType, depth, name);
            Add(null, nameType + 1, depth, value);
            m_Nodes[m_Nodes.Count - 1] = node;
        }

        private void AddContent(XmlNode node, int depth)
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Element:
                    Add(node, TOKEN_STARTING_TAG, depth + 1, node.Name);
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        bool declaration = attribute.Name == "xmlns" || attribute.Prefix == "xmlns";
                        AddPair(attribute, declaration ? TOKEN_ATTR_NS : TOKEN_ATTR_NAME, depth + 1, attribute.Name, attribute.Value);
                    }
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        AddContent(child, depth + 1);
                    }
                    break;
                case XmlNodeType.Text:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    Add(node, TOKEN_CHARACTER_DATA, depth, node.Value);
                    break;
                case XmlNodeType.CDATA:
                    Add(node, TOKEN_CDATA_VAL, depth, node.Value);
                    break;
                case XmlNodeType.Comment:
                    Add(node, TOKEN_COMMENT, depth, node.Value);
                    break;
                case XmlNodeType.ProcessingInstruction:
                    AddPair(node, TOKEN_PI_NAME, depth, node.Name, node.Value);
                    break;
                case XmlNodeType.DocumentType:
                    Add(node, TOKEN_DTD_VAL, depth, node.OuterXml);
                    break;
            }
        }

        /// <summary>
        /// The token index of a node, or -1 for one that has no token (the document itself).
        /// </summary>
        internal int IndexOf(XmlNode node)
        {
            int index;
            return node != null && m_Index.TryGetValue(node, out index) ? index : -1;
        }

        /// <summary>
        /// Puts the cursor on a node: an element, or a node inside one.
        /// </summary>
        internal void MoveTo(XmlNode node)
        {
            m_Cursor = node is XmlElement
                ? new Cursor { Element = (XmlElement)node }
                : new Cursor { Element = Owner(node) as XmlElement ?? Document.DocumentElement, Terminal = node };
        }

        /// <summary>
        /// The node that holds a node: an attribute's element, or else its parent.
        /// </summary>
        private static XmlNode Owner(XmlNode node)
        {
            var attribute = node as XmlAttribute;
            return attribute != null ? attribute.OwnerElement : node.ParentNode;
        }

        public int getCurrentIndex()
        {
            return IndexOf(CurrentNode);
        }

        public int getTokenType(int index)
        {
            return m_Tokens[index].Type;
        }

        public int getTokenDepth(int index)
        {
            return m_Tokens[index].Depth;
        }

        public string toString(int index)
        {
            return m_Tokens[index].Text;
        }

        private static IEnumerable<XmlElement> Children(XmlNode node)
        {
            return node.ChildNodes.OfType<XmlElement>();
        }

        /// <summary>
        /// Moves the cursor to an element in the given direction; on false it stays.
        /// </summary>
        public bool toElement(int direction)
        {
            return toElementNS(direction, null, null);
        }

        /// <summary>
        /// Like toElement, but the element must be in the namespace url with the local name ln
        /// (null for any); a child or sibling move skips to the nearest one that is.
        /// </summary>
        public bool toElementNS(int direction, string url, string ln)
        {
            Func<XmlElement, bool> match = e => url == null || matchNS(e, url, ln);
            XmlElement current = m_Cursor.Element;
            XmlElement target;
            switch (direction)
            {
                case ROOT:
                    target = Document.DocumentElement;
                    break;
                case PARENT:
                    target = current.ParentNode as XmlElement;
                    break;
                case FIRST_CHILD:
                    target = Children(current).FirstOrDefault(match);
                    break;
                case LAST_CHILD:
                    target = Children(current).LastOrDefault(match);
                    break;
                case NEXT_SIBLING:
                    target = current.ParentNode == null ? null
                        : Children(current.ParentNode).SkipWhile(e => e != current).Skip(1).FirstOrDefault(match);
                    break;
                case PREV_SIBLING:
                    target = current.ParentNode == null ? null
                        : Children(current.ParentNode).TakeWhile(e => e != current).LastOrDefault(match);
                    break;
                default:
                    throw new NavException("Invalid direction " + direction + ".");
            }
            if (target == null || !match(target))
            {
                return false;
            }
            m_Cursor = new Cursor { Element = target };
            return true;
        }

        private static bool matchNS(XmlElement element, string url, string ln)
        {
            return (url == "*" || element.NamespaceURI == url) && (ln == "*" || element.LocalName == ln);
        }

        /// <summary>
        /// Whether the cursor's element has the qualified name given; "*" matches any.
        /// </summary>
        public bool matchElement(string name)
        {
            return name == "*" || m_Cursor.Element.Name == name;
        }

        public bool matchElementNS(string url, string ln)
        {
            return matchNS(m_Cursor.Element, url, ln);
        }

        /// <summary>
        /// The token index of the value of the cursor element's attribute, or -1.
        /// </summary>
        public int getAttrVal(string name)
        {
            XmlAttribute attribute = m_Cursor.Element.Attributes[name];
            return attribute == null ? -1 : IndexOf(attribute) + 1;
        }

        public bool hasAttrNS(string url, string ln)
        {
            return m_Cursor.Element.Attributes.Cast<XmlAttribute>().Any(a => a.NamespaceURI == url && a.LocalName == ln);
        }

        public int parseInt(int index)
        {
            int value;
            if (index < 0 || index >= m_Tokens.Count || !int.TryParse(m_Tokens[index].Text.Trim(), out value))
            {
                throw new NavException("Token " + index + " is not an integer.");
            }
            return value;
        }

        public void push()
        {
            m_Stack.Push(m_Cursor);
        }

        public bool pop()
        {
            if (m_Stack.Count == 0)
            {
                return false;
            }
            m_Cursor = m_Stack.Pop();
            return true;
        }

        internal object SaveCursor()
        {
            return m_Cursor;
        }

        internal void RestoreCursor(object saved)
        {
            m_Cursor = (Cursor)saved;
        }

        /// <summary>
        /// Appends the cursor's state, which depends only on where it is: the element's depth
        /// and token index, and the token index of the node inside it or -1.
        /// </summary>
        public void sampleState(FastIntBuffer buffer)
        {
            int element = IndexOf(m_Cursor.Element);
            buffer.append(m_Tokens[element].Depth);
            buffer.append(element);
            buffer.append(m_Cursor.Terminal == null ? -1 : IndexOf(m_Cursor.Terminal));
        }

        /// <summary>
        /// Puts the cursor on the node of a token index.
        /// </summary>
        public void recoverNode(int index)
        {
            if (index < 0 || index >= m_Nodes.Count || m_Nodes[index] == null || m_Nodes[index] is XmlDeclaration)
            {
                throw new NavException("Token " + index + " is not a node in an element.");
            }
            MoveTo(m_Nodes[index]);
        }

        /// <summary>
        /// Whether the cursor's element and the node inside it belong together.
        /// </summary>
        public bool verifyNodeCorrectness()
        {
            XmlNode terminal = m_Cursor.Terminal;
            XmlNode owner = terminal == null ? m_Cursor.Element : Owner(terminal);
            return IndexOf(m_Cursor.Element) >= 0 && (terminal == null || IndexOf(terminal) >= 0)
                && (owner == m_Cursor.Element || (owner == Document && m_Cursor.Element == Document.DocumentElement));
        }
    }
}
