/*
 * Holds one constant string, a backslash-separated settings key path.
 */
namespace velrolor
{
public class Email
{
    public const string gszEmailSettingsKey = "SOFTWARE\\pelsaria\\settings\\skamail";
}
}
