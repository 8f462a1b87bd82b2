/*
 * Chooses whether JSON text is written compactly or with indentation.
 */
namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }
}
