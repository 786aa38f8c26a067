/*
 * Builds an absolute XPath string in which each string argument becomes a namespace-prefixed step
 * and any other argument becomes a bracketed predicate. The implicit string conversion lets an
 * instance go straight into XmlNode selection calls.
 */
using System;

namespace SmProject
{
    public class XPath
    {
        public const string XmlNs = "smproj";
        private string _xPath;

        public static implicit operator string(XPath path)
        {
            return path.ToString();
        }

        public XPath(params object[] args)
        {
            _xPath = "/";
            if (args == null) return;
            foreach (var arg in args)
            {
                Add(arg);
            }
        }

        public void Add(object node)
        {
            if (node is string)
            {
                // After the initial "/", the first step yields "//", so ("set", 1, "spectrums")
                // gives "//smproj:set[1]/smproj:spectrums", which matches at any depth.
                _xPath += String.Format("/{0}:{1}", XmlNs, node);
            }
            else
            {
                _xPath += String.Format("[{0}]", node);
            }
        }

        public override string ToString()
        {
            return _xPath;
        }
    }
}
