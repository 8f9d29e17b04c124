/*
 * Lists the authentication failure kinds. Numbering starts at 1, so default(AuthErrorType), which
 * is 0, matches no named member.
 */
namespace GalreRo.RemoteCoreSDK.Viewer
{
	public enum AuthErrorType
	{
		AuthError = 1,
		AuthUnknownType = 2,
		AuthCanceled = 3,
	}
}
