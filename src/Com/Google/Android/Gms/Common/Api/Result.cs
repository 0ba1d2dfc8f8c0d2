/*
 * Declares a result type whose single member reports its Status.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public partial interface Result
    {
        Status getStatus();
    }
}
