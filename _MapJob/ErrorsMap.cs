/*
 * Holds a byte-backed set of status codes numbered one after another from zero.
 */
namespace _MapJob
{
	public enum ErrorsMap : byte
	{
		/// <summary>
		/// Zero is OK, which is also this enum's default value.
		/// </summary>
		OK = 0,
		NoEsFileTrabajo = 1,
		NoEsFilePrescripcion = 2,
		NoOpenFile = 3,
		ErrorProcessDato = 4,
		ProblemTableDosisVsTablePolygone = 5,
		ProblemTablaDosis = 6,
		NoMatchTypeShape = 7,
		FalloCargaPoligonos = 8,
		ErrorAlCrearArchivos = 9,
	}
}
