namespace Aras.Utils
{
	/// <summary>
	/// One named value sent with a request to the vault.
	/// </summary>
	internal interface IClientData
	{
		string Name { get; }
	}

	/// <summary>
	/// Sent as an HTTP header, or as the form field when its name is XMLdata.
	/// </summary>
	internal class HeaderClientData : IClientData
	{
		internal HeaderClientData(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }

		internal string Value { get; }
	}
}
