/*
 * Builds a read-only tree of check results for a property grid: Results holds one Criterium per
 * check plus one CriteriumCorr, each of those holds three Direction objects, and each Direction
 * holds one Signal row per signal name. Direction's constructor fills the Signal rows from a
 * gcDirection's pass flags, values and standard, and folds the flags into a single Yes or No shown
 * as the direction's text. The crit, dir and corr attributes on each property are bit-mask tags; a
 * filter built from them keeps a property when the masks share a bit. ExpandableObjectConverter
 * lets each level open in the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Sintez
{
    /// <summary>
    /// One signal's row under a Direction; the grid labels it with the signal name, and its fields
    /// are all strings already formatted for display.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class Signal
    {
        public Signal(string name)
        {
            mName = name;

        }
        private string mName;

        /// <summary>
        /// Holds the value alone, whereas val prefixes it with the value's name; this property has
        /// no display-name or filter attributes.
        /// </summary>
        public string data
        {
            get { return mData; }
            set { mData = value; }
        }
        private string mRes;
        private string mData;

        /// <summary>
        /// Shown under every criterion and direction; SHOW_XYZ has every bit set, so it also passes
        /// any non-zero correlation filter. The same three tags recur on val and res.
        /// </summary>
        [LocalizedDisplayNameAttribute("Standard"),
         ReadOnly(true),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ)]
        public string stnd
        {
            get { return mStnd; }
            set { mStnd = value; }
        }
        private string mStnd;




        [critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         ReadOnly(true),
         LocalizedDisplayNameAttribute("Value"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ)]
        public string val
        {
            get { return mVal; }
            set { mVal = value; }
        }
        private string mVal;

        [LocalizedDisplayNameAttribute("Result"),
         ReadOnly(true),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ)]
        public string res
        {
            get { return mRes; }
            set { mRes = value; }
        }
        

        /// <summary>
        /// The grid shows this name as the row's text when collapsed.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }


   
    /// <summary>
    /// One direction of one criterion: a Signal per name plus an overall verdict that becomes the
    /// row's text.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class Direction
    {
        public Direction(gcDirection dir, List<string> signalNamesList)
        {
            // Starts as Yes and becomes No on the first failing signal; nothing resets it, so one
            // failure marks the whole direction No.
            allRes = Properties.Resources.Yes;
            // Rows are placed by each name's position in the list, so dir.res, dir.valueName and
            // dir.value must be at least as long as the name list and in the same order.
            int nSignals = signalNamesList.Count();
            Signal[] signals = new Signal[nSignals];

            foreach (string signalName in signalNamesList)
            {
                // IndexOf returns the first match, so with duplicate names such as [a, b, a] both
                // a's map to index 0: slot 0 is written twice and slot 2 stays null.
                int k = signalNamesList.IndexOf(signalName);
                Signal signal = new Signal(signalName);
                // On a false flag the chained assignment sets both the signal's result and allRes
                // to No.
                if((bool)dir.res[k])
                    signal.res = Properties.Resources.Yes;
                else
                    allRes = signal.res = Properties.Resources.No;
                // Joins the value's name with its text form; when the joined string is exactly
                // 1111111 the row is treated as not evaluated instead.
                string str = dir.valueName[k] + Convert.ToString(dir.value[k]);
                if (str != "1111111")
                {
                    signal.val = str;
                    signal.data = Convert.ToString(dir.value[k]);
                }
                else
                {
                    // Not-evaluated rows show NotEvaluated in both fields and Unknown as the
                    // result, replacing the Yes or No set above; a No already copied into allRes
                    // stays.
                    signal.val = Properties.Resources.NotEvaluated;
                    signal.data = Properties.Resources.NotEvaluated;
                    signal.res = Properties.Resources.Unknown;
                }
                // Every row gets the same standard, converted with Convert.ToString in the current
                // culture.
                signal.stnd = Convert.ToString(dir.standard);
                signals[k] = signal;
            }
            this.signal = signals;

        }
        private string allRes;

        /// <summary>
        /// ArrayTypeConverter blanks this row's text, so the grid shows the localized THs entry
        /// with nothing beside it while its elements still expand.
        /// </summary>
        [LocalizedDisplayNameAttribute("THs"),
         TypeConverter(typeof(ArrayTypeConverter)),
         ReadOnly(true),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ)]
        public Signal[] signal
        {
            get { return mSignal; }
            set { mSignal = value; }
        }
        private Signal[] mSignal;


        /// <summary>
        /// The Yes or No verdict is the text shown beside the direction in the grid.
        /// </summary>
        public override string ToString()
        {
            return allRes;
        }
    }

   
    /// <summary>
    /// Holds the three axis results of one criterion. The caller fills the public fields after
    /// construction, so until then dir1 to dir3 return null. Each getter is tagged with dir bit x,
    /// y or z so a direction filter can show single axes.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class Criterium
    {
        public Criterium()
        {
            

        }

        public Direction dirX;
        public Direction dirY;
        public Direction dirZ;

#region [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_x)]
        [LocalizedDisplayNameAttribute("Dir1"),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_x),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ)
        ]
        public Direction dir1
        {
            get { return dirX; }
        }

 #endregion

#region [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_y)]
        [LocalizedDisplayNameAttribute("Dir2"),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_y)
        ]
        public Direction dir2
        {
            get { return dirY; }
        }
#endregion

#region [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_z)]
        [LocalizedDisplayNameAttribute("Dir3"),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_z)
    ]
        public Direction dir3
        {
            get { return dirZ; }
        }
#endregion
        /// <summary>
        /// One space keeps the collapsed criterion row visually empty; the verdicts appear on its
        /// directions.
        /// </summary>
        public override string ToString()
        {
            return " ";
        }

    }

    /// <summary>
    /// Same shape for the correlation check, holding directions for the axis pairs XY, YZ and ZX.
    /// Filter tags differ per property: dir1 carries dir bit x and corr mask SHOW_XY (0x11), while
    /// dir2 and dir3 both carry dir bit z and the full corr mask. A z direction filter therefore
    /// keeps both of them, and a y filter keeps none of the three.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    class CriteriumCorr
    {
        
        public Direction dirXY;
        public Direction dirYZ;
        public Direction dirZX;

        public CriteriumCorr() { }

        [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_x),
         LocalizedDisplayNameAttribute("Dir1_2"),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XY),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL)
        ]
        public Direction dir1
        {
            get { return dirXY; }
        }

        [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_z),
         LocalizedDisplayNameAttribute("Dir2_3"),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL)
        ]
        public Direction dir2
        {
            get { return dirYZ; }
        }

#region [dirBrowsableAttribute(dirBrowsableAttribute.SHOW_z)]
        [critBrowsableAttribute(critBrowsableAttribute.SHOW_ALL),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedDisplayNameAttribute("Dir3_1"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_z)
         ]
        public Direction dir3
        {
            get { return dirZX; }
        }
        #endregion

        public override string ToString()
        {
            return " ";
        }
        
    }

    
    /// <summary>
    /// Root object for the grid: one property per check, all in the localized Results category.
    /// Each property is tagged with its own crit bit, so a criterion filter picks which checks
    /// appear, while the dir and corr tags pass every non-zero filter.
    /// </summary>
    class Results
    {
        public Results(Dictionary<string, Criterium> critDict, CriteriumCorr critCorr)
        {
            // TryGetValue leaves the out field null when a key is absent, so a missing check
            // simply shows as an empty property; the keys must match the caller's exactly.
            critDict.TryGetValue("critTimeStep", out critTimeStep);
            critDict.TryGetValue("critZPA", out critZPA);
            critDict.TryGetValue("critRSratio", out critRSratio);
            critDict.TryGetValue("critDuration", out critDuration);
            critDict.TryGetValue("critRSdiff", out critRSdiff);
            critDict.TryGetValue("critRSdiff_LFW", out critRSdiff_LFW);
            critDict.TryGetValue("critPSD", out critPSD);
            critDict.TryGetValue("critCentr", out critCentr);

            // Properties then read their own t_ fields; the crit fields keep the same references.
            this.TimeStep = critTimeStep;
            this.ZPA = critZPA;
            // The correlation check arrives as its own argument rather than from the dictionary
            // and is stored as given, with no null check.
            this.Corr = critCorr;
            this.RSratio = critRSratio;
            this.Duration = critDuration;
            this.RSdiff = critRSdiff;
            this.RSdiff_LFW = critRSdiff_LFW;
            this.Centr = critCentr;
            this.PSD = critPSD;

        }
        Criterium critTimeStep;
        Criterium critZPA;
        Criterium critRSratio;
        Criterium critDuration;
        Criterium critRSdiff;
        Criterium critRSdiff_LFW;
        Criterium critPSD;
        Criterium critCentr;

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_TimeStep)]
        [critBrowsableAttribute(critBrowsableAttribute.SHOW_TimeStep),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedDisplayNameAttribute("critTimeStep"),
         LocalizedCategoryAttribute("Results"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL)
         
        ]
        public Criterium TimeStep
        {
            get { return t_TimeStep; }
            set { t_TimeStep = value; }
        }
        private Criterium t_TimeStep;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_ZPA)]
        [critBrowsableAttribute(critBrowsableAttribute.SHOW_ZPA),
         LocalizedCategoryAttribute("Results"),
         LocalizedDisplayNameAttribute("critZPA"),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL)]
        public Criterium ZPA
        {
            get { return t_ZPA; }
            set { t_ZPA = value; }
        }
        private Criterium t_ZPA;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_Centring)]
        [LocalizedDisplayNameAttribute("critCentr"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_Centring),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedCategoryAttribute("Results")]
        public Criterium Centr
        {
            get { return t_Centr; }
            set { t_Centr = value; }
        }
        private Criterium t_Centr;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_Correlation)]
        /// <summary>
        /// The only check typed CriteriumCorr, so it expands into axis pairs rather than single
        /// axes.
        /// </summary>
        [critBrowsableAttribute(critBrowsableAttribute.SHOW_Correlation),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedDisplayNameAttribute("critCorr"),
         LocalizedCategoryAttribute("Results"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL)]
        public CriteriumCorr Corr
        {
            get { return t_Corr; }
            set { t_Corr = value; }
        }
        private CriteriumCorr t_Corr;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_Duration)]
        [corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         LocalizedDisplayNameAttribute("critDuration"),
         LocalizedCategoryAttribute("Results"),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_Duration)
        ]
        public Criterium Duration
        {
            get { return t_Duration; }
            set { t_Duration = value; }
        }
        private Criterium t_Duration;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_PSD)]
        [LocalizedDisplayNameAttribute("critPSD"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_PSD),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedCategoryAttribute("Results")]
        public Criterium PSD
        {
            get { return t_PSD; }
            set { t_PSD = value; }
        }
        private Criterium t_PSD;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_RSdiff)]
        [LocalizedDisplayNameAttribute("critRSdiff"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_RSdiff),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedCategoryAttribute("Results")]
        public Criterium RSdiff
        {
            get { return t_RSdiff; }
            set { t_RSdiff = value; }
        }
        private Criterium t_RSdiff;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_RSdiff_LFW)]
        [LocalizedDisplayNameAttribute("critRSdiff_LFW"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_RSdiff_LFW),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedCategoryAttribute("Results")]
        public Criterium RSdiff_LFW
        {
            get { return t_RSdiff_LFW; }
            set { t_RSdiff_LFW = value; }
        }
        private Criterium t_RSdiff_LFW;
#endregion

#region [critBrowsableAttribute(critBrowsableAttribute.SHOW_RSratio)]
        [LocalizedDisplayNameAttribute("critRSratio"),
         dirBrowsableAttribute(dirBrowsableAttribute.SHOW_ALL),
         critBrowsableAttribute(critBrowsableAttribute.SHOW_RSratio),
         corrBrowsableAttribute(corrBrowsableAttribute.SHOW_XYZ),
         LocalizedCategoryAttribute("Results")]
        public Criterium RSratio
        {
            get { return t_RSratio; }
            set { t_RSratio = value; }
        }
        private Criterium t_RSratio;
#endregion


    }
}
