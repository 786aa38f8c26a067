/*
 * Holds the attribute names the writer and reader use, plus the version number and date that
 * WriteStartDocument puts on the root element and into its header comment.
 */
using System;

namespace SmProject
{
    public struct XmlAttributes
    {
        public const int VersionValue = 2;
        public const string Name = "name";
        public const string Damp = "damp";
        public const string Color = "color";
        public const string Width = "width";
        public const string Dash = "dash";
        public const string NumPoints = "num_points";
        public const string TimeStep = "time_step";
        public const string Version = "version";
        public const string XmlNameSpace = "http://www.vendor.example/utilities.html?id=43";
        public static DateTime VersionDate { get { return new DateTime(2016, 1, 16); } }
    }
}
