/*
 * Declares a callback that receives one result constrained to the Result interface.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public partial interface ResultCallback<R> where R : Result {
        void onResult(R arg_Result_1);
    }
}
