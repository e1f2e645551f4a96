/// <summary>
/// Void callback delegates taking zero to seven arguments, one generic form per count, plus a
/// two-value mode enum: DONT_REQUIRE_LISTENER is 0, REQUIRE_LISTENER is 1.
/// </summary>
public delegate void GCallback();
public delegate void GCallback<T>(T arg1);
public delegate void GCallback<T, U>(T arg1, U arg2);
public delegate void GCallback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void GCallback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
public delegate void GCallback<T, U, V, W, X>(T arg1, U arg2, V arg3, W arg4, X arg5);
public delegate void GCallback<T, U, V, W, X, Z>(T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6);
public delegate void GCallback<T, U, V, W, X, Z, Y>(T arg1, U arg2, V arg3, W arg4, X arg5, Z arg6, Y arg7);

public enum GMessengerMode
{
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER
}
