/*
 * Converts two ArrayLists of boxed doubles into parallel float arrays of X and Y coordinates and
 * keeps them with the Pen that draws them.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Grid
{
    class PlotData
    {
        private int count;
        private readonly float[] _dataX;
        private readonly float[] _dataY;
        private Pen pen;

        public PlotData(ArrayList x, ArrayList y, Pen p)
        {
            // The point count comes from x alone, so y needs at least that many items or indexing
            // throws, and any extra y items are ignored.
            this.count = x.Count;
            Pen = p;
            _dataX = new float[count];
            _dataY = new float[count];
            for (var i = 0; i < count; i++)
            {
                // Each item must be a boxed double, since unboxing straight to float would throw
                // InvalidCastException.
                _dataX[i] = (float)(double)x[i];
                _dataY[i] = (float)(double)y[i];
            }
        }

        public int Count {
            get =>  this.count;
            private set =>  this.count = value;
        }
        /// <summary>
        /// Returns the stored array itself, so changes made by callers alter this object's points.
        /// </summary>
        public float[] X
        {
            get
            {
                return _dataX;
            }
        }
        public float[] Y
        {
            get
            {
                return _dataY;
            }
        }
        public Pen Pen {
            get =>  this.pen;
            private set =>  this.pen = value;
        }

    }
}
