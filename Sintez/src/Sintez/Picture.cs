/*
 * Renders one or more X/Y series as a line chart into an off-screen GDI+ buffer tied to a Windows
 * Forms control, with linear, semi-log or log-log axes. The constructor records each series'
 * extents, allocates and whitens the buffer and fixes the margins. A public Plot method then
 * autoscales the axes into shared fields (axis ends, grid steps, decade exponents, pixel scales),
 * which the data, grid, label and title helpers all read. Each Plot method autoscales, computes
 * scales, moves the origin to the frame's top-left corner, draws data, grid, labels, title and
 * frame, then resets the transform. PlotData turns ArrayLists of doubles into the plotted float
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Sintez {
    /// <summary>
    /// The buffer is cleared only in the constructor, so calling a second Plot method on the same
    /// instance draws over the first chart.
    /// </summary>
    internal class Picture {
        /// <summary>
        /// Fraction of the control width given to the frame. With a width of 800 the frame is 720
        /// px wide and starts 3 * _shiftX = 60 px from the left.
        /// </summary>
        private const float _frameXcoef = 0.9f; 
        /// <summary>
        /// Fraction of the control height given to the frame; it is also the frame-bottom y used as
        /// the baseline for data and for X tick labels.
        /// </summary>
        public const float FrameYcoef = 0.7f;

        private readonly List<PlotData> _data;
        /// <summary>
        /// One entry per series, in _data order; the Plot methods reduce these with Max/Min to get
        /// the extent over all series.
        /// </summary>
        private float[] _maxX;
        private float[] _maxY;
        private float[] _minX;
        private float[] _minY;

        private readonly Font _drawFont;
        private readonly SolidBrush _drawBrush;
        private readonly StringFormat _sf = 
        new StringFormat(StringFormatFlags.DirectionVertical);

        /// <summary>
        /// Pixels per axis unit on a linear axis, or pixels per decade on a log axis.
        /// </summary>
        private float _scaleX;
        private float _scaleY;
        /// <summary>
        /// Axis ends after autoscaling. _newminX and _newminY are set only by the log paths, so the
        /// linear grid and frame read zero on a fresh instance, or whatever an earlier log plot
        /// left.
        /// </summary>
        private float _newminX;
        private float _newmaxX;
        private float _newminY;
        private float _newmaxY;
        /// <summary>
        /// Grid steps from AutoscaleLinear; a minor step is 1/5, 1/4 or 1/5 of the major step.
        /// </summary>
        private float _majorY;
        private float _minorY;
        private float _majorX;
        private float _minorX;
        private readonly Control _control;
        /// <summary>
        /// Margins fixed from the control size at construction; the frame size is recomputed from
        /// the current size on each Plot call.
        /// </summary>
        private readonly float _shiftX;
        private readonly float _shiftY;
        /// <summary>
        /// Decade exponents of the log-axis ends: the axis runs from 10^powerMin to 10^powerMax.
        /// </summary>
        private int _powerMinX;
        private int _powerMaxX;
        private int _powerMinY;
        private int _powerMaxY;
        private readonly Pen _penMajor;
        private readonly Pen _penMinor;
        /// <summary>
        /// Scratch size overwritten by every label measurement.
        /// </summary>
        private SizeF _stringSize;
        private readonly string _lX;
        private readonly string _lY;
        private readonly string _title;
        private readonly BufferedGraphics _buffer;
        /// <summary>
        /// True when any series has a negative Y. The linear plot then centres zero and mirrors the
        /// Y range; PlotLabelYLin also reads it.
        /// </summary>
        private bool HasNegativeValues { get; set; }

        /// <summary>
        /// Each series must have at least one X and one Y value, because SetMax and the negative
        /// check call Max/Min, which throw on an empty array.
        /// </summary>
        public Picture(Control control, List<PlotData> data, 
            string labelX = null, string labelY = null, string title = null) {
            _control = control;
            Graphics gr = _control.CreateGraphics();
            _data = data;
            _lX = labelX;
            _lY = labelY;
            _title = title;
 
            _drawFont = new Font("Arial", 8);
            _drawBrush = new SolidBrush(Color.Black);

            SetMax();
            HasNegativeValues = _data.Any(dat => dat.Y.Min() < 0);
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            // The buffer covers the control's display rectangle as it is at construction.
            _buffer = currentContext.Allocate(gr, _control.DisplayRectangle);
            _buffer.Graphics.Clear(Color.White);
            // For a 800x400 control: _shiftX = 0.1 / 4 * 800 = 20 and _shiftY = 60, so the frame's
            // top-left corner lands at (60, 60).
            _shiftX = (1 - _frameXcoef) / 4 * _control.Width;
            _shiftY = 0.15F * _control.Height;
            _penMajor = new Pen(Color.Gray) {DashStyle = DashStyle.Dash};
            _penMinor = new Pen(Color.Gray) {DashStyle = DashStyle.Dot};
        }

        /// <summary>
        /// Releases the buffer when the object is collected. Fonts, pens and the Graphics from
        /// CreateGraphics are not released here.
        /// </summary>
        ~Picture() { _buffer?.Dispose();}

        /// <summary>
        /// Nothing in this class calls Render, so the holder must copy the buffer to the screen.
        /// </summary>
        public BufferedGraphics Buffer { get { return _buffer; } }


        private void SetMax() {
            _maxX = new float[_data.Count];
            _minX = new float[_data.Count];
            _maxY = new float[_data.Count];
            _minY = new float[_data.Count];
            int i = 0;
            foreach (var dat in _data) {
                _maxX[i] = dat.X.Max();
                _minX[i] = dat.X.Min();
                // Stores the largest magnitude instead of the plain maximum, so that a series
                // reaching -50 but only +10 gets a Y axis tall enough for both halves.
                _maxY[i] = Math.Max(dat.Y.Max(), Math.Abs(dat.Y.Min()));
                _minY[i] = dat.Y.Min();
                i++;
            }
        }
        /// <summary>
        /// Centres the label under the middle of the frame. The y value is relative to the
        /// translated origin, which puts the label near the control's bottom edge.
        /// </summary>
        private void PlotLabelXLin() {
            if (_lX == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_lX, _drawFont);
            _buffer.Graphics.DrawString(_lX, _drawFont, _drawBrush,
                _scaleX * _newmaxX / 2 - _stringSize.Width / 2,
                _control.Height - _stringSize.Height - 1.2F * _shiftY
                );
        }

        /// <summary>
        /// Rotating by 180 degrees maps (a, b) to (-a, -b). Combined with vertical string direction
        /// this makes the text read bottom to top, so the coordinates passed are negated positions
        /// in the left margin.
        /// </summary>
        private void PlotLabelYLin() {
            if (_lY == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_lY, _drawFont);
            float sh = 2 * _shiftX;
            float y;
            // With negative values the frame is twice as tall in data units, so the offset uses
            // the full _newmaxY instead of half.
            if (HasNegativeValues)
                y = - FrameYcoef * _control.Height - _scaleY * _newmaxY;
            else
                y = - FrameYcoef * _control.Height - _scaleY * _newmaxY / 2;
            _buffer.Graphics.RotateTransform(180);
            _buffer.Graphics.DrawString(_lY, _drawFont, _drawBrush,
                sh - _stringSize.Height / 2, y - _stringSize.Width / 2, _sf);
            // Undoes the rotation so that later drawing uses the translated, unrotated transform.
            _buffer.Graphics.RotateTransform(-180);
        }
        private void PlotTitleLin() {
            if (_title == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_title, _drawFont);
            _buffer.Graphics.DrawString(_title, _drawFont, _drawBrush,
                _scaleX * _newmaxX / 2 - _stringSize.Width / 2,
                _stringSize.Height - _shiftY
                );
        }

        /// <summary>
        /// On a log X axis the frame width in axis units is the number of decades, log10(newmax /
        /// newmin).
        /// </summary>
        private void PlotLabelXLog() {
            if (_lX == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_lX, _drawFont);
            _buffer.Graphics.DrawString(_lX, _drawFont, _drawBrush,
                _scaleX * (float) Math.Log10((_newmaxX) / _newminX) / 2 - _stringSize.Width / 2,
                _control.Height - _stringSize.Height - 1.2F * _shiftY
                );
        }

        private void PlotLabelYLog() {
            if (_lY == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_lY, _drawFont);
            float sh = 2 * _shiftX;
            float y = - FrameYcoef * _control.Height - _scaleY * (float)Math.Log10(_newmaxY / _newminY) / 2;
            _buffer.Graphics.RotateTransform(180);
            _buffer.Graphics.DrawString(_lY, _drawFont, _drawBrush,
                sh - _stringSize.Height / 2, y - _stringSize.Width/2, _sf);
            _buffer.Graphics.RotateTransform(-180);
        }

        private void PlotTitleLog() {
            if (_title == null) return;
            _stringSize = _buffer.Graphics.MeasureString(_title, _drawFont);
            _buffer.Graphics.DrawString(_title, _drawFont, _drawBrush,
                _scaleX * (float)Math.Log10((_newmaxX) / _newminX) / 2 - _stringSize.Width / 2,
                _stringSize.Height - _shiftY
                );
        }

        /// <summary>
        /// Draws dashed major and dotted minor lines for a linear plot, with tick labels in F2
        /// format. Vertical lines run from the frame top down by h; horizontal lines are spaced
        /// from the frame top.
        /// </summary>
        private void PlotGridLinear() {
            // For _newmaxX = 40 and _majorX = 5, eight major lines are drawn at 0, 5, ..., 35; the
            // right edge at 40 comes from the frame rectangle.
            int nMjX = (int)Math.Round(_newmaxX / _majorX);
            int nMnX = (int)Math.Round(_majorX/_minorX);
            int nMjY = (int)Math.Round(_newmaxY / _majorY);
            // The mirrored range below zero needs as many major steps again.
            if (HasNegativeValues) nMjY *= 2;
            int nMnY = (int)(_majorY / _minorY);
            float x;
            float h;
            // Frame height in pixels; doubling it with negatives offsets the halved _scaleY.
            if (HasNegativeValues)
                h = (_newmaxY - _newminY) * _scaleY * 2;
            else
                h = (_newmaxY - _newminY) * _scaleY;
            float y;
            float v = FrameYcoef * _control.Height;
            string tb;
            for (int i = 0; i < nMjX; i++) {
                x = i * _majorX * _scaleX;
                _buffer.Graphics.DrawLine(_penMajor, x, 0, x, h);
                y = i * _majorX;
                tb = y.ToString("F2");
                _stringSize = _buffer.Graphics.MeasureString(tb, _drawFont);
                _buffer.Graphics.DrawString(tb, _drawFont, _drawBrush, x - _stringSize.Width / 2, v);
                // Starts at j = 0, so the first minor line overlaps the major line.
                for (int j = 0; j < nMnX; j++) {
                    y = x + j*_minorX*_scaleX;
                    _buffer.Graphics.DrawLine(_penMinor, y, 0, y, h);
                }
            }
            // From here y holds the frame width in pixels and x the pixel offset of each
            // horizontal line.
            y = (_newmaxX - _newminX) * _scaleX;  
            // With negatives the zero line sits at half the frame height, and labels are placed
            // relative to it.
            if (HasNegativeValues) v /= 2;
            for (int i = 0; i < nMjY; i++) {
                x = i * _majorY * _scaleY;
                _buffer.Graphics.DrawLine(_penMajor, 0, x, y, x);
                // With negatives and _newmaxY = 40, _majorY = 5, the 16 labels run from -35 up to
                // 40. Without negatives they run 0, 5, ..., 35.
                h = HasNegativeValues ? (i + 1) * _majorY - _newmaxY : i * _majorY;
                tb = h.ToString("F2");
                _stringSize = _buffer.Graphics.MeasureString(tb, _drawFont);
                _buffer.Graphics.DrawString(tb, _drawFont, _drawBrush, -_stringSize.Width, v - _scaleY * h - _stringSize.Height/2);
                // Inclusive bound: one more minor line than on the X axis, reaching the next major
                // position.
                for (int j = 0; j <= nMnY; j++) {
                    h = x + j*_minorY*_scaleY;
                    _buffer.Graphics.DrawLine(_penMinor, 0, h, y, h);
                }
            }
        }
        /// <summary>
        /// Grid for a linear X and log Y plot: decade major lines on Y with minor lines inside each
        /// decade, and linear major/minor lines on X.
        /// </summary>
        private void PlotGridLogY() {
            const int nP = 10;
            int nMjX = (int) (_newmaxX/_majorX);
            int nMnX = (int) (_majorX/_minorX);
            double buf;
            float pix;
            // Starts one decade above the bottom because the frame edge already marks 10^powerMin.
            for (int i = _powerMinY + 1; i <= _powerMaxY; i++) {
                buf = Math.Log10(Math.Pow(10, i) / _newminY);
                pix = FrameYcoef*_control.Height - (float) (buf*_scaleY);
                float xb = 0; //координата отрезка по X
                float xe = _newmaxX * _scaleX;
                _buffer.Graphics.DrawLine(_penMajor, xb, pix, xe, pix);
                float Ymj = (float) Math.Pow(10, i);
                _stringSize = _buffer.Graphics.MeasureString(Ymj.ToString(), _drawFont);
                _buffer.Graphics.DrawString(Ymj.ToString(), _drawFont, _drawBrush, -_stringSize.Width,
                    FrameYcoef*_control.Height -
                    (float) (_scaleY*Math.Log10(Ymj/_newminY)) - _stringSize.Height/2
                    );
                for (int j = 1; j < nP; j++) {
                    // step equals 10^(i-1), so j = 1..9 marks 1..9 times 10^(i-1). For i = 2 the
                    // lines fall at 10, 20, ..., 90, filling the decade below the major line at
                    // 100.
                    double step = (Math.Pow(10, i) - Math.Pow(10, i - 1))/9.0;
                    pix = FrameYcoef*_control.Height -
                          (float) (Math.Log10((j*step)/_newminY)*_scaleY);
                    _buffer.Graphics.DrawLine(_penMinor, xb, pix, xe, pix);
                }
            }
            // Truncation instead of the rounding used by the linear grid; both give the same count
            // when _newmaxX is an exact multiple of _majorX.
            for (int i = 0; i < nMjX; i++) {
                float xcoord = (i) * _majorX * _scaleX;
                float ye = (float) (Math.Log10(_newmaxY/_newminY)*_scaleY);
                _buffer.Graphics.DrawLine(_penMajor, xcoord, 0, xcoord, ye);
                float X = (float) Math.Round(i*_majorX, 2);
                _stringSize = _buffer.Graphics.MeasureString(X.ToString(), _drawFont);
                _buffer.Graphics.DrawString(X.ToString(), _drawFont, _drawBrush, xcoord - _stringSize.Width / 2, FrameYcoef * _control.Height);
                for (int j = 0; j < nMnX; j++) {
                    float xe = xcoord + j*_minorX*_scaleX;
                    _buffer.Graphics.DrawLine(_penMinor, xe, 0, xe, ye);
                }
            }
        }

        /// <summary>
        /// Grid for a log X and linear Y plot: decade lines on X, linear lines on Y counted up from
        /// the frame bottom.
        /// </summary>
        private void PlotGridLogX() {
            const int nP = 10;
            int nMjY = (int)(_newmaxY / _majorY);
            int nMnY = (int)(_majorY / _minorY);
            double buf;
            float pix;
            // With _newminX = 0.001 and _powerMaxX = 2, major lines fall at 0.01, 0.1, 1, 10 and
            // 100, at (i + 3) decades from the left edge.
            for (int i = _powerMinX + 1; i <= _powerMaxX; i++) {
                buf = Math.Log10(Math.Pow(10, i) / _newminX); 
                pix = (float) (buf * _scaleX);
                float yb = 0;
                float ye = _newmaxY * _scaleY;
                _buffer.Graphics.DrawLine(_penMajor, pix, yb, pix, ye);
                float Ymj = (float) Math.Pow(10, i);
                _stringSize = _buffer.Graphics.MeasureString(Ymj.ToString(), _drawFont);
                _buffer.Graphics.DrawString(Ymj.ToString(), _drawFont, _drawBrush,
                    (float) (_scaleX * Math.Log10(Ymj/_newminX)) - _stringSize.Width/2, FrameYcoef * _control.Height);
                for (int j = 1; j < nP; j++) {
                    double step = (Math.Pow(10, i) - Math.Pow(10, i - 1)) / 9;
                    pix = (float) (Math.Log10((j * step) / _newminX) * _scaleX);
                    _buffer.Graphics.DrawLine(_penMinor, pix, yb, pix, ye);
                }
            }
            // Unlike the linear grid, horizontal lines and their labels are laid out upward from
            // the bottom edge, so each label sits on its own line.
            for (int i = 0; i < nMjY; i++) {
                float ycoord = FrameYcoef * _control.Height - i * _majorY * _scaleY;
                float xb = 0; //координата отрезка по X
                float xe = (float) (Math.Log10(_newmaxX/_newminX)*_scaleX);
                // Skips the horizontal lines and their labels when the X span in decades is not a
                // number.
                if (!float.IsNaN(xe)) {
                    _buffer.Graphics.DrawLine(_penMajor, xb, ycoord, xe, ycoord);
                    float Y = (float) Math.Round(i*_majorY, 2);
                    _stringSize = _buffer.Graphics.MeasureString(Y.ToString(), _drawFont);
                    _buffer.Graphics.DrawString(Y.ToString(), _drawFont, _drawBrush, -_stringSize.Width,
                        FrameYcoef*_control.Height - _scaleY*Y - _stringSize.Height/2);
                    for (int j = 0; j < nMnY; j++) {
                        float ye = ycoord - j*_minorY*_scaleY;
                        _buffer.Graphics.DrawLine(_penMinor, xb, ye, xe, ye);
                    }
                }
            }
        }

        /// <summary>
        /// Grid for log-log plots: decade and sub-decade lines on both axes, built with the same
        /// step rule as the single-log grids.
        /// </summary>
        private void PlotGridLogXY() {
            const int npx = 10;
            const int npy = 10;
            double buf;
            for (int i =_powerMinX+1; i <= _powerMaxX; i++) {
                buf = Math.Log10(Math.Pow(10, i) / _newminX);
                float xcoord = (float) (buf*_scaleX);
                float xe = xcoord;
                float ye = (float) (Math.Log10(_newmaxY/_newminY)*_scaleY);
                _buffer.Graphics.DrawLine(_penMajor, xcoord, 0, xe, ye);
                float X = (float) Math.Pow(10, i);
                _stringSize = _buffer.Graphics.MeasureString(X.ToString(), _drawFont);
                _buffer.Graphics.DrawString(X.ToString(), _drawFont, _drawBrush,
                    (float) (_scaleX * Math.Log10((X / _newminX))) - _stringSize.Width/2, FrameYcoef * _control.Height);
                for (int j = 1; j < npx; j++) {
                    double step = (Math.Pow(10, i) - Math.Pow(10, i - 1)) / 9;
                    xcoord = (float) (Math.Log10((j * step) / _newminX) * _scaleX);
                    xe = xcoord;
                    _buffer.Graphics.DrawLine(_penMinor, xcoord, 0, xe, ye);
                }
            }
            for (int i = _powerMinY + 1; i <= _powerMaxY; i++) {
                buf = Math.Log10(Math.Pow(10, i) / _newminY);
                float ycoord = FrameYcoef * _control.Height - (float) (buf*_scaleY);
                float yb = ycoord;
                float xe = (float) (Math.Log10(_newmaxX / _newminX) * _scaleX);
                _buffer.Graphics.DrawLine(_penMajor, 0, ycoord, xe, yb);
                float Y = (float) Math.Pow(10, i);
                _stringSize = _buffer.Graphics.MeasureString(Y.ToString(), _drawFont);
                _buffer.Graphics.DrawString(Y.ToString(), _drawFont, _drawBrush,
                    -_stringSize.Width,
                    FrameYcoef * _control.Height - 
                    (float) (_scaleY * Math.Log10(Y/_newminY)) - _stringSize.Height/2
                    );
                for (int j = 1; j < npy; j++) {
                    double step = (Math.Pow(10, i) - Math.Pow(10, i - 1)) / 9;
                    ycoord = FrameYcoef * _control.Height -
                             (float) (Math.Log10((j * step) / _newminY) * _scaleY);
                    yb = ycoord;
                    _buffer.Graphics.DrawLine(_penMinor, 0, ycoord, xe, yb);
                }
            }
        }
        /// <summary>
        /// Picks a "nice" major step from 1, 2 or 5 times a power of ten, aiming at about five
        /// divisions, and rounds the axis end up to a multiple of it. Example: max = 37 gives tmax
        /// = 7.4, p = 0 and nf10 = 7.4. The nearest step is 5, so major = 5, minor = 1 and newmax =
        /// (7 + 1) * 5 = 40. The method expects a positive max.
        /// </summary>
        private void AutoscaleLinear(float max, out float newmax, out float major, out float minor) {
            float[] majort = { 1, 2, 5 };
            float[] minort = { 0.2F, 0.5F, 1.0F };
            float x;
            int bi;
            int i = 0;
            float tmax = max / 5;
            int p = (int)Math.Floor(Math.Log10(tmax));
            float nf10 = tmax / (float)Math.Pow(10, p);
            // nf10 lies in about [1, 10), so no squared distance reaches 81; the 200 start is
            // beaten by the first candidate, and strict less-than keeps the earlier step on a tie.
            for (bi = 0, x = 200; bi < 3; bi++) {
                float dd = (nf10 - majort[bi]) * (nf10 - majort[bi]);
                if (!(dd < x)) continue;
                x = dd;
                i = bi;
            }
            major = majort[i] * (float) Math.Pow(10, p);
            minor = minort[i] * (float) Math.Pow(10, p);
            // One step is always added beyond the truncated quotient, so max = 40 gives newmax =
            // 45, not 40.
            newmax = ((int)(max / major) + 1) * major;
        }
        /// <summary>
        /// Widens the range outward to whole decades. min = 0.003 gives round(-2.52 - 0.5) = -3, so
        /// newmin = 0.001; max = 37 gives round(1.57 + 0.5) = 2, so newmax = 100. Math.Round here
        /// rounds halves to even. min must be positive, or the logarithm is not finite.
        /// </summary>
        private static void AutoscaleLog(double max, double min, out float newmax, out float newmin, out int powerMin, out int powerMax) {
            powerMin = (int)Math.Round(Math.Log10(min) - 0.5);
            newmin = (float)Math.Pow(10, powerMin);
            powerMax = (int)Math.Round(Math.Log10(max) + 0.5);
            newmax = (float)Math.Pow(10, powerMax);
        }
        /// <summary>
        /// modifyX and modifyY map data values to axis units: identity for linear axes, decades
        /// above the axis minimum for log axes.
        /// </summary>
        private void DrawData(Func<float, float> modifyX, Func<float, float> modifyY) {
            // The baseline is the bottom of the frame. With negative values the linear plot's
            // transform moves it to the centred zero line.
            var h = FrameYcoef * _control.Height;
            foreach (var dat in _data) {
                // Pairs X[i] with Y[i] by index; when the arrays differ in length, the extra
                // values of the longer one are dropped.
                var xi = dat.X.Select((x, i) => new { i, x });
                var yi = dat.Y.Select((y, j) => new { j, y });
                PointF[] points =
                    xi.Join(yi,
                        x => x.i,
                        y => y.j,
                        (x, y) => new PointF(_scaleX * modifyX(x.x),
                            h - _scaleY * modifyY(y.y))).ToArray();
                _buffer.Graphics.DrawLines(dat.Pen, points);
            }
        }
        public void PlotLinear() {
            AutoscaleLinear(_maxX.Max(), out _newmaxX, out _majorX, out _minorX);
            AutoscaleLinear(_maxY.Max(), out _newmaxY, out _majorY, out _minorY);
            // With a width of 800 and _newmaxX = 40, _scaleX = 720 / 40 = 18 px per unit.
            _scaleX = _frameXcoef * _control.Width / _newmaxX;
            _scaleY = FrameYcoef * _control.Height / _newmaxY;
            // Halving fits both the positive and the mirrored negative range into the same frame
            // height.
            if (HasNegativeValues) _scaleY /= 2;
            // Moves the origin to the frame's top-left corner; every helper draws relative to it.
            _buffer.Graphics.TranslateTransform(3 * _shiftX, _shiftY);
            // Moves the frame's bottom, the data's baseline, to the centred zero line for the data
            // only. It is undone before the grid, which is laid out from the top of the frame.
            if (HasNegativeValues)
                _buffer.Graphics.TranslateTransform(0F, _scaleY*_newmaxY - FrameYcoef*_control.Height);
            DrawData(x => x, y => y);
            if (HasNegativeValues)
                _buffer.Graphics.TranslateTransform(0F, FrameYcoef*_control.Height - _scaleY*_newmaxY);
            PlotGridLinear();
            PlotLabelXLin();
            PlotLabelYLin();
            PlotTitleLin();

            // With negatives the frame spans 2 * _newmaxY and gets a line across its middle at
            // zero.
            if (HasNegativeValues) {
                _buffer.Graphics.DrawRectangle(Pens.Gray, 0, 0,
                    _scaleX*_newmaxX, 2*_scaleY*_newmaxY);
                _buffer.Graphics.DrawLine(Pens.Gray, 0, _newmaxY*_scaleY, _newmaxX*_scaleX, _newmaxY*_scaleY);
            }
            else
                _buffer.Graphics.DrawRectangle(Pens.Gray, _scaleX * _newminX, _scaleY * _newminY,
                    _scaleX * (_newmaxX - _newminX), _scaleY * (_newmaxY - _newminY));
            // Clears the translations so the buffer's transform is back to identity after each
            // plot.
            _buffer.Graphics.ResetTransform();
        }
        public void PlotLogX() {
            _newminX = _minX.Min();
            if (_newminX == 0) _newminX = 0.001F;
            // A smallest X of zero is taken as 0.001; AutoscaleLog widens it to a whole decade.
            AutoscaleLog(_maxX.Max(), _newminX, out _newmaxX, out _newminX, out _powerMinX, out _powerMaxX);
            AutoscaleLinear(_maxY.Max(), out _newmaxY, out _majorY, out _minorY);
            // Pixels per decade: with min 0.003 and max 37 widened to 0.001..100, 720 px over 5
            // decades gives 144 px per decade.
            _scaleX = _frameXcoef * _control.Width / (float)Math.Log10(_newmaxX / _newminX);
            _scaleY = FrameYcoef * _control.Height / _newmaxY;
            _buffer.Graphics.TranslateTransform(3 * _shiftX, _shiftY);
            DrawData(x => (float)Math.Log10(x / _newminX), y => y);
            PlotGridLogX();
            PlotLabelXLog();
            PlotLabelYLin();
            PlotTitleLog();
            _buffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, _scaleX * (float)Math.Log10(_newmaxX / _newminX),
                _scaleY * _newmaxY);
            _buffer.Graphics.ResetTransform();
        }
        /// <summary>
        /// Y uses the true smallest value but the largest magnitude from SetMax. A non-positive
        /// smallest Y has no logarithm, and unlike PlotLogX no zero substitute is made here.
        /// </summary>
        public void PlotLogY() {
            AutoscaleLog(_maxY.Max(), _minY.Min(), out _newmaxY, out _newminY, out _powerMinY, out _powerMaxY);
            AutoscaleLinear(_maxX.Max(), out _newmaxX, out _majorX, out _minorX);
            _scaleY = FrameYcoef*_control.Height/(float) Math.Log10(_newmaxY/_newminY);
            _scaleX = _frameXcoef*_control.Width/_newmaxX;
            _buffer.Graphics.TranslateTransform(3 * _shiftX, _shiftY);
            DrawData(x => x, y => (float) Math.Log10(y / _newminY));
            PlotGridLogY();
            PlotLabelXLin();
            PlotLabelYLog();
            PlotTitleLin();
            _buffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, _scaleX * _newmaxX, (float)(_scaleY * Math.Log10(_newmaxY / _newminY)));
            _buffer.Graphics.ResetTransform();
        }
        /// <summary>
        /// Both axes take their ends straight from the data, so every X and Y must be positive for
        /// the logarithms to be finite.
        /// </summary>
        public void PlotLogXY() {
            AutoscaleLog(_maxY.Max(), _minY.Min(), out _newmaxY, out _newminY, out _powerMinY, out _powerMaxY);
            AutoscaleLog(_maxX.Max(), _minX.Min(), out _newmaxX, out _newminX, out _powerMinX, out _powerMaxX);
            _scaleY = FrameYcoef * _control.Height / (float)Math.Log10(_newmaxY / _newminY);
            _scaleX = _frameXcoef * _control.Width / (float)Math.Log10(_newmaxX/_newminX);
            _buffer.Graphics.TranslateTransform(3 * _shiftX, _shiftY);
            DrawData(x => (float) Math.Log10(x / _newminX), y => (float) Math.Log10(y / _newminY));
            PlotGridLogXY();
            PlotLabelXLog();
            PlotLabelYLog();
            PlotTitleLog();
            _buffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, (float)(_scaleX * Math.Log10(_newmaxX / _newminX)),
            (float)(_scaleY * Math.Log10(_newmaxY / _newminY)));
            _buffer.Graphics.ResetTransform();
        }
    }
    /// <summary>
    /// Holds one series as float arrays together with the pen used to draw it.
    /// </summary>
    internal class PlotData {
        public PlotData(System.Collections.ArrayList X, System.Collections.ArrayList Y, Pen p) {
            Pen = p;
            // Cast<double> requires every element to be a boxed double; other element types, such
            // as boxed ints, raise InvalidCastException.
            _dataX = (X.Cast<double>().Select(x => (float) x)).ToArray();
            _dataY = (Y.Cast<double>().Select(y => (float) y)).ToArray();
        }
        private readonly float[] _dataX;
        private readonly float[] _dataY;

        /// <summary>
        /// Returns the stored array itself. Writing to it changes what DrawData draws, but not the
        /// extents a Picture captured in its constructor.
        /// </summary>
        public float[] X {
            get { return _dataX; }
        }

        public float[] Y {
            get { return _dataY; }
        }

        public Pen Pen { get; private set; }
    }
    /// <summary>
    /// Pairs a caption with the pen of the series it names.
    /// </summary>
    internal class LegendData {
        public LegendData(string name, Pen line) {
            Capt = name;
            Pen = line;
        }
        public string Capt {get; private set; }
        public Pen Pen { get; private set; }
    }
}
