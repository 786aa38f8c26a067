/*
 * Two spectra export modes with explicit values 1 and 2.
 */
namespace Sintez
{
	enum SpectraExportMode
	{
		SintezM = 1,
		Simple = 2
	}
}
