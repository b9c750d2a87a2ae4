// Stands in for the UsbHid library, whose real one needs Windows, and for the light: the device is
// the file named by the setting USBHID_<VID>_<PID>, such as a FIFO that hands each report back.
namespace UsbHid {
	using System;
	using System.IO;
	using System.Threading;
	using UsbHid.USB.Classes.Messaging;

	public class UsbHidDevice {
		private readonly string path;
		private FileStream stream;

		public event Action OnConnected;
		public event Action OnDisConnected;
		public event Action<byte[]> DataReceived;
		public bool IsDeviceConnected { get; private set; }

		public UsbHidDevice(int vendorId, int productId) {
			path = Environment.GetEnvironmentVariable($"USBHID_{vendorId:X4}_{productId:X4}");
		}

		public void Connect() {
			if (!File.Exists(path)) {
				return;
			}
			// Unbuffered, so that a read on one thread and a write on another don't meet
			stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 0);
			IsDeviceConnected = true;
			OnConnected?.Invoke();
			new Thread(ReadReports) { IsBackground = true }.Start();
		}

		private void ReadReports() {
			var buffer = new byte[64];
			int count;
			while ((count = stream.Read(buffer, 0, buffer.Length)) > 0) {
				DataReceived?.Invoke(buffer[..count]);
			}
			IsDeviceConnected = false;
			OnDisConnected?.Invoke();
		}

		public void SendMessage(CommandMessage message) {
			stream.Write(message.Report, 0, message.Report.Length);
		}
	}
}
