namespace Aras.Utils
{
	/// <summary>
	/// How a vault wants its requests authenticated; None means that it has not been asked yet.
	/// </summary>
	internal enum AuthenticationSchemes
	{
		None,
		Anonymous,
		Basic,
		Ntlm,
		NegotiateWithKerberos
	}
}
