/*
 * Loads a project XML string and reads data out of it by XPath, with every step qualified by a
 * prefix bound to the root element's default namespace. The constructor must succeed before any
 * read. ReadSpectra and ReadTimeHistory each look for the first set element, take an element's
 * text and split it into floats with DataArray. They report a lookup or parse failure as a false
 * result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SmProject
{
    public class SmProjectReader
    {
        private readonly XmlNamespaceManager _xmlnsManager;
        private readonly XmlDocument _xmlDocument;

        public SmProjectReader(string xml)
        {
            _xmlDocument = new XmlDocument();
            _xmlDocument.LoadXml(xml);
            // XPath 1.0 has no default namespace, so the root's xmlns value is bound to a prefix
            // below; a root without that attribute throws XmlException.
            var item = _xmlDocument.DocumentElement.Attributes["xmlns"];
            if (item == null) throw new XmlException();
            _xmlnsManager = new XmlNamespaceManager(_xmlDocument.NameTable);
            _xmlnsManager.AddNamespace(XPath.XmlNs, item.Value);
        }

        public bool ReadSpectra(out float[] freq, out float[] accel)
        {
            freq = accel = null;
            try
            {
                var node = _xmlDocument.SelectSingleNode(
                    new XPath("set", 1, "spectrums", "spectrum"), _xmlnsManager) as XmlElement;
                if (node == null) return false;
                // The text holds frequency and acceleration values interleaved, so even positions
                // go to freq and odd ones to accel: "1 2 3 4" gives freq [1, 3] and accel [2, 4];
                // the text is parsed twice, once per array.
                freq = DataArray(node.InnerText).Where((f, i) => (i & 1) == 0).ToArray();
                accel = DataArray(node.InnerText).Where((a, i) => (i & 1) != 0).ToArray();
            }
            catch (Exception)
            {
                return false;
            }
            // An odd count of values leaves freq one longer than accel, which returns false, as
            // does text with no values.
            return (freq.Length != 0) && (freq.Length == accel.Length);
        }

        public bool ReadTimeHistory(out float[] accel, ref float step, out string name)
        {
            accel = null;
            name = null;
            try
            {
                var node = _xmlDocument.SelectSingleNode(
                    new XPath("set", 1, "accels", "accel"), _xmlnsManager) as XmlElement;
                if (node == null) return false;
                var item = node.Attributes[XmlAttributes.TimeStep];
                if (item == null) return false;
                // step is ref and is assigned here, so on a later false return the caller still
                // sees the parsed value, and name likewise once it is set.
                step = float.Parse(item.Value);
                item = node.Attributes[XmlAttributes.Name];
                if (item == null) return false;
                name = item.Value;
                item = node.Attributes[XmlAttributes.NumPoints];
                if (item == null) return false;
                node = node.SelectSingleNode(new XPath("data"), _xmlnsManager) as XmlElement;
                if (node == null) return false;
                accel = DataArray(node.InnerText).ToArray();
            }
            catch (Exception)
            {
                return false;
            }
            return accel.Length != 0;
        }

        /// <summary>
        /// The nodes that path selects, with the document's namespace bound to its prefix.
        /// </summary>
        public XmlNodeList SelectNodes(XPath path)
        {
            return _xmlDocument.SelectNodes(path, _xmlnsManager);
        }

        /// <summary>
        /// Splits the text on spaces, tabs and line breaks and parses each token lazily, the last
        /// one too when no whitespace follows it.
        /// </summary>
        public static IEnumerable<float> DataArray(string str)
        {
            var token = String.Empty;
            for (var i = 0; i < str.Length; i++)
            {
                var ch = str[i];
                switch (ch)
                {
                    case ' ':
                    case '\t':
                    case '\n':
                    case '\r':
                        {
                            if (!String.IsNullOrEmpty(token))
                            {
                                // Parsing uses the current culture and happens only when
                                // enumeration reaches the token, so a bad token throws inside the
                                // callers' ToArray calls and is caught by their try blocks.
                                var num = float.Parse(token);
                                token = string.Empty;
                                yield return num;
                            }
                            break;
                        }
                    default:
                        token += ch;
                        break;
                }
            }
            if (!String.IsNullOrEmpty(token))
                yield return float.Parse(token);
        }
    }
}
