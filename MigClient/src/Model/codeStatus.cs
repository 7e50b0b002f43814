/*
 * Four status values; All, valued zero, is the enum's default.
 */
namespace Valdeto.Mig.Model
{
    public enum codeStatus
    {
        All = 0,
        Send = 1,
        Recieve = 2,
        Unwork = 3
    }
}
