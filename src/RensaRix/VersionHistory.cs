/*
 * Declares an empty internal class with no members or behavior.
 */
namespace RensaRix
{
    internal class VersionHistory
    {
    }
}
