/*
 * Contract with one method, IsValid, reporting whether an implementer passes its check.
 */
namespace FenneVio.Droid.Core.Helpers
{
    public interface IActivityValidator
    {
        bool IsValid();
    }
}
