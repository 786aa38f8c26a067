using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace math_sintez_console_calculator.Structures
{
  /// <summary>
  /// A response spectrum of one damping: frequencies and accelerations as boxed doubles, drawn
  /// with pen.
  /// </summary>
  public class Spectrum
  {
    public float Damping;
    public ArrayList arrFreq = new ArrayList();
    public ArrayList arrAccel = new ArrayList();
    public Pen pen;

    public int GetCount()
    {
      return arrFreq.Count;
    }
  }

  /// <summary>
  /// The spectra of one set, for instance one per damping.
  /// </summary>
  public class SpectrumSet
  {
    public List<Spectrum> arrSpectra = new List<Spectrum>();
  }

  /// <summary>
  /// An acceleration record: its values as boxed doubles, m_fSampleTime seconds apart, and the
  /// parameters it was synthesized with.
  /// </summary>
  public class Accel
  {
    public string Name;
    public float m_fSampleTime;
    public float m_fRise;
    public float m_fDecay;
    public float m_fCutFreq;
    public int m_nNumPoints;
    public int m_nIterAll;
    public int m_nRandomSeed;
    public ArrayList arrValues = new ArrayList();

    public int GetCount()
    {
      return arrValues.Count;
    }
  }

  /// <summary>
  /// What the check of records works on, per direction: the target set, the records and each
  /// record's calculated spectra, in the records' order.
  /// </summary>
  public class CriteriaCheckData
  {
    public SpectrumSet specSetX;
    public SpectrumSet specSetY;
    public SpectrumSet specSetZ;
    public List<Accel> listAccelX = new List<Accel>();
    public List<Accel> listAccelY = new List<Accel>();
    public List<Accel> listAccelZ = new List<Accel>();
    public List<SpectrumSet> listSetXc = new List<SpectrumSet>();
    public List<SpectrumSet> listSetYc = new List<SpectrumSet>();
    public List<SpectrumSet> listSetZc = new List<SpectrumSet>();
  }
}
