/*
 * Exports spectra as text, one line per frequency of the first spectrum, holding that frequency
 * and each spectrum's acceleration, tab-separated with four decimals. SintezM mode prepends the
 * set name, a counts line and the damping values. Errors while writing are shown in a message box
 * instead of thrown, and the file is closed either way.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Sintez
{
    internal static class SpectraWriter
    {
        public static void Write(Spectrum[] arrSpectra, string filePath, SpectraExportMode mode, string setName)
        {
            // Outside the try, so a bad path or an empty array throws to the caller, an empty array
            // before the file is opened.
            ArrayList frequencies = arrSpectra[0].arrFreq;
            StreamWriter fileStream = new StreamWriter(filePath);

            try
            {
                if (mode == SpectraExportMode.SintezM)
                {
                    string str;

                    fileStream.WriteLine(setName);
                    // With 100 frequencies and 3 spectra this line reads 100 3 0.
                    fileStream.WriteLine(frequencies.Count.ToString() + ' ' + arrSpectra.Length + " 0");
                    str = arrSpectra.Aggregate(string.Empty, (current, spec) => current + spec.Damping.ToString() + ' ');
                    fileStream.WriteLine(str);
                }

                for (int i = 0; i < frequencies.Count; i++)
                {
                    string str = ((double)frequencies[i]).ToString("F4");
                    // Every spectrum is indexed by the first one's frequency positions.
                    str = arrSpectra.Aggregate(str, (current, spec) => current + '\t' + ((double)spec.arrAccel[i]).ToString("F4"));
                    fileStream.WriteLine(str);
                }
            }
            catch (Exception ex)
            {
                Program.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                fileStream.Close();
            }
        }
    }
}
