/*
 * Base for both ends of a named pipe that exchange NordelixState objects. GeneratePipeName derives
 * a pipe name from a call's exchange directory. The server side opens a single-instance
 * asynchronous byte-mode pipe, and the client side connects with a timeout. SendMessage writes a
 * four-byte length followed by a BinaryFormatter payload, and ReceiveMessage reads the same frame
 * back. ReceiveMessage returns null for a short read, an empty or refused payload, or a delegate
 * bound outside the assembly that holds NordelixState. Dispose only sets a flag for derived
 * classes to check.
 */
namespace ValriTor.IPC
{
	#region Imports

	using System;
	using System.IO;
	using System.IO.Pipes;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Security.Cryptography;
	using System.Text;

	#endregion Imports

	public	abstract class IpcComponent : IDisposable
	{
		#region Instance Fields

		private const int BUFFER_SIZE = 4096;
		/// <summary>
		/// Shared by every instance and both directions; StateBinder limits which types
		/// deserialization will construct.
		/// </summary>
		private static readonly BinaryFormatter FORMATTER = new BinaryFormatter { Binder = new StateBinder() };
		private const string NAMED_PIPE_NAME_PREFIX = "NORDELIX_";
		protected bool _IsDisposing;

		#endregion Instance Fields

		#region Other Methods

		public string GeneratePipeName(NordelixState callState)
		{
			// Fallback for any state that is not a method call state, or whose directory does not
			// exist, so all such callers meet on the same pipe.
			string pipeName = "STATIC VALUE";

			// The exchange directory names the pipe, as the request client's -exit derives it.
			if (callState is NordelixArasMethodCallState)
			{
				NordelixArasMethodCallState exchange = (NordelixArasMethodCallState)callState;
				DirectoryInfo DirInfo = new DirectoryInfo(exchange.ExMapDir);
				if (DirInfo.Exists)
				{
					// Upper-casing the full path makes different letter case of the same directory
					// give the same name.
					pipeName = DirInfo.FullName.ToUpperInvariant();
				}
			}
			
			MD5 Hasher = MD5.Create();
			
			byte[] Hash = Hasher.ComputeHash(Encoding.Default.GetBytes(pipeName));
			
			// MD5 gives 16 bytes, so the name is the 9-character prefix plus 32 hex digits, 41
			// characters in all.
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
			// Allows one server instance per name, with 4096-byte buffers in each direction.
			return new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, BUFFER_SIZE, BUFFER_SIZE);
		}
		public NamedPipeClientStream GetConnectedClientStream(string pipeName, int ConnectTimeout)
		{
			NamedPipeClientStream Stream = this.GetClientStream(pipeName);
			try
			{
				Stream.Connect(ConnectTimeout);
				return Stream;
			}
			catch (Exception)
			{
				Stream.Dispose();
				// Any connect failure, a timeout included, disposes the stream and yields null
				// instead of throwing.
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
				// Each message is framed by its length, since pipes work in byte mode here.
				Stream.Write(BitConverter.GetBytes((int)ms.Length), 0, sizeof(int));
				ms.WriteTo(Stream);
			}
			catch(System.ObjectDisposedException ex)
			{
				// Only a disposed pipe is caught here; the state records the failure before
				// NotConnectedException reaches the caller, and other IO errors propagate.
				State.State = "FAILED";
				State.Tag = ex;
				throw new NotConnectedException();
			}
		}
		public NordelixState ReceiveMessage(PipeStream Stream)
		{
			byte[] MessageBytes = new byte[0];
			byte[] LengthBytes = new byte[sizeof(int)];
			if (ReadFully(Stream, LengthBytes, LengthBytes.Length) == LengthBytes.Length)
			{
				// A length of zero leaves MessageBytes empty, so the method returns null.
				MessageBytes = new byte[BitConverter.ToInt32(LengthBytes, 0)];
			}
			if (MessageBytes.Length > 0 && ReadFully(Stream, MessageBytes, MessageBytes.Length) == MessageBytes.Length)
			{
				MemoryStream ms = new MemoryStream(MessageBytes);
				object obj;
				try
				{
					obj = IpcComponent.FORMATTER.Deserialize(ms);
				}
				catch (SerializationException)
				{
					// A type that StateBinder refuses.
					return null;
				}
				// A delegate sent with the state may name only methods of this program.
				NordelixMethodCallState CallState = obj as NordelixMethodCallState;
				// Every target in the invocation list must be declared in the assembly that holds
				// NordelixState; a single outside target rejects the whole message.
				if (CallState != null && CallState.Method != null && Array.Exists(CallState.Method.GetInvocationList(), Bound => Bound.Method.DeclaringType.Assembly != typeof(NordelixState).Assembly))
				{
					return null;
				}
				return obj as NordelixState;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Reads until Count bytes came or the pipe closed; returns how many came.
		/// </summary>
		private static int ReadFully(PipeStream Stream, byte[] Buffer, int Count)
		{
			int Total = 0;
			int Read;
			while (Total < Count && (Read = Stream.Read(Buffer, Total, Count - Total)) > 0)
			{
				Total += Read;
			}
			return Total;
		}
	    public virtual void Dispose() { this._IsDisposing = true; }

		/// <summary>
		/// Reads only the states of this program and the delegate that names their method; any other
		/// type in a message throws SerializationException.
		/// </summary>
		private sealed class StateBinder : SerializationBinder
		{
			private static readonly string[] DELEGATE_TYPES = { "System.DelegateSerializationHolder", "System.DelegateSerializationHolder+DelegateEntry", "System.Reflection.MemberInfoSerializationHolder" };

			public override Type BindToType(string AssemblyName, string TypeName)
			{
				Type Bound = null;
				if (AssemblyName == typeof(NordelixState).Assembly.FullName)
				{
					Bound = typeof(NordelixState).Assembly.GetType(TypeName);
				}
				else if (AssemblyName == typeof(object).Assembly.FullName && Array.IndexOf(DELEGATE_TYPES, TypeName) >= 0)
				{
					Bound = typeof(object).Assembly.GetType(TypeName);
				}
				// A type found by name still fails unless it is a NordelixState or one of the
				// listed core delegate holder types.
				if (Bound == null || (Bound.Assembly != typeof(object).Assembly && !typeof(NordelixState).IsAssignableFrom(Bound)))
				{
					throw new SerializationException("IpcComponent: type '" + TypeName + "' is not read from a pipe.");
				}
				return Bound;
			}
		}

	    #endregion Other Methods
	}
}
