/*
 * Parses a UTF-8 XML buffer into a tree of SecurityElement nodes and fills the table head from it.
 * LoadFromMomory checks the buffer, loads it into an XmlDocument and converts the root recursively
 * with Convert. It then sets the row count to the root's direct children and the buffer size to
 * the byte length, and returns 0. On an error it returns a negative code and leaves root and head
 * as they were.
 */
using System;
using System.Collections;
using System.Security;
using System.Text;
using System.Xml;

/// <summary>
/// Reads a config table: plain XML text (UTF-8), whose root holds one element per row. The root
/// comes back as a SecurityElement whose Children list is never null; the head records the row
/// count and the buffer size.
/// </summary>
public class XMLReader
{
    public const int ERR_EMPTY_BUFFER = -1;
    public const int ERR_BAD_XML = -2;

    public static int LoadFromMomory(ref byte[] buffer, ref tagTResHeadAll head, ref SecurityElement root)
    {
        if (buffer == null || buffer.Length == 0)
            return ERR_EMPTY_BUFFER;

        XmlDocument doc = new XmlDocument();
        // With no resolver, external DTDs and entities are not fetched while the document loads.
        doc.XmlResolver = null;
        try
        {
            // GetString keeps a leading byte order mark as the character U+FEFF, so that character
            // is removed before parsing.
            string text = Encoding.UTF8.GetString(buffer).TrimStart('\uFEFF');
            doc.LoadXml(text);
        }
        catch (XmlException e)
        {
            Log.E(ELogTag.Config, "Config XML can't be read: {0}", e.Message);
            return ERR_BAD_XML;
        }

        root = Convert(doc.DocumentElement);
        if (head == null)
            head = new tagTResHeadAll();
        head.stResHead.iCount = root.Children.Count;
        head.stResHeadExt.iDataOffset = 0;
        head.stResHeadExt.iBuff = buffer.Length;
        return 0;
    }

    private static SecurityElement Convert(XmlElement element)
    {
        SecurityElement node = new SecurityElement(element.Name);
        foreach (XmlAttribute attribute in element.Attributes)
            node.AddAttribute(attribute.Name, SecurityElement.Escape(attribute.Value));

        StringBuilder text = null;
        ArrayList children = new ArrayList();
        // Only element, text and CDATA nodes are kept; comments, whitespace nodes and processing
        // instructions are dropped. Several text pieces are joined, then trimmed and escaped once.
        foreach (XmlNode child in element.ChildNodes)
        {
            XmlElement childElement = child as XmlElement;
            if (childElement != null)
            {
                children.Add(Convert(childElement));
            }
            else if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
            {
                if (text == null)
                    text = new StringBuilder();
                text.Append(child.Value);
            }
        }
        node.Children = children;
        if (text != null)
            node.Text = SecurityElement.Escape(text.ToString().Trim());
        return node;
    }
}
