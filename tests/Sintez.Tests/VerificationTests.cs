using System;
using System.Linq;
using math_sintez_console_calculator.Structures;
using math_sintez_console_calculator.Verification;
using Xunit;

namespace Sintez.Tests
{
    /// <summary>
    /// The rules of the check engine: each criterion on both sides of its limit, the flag layout,
    /// the order of correlation pairs and the "not evaluated" marker.
    /// </summary>
    public class VerificationTests
    {
        static Accel Record(float step, params double[] values)
        {
            var acc = new Accel { Name = "r", m_fSampleTime = step, m_nNumPoints = values.Length };
            acc.arrValues.AddRange(values.Cast<object>().ToArray());
            return acc;
        }

        static SpectrumSet Set(float damping, double[] freq, double[] accel)
        {
            var spectrum = new Spectrum { Damping = damping };
            spectrum.arrFreq.AddRange(freq.Cast<object>().ToArray());
            spectrum.arrAccel.AddRange(accel.Cast<object>().ToArray());
            var set = new SpectrumSet();
            set.arrSpectra.Add(spectrum);
            return set;
        }

        static readonly double[] Freq = { 1, 2, 3 };
        static readonly SpectrumSet Target = Set(0.05f, Freq, new double[] { 2, 2, 1 });

        /// <summary>
        /// Checks the X records, each with its calculated set, against Target with the given flags;
        /// the results that result picks.
        /// </summary>
        static gcResCheckCrit CheckX(long flags, Func<VerificationResults, gcResCheckCrit> result, Accel[] records, params SpectrumSet[] calculated)
        {
            var data = new CriteriaCheckData { specSetX = Target, specSetY = new SpectrumSet(), specSetZ = new SpectrumSet() };
            data.listAccelX.AddRange(records);
            data.listSetXc.AddRange(calculated);
            using (var verification = new Verification()) {
                verification.SetData(data);
                return result(verification.Check(flags));
            }
        }

        static object[] Values(gcDirection dir) { return dir.value.Cast<object>().ToArray(); }
        static bool[] Passes(gcDirection dir) { return dir.res.Cast<bool>().ToArray(); }

        [Fact]
        public void FlagsAreDecodedPerDocumentAndCriterion()
        {
            Accel[] records = { Record(0.01f, 1, -1) };
            // SEI from bit 16: Duration, TimeStep; bit 17 is SEI's TimeStep alone.
            var results = CheckX(1L << 17, r => r.SEI.TimeStep, records);
            Assert.True(results.used);
            Assert.False(CheckX(1L << 17, r => r.MR.TimeStep, records).used);
            // MR from bit 4: TimeStep, ZPA, ...; RSdiff_LFW (bit 9) is never evaluated.
            Assert.True(CheckX(1L << 4, r => r.MR.TimeStep, records).used);
            Assert.False(CheckX(1L << 9, r => r.MR.RSdiff_LFW, records).used);
            // RB from bit 0: ZPA; ASCE from bit 11: ZPA.
            Assert.True(CheckX(1L, r => r.RB.ZPA, records).used);
            Assert.True(CheckX(1L << 11, r => r.ASCE.ZPA, records).used);
            Assert.False(CheckX(1L << 11, r => r.RB.ZPA, records).used);
            Assert.NotNull(CheckX(0, r => r.SEI.PSD, records).dirZ);
        }

        [Fact]
        public void RecordCriteriaPassOnTheirSideOfTheLimit()
        {
            var step = CheckX(1L << 4, r => r.MR.TimeStep, new[] { Record(0.01f, 1), Record(0.02f, 1) });
            Assert.Equal(new[] { true, false }, Passes(step.dirX));
            Assert.Equal("<= 0.01", step.dirX.standard);

            // Target ZPA: the acceleration at the highest frequency, 1.
            var zpa = CheckX(1L, r => r.RB.ZPA, new[] { Record(0.01f, 0.2, -1.0), Record(0.01f, 0.9, -0.5) });
            Assert.Equal(new object[] { 1.0, 0.9 }, Values(zpa.dirX));
            Assert.Equal(new[] { true, false }, Passes(zpa.dirX));

            // Constant amplitude: the Arias intensity grows evenly, 5 % to 75 % is 0.7 of the length.
            double[] ten = Enumerable.Repeat(1.0, 1001).ToArray(), five = Enumerable.Repeat(1.0, 501).ToArray();
            var duration = CheckX(1L << 16, r => r.SEI.Duration, new[] { Record(0.01f, ten), Record(0.01f, five) });
            Assert.Equal(7.0, (double)duration.dirX.value[0], 1);
            Assert.Equal(3.5, (double)duration.dirX.value[1], 1);
            Assert.Equal(new[] { true, false }, Passes(duration.dirX));
        }

        [Fact]
        public void SpectraAreComparedAtEqualDampingWithLinearInterpolation()
        {
            Accel[] records = Enumerable.Range(0, 5).Select(i => Record(0.01f, 1)).ToArray();
            // Calculated at other frequencies: at 1, 2, 3 Hz it interpolates to 2.2, 2.4, 1.2.
            SpectrumSet between = Set(0.05f, new[] { 0.5, 1.5, 2.5, 3.5 }, new[] { 2.0, 2.4, 2.4, 0.0 });
            SpectrumSet high = Set(0.05f, Freq, new[] { 2.8, 2.0, 1.0 });
            SpectrumSet low = Set(0.05f, Freq, new[] { 1.6, 2.0, 1.0 });
            SpectrumSet otherDamping = Set(0.02f, Freq, new[] { 2.0, 2.0, 1.0 });
            // The fifth record has no calculated spectra at all.
            SpectrumSet[] calculated = { between, high, low, otherDamping };
            var ratio = CheckX(1L << 1, r => r.RB.RSratio, records, calculated);
            var diff = CheckX(1L << 2, r => r.RB.RSdiff, records, calculated);
            double notEvaluated = gcDirection.NotEvaluated;
            Assert.Equal(new object[] { 1.1, 1.0, 0.8, notEvaluated, notEvaluated }, Values(ratio.dirX));
            Assert.Equal(new object[] { 1.2, 1.4, 1.0, notEvaluated, notEvaluated }, Values(diff.dirX));
            Assert.Equal(new[] { true, true, false, false, false }, Passes(ratio.dirX));
            Assert.Equal(new[] { true, false, true, false, false }, Passes(diff.dirX));
            // "Not evaluated" reads from an empty prefix before the marker.
            Assert.Equal("", diff.dirX.valueName[2]);
        }

        [Fact]
        public void CorrelationPairsRunXYThenYZThenZX()
        {
            Accel x = Record(0.01f, 1, 2, 3, 4), y1 = Record(0.01f, 1, 2, 3, 4, 9), y2 = Record(0.01f, 1, -1, -1, 1), z = Record(0.01f, 4, 3, 2, 1);
            var data = new CriteriaCheckData { specSetX = Target, specSetY = Target, specSetZ = Target };
            data.listAccelX.Add(x);
            data.listAccelY.AddRange(new[] { y1, y2 });
            data.listAccelZ.Add(z);
            using (var verification = new Verification()) {
                verification.SetData(data);
                var corr = verification.Check(1L << 3).RB.Correlation;
                // X-Y: x with y1 (over the common length), x with y2.
                Assert.Equal(new object[] { 1.0, 0.0 }, Values(corr.dirX));
                Assert.Equal(new[] { false, true }, Passes(corr.dirX));
                // Y-Z: y1 with z, y2 with z; Z-X: z with x.
                Assert.Equal(new object[] { -1.0, 0.0 }, Values(corr.dirY));
                Assert.Equal(new object[] { -1.0 }, Values(corr.dirZ));
            }
        }
    }
}
