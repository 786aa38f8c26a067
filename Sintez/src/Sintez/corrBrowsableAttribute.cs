/*
 * Bit-mask tag for correlation-pair properties; Equals reports a match whenever the two masks
 * share a bit, so SHOW_XYZ, with every bit set, matches any non-zero mask.
 */
using System;

namespace Sintez
{
    public class corrBrowsableAttribute : Attribute 
    {
        public const UInt32 SHOW_XYZ = 0xFFFFFFFF;
        public const UInt32 SHOW_XY = 0x11;

        private UInt32 m_show;

        public corrBrowsableAttribute(UInt32 Browseable)
        {
            this.Browseable = Browseable;
        }

        public override bool Equals(object obj)
        {
            // SHOW_XY (0x11) matches 0x01 or 0x10 but not 0x02.
            if ((((corrBrowsableAttribute)obj).Browseable & Browseable) != 0) return true;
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
