/*
 * Result exposes a Status, and ResultCallback receives a single result whose type is constrained
 * to implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}

	public interface ResultCallback<R> where R : Result
	{
		void onResult(R result);
	}
}
