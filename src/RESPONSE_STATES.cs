/*
 * Protobuf response status with success at zero, which makes it the default; OriginalName keeps
 * the proto names for JSON.
 */
using Google.Protobuf.Reflection;

public enum RESPONSE_STATES
{
	[OriginalName("RESPONSE_SUCCESS")]
	ResponseSuccess = 0,
	[OriginalName("RESPONSE_FAILED")]
	ResponseFailed = 1
}
