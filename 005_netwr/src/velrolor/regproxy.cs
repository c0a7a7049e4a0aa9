/*
 * Declares RegProxy as an empty public class in the velrolor namespace.
 */
namespace velrolor
{
    public class RegProxy
    {
    }
}
