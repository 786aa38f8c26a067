using System;
using System.Collections.Generic;
using System.Linq;
using math_sintez_console_calculator.Structures;

namespace math_sintez_console_calculator.Verification
{
  /// <summary>
  /// The criteria; the names are those of the DocumentResults fields.
  /// </summary>
  public enum Criterion
  {
    TimeStep, ZPA, Duration, RSratio, RSdiff, Correlation, RSdiff_LFW, Centering, PSD
  }

  /// <summary>
  /// The values of the criteria, computed from the records and spectra of each direction, and the
  /// limits they are held to (the same for every document). NaN stands for a value that cannot be
  /// computed.
  /// </summary>
  public static class Criteria
  {
    /// <summary>
    /// Each document's criteria in the order of its flag bits: RB from bit 0, MR from bit 4, ASCE
    /// from bit 11, SEI from bit 16.
    /// </summary>
    public static readonly Criterion[][] Documents =
    {
      new[] { Criterion.ZPA, Criterion.RSratio, Criterion.RSdiff, Criterion.Correlation },
      new[] { Criterion.TimeStep, Criterion.ZPA, Criterion.RSratio, Criterion.RSdiff, Criterion.Correlation, Criterion.RSdiff_LFW, Criterion.Centering },
      new[] { Criterion.ZPA, Criterion.RSratio, Criterion.RSdiff, Criterion.Correlation, Criterion.PSD },
      new[] { Criterion.Duration, Criterion.TimeStep, Criterion.RSratio, Criterion.RSdiff, Criterion.Correlation, Criterion.RSdiff_LFW, Criterion.PSD },
    };

    /// <summary>
    /// The standard shown beside each value and the rule a value passes by. RSdiff_LFW, Centering
    /// and PSD have none: they are not evaluated.
    /// </summary>
    public static readonly Dictionary<Criterion, Tuple<string, Func<double, bool>>> Limits =
      new Dictionary<Criterion, Tuple<string, Func<double, bool>>>
      {
        { Criterion.TimeStep, Tuple.Create<string, Func<double, bool>>("<= 0.01", v => v <= 0.01) },
        { Criterion.ZPA, Tuple.Create<string, Func<double, bool>>(">= 1.0", v => v >= 1.0) },
        { Criterion.Duration, Tuple.Create<string, Func<double, bool>>(">= 6", v => v >= 6) },
        { Criterion.RSratio, Tuple.Create<string, Func<double, bool>>(">= 0.9", v => v >= 0.9) },
        { Criterion.RSdiff, Tuple.Create<string, Func<double, bool>>("<= 1.3", v => v <= 1.3) },
        { Criterion.Correlation, Tuple.Create<string, Func<double, bool>>("|r| <= 0.3", v => Math.Abs(v) <= 0.3) },
      };

    /// <summary>
    /// The values of the X, Y and Z directions: one per record, or for correlation one per pair
    /// of records of X-Y, Y-Z and Z-X, the first direction's record outermost.
    /// </summary>
    public static double[][] Values(Criterion crit, CriteriaCheckData data)
    {
      List<Accel>[] accels = { data.listAccelX, data.listAccelY, data.listAccelZ };
      SpectrumSet[] targets = { data.specSetX, data.specSetY, data.specSetZ };
      List<SpectrumSet>[] calculated = { data.listSetXc, data.listSetYc, data.listSetZc };
      double[][] values = new double[3][];
      for (int d = 0; d < 3; d++)
      {
        List<Accel> records = accels[d];
        SpectrumSet target = targets[d] ?? new SpectrumSet();
        Func<int, SpectrumSet> calc = i => i < calculated[d].Count ? calculated[d][i] : null;
        switch (crit)
        {
          case Criterion.TimeStep:
            values[d] = records.Select(acc => (double)acc.m_fSampleTime).ToArray();
            break;
          case Criterion.ZPA:
            values[d] = records.Select(acc => ZpaRatio(acc, target)).ToArray();
            break;
          case Criterion.Duration:
            values[d] = records.Select(StrongMotionDuration).ToArray();
            break;
          case Criterion.RSratio:
            values[d] = records.Select((acc, i) => Ratios(calc(i), target).DefaultIfEmpty(double.NaN).Min()).ToArray();
            break;
          case Criterion.RSdiff:
            values[d] = records.Select((acc, i) => Ratios(calc(i), target).DefaultIfEmpty(double.NaN).Max()).ToArray();
            break;
          case Criterion.Correlation:
            values[d] = records.SelectMany(a => accels[(d + 1) % 3].Select(b => Correlation(a, b))).ToArray();
            break;
          default:
            return null;
        }
      }
      return values;
    }

    /// <summary>
    /// The record's peak absolute acceleration over the target's ZPA, the acceleration at the
    /// highest frequency of its first spectrum.
    /// </summary>
    public static double ZpaRatio(Accel acc, SpectrumSet target)
    {
      if (target.arrSpectra.Count == 0 || target.arrSpectra[0].GetCount() == 0 || acc.GetCount() == 0)
        return double.NaN;
      Spectrum spectrum = target.arrSpectra[0];
      List<double> freq = spectrum.arrFreq.Cast<double>().ToList();
      double zpa = (double)spectrum.arrAccel[freq.IndexOf(freq.Max())];
      return acc.arrValues.Cast<double>().Max(a => Math.Abs(a)) / zpa;
    }

    /// <summary>
    /// Time for the Arias intensity (integral of a^2 dt) to grow from 5 % to 75 % of its total.
    /// </summary>
    public static double StrongMotionDuration(Accel acc)
    {
      double[] a = acc.arrValues.Cast<double>().ToArray();
      double total = a.Sum(x => x * x);
      if (total == 0)
        return double.NaN;
      double sum = 0;
      int start = -1;
      for (int i = 0; i < a.Length; i++)
      {
        sum += a[i] * a[i];
        if (start < 0 && sum >= 0.05 * total)
          start = i;
        if (sum >= 0.75 * total)
          return (i - start) * acc.m_fSampleTime;
      }
      return double.NaN;
    }

    /// <summary>
    /// Calculated over target at each frequency of each target spectrum that has a calculated
    /// spectrum of equal damping; the calculated value is interpolated linearly, and frequencies
    /// outside its range are left out.
    /// </summary>
    public static IEnumerable<double> Ratios(SpectrumSet calc, SpectrumSet target)
    {
      if (calc == null)
        yield break;
      foreach (Spectrum t in target.arrSpectra)
      {
        Spectrum c = calc.arrSpectra.FirstOrDefault(s => s.Damping == t.Damping);
        if (c == null)
          continue;
        for (int j = 0; j < t.GetCount(); j++)
        {
          double value = Interpolate(c, (double)t.arrFreq[j]);
          if (!double.IsNaN(value))
            yield return value / (double)t.arrAccel[j];
        }
      }
    }

    static double Interpolate(Spectrum s, double f)
    {
      for (int k = 0; k < s.GetCount(); k++)
      {
        double f1 = (double)s.arrFreq[k];
        if (f1 == f)
          return (double)s.arrAccel[k];
        if (k > 0 && f1 > f)
        {
          double f0 = (double)s.arrFreq[k - 1];
          if (f0 > f)
            break;
          double a0 = (double)s.arrAccel[k - 1];
          return a0 + ((double)s.arrAccel[k] - a0) * (f - f0) / (f1 - f0);
        }
      }
      return double.NaN;
    }

    /// <summary>
    /// Pearson coefficient of two records over their common length.
    /// </summary>
    public static double Correlation(Accel a, Accel b)
    {
      int n = Math.Min(a.GetCount(), b.GetCount());
      double[] x = a.arrValues.Cast<double>().Take(n).ToArray();
      double[] y = b.arrValues.Cast<double>().Take(n).ToArray();
      if (n < 2)
        return double.NaN;
      double mx = x.Average(), my = y.Average(), sxy = 0, sxx = 0, syy = 0;
      for (int i = 0; i < n; i++)
      {
        sxy += (x[i] - mx) * (y[i] - my);
        sxx += (x[i] - mx) * (x[i] - mx);
        syy += (y[i] - my) * (y[i] - my);
      }
      return sxx == 0 || syy == 0 ? double.NaN : sxy / Math.Sqrt(sxx * syy);
    }
  }
}
