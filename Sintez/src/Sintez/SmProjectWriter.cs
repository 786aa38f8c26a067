/*
 * Writes project XML through SmProject.SmProjectWriterBase, supplying its generation parameters
 * from user settings and adding elements for accelerograms and spectrum sets. Each end method
 * issues exactly one WriteEndElement, so callers must pair calls in nesting order:
 * WriteStartAccels, then WriteStartAccel and WriteEndAccel per accelerogram, then WriteEndAccels.
 * WriteEndSet likewise closes one element.
 */
using System.Linq;
using System.Windows.Forms;


namespace Sintez
{
    public class SmProjectWriter : SmProject.SmProjectWriterBase
    {        
        public SmProjectWriter(string file)
            : base(file)
        {
           
        }

        /// <summary>
        /// Each parameter is read from settings whenever the base class asks, so changes made
        /// before writing take effect.
        /// </summary>
        protected override float TimeStep
        {
            get { return Properties.Settings.Default.TimeStep; }
        }

        protected override float Duration
        {
            get { return Properties.Settings.Default.Duration; }
        }

        protected override float Rise
        {
            get { return Properties.Settings.Default.Rise; }
        }

        protected override float Decay
        {
            get { return Properties.Settings.Default.Decay; }
        }

        protected override int Cutoff
        {
            get { return Properties.Settings.Default.Cutoff; }
        }

        protected override int NumIter
        {
            get { return Properties.Settings.Default.NumIter; }
        }

        protected override int RandomSeed
        {
            get { return Properties.Settings.Default.RandomSeed; }
        }

        public void WriteEndSet()
        {
            WriteEndElement();
        }

        public void WriteStartAccels()
        {
            WriteStartElement("accels");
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
        /// Writes the accel attributes from the Accel fields in the current culture's number
        /// format, then a complete data child, and leaves accel open for WriteEndAccel.
        /// </summary>
        public void WriteStartAccel(Accel acc)
        {
            WriteStartElement("accel");
            WriteAttributeString("name", acc.Name);
            WriteAttributeString("time_step", acc.m_fSampleTime.ToString());
            WriteAttributeString("num_points", acc.m_nNumPoints.ToString());
            WriteAttributeString("rise", acc.m_fRise.ToString());
            WriteAttributeString("decay", acc.m_fDecay.ToString());
            WriteAttributeString("cutoff", acc.m_fCutFreq.ToString());
            WriteAttributeString("num_iter", acc.m_nIterAll.ToString());
            WriteAttributeString("random_seed", acc.m_nRandomSeed.ToString());

            WriteStartElement("data");
            WriteWhitespace(" ");
            Indent(false);
            // Values go out raw, each followed by a space. previousLength tracks the line width
            // starting from IndentLength; when the next value would bring it to MaxXmlStringLength
            // or beyond, Indent(false) is called and the width reset. Example: with limit 80,
            // indent 4 and ten-character values, the width is 74 after seven values, and the
            // eighth would give 84, so it follows a fresh Indent.
            int previousLength = IndentLength;
            // arrValues must hold at least m_nNumPoints entries.
            for (int i = 0; i < acc.m_nNumPoints; i++)
            {
                string str = string.Format("{0} ", acc.arrValues[i]);
                int strLength = str.Length;

                if (MaxXmlStringLength <= (previousLength + strLength))
                {
                    Indent(false);
                    previousLength = IndentLength;
                }

                WriteRaw(str);
                previousLength += strLength;
            }
            Indent(true);

            WriteEndElement();
        }

        public void WriteSpectrums(TreeNode parentNode, string tagName)
        {
            WriteStartElement(tagName);

            // One spectrum per child node, named by the node's Name; Cast<double> throws
            // InvalidCastException if any list entry is not a boxed double.
            foreach (TreeNode node in parentNode.Nodes)
            {
                Spectrum spectrum = node.Spectrum();
                WriteSpectrum(node.Name, spectrum.Damping, spectrum.arrFreq.Cast<double>().ToArray(), spectrum.arrAccel.Cast<double>().ToArray(), spectrum.pen);
            }

            WriteEndElement();
        }
    }
}
