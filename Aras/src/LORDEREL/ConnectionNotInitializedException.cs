/*
 * Thrown by ComISConnection members when Implementation holds no COM object.
 */
using System;

namespace Aras.LORDEREL {
	[Serializable]
	public class ConnectionNotInitializedException : InvalidOperationException {
		public ConnectionNotInitializedException() {
		}
	}
}
