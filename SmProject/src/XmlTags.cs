/*
 * Lists the element names the writer emits. The reader's XPath lookups spell out "set",
 * "spectrums", "spectrum", "accels", "accel" and "data" as literals instead of using these
 * constants, so changing a value here alters output but not reading.
 */
namespace SmProject
{
    public struct XmlTags
    {
        public const string Project = "project";
        public const string Params = "parameters";
        public const string Set = "set";
        public const string TimeStep = "time_step";
        public const string Duration = "duration";
        public const string Rise = "rise";
        public const string Decay = "decay";
        public const string Cutoff = "cutoff";
        public const string NumIter = "num_iter";
        public const string RandomSeed = "random_seed";
        public const string Spectrums = "spectrums";
        public const string Spectrum = "spectrum";
        public const string Accels = "accels";
        public const string Accel = "accel";
        public const string Data = "data";
        public const string CalcSpectrums = "calc_spectrums";
    }
}
