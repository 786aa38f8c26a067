/*
 * Bit-mask tag naming the criteria a property belongs to, one bit per criterion from 0x01 to
 * 0x100; Equals counts two tags as matching when their masks share any bit.
 */
using System;

namespace Sintez
{
    public class critBrowsableAttribute : Attribute 
    {
        public const UInt32 SHOW_ALL = 0xFFFFFFFF;
        public const UInt32 SHOW_TimeStep  = 0x01;
        public const UInt32 SHOW_ZPA = 0x02;       
        public const UInt32 SHOW_Duration = 0x04;
        public const UInt32 SHOW_RSratio = 0x08;
        public const UInt32 SHOW_RSdiff = 0x10;
        public const UInt32 SHOW_Correlation = 0x20;
        public const UInt32 SHOW_RSdiff_LFW = 0x40;
        public const UInt32 SHOW_Centring = 0x80;
        public const UInt32 SHOW_PSD = 0x100;

        private UInt32 m_show;

        public critBrowsableAttribute(UInt32 Browseable)
        {
            this.Browseable = Browseable;
        }

        public override bool Equals(object obj)
        {
            // Example: a filter of SHOW_ZPA | SHOW_PSD (0x102) matches tags 0x02, 0x100 or
            // SHOW_ALL but not SHOW_TimeStep (0x01); a mask of 0 matches nothing, itself included.
            if ((((critBrowsableAttribute)obj).Browseable & Browseable) != 0) return true;
            else return false;
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public UInt32 Browseable
        {
            get { return m_show; }
            set { m_show = value; }
        }
    }
}
