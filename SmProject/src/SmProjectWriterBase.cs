/*
 * Writes an indented project XML file. WriteStartDocument opens the root element and writes a
 * closed parameters block from overridable properties. WriteStartSet opens a set that the caller
 * must close, and WriteSpectrum writes one spectrum as wrapped lines of frequency and acceleration
 * pairs. To lay out that raw text, the class reads two non-public XmlTextWriter fields by
 * reflection: the underlying TextWriter for direct output, and the element stack top for the
 * current depth.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace SmProject
{
    public class SmProjectWriterBase : XmlTextWriter
    {
        protected const int MaxXmlStringLength = 128;
        private readonly FieldInfo _infoTop;
        private readonly TextWriter _textWriter;

        public SmProjectWriterBase(string file)
            : base(file, Encoding.UTF8)
        {
            Formatting = Formatting.Indented;
            IndentChar = ' ';
            Indentation = 4;

            var info = typeof(XmlTextWriter).GetField("textWriter",
                BindingFlags.NonPublic | BindingFlags.Instance);
            _textWriter = info.GetValue(this) as TextWriter;
            _infoTop = typeof(XmlTextWriter).GetField("top",
                BindingFlags.NonPublic | BindingFlags.Instance);
            // This changes the current thread's culture, so every number formatted afterwards,
            // here and elsewhere, uses a dot as the decimal separator.
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
        }

        protected void Indent(bool beforeEndElement)
        {
            _textWriter.WriteLine();
            // Before an end tag the line is indented one level less so the closing tag lines up
            // with its start tag; at level 3 that is 8 spaces instead of 12.
            int indent = (beforeEndElement ? IndentLevel - 1 : IndentLevel) * Indentation;
            while (indent > 0)
            {
                _textWriter.Write(IndentChar);
                indent--;
            }
        }

        public override void WriteStartDocument()
        {
            base.WriteStartDocument();
            // The project element is left open here; only the parameters element is closed before
            // returning.
            WriteStartElement(XmlTags.Project);
            WriteAttributeString(@"xmlns", XmlAttributes.XmlNameSpace);
            WriteAttributeString(XmlAttributes.Version, XmlAttributes.VersionValue.ToString());
            WriteComment(String.Format("XSD Version release date {0:d}", XmlAttributes.VersionDate));
            WriteStartElement(XmlTags.Params);
            WriteElementString(XmlTags.TimeStep, TimeStep.ToString());
            WriteElementString(XmlTags.Duration, Duration.ToString());
            WriteElementString(XmlTags.Rise, Rise.ToString());
            WriteElementString(XmlTags.Decay, Decay.ToString());
            WriteElementString(XmlTags.Cutoff, Cutoff.ToString());
            WriteElementString(XmlTags.NumIter, NumIter.ToString());
            WriteElementString(XmlTags.RandomSeed, RandomSeed.ToString());
            WriteEndElement();
        }

        public void WriteStartSet(string name)
        {
            WriteStartElement(XmlTags.Set);
            WriteAttributeString(XmlAttributes.Name, name);
        }

        public void WriteSpectrum(string name, float damp, float[] arrFreq, float[] arrAccel, string color)
        {
            using (var pen = new Pen(Color.FromName(color), 2F)
                {
                    DashStyle = DashStyle.Solid
                })
            {
                WriteSpectrum(
                    name,
                    damp,
                    arrFreq.Select(x => (double)x).ToArray(),
                    arrAccel.Select(x => (double)x).ToArray(),
                    pen);
            }
        }

        protected void WriteSpectrum(string name, float damp, double[] arrFreq, double[] arrAccel, Pen pen)
        {
            WriteStartElement(XmlTags.Spectrum);
            WriteAttributeString(XmlAttributes.Name, name);
            WriteAttributeString(XmlAttributes.Damp, damp.ToString());
            WriteAttributeString(XmlAttributes.Color, pen.Color.Name);
            WriteAttributeString(XmlAttributes.Width, pen.Width.ToString());
            WriteAttributeString(XmlAttributes.Dash, pen.DashStyle.ToString());
            // Writing whitespace through the writer closes the pending start tag, so the raw
            // newlines and pairs sent straight to the TextWriter land in element content.
            WriteWhitespace(" ");
            // length tracks the characters on the current line, and a pair that would push it past
            // MaxXmlStringLength starts a new line first; with an indent of 12 and 8-character
            // pairs, 14 pairs fit (124) and the fifteenth wraps.
            var length = IndentLength;
            Indent(false);
            // arrFreq sets the pair count, so arrAccel must be at least as long.
            for (var i = 0; i < arrFreq.Length; i++)
            {
                var text = String.Format("{0} {1} ", arrFreq[i], arrAccel[i]);
                var textLength = text.Length;
                if (MaxXmlStringLength < (length + textLength))
                {
                    Indent(false);
                    length = IndentLength;
                }
                WriteRaw(text);
                length += textLength;
            }
            Indent(true);
            WriteEndElement();
        }

        protected virtual float TimeStep { get { return 0.01F; } }
        protected virtual float Duration { get { return 20F; } }
        protected virtual float Rise { get { return 4F; } }
        protected virtual float Decay { get { return 7F; } }
        protected virtual int Cutoff { get { return 25; } }
        protected virtual int NumIter { get { return 10; } }
        protected virtual int RandomSeed { get { return 123; } }

        protected int IndentLength { get { return IndentLevel * Indentation; } }
        protected int IndentLevel { get { return (int)_infoTop.GetValue(this); } }
    }
}
