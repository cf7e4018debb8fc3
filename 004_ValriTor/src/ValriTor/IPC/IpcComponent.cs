namespace ValriTor.IPC
{
	#region Imports

	using System;
	using System.IO;
	using System.IO.Pipes;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Security.Cryptography;
	using System.Text;

	#endregion Imports

	public	abstract class IpcComponent : IDisposable
	{
		#region Instance Fields

		private const int BUFFER_SIZE = 4096;
		private static readonly BinaryFormatter FORMATTER = new BinaryFormatter();
		private const string NAMED_PIPE_NAME_PREFIX = "NORDELIX_";
		protected bool _IsDisposing;

		#endregion Instance Fields

		#region Other Methods

		public string GeneratePipeName(NordelixState callState)
		{
			string pipeName = "STATIC VALUE";

			if (callState is NordelixArasMethodCallState)
			{
				NordelixArasMethodCallState exchange = (NordelixArasMethodCallState)callState;
				Uri aUri = new Uri( exchange.SoapTargetUrl);
					
				pipeName = string.Format("{0}://{4}@{1}:{2}{3}", aUri.Scheme, aUri.DnsSafeHost, aUri.Port, aUri.LocalPath,
										 exchange.User);
			}
			
			MD5 Hasher = MD5.Create();
			
			byte[] Hash = Hasher.ComputeHash(Encoding.Default.GetBytes(pipeName));
			
			StringBuilder sb = new StringBuilder(NAMED_PIPE_NAME_PREFIX.Length + Hash.Length * 2);
			
			sb.Append(NAMED_PIPE_NAME_PREFIX);
			foreach (byte b in Hash)
			{
				sb.AppendFormat("{0:X2}", b);
			}
			return sb.ToString();
		}
		protected NamedPipeServerStream GetServerStream (string pipeName)
		{
			return new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous, BUFFER_SIZE, BUFFER_SIZE);
		}
		public NamedPipeClientStream GetConnectedClientStream(string pipeName, int ConnectTimeout)
		{
			NamedPipeClientStream Stream = this.GetClientStream(pipeName);
			try
			{
				Stream.Connect(ConnectTimeout);
				Stream.ReadMode = PipeTransmissionMode.Message;
				return Stream;
			}
			catch (Exception)
			{
				return null;
			}
		}
		public NamedPipeClientStream GetClientStream(string pipeName) 
		{
			return new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
		}
		public void SendMessage(PipeStream Stream, NordelixState State)
		{
			try
			{
				MemoryStream ms = new MemoryStream();
				IpcComponent.FORMATTER.Serialize(ms, State);
				ms.Position = 0;
				ms.WriteTo(Stream);
			}
			catch(System.ObjectDisposedException ex)
			{
				State.State = "FAILED";
				State.Tag = ex;
				throw new NotConnectedException();
			}
		}
		public NordelixState ReceiveMessage(PipeStream Stream)
		{
			MemoryStream ms = new MemoryStream();
			byte[] MessageBytes = new byte[IpcComponent.BUFFER_SIZE];
			do
			{
				ms.Write(MessageBytes, 0, Stream.Read(MessageBytes, 0, MessageBytes.Length));
			} while (!Stream.IsMessageComplete);
			if (ms.Length > 0)
			{
				ms.Position = 0;
				object obj = IpcComponent.FORMATTER.Deserialize(ms);
				return obj as NordelixState;
			}
			else
			{
				return null;
			}
		}
	    public virtual void Dispose() { this._IsDisposing = true; }

	    #endregion Other Methods
	}
}
