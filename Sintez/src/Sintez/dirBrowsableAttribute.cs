/*
 * Bit-mask tag for direction properties, one bit per axis x, y and z; Equals matches when masks
 * overlap, so SHOW_ALL matches every non-zero tag.
 */
using System;


namespace Sintez
{
    public class dirBrowsableAttribute : Attribute 
    {
        public const UInt32 SHOW_ALL = 0xFFFFFFFF;
        public const UInt32 SHOW_x = 0x01;
        public const UInt32 SHOW_y = 0x02;
        public const UInt32 SHOW_z = 0x04;
        private UInt32 m_show;

        public dirBrowsableAttribute(UInt32 Browseable)
        {
            this.Browseable = Browseable;
        }

        public override bool Equals(object obj)
        {
            // Example: a filter of SHOW_x | SHOW_z (0x05) matches x- and z-tagged properties but
            // not a y tag (0x02).
            if ((((dirBrowsableAttribute)obj).Browseable & Browseable) != 0) return true;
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
