using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sintez;
using Sintez.Properties;
using math_sintez_console_calculator.Structures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sintez.Tests
{
    /// <summary>
    /// What the tests start from: the culture as Program sets it behind the licence check, and a
    /// project of three sets X, Y and Z, each with a target spectrum (damping 0.05) and two records,
    /// every record with its calculated spectrum but the second of Z.
    /// </summary>
    static class Sample
    {
        public static readonly float[] Freq = Enumerable.Range(0, 20).Select(k => (float)(0.5 * Math.Pow(1.3, k))).ToArray();
        public static readonly float[] Target = Freq.Select(f => (float)(0.3 + 0.7 * Math.Exp(-Math.Pow(Math.Log(f / 5), 2)))).ToArray();
        public static readonly string[] Sets = { "X", "Y", "Z" };

        public static void SetCulture(string locale)
        {
            Settings.Default.Locale = locale;
            Resources.Culture = new CultureInfo(locale);
            Resources.Culture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = Resources.Culture;
            Thread.CurrentThread.CurrentUICulture = Resources.Culture;
        }

        /// <summary>
        /// Noise under a rise-hold-decay envelope, scaled to the given peak.
        /// </summary>
        public static Accel Record(string name, int seed, double peak, float step = 0.01f, int count = 2000)
        {
            var random = new Random(seed);
            double[] values = Enumerable.Range(0, count)
                .Select(i => Math.Min(1.0, Math.Min(i / 400.0, (count - i) / 700.0)) * (random.NextDouble() * 2 - 1)).ToArray();
            double max = values.Max(Math.Abs);
            var acc = new Accel { Name = name, m_fSampleTime = step, m_nNumPoints = count, m_fRise = 4, m_fDecay = 7, m_fCutFreq = 25, m_nIterAll = 10, m_nRandomSeed = seed };
            acc.arrValues.AddRange(values.Select(v => (object)Math.Round(v * peak / max, 5)).ToArray());
            return acc;
        }

        /// <summary>
        /// Record j of set i: peak 0.33 or 0.25, calculated spectrum 1.05 or 0.85 times the target.
        /// </summary>
        public static Accel RecordOf(int set, int j)
        {
            return Record(Sets[set] + (j + 1), 10 * set + j, j == 0 ? 0.33 : 0.25);
        }

        public static string WriteProject()
        {
            string file = Path.GetTempFileName();
            using (var writer = new SmProjectWriter(file)) {
                writer.WriteStartDocument();
                for (int i = 0; i < Sets.Length; i++) {
                    writer.WriteStartSet(Sets[i]);
                    writer.WriteStartElement("spectrums");
                    writer.WriteSpectrum("target " + Sets[i], 0.05f, Freq, Target, "Red");
                    writer.WriteEndElement();
                    writer.WriteStartAccels();
                    for (int j = 0; j < 2; j++) {
                        writer.WriteStartAccel(RecordOf(i, j));
                        if (i < 2 || j == 0) {
                            writer.WriteStartElement("calc_spectrums");
                            writer.WriteSpectrum("calc", 0.05f, Freq, Target.Select(a => a * (j == 0 ? 1.05f : 0.85f)).ToArray(), "Blue");
                            writer.WriteEndElement();
                        }
                        writer.WriteEndAccel();
                    }
                    writer.WriteEndAccels();
                    writer.WriteEndSet();
                }
                writer.WriteEndDocument();
            }
            return file;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs action and closes the message boxes (the framework's own forms) it shows; returns how
        /// many there were.
        /// </summary>
        public static int CountMessageBoxes(Action action)
        {
            int count = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 }) {
                timer.Tick += (sender, e) => {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Assembly == typeof(Form).Assembly).ToList()) {
                        count++;
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return count;
        }
    }
}
