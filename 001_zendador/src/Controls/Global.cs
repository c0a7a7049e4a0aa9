/*
 * Holds one static nullable colour; it stays null until something assigns it.
 */
namespace zendador.Controls
{
    public class Global
    {

        public static System.Drawing.Color? Fokusfeldfarbe;
    }
}
