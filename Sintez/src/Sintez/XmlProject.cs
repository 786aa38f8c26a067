/*
 * Writes a project as indented XML. Starting the document opens a project root that carries a
 * format version and a parameters block taken from application settings, and leaves that root
 * open. Callers then open and close sets, accelerogram groups and single accelerograms through
 * paired Start/End methods, and write groups of spectra taken from tree nodes. Numeric arrays go
 * out as raw text, wrapped by a line-length limit and indented from the base writer's private
 * nesting counter, which is read through reflection. The End methods only close the innermost open
 * element, so calls must nest correctly.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace Sintez
{
    internal struct XmlAttributes
    {
        // Имя атрибута, содержащего версию формата.
        public const string Version = "version";
        // Версия формата.
        public const int ProjectVersion = 2;

        // Атрибуты спектра и ускорения
        public const string Name = "name";
        public const string Damp = "damp";
        public const string Color = "color";
        public const string Width = "width";
        public const string Dash = "dash";
    }

    /// <summary>
    /// TimeStep through RandomSeed also serve as attribute names on accel elements.
    /// </summary>
    internal struct XmlTags
    {
        public const string Project = "project";
        public const string Params = "parameters";
        public const string Set = "set";

        public const string TimeStep = "time_step";
        public const string Duration = "duration";
        public const string Rise = "rise";
        public const string Decay = "decay";
        public const string Cutoff = "cutoff";
        public const string NumIter = "num_iter";
        public const string RandomSeed = "random_seed";

        public const string Spectrums = "spectrums";
        public const string Spectrum = "spectrum";

        public const string Accels = "accels";
        public const string Accel = "accel";
        public const string NumPoints = "num_points";

        public const string Data = "data";

        public const string CalcSpectrums = "calc_spectrums";
    }

    internal class XmlProjectWriter : XmlTextWriter
    {
        /// <summary>
        /// Limit on the length of a wrapped number line. The accel data breaks a line when the next
        /// value would reach this limit, and the spectrum data breaks only when it would exceed it.
        /// </summary>
        public const int MaxXmlStringLength = 128;

        /// <summary>
        /// Handle to XmlTextWriter's private "top" field; IndentLevel reads its value as the
        /// current depth.
        /// </summary>
        readonly FieldInfo _infoTop;
        /// <summary>
        /// The base writer's private text writer, which Indent uses to write newlines and spaces
        /// straight to the output.
        /// </summary>
        readonly TextWriter _textWriter;

        public XmlProjectWriter(string file) :
            base(file, System.Text.Encoding.UTF8)
        {
            // The same Indentation value drives both the base formatting and the manual indent in
            // Indent and IndentLength.
            Formatting = Formatting.Indented;
            IndentChar = ' ';
            Indentation = 4;

            // The constructor relies on XmlTextWriter having private instance fields named
            // textWriter and top.
            var textWriterField = typeof(XmlTextWriter).GetField("textWriter", BindingFlags.NonPublic | BindingFlags.Instance);
            _textWriter = (TextWriter)textWriterField.GetValue(this);

            _infoTop = typeof(XmlTextWriter).GetField("top", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Writes a newline, then IndentLevel × Indentation spaces, or one level fewer when a
        /// closing tag follows. For example, level 3 gives 12 spaces, or 8 before an end tag.
        /// </summary>
        public void Indent(bool beforeEndElement)
        {
            _textWriter.WriteLine();
            int indent = (beforeEndElement ? IndentLevel - 1 : IndentLevel) * Indentation;
            while (indent > 0)
            {
                _textWriter.Write(IndentChar);
                --indent;
            }
        }

        /// <summary>
        /// Column at which text starts after Indent(false); the wrapping loops use it as the
        /// starting line length.
        /// </summary>
        public int IndentLength 
        {
            get { return IndentLevel * Indentation; }
        }
        
        public int IndentLevel
        {
            get { return ((int)_infoTop.GetValue(this)); }
        }

        public override void WriteStartDocument()
        {
            base.WriteStartDocument();

            // The project root stays open, so everything written later goes inside it.
            WriteStartElement(XmlTags.Project);
            WriteAttributeString("xmlns", "http://www.vendor.example");
            WriteAttributeString(XmlAttributes.Version, XmlAttributes.ProjectVersion.ToString());
            WriteStartElement(XmlTags.Params);

            // ToString() uses the current culture, so the decimal separator follows the user's
            // locale.
            WriteElementString(XmlTags.TimeStep, Properties.Settings.Default.TimeStep.ToString());
            WriteElementString(XmlTags.Duration, Properties.Settings.Default.Duration.ToString());
            WriteElementString(XmlTags.Rise, Properties.Settings.Default.Rise.ToString());
            WriteElementString(XmlTags.Decay, Properties.Settings.Default.Decay.ToString());
            WriteElementString(XmlTags.Cutoff, Properties.Settings.Default.Cutoff.ToString());
            WriteElementString(XmlTags.NumIter, Properties.Settings.Default.NumIter.ToString());
            WriteElementString(XmlTags.RandomSeed, Properties.Settings.Default.RandomSeed.ToString());

            WriteEndElement();
        }

        public void WriteStartSet(string name)
        {
            WriteStartElement(XmlTags.Set);
            WriteAttributeString(XmlAttributes.Name, name);
        }

        public void WriteEndSet()
        {
            WriteEndElement();
        }

        public void WriteStartAccels()
        {
            WriteStartElement(XmlTags.Accels);
        }

        public void WriteEndAccels()
        {
            WriteEndElement();
        }

        public void WriteEndAccel()
        {
            WriteEndElement();
        }

        /// <summary>
        /// The accel element stays open after this method and must be closed by WriteEndAccel.
        /// </summary>
        public void WriteStartAccel(Accel acc)
        {
            WriteStartElement(XmlTags.Accel);
            WriteAttributeString(XmlAttributes.Name, acc.Name);

            WriteAttributeString(XmlTags.TimeStep, acc.m_fSampleTime.ToString());
            WriteAttributeString(XmlTags.NumPoints, acc.m_nNumPoints.ToString());
            WriteAttributeString(XmlTags.Rise, acc.m_fRise.ToString());
            WriteAttributeString(XmlTags.Decay, acc.m_fDecay.ToString());
            WriteAttributeString(XmlTags.Cutoff, acc.m_fCutFreq.ToString());
            WriteAttributeString(XmlTags.NumIter, acc.m_nIterAll.ToString());
            WriteAttributeString(XmlTags.RandomSeed, acc.m_nRandomSeed.ToString());

            WriteStartElement(XmlTags.Data);
            // Writing whitespace ends the pending start tag, so the text that Indent writes
            // directly lands inside the data element.
            WriteWhitespace(" ");
            Indent(false);

            // With a limit of 128 and an indent of 16, a six-character value such as "0.125 "
            // starts a new line once lineLength reaches 122.
            int lineLength = IndentLength;
            for (int i = 0; i < acc.GetCount(); i++)
            {
                string num = string.Format("{0} ", acc.arrValues[i]);
                int len = num.Length;
                if (MaxXmlStringLength <= lineLength + len) {
                    Indent(false);
                    lineLength = IndentLength;
                }
                WriteRaw(num);
                lineLength += len;
            }

            // Puts the data element's closing tag on its own line at its opening tag's depth.
            Indent(true);
            WriteEndElement();
        }

        /// <summary>
        /// Writes one element named tagName. Inside it, each child node becomes a spectrum element
        /// with its name, damping and pen style, and frequency/acceleration pairs are written
        /// straight in as text.
        /// </summary>
        public void WriteSpectrums(TreeNode parentNode, string tagName)
        {
            WriteStartElement(tagName);

            foreach (TreeNode node in parentNode.Nodes)
            {
                var spectrum = node.Spectrum();

                WriteStartElement(XmlTags.Spectrum);
                WriteAttributeString(XmlAttributes.Name, node.Name);

                // записали затухание
                WriteAttributeString(XmlAttributes.Damp, spectrum.Damping.ToString());

                // записали параметры пера
                WriteAttributeString(XmlAttributes.Color, spectrum.pen.Color.Name);
                WriteAttributeString(XmlAttributes.Width, spectrum.pen.Width.ToString());
                WriteAttributeString(XmlAttributes.Dash, spectrum.pen.DashStyle.ToString());

                // записали данные
                WriteWhitespace(" ");

                int lineLength = IndentLength;
                Indent(false);

                for (int i = 0; i < spectrum.GetCount(); i++)
                {
                    string num = string.Format("{0} {1} ", spectrum.arrFreq[i], spectrum.arrAccel[i]);
                    int len = num.Length;
                    // Strict comparison: with lineLength 120 and an eight-character pair, the line
                    // grows to exactly 128 without a break.
                    if (MaxXmlStringLength < lineLength + len)
                    {
                        Indent(false);
                        lineLength = IndentLength;
                    }
                    WriteRaw(num);
                    lineLength += len;
                }

                // Aligns the spectrum's closing tag with its opening tag before closing it.
                Indent(true);
                WriteEndElement();
            }

            WriteEndElement();
        }
    }
}
