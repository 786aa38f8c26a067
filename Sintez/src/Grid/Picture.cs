/*
 * Draws line plots of several data series into an off-screen buffer sized to a WinForms control,
 * with linear or base-10 logarithmic axes. The constructor captures the series, computes each
 * series' X and Y extremes and allocates a white buffer. Each public Plot method then runs the
 * same sequence: pick rounded axis limits and tick steps, derive pixels-per-unit scales, shift the
 * origin inside the control, draw every series as a polyline, and add grid, tick labels, axis
 * captions, title and frame. Afterwards it resets the transform. The public methods render nothing
 * to the screen themselves; callers reach the result through Buffer.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Grid
{
    /// <summary>
    ///     Модель графика, который формируется из объектов типа <see cref="PlotData" />.
    /// </summary>
    /// <remarks>
    ///     На графике по умолчанию расположены главные (major) и второстепенные (minor) линии сетки.
    ///     Фон графика установлен как <see cref="Color.White" />.
    /// </remarks>
    internal class Picture
    {
        /// <summary>
        /// The plot frame occupies 90% of the control width and 70% of its height; label and tick
        /// positions are computed from these same fractions.
        /// </summary>
        public const float frameXcoef = 0.9f; // коэффициенты, необходимые для 
        public const float frameYcoef = 0.7f; // определения позиций лейблов

        /// <summary>
        /// Series to draw; every X and Y scan in SetMax and the Plot methods walks this list in
        /// order, so index i of the extreme arrays matches series i.
        /// </summary>
        private readonly List<PlotData> _data;

        /// <summary>
        /// Per-series extremes filled by SetMax; each Plot method reduces them to one overall value
        /// with Max() or Min().
        /// </summary>
        private float[] _maxX;
        private float[] _maxY;
        private float[] _minX;
        private float[] _minY;

        /// <summary>
        /// Pixels per axis unit (linear) or per decade (log), set by each Plot method before any
        /// grid or label method reads them.
        /// </summary>
        private float _scaleX;
        private float _scaleY;

        // максимумы и минимумы графика (с учётом всех кривых)
        private float _newminX;
        private float _newmaxX;
        private float _newminY;
        private float _newmaxY;

        // интервалы между линиями грида

        private float _majorY; // интервалы
        private float _minorY;
        private float _majorX; // интервалы
        private float _minorX;

        private readonly Control _control;
        private float _shiftX; // смещения
        private float _shiftY;

        private int _powerMinX;
        private int _powerMaxX;
        private int _powerMinY;
        private int _powerMaxY;

        // кисти для рисования линий грида
        private readonly Pen _penMajor;
        /// <summary>
        /// Minor grid lines are dotted and major ones dashed, both gray, so the two kinds stay
        /// distinguishable when they overlap.
        /// </summary>
        private readonly Pen _penMinor;

        /// <summary>
        ///     Создаёт график на указанном элементе управления.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="data"></param>
        /// <param name="labelX"></param>
        /// <param name="labelY"></param>
        /// <param name="title"></param>
        public Picture(Control control, List<PlotData> data, string labelX = null, string labelY = null,
            string title = null)
        {
            _control = control;
            // The Graphics from CreateGraphics is only used to allocate the buffer below; all
            // drawing later goes to myBuffer.Graphics.
            Graphics g = _control.CreateGraphics();
            _data = data;
            lX = labelX;
            lY = labelY;
            Title = title;

            // SetMax must run here because every Plot method reads the extreme arrays without
            // recomputing them.
            SetMax();

            // True when any series dips below zero; linear plotting then halves the vertical scale
            // and places Y = 0 in the middle of the frame.
            HasNegativeValues = _data.Any(dat => dat.Y.Min() < 0);

            currentContext = BufferedGraphicsManager.Current;
            // The buffer takes the size of the control's display rectangle at construction; it is
            // cleared to white only here, so a second Plot call draws over the first.
            myBuffer = currentContext.Allocate(g, _control.DisplayRectangle);
            myBuffer.Graphics.Clear(Color.White);

            // Example for a 400×300 control: _shiftX = 0.1/4·400 = 10 px and _shiftY = 45 px; the
            // Plot methods move the origin to (30, 45), leaving room for Y tick labels on the left
            // and the title above.
            _shiftX = (1 - frameXcoef) / 4 * _control.Width;
            _shiftY = 0.15f * _control.Height;

            _penMajor = new Pen(Color.Gray)
                        {
                            DashStyle = DashStyle.Dash
                        };
            _penMinor = new Pen(Color.Gray)
                        {
                            DashStyle = DashStyle.Dot
                        };
        }

        /// <summary>
        /// The finalizer releases the off-screen buffer if the object is collected without it being
        /// disposed elsewhere.
        /// </summary>
        ~Picture()
        {
            myBuffer?.Dispose();
        }

        /// <summary>
        /// Gives callers the buffer the Plot methods draw into, so they can render it onto the
        /// control or replace it.
        /// </summary>
        public BufferedGraphics Buffer
        {
            get { return myBuffer; }
            set { myBuffer = value; }
        }

        /// <summary>
        ///     Вычисляет экстремумы каждой кривой и заполняет <see cref="_maxX" />,
        ///     <see cref="_maxY" />, <see cref="_minX" />, <see cref="_minY" />.
        /// </summary>
        private void SetMax()
        {
            // выделяем массивы для хранения минимумов и максимумов
            _maxX = new float[_data.Count];
            // Arrays are sized by series count, so an empty list gives empty arrays and the later
            // Max()/Min() calls in the Plot methods throw.
            _minX = new float[_data.Count];
            _maxY = new float[_data.Count];
            _minY = new float[_data.Count];

            int i = 0;
            // выбираем максимумы и минимумы
            foreach (PlotData data in _data)
            {
                _maxX[i] = data.X.Max();
                _minX[i] = data.X.Min();
                // The Y maximum is the larger of the top value and the magnitude of the bottom
                // value; for Y in [−8, 3] it is 8, so the linear autoscale yields a range
                // symmetric about zero.
                _maxY[i] = Math.Max(data.Y.Max(), Math.Abs(data.Y.Min()));
                _minY[i] = data.Y.Min();
                i++;
            }
        }

        private string lX;
        private string lY;
        private string Title;

        /// <summary>
        /// Font, brush and format are shared by every tick and caption; stringSize is overwritten
        /// by each MeasureString call and only used right after it.
        /// </summary>
        private Font drawFont = new Font("Arial", 8);
        private SolidBrush drawBrush = new SolidBrush(Color.Black);
        private SizeF stringSize = new SizeF();
        /// <summary>
        /// Vertical direction combined with the 180° rotation in the Y caption methods makes the
        /// text read from bottom to top.
        /// </summary>
        private StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);

        private BufferedGraphicsContext currentContext;
        private BufferedGraphics myBuffer;

        /// <summary>
        ///     Рисует <see cref="lX" />.
        /// </summary>
        private void PlotLabelXLin()
        {
            // Captions are optional; a null string skips drawing entirely.
            if (lX == null) return;
            stringSize = myBuffer.Graphics.MeasureString(lX, drawFont);
            // Centred under the frame width _scaleX·_newmaxX; the vertical position subtracts
            // 1.2·_shiftY because the origin was already moved down by _shiftY.
            myBuffer.Graphics.DrawString(lX, drawFont, drawBrush, _scaleX*_newmaxX/2 - stringSize.Width/2,
                _control.Height - stringSize.Height - 1.2f*_shiftY);
        }

        /// <summary>
        ///     Рисует <see cref="lY" />.
        /// </summary>
        private void PlotLabelYLin()
        {
            if (lY == null) return;
            stringSize = myBuffer.Graphics.MeasureString(lY, drawFont);
            // Coordinates are chosen in the rotated space: after a 180° rotation both axes are
            // mirrored, so the positive x and negative y here land left of the frame.
            float x = 2*_shiftX;
            float y;
            // With negative values the frame is twice as tall (−max to +max), so the caption is
            // centred on a full _newmaxY span instead of half of it.
            if (HasNegativeValues)
                y = -frameYcoef*_control.Height - _scaleY*_newmaxY;
            else
                y = -frameYcoef*_control.Height - _scaleY*_newmaxY/2;
            myBuffer.Graphics.RotateTransform(180);
            myBuffer.Graphics.DrawString(lY, drawFont, drawBrush, x - stringSize.Height/2,
                y - (stringSize.Width/2), sf);
            // The rotation is undone at once so later drawing uses the normal orientation.
            myBuffer.Graphics.RotateTransform(-180);
        }

        /// <summary>
        ///     Рисует <see cref="Title" />.
        /// </summary>
        private void PlotTitleLin()
        {
            if (Title == null) return;
            stringSize = myBuffer.Graphics.MeasureString(Title, drawFont);
            // Placed one text height minus _shiftY from the origin, i.e. above the frame in the
            // top margin.
            myBuffer.Graphics.DrawString(Title, drawFont, drawBrush, _scaleX*_newmaxX/2 - stringSize.Width/2,
                stringSize.Height - _shiftY);
        }

        /// <summary>
        ///     Рисует <see cref="lX" />.
        /// </summary>
        private void PlotLabelXLog()
        {
            if (lX == null) return;
            stringSize = myBuffer.Graphics.MeasureString(lX, drawFont);
            // On a log X axis the frame width is _scaleX times the number of decades
            // log10(_newmaxX/_newminX), so half of that centres the caption.
            myBuffer.Graphics.DrawString(lX, drawFont, drawBrush,
                _scaleX*(float) Math.Log10(_newmaxX/_newminX)/2 - stringSize.Width/2,
                _control.Height - stringSize.Height - 1.2f*_shiftY);
        }

        /// <summary>
        ///     Рисует <see cref="lY" />.
        /// </summary>
        private void PlotLabelYLog()
        {
            if (lY == null) return;
            stringSize = myBuffer.Graphics.MeasureString(lY, drawFont);
            float x = 2*_shiftX;
            // Same mirrored placement as the linear Y caption, but centred on the logarithmic
            // frame height.
            float y = -frameYcoef*_control.Height - _scaleY*(float) Math.Log10(_newmaxY/_newminY)/2;
            myBuffer.Graphics.RotateTransform(180);
            myBuffer.Graphics.DrawString(lY, drawFont, drawBrush,
                x - stringSize.Height/2, y - (stringSize.Width/2), sf);
            myBuffer.Graphics.RotateTransform(-180);
        }

        /// <summary>
        ///     Рисует <see cref="Title" />.
        /// </summary>
        private void PlotTitleLog()
        {
            if (Title == null) return;
            stringSize = myBuffer.Graphics.MeasureString(Title, drawFont);
            // Centred over the logarithmic frame width, as in PlotLabelXLog.
            myBuffer.Graphics.DrawString(Title, drawFont, drawBrush,
                _scaleX*(float) Math.Log10(_newmaxX/_newminX)/2 - stringSize.Width/2, stringSize.Height - _shiftY);
        }

        /// <summary>
        ///     Рисуем главную и второстепенную сетку для <see cref="AutoscaleLinear" />.
        /// </summary>
        private void PlotGridLinear()
        {
            // Number of major vertical lines: for _newmaxX = 40 and _majorX = 5 this is 8, at 0,
            // 5, …, 35.
            int x = (int) (_newmaxX/_majorX); // Расчет количества рисов
            // Minor lines per major step, e.g. 5 / 1 = 5; the inner loop starts at j = 0, so its
            // first minor line coincides with the major one.
            int minorNumberx = (int) (_majorX/_minorX); // Расчет количества минорных линий
            int y = (int) (_newmaxY/_majorY); // Расчет количества рисов
            int minorNumbery = (int) (_majorY/_minorY); // Расчет количества минорных линий
            float xi, yi, x1, y1, x2, y2;

            // Рисуем основные и второстепенные линии сетки вдоль оси X (именно вдоль, но не поперек).
            // Заодно отрисовываются и засечки по оси X
            for (int i = 0; i < x; ++i)
            {
                xi = i*_majorX*_scaleX;
                y1 = 0;
                // Vertical lines span the whole frame height; with negative values the frame
                // covers −max..+max, hence the doubling below.
                y2 = (_newmaxY - _newminY)*_scaleY;
                x1 = xi;
                x2 = x1;
                if (HasNegativeValues) y2 *= 2;
                myBuffer.Graphics.DrawLine(_penMajor, x1, y1, x2, y2);
                // Tick values are rounded to two decimals so float steps like 0.2·3 print cleanly.
                float intPart = (float) Math.Round(i*_majorX, 2);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, x1 - stringSize.Width/2,
                    frameYcoef*_control.Height);
                for (int j = 0; j < minorNumberx; j++)
                {
                    x1 = xi + j*_minorX*_scaleX;
                    x2 = x1;
                    myBuffer.Graphics.DrawLine(_penMinor, x1, y1, x2, y2);
                }
            }

            // Рисуем основные и второстепенные линии сетки вдоль оси Y. Заодно отрисовываются и засечки по оси Y
            if (HasNegativeValues) y *= 2;
            // Horizontal lines: with negative values y was doubled so rows cover both halves of
            // the frame.
            for (int i = 0; i < y; ++i)
            {
                yi = i*_majorY*_scaleY;
                y1 = yi;
                y2 = y1;
                x1 = 0;
                x2 = (_newmaxX - _newminX)*_scaleX;
                myBuffer.Graphics.DrawLine(_penMajor, x1, y1, x2, y2);
                float intPart;
                if (HasNegativeValues)
                {
                    // Labels run from the bottom row upward: with _newmaxY = 10 and _majorY = 5, i
                    // = 0 gives −5 and i = 3 gives 10.
                    intPart = (float) Math.Round((i + 1)*_majorY - _newmaxY, 2);
                    stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                    // The label's vertical position is computed from its own value rather than
                    // from yi, measured from half the frame height.
                    myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, -stringSize.Width,
                        frameYcoef*_control.Height/2 - _scaleY*intPart - stringSize.Height/2);
                }
                else
                {
                    // Without negatives labels start at 0 and are placed up from the frame bottom
                    // at frameYcoef·Height.
                    intPart = (float) Math.Round(i*_majorY, 2);
                    stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                    myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, -stringSize.Width,
                        frameYcoef*_control.Height - _scaleY*intPart - stringSize.Height/2);
                }
                // This loop uses <=, so it draws minorNumbery + 1 minor lines per major step, the
                // last falling on the next major line.
                for (int j = 0; j <= minorNumbery; j++)
                {
                    y1 = yi + j*_minorY*_scaleY;
                    y2 = y1;
                    myBuffer.Graphics.DrawLine(_penMinor, x1, y1, x2, y2);
                }
            }
        }

        /// <summary>
        /// Grid for a logarithmic Y axis and linear X axis: one major line and label per decade
        /// from 10^(_powerMinY+1) to 10^_powerMaxY, nine minor lines per decade, and linear
        /// vertical lines as in PlotGridLinear.
        /// </summary>
        private void PlotGridLogY()
        {
            // Bound of the minor-line loop; j runs 1..9, giving nine lines per decade.
            var dy = 10; // количество второстепенных линий
            int x = (int) (_newmaxX/_majorX);
            int minorNumberx = (int) (_majorX/_minorX);

            // Отрисовка основных линий и засечек для оси Y
            for (int i_pow = _powerMinY + 1; i_pow <= _powerMaxY; i_pow++)
            {
                // Distance in decades from the frame's lower limit; for _newminY = 0.01 and i_pow
                // = 1 this is log10(10/0.01) = 3.
                double pow = Math.Log10(Math.Pow(10, i_pow)/_newminY);
                float yl = (float) (pow*_scaleY);
                float xl2 = _newmaxX*_scaleX;
                myBuffer.Graphics.DrawLine(_penMajor, 0, yl, xl2, yl);
                // The label text is the decade value itself (10, 100, …), positioned up from the
                // bottom by its decade distance.
                float intPart = (float) Math.Pow(10, i_pow);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, -stringSize.Width,
                    frameYcoef*_control.Height - (float) (_scaleY*Math.Log10(intPart/_newminY)) - stringSize.Height/2
                    );

                // Отрисовка второстепенных линий
                for (int j = 1; j < dy; j++)
                {
                    double yTmp, dec_fact;

                    // (10^p − 10^(p−1))/9 equals 10^(p−1), so for p = 2 the minor lines sit at 10,
                    // 20, …, 90.
                    dec_fact = (Math.Pow(10, i_pow) - Math.Pow(10, i_pow - 1))/9;
                    yTmp = j*dec_fact;
                    // Minor lines are measured upward from the frame bottom y0, so larger values
                    // sit higher.
                    yl = frameYcoef*_control.Height - (float) (Math.Log10(yTmp/_newminY)*_scaleY);
                    myBuffer.Graphics.DrawLine(_penMinor, 0, yl, xl2, yl);
                }
            }

            // Отрисовка основных линий и засечек для оси X
            for (int i = 0; i < x; i++)
            {
                float xl = i*_majorX*_scaleX;
                float yl1 = 0;
                // Vertical lines span the full logarithmic height, log10(_newmaxY/_newminY)
                // decades times _scaleY.
                float yl2 = (float) (Math.Log10(_newmaxY/_newminY)*_scaleY);
                float xl1 = xl;
                float xl22 = xl1;
                myBuffer.Graphics.DrawLine(_penMajor, xl1, yl1, xl22, yl2);
                float intPart = (float) Math.Round(i*_majorX, 2);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, xl1 - stringSize.Width/2,
                    frameYcoef*_control.Height);

                // Отрисовка второстепенных линий
                for (int j = 0; j < minorNumberx; j++)
                {
                    xl1 = xl + j*_minorX*_scaleX;
                    xl22 = xl1;
                    myBuffer.Graphics.DrawLine(_penMinor, xl1, yl1, xl22, yl2);
                }
            }
        }

        /// <summary>
        /// Grid for a logarithmic X axis and linear Y axis: decade lines and labels along X with
        /// nine minor lines each, then linear horizontal rows measured up from the frame bottom.
        /// </summary>
        private void PlotGridLogX()
        {
            var dx = 10; // количество второстепенных линий
            // Uses the linear Y limits set by AutoscaleLinear in PlotLogX.
            int y = (int) (_newmaxY/_majorY); // кол-во отрисовываемых линий оси Y
            int minorNumbery = (int) (_majorY/_minorY);

            // Отрисовка основных линий и засечек для оси X
            for (int i_pow = _powerMinX + 1; i_pow <= _powerMaxX; i_pow++)
            {
                // Horizontal distance in decades from _newminX; for _newminX = 0.1 and i_pow = 1
                // it is 2 decades.
                double pow = Math.Log10(Math.Pow(10, i_pow)/_newminX);
                float xl = (float) (pow*_scaleX);
                float yl1 = 0;
                float yl2 = _newmaxY*_scaleY;
                myBuffer.Graphics.DrawLine(_penMajor, xl, yl1, xl, yl2);

                float intPart = (float) Math.Pow(10, i_pow);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush,
                    (float) (_scaleX*Math.Log10(intPart/_newminX)) - stringSize.Width/2,
                    frameYcoef*_control.Height);

                // Отрисовка второстепенных линий
                for (int j = 1; j < dx; j++)
                {
                    double xTmp, dec_fact;

                    // As on the Y axis, this step equals 10^(i_pow−1), so minor lines fall at 1..9
                    // times the lower decade.
                    dec_fact = (Math.Pow(10, i_pow) - Math.Pow(10, i_pow - 1))/9;
                    xTmp = j*dec_fact;
                    xl = (float) (Math.Log10(xTmp/_newminX)*_scaleX);
                    myBuffer.Graphics.DrawLine(_penMinor, xl, yl1, xl, yl2);
                }
            }

            // Отрисовка основных линий и засечек для оси Y
            for (int i = 0; i < y; i++)
            {
                // Row i is placed i major steps above the frame bottom at frameYcoef·Height.
                float yl = frameYcoef*_control.Height - i*_majorY*_scaleY;
                float xl = 0;
                float xl2 = (float) (Math.Log10(_newmaxX/_newminX)*_scaleX);
                float yl2 = yl;

                // If the X ratio is negative or non-numeric, Log10 yields NaN and the horizontal
                // rows and their labels are skipped.
                if (!Single.IsNaN(xl2))
                {
                    myBuffer.Graphics.DrawLine(_penMajor, xl, yl, xl2, yl2);
                    float intPart = (float) Math.Round(i*_majorY, 2);
                    stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                    myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, -stringSize.Width,
                        frameYcoef*_control.Height - _scaleY*intPart - stringSize.Height/2);

                    // Отрисовка второстепенных линий
                    for (int j = 0; j < minorNumbery; j++)
                    {
                        yl2 = yl - j*_minorY*_scaleY;
                        myBuffer.Graphics.DrawLine(_penMinor, xl, yl2, xl2, yl2);
                    }
                }
            }
        }

        /// <summary>
        /// Grid for logarithmic X and Y axes: decade lines, labels and nine minor lines per decade
        /// on each axis, with frame extents given in decades by both log ratios.
        /// </summary>
        private void PlotGridLogXY()
        {
            var dx = 10; // количество второстепенных линий
            var dy = 10; // количество второстепенных линий

            // Отрисовка основных линий и засечек для оси X
            for (int i_pow = _powerMinX + 1; i_pow <= _powerMaxX; i_pow++)
            {
                double pow = Math.Log10(Math.Pow(10, i_pow)/_newminX);
                float xl = (float) (pow*_scaleX);
                float yl1 = 0;
                // Vertical lines run the full logarithmic frame height.
                var yl2 = (float) (Math.Log10(_newmaxY/_newminY)*_scaleY);
                myBuffer.Graphics.DrawLine(_penMajor, xl, yl1, xl, yl2);

                var intPart = (float) Math.Pow(10, i_pow);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush,
                    (float) (_scaleX*Math.Log10(intPart/_newminX)) - stringSize.Width/2,
                    frameYcoef*_control.Height);

                // Отрисовка второстепенных линий
                for (int j = 1; j < dx; j++)
                {
                    double xTmp, dec_fact;

                    // Minor step equals 10^(i_pow−1), giving lines at 1..9 times the lower decade.
                    dec_fact = (Math.Pow(10, i_pow) - Math.Pow(10, i_pow - 1))/9;
                    xTmp = j*dec_fact;
                    xl = (float) (Math.Log10(xTmp/_newminX)*_scaleX);
                    myBuffer.Graphics.DrawLine(_penMinor, xl, yl1, xl, yl2);
                }
            }

            // Отрисовка основных линий и засечек для оси Y
            for (int i_pow = _powerMinY + 1; i_pow <= _powerMaxY; i_pow++)
            {
                double pow = Math.Log10(Math.Pow(10, i_pow)/_newminY);
                float yl = (float) (pow*_scaleY);
                float xl1 = 0;
                // Despite its name this is the frame width in pixels on the logarithmic X axis,
                // used as the right end of each horizontal line.
                var yl22 = (float) (Math.Log10(_newmaxX/_newminX)*_scaleX);
                myBuffer.Graphics.DrawLine(_penMajor, xl1, yl, yl22, yl);

                var intPart = (float) Math.Pow(10, i_pow);
                stringSize = myBuffer.Graphics.MeasureString(intPart.ToString(), drawFont);
                // Y labels are placed up from the frame bottom by their decade distance from
                // _newminY.
                myBuffer.Graphics.DrawString(intPart.ToString(), drawFont, drawBrush, -stringSize.Width,
                    frameYcoef*_control.Height - (float) (_scaleY*Math.Log10(intPart/_newminY)) - stringSize.Height/2);

                // Отрисовка второстепенных линий
                for (int j = 1; j < dy; j++)
                {
                    double yTmp, dec_fact;

                    dec_fact = (Math.Pow(10, i_pow) - Math.Pow(10, i_pow - 1))/9;
                    yTmp = j*dec_fact;
                    yl = frameYcoef*_control.Height - (float) (Math.Log10(yTmp/_newminY)*_scaleY);
                    myBuffer.Graphics.DrawLine(_penMinor, xl1, yl, yl22, yl);
                }
            }
        }

        /// <summary>
        /// Picks a "nice" step of 1, 2 or 5 times a power of ten, about max/5, and rounds the axis
        /// end to the next multiple of it. Example: max = 37 gives power 7.4, decade 0, basement
        /// 7.4; squared distances to 1, 2, 5 are 40.96, 29.16, 5.76, so major = 5, minor = 1 and
        /// newmax = (7 + 1)·5 = 40.
        /// </summary>
        private void AutoscaleLinear(float max, out float newmax, out float major, out float minor)
        {
            var defMajor = new float[] {1, 2, 5}; //значения major интервалов
            var defMinor = new float[] {.2f, .5f, 1}; //значения minor интервалов

            int minindex = 0;
            int intervalIndex;
            float basement, power, diff, mindiff;

            // A max of zero or below makes Log10 non-finite, so the outputs are then not
            // meaningful.
            power = max/5; // ориентировочная величина интервала
            intervalIndex = (int) Math.Floor(Math.Log10(power)); // десятичный порядок интервала

            // basement is the rough step reduced to [1, 10) by dividing out its decade.
            basement = power/(float) Math.Pow(10, intervalIndex);
            // The initial 200 exceeds the largest possible squared distance (10 − 1)² = 81, so
            // some candidate is always chosen.
            mindiff = 200;

            for (int j = 0; j < 3; ++j)
            {
                diff = (basement - defMajor[j])*(basement - defMajor[j]);
                if (diff < mindiff)
                {
                    mindiff = diff;
                    minindex = j;
                }
            }

            // The minor step pairs with the chosen major: 1→0.2, 2→0.5, 5→1, each scaled by the
            // same decade.
            major = defMajor[minindex]*(float) Math.Pow(10, intervalIndex);
            minor = defMinor[minindex]*(float) Math.Pow(10, intervalIndex);
            // Integer truncation plus one step means an exact multiple is still extended: max = 40
            // with major = 10 gives 50.
            newmax = ((int) (max/major) + 1)*major;
        }

        /// <summary>
        /// Widens [min, max] outward to whole decades and returns the exponents used for decade
        /// lines. Example: min = 0.03 gives round(−1.52 − 0.5) = −2, so newmin = 0.01; max = 450
        /// gives round(2.65 + 0.5) = 3, so newmax = 1000.
        /// </summary>
        private static void AutoscaleLog(double max, double min, out float newmax, out float newmin, out int powerMin,
            out int powerMax)
        {
            // Math.Round rounds halves to even, so min = 1 gives round(−0.5) = 0 and stays at 1
            // rather than dropping a decade.
            powerMin = (int) Math.Round(Math.Log10(min) - 0.5);
            newmin = (float) Math.Pow(10, powerMin);
            powerMax = (int) Math.Round(Math.Log10(max) + 0.5);
            newmax = (float) Math.Pow(10, powerMax);
        }

        /// <summary>
        /// Set once in the constructor from the original data.
        /// </summary>
        private bool HasNegativeValues { get; set; }

        /// <summary>
        ///     Рисует <see cref="Picture" /> с линейными осями.
        /// </summary>
        public void PlotLinear()
        {
            // X and Y are scaled independently; the X axis always starts at 0 here, so its range
            // is [0, _newmaxX].
            AutoscaleLinear(_maxX.Max(), out _newmaxX, out _majorX, out _minorX);
            AutoscaleLinear(_maxY.Max(), out _newmaxY, out _majorY, out _minorY);

            // Example: Width 400 and _newmaxX = 40 give 0.9·400/40 = 9 px per unit.
            _scaleX = frameXcoef*_control.Width/_newmaxX;
            _scaleY = frameYcoef*_control.Height/_newmaxY;
            // Halving makes room for both +_newmaxY and −_newmaxY inside the same frame height.
            if (HasNegativeValues) _scaleY /= 2;

            // Moves the origin to the frame's top-left corner; all following coordinates are
            // relative to it.
            myBuffer.Graphics.TranslateTransform(3*_shiftX, _shiftY);
            if (HasNegativeValues)
                myBuffer.Graphics.TranslateTransform(0, _scaleY*_newmaxY);
            // y0 is the frame bottom in translated coordinates; screen Y grows downward, so data Y
            // is subtracted.
            float y0 = frameYcoef*_control.Height;

            foreach (PlotData data in _data)
            {
                var xy1 = new PointF[data.Count];
                for (int j = 0; j < data.Count; ++j)
                {
                    xy1[j].X = data.X[j]*_scaleX;

                    // если экстремумы "0 < min посл. < max", то y0 = frameYcoef*_control.Height
                    xy1[j].Y = -_scaleY*data.Y[j];
                    // Without negatives, 0 is shifted to the frame bottom; with negatives the
                    // extra translation above already put 0 at mid-height.
                    if (!HasNegativeValues) xy1[j].Y += y0;
                }
                myBuffer.Graphics.DrawLines(data.Pen, xy1);
            }

            // The grid, labels and frame are drawn relative to the frame top, so the mid-height
            // shift is undone first.
            if (HasNegativeValues) myBuffer.Graphics.TranslateTransform(0, -_scaleY*_newmaxY);
            PlotGridLinear();
            PlotLabelXLin();
            PlotLabelYLin();
            PlotTitleLin();

            // With negatives the frame is drawn twice _scaleY·_newmaxY tall with a line at
            // mid-height marking Y = 0.
            if (HasNegativeValues)
            {
                myBuffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, _scaleX*_newmaxX, 2*_scaleY*_newmaxY);
                myBuffer.Graphics.DrawLine(Pens.Gray, 0, _newmaxY*_scaleY, _newmaxX*_scaleX, _newmaxY*_scaleY);
            }
            else
                myBuffer.Graphics.DrawRectangle(Pens.Gray, _scaleX*_newminX, _scaleY*_newminY,
                    _scaleX*(_newmaxX - _newminX), _scaleY*(_newmaxY - _newminY));

            // Clears the translations so the next Plot call starts from the untransformed buffer.
            myBuffer.Graphics.ResetTransform();
        }

        /// <summary>
        ///     Рисует <see cref="Picture" /> с логарифмической осью Х (только для <see cref="PlotData" />
        ///     с положительными значениями.
        /// </summary>
        public void PlotLogX()
        {
            // The lower X limit comes from the data instead of starting at 0, since a log axis
            // cannot include zero.
            _newminX = _minX.Min();
            // Substitutes 0.001 for a zero minimum so Log10 stays finite.
            if (_newminX == 0) _newminX = 0.001f;
            // _newminX is passed in as the raw minimum and overwritten with the decade-rounded
            // value.
            AutoscaleLog(_maxX.Max(), _newminX, out _newmaxX, out _newminX, out _powerMinX, out _powerMaxX);
            AutoscaleLinear(_maxY.Max(), out _newmaxY, out _majorY, out _minorY);
            // Pixels per decade: with limits 0.01 and 1000 there are 5 decades, so Width 400 gives
            // 72 px each.
            _scaleX = frameXcoef*_control.Width/(float) Math.Log10(_newmaxX/_newminX);
            _scaleY = frameYcoef*_control.Height/_newmaxY;

            myBuffer.Graphics.TranslateTransform(3*_shiftX, _shiftY);
            float y0 = frameYcoef*_control.Height;
            foreach (PlotData data in _data)
            {
                var xy1 = new PointF[data.Count];
                for (int j = 0; j < data.Count; ++j)
                {
                    // X is placed by its decade distance from _newminX, so _newminX maps to 0 and
                    // each tenfold step adds _scaleX.
                    xy1[j].X = (float) Math.Log10(data.X[j]/_newminX)*_scaleX;
                    xy1[j].Y = y0 - data.Y[j]*_scaleY;
                }
                myBuffer.Graphics.DrawLines(data.Pen, xy1);
            }
            // Captions use the log X centring but the linear Y caption, matching the mixed axes.
            PlotGridLogX();
            PlotLabelXLog();
            PlotLabelYLin();
            PlotTitleLog();
            // The frame spans the decade width and the linear height from the origin.
            myBuffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, (float) (_scaleX*Math.Log10(_newmaxX/_newminX)),
                _scaleY*_newmaxY);
            myBuffer.Graphics.ResetTransform();
        }

        /// <summary>
        ///     Рисует <see cref="Picture" /> с логарифмической осью Y (только для <see cref="PlotData" />
        ///     с положительными значениями.
        /// </summary>
        public void PlotLogY()
        {
            // Y limits come from _maxY, which holds the larger of the top value and the magnitude
            // of the bottom, and from the raw Y minimum; nonpositive minima make Log10 non-finite.
            AutoscaleLog(_maxY.Max(), _minY.Min(), out _newmaxY, out _newminY, out _powerMinY, out _powerMaxY);
            AutoscaleLinear(_maxX.Max(), out _newmaxX, out _majorX, out _minorX);
            // Pixels per decade on the Y axis, filling 70% of the control height.
            _scaleY = frameYcoef*_control.Height/(float) Math.Log10(_newmaxY/_newminY);
            _scaleX = frameXcoef*_control.Width/_newmaxX;

            myBuffer.Graphics.TranslateTransform(3*_shiftX, _shiftY);
            float y0 = frameYcoef*_control.Height;
            foreach (PlotData data in _data)
            {
                var xy1 = new PointF[data.Count];
                for (int j = 0; j < data.Count; ++j)
                {
                    xy1[j].X = data.X[j]*_scaleX;
                    // Points rise from y0 by their decade distance above _newminY.
                    xy1[j].Y = y0 - (float) Math.Log10(data.Y[j]/_newminY)*_scaleY;
                }
                myBuffer.Graphics.DrawLines(data.Pen, xy1);
            }
            // Grid and captions use the log Y variants and the linear X ones.
            PlotGridLogY();
            PlotLabelXLin();
            PlotLabelYLog();
            PlotTitleLin();
            myBuffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, _scaleX*_newmaxX,
                (float) (_scaleY*Math.Log10(_newmaxY/_newminY)));
            myBuffer.Graphics.ResetTransform();
        }

        /// <summary>
        ///     Рисует <see cref="Picture" /> с логарифмическими осями X и Y (только для <see cref="PlotData" />
        ///     с положительными значениями.
        /// </summary>
        public void PlotLogXY()
        {
            // Both axes get decade limits; unlike PlotLogX, a zero X minimum is not replaced here.
            AutoscaleLog(_maxY.Max(), _minY.Min(), out _newmaxY, out _newminY, out _powerMinY, out _powerMaxY);
            AutoscaleLog(_maxX.Max(), _minX.Min(), out _newmaxX, out _newminX, out _powerMinX, out _powerMaxX);
            // Each axis gets its own pixels-per-decade scale from its own number of decades.
            _scaleY = frameYcoef*_control.Height/(float) Math.Log10(_newmaxY/_newminY);
            _scaleX = frameXcoef*_control.Width/(float) Math.Log10(_newmaxX/_newminX);

            myBuffer.Graphics.TranslateTransform(3*_shiftX, _shiftY);
            float y0 = frameYcoef*_control.Height;
            foreach (PlotData data in _data)
            {
                var xy1 = new PointF[data.Count];
                for (int j = 0; j < data.Count; ++j)
                {
                    // Both coordinates are decade distances from the lower limits, Y measured
                    // upward from y0.
                    xy1[j].X = (float) Math.Log10(data.X[j]/_newminX)*_scaleX;
                    xy1[j].Y = y0 - (float) Math.Log10(data.Y[j]/_newminY)*_scaleY;
                }
                myBuffer.Graphics.DrawLines(data.Pen, xy1);
            }
            // All three annotations use the logarithmic variants.
            PlotGridLogXY();
            PlotLabelXLog();
            PlotLabelYLog();
            PlotTitleLog();
            myBuffer.Graphics.DrawRectangle(Pens.Gray, 0, 0, (float) (_scaleX*Math.Log10(_newmaxX/_newminX)),
                (float) (_scaleY*Math.Log10(_newmaxY/_newminY)));
            // Leaves the buffer's Graphics untransformed for later use.
            myBuffer.Graphics.ResetTransform();
        }
    }
}
