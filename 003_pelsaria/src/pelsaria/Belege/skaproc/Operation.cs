/*
 * Holds one enum whose two members take the implicit values 0 and 1.
 */
namespace pelsaria.Belege.skaproc {
    public enum Operation {
	PDF_LOAD,
	PDF_STAMP
    }
}
