// Stands in for the UsbHid library, whose real one needs Windows: a command as one output report.
namespace UsbHid.USB.Classes.Messaging {
	public class CommandMessage {
		// Report id 0, the command, then its parameters
		internal readonly byte[] Report;

		public CommandMessage(byte command, byte[] parameters) {
			Report = [0, command, .. parameters];
		}
	}
}
