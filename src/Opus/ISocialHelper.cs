/*
 * Declares an interface with no members, so any class can implement it.
 */
namespace Opus
{
    public interface ISocialHelper
    {
    }
}
