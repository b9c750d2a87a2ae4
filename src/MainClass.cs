namespace GetInfo {
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using UsbHid.USB.Classes.Messaging;
	
	class MainClass {
		private static void DeviceDataReceived(byte[] data) {
			Console.WriteLine(ByteArrayToString(data));
		}

		private static void DeviceOnDisConnected() {
			Console.WriteLine("Disconnected");
		}

		private static void DeviceOnConnected() {
			Console.WriteLine("Connected");
		}

		/// <summary>
		/// Formats bytes as comma-separated hex, e.g. {1, 255} gives "01,FF"; null or empty gives
		/// an empty string.
		/// </summary>
		private static string ByteArrayToString(ICollection<byte> input) {
			string result = string.Empty;
			if (input != null && input.Count > 0) {
				bool first = true;
				foreach (var b in input) {
					result += first ? string.Empty : ",";
					result += b.ToString("X2");
					first = false;
				}
			}
			return result;
		}
		
		public static void Main(string[] args) {
			
			
			/* Setup our device (look for anything with a VID of 0x0602 and a PID of 0x4003) */
			var device = new UsbHid.UsbHidDevice(0x0602, 0x4003);
			/* Set our event handlers */
			device.OnConnected += DeviceOnConnected;
			device.OnDisConnected += DeviceOnDisConnected;
			device.DataReceived += DeviceDataReceived;
			/* Start the connection process */
			device.Connect();
			/* Exit if we could not connect to the device */
			if (!device.IsDeviceConnected) {
				Console.WriteLine("Could not find any LightRing1 device...");
				return;
			}
			// Max power is 255, off is 0
			byte power = 255;
			// "off" is matched case-insensitively as the first argument and takes precedence over
			// any percentage.
			if (args.Length > 0 && args[0].ToLower() == "off") {
				power = 0;
			} else if (args.Length > 2) {
				// The percentage is read from the third argument, so at least three arguments are
				// needed; a non-numeric value throws here.
				int percent = Convert.ToInt32(args[2]);
				if (percent >= 0 && percent <= 100) {
					// Out-of-range percentages keep full power. Integer math truncates: 50 gives
					// 255*50/100 = 127.
					power = (byte)(power * percent / 100);
				}	
			}
			/* Create a command message with the power level for each channel */
			CommandMessage cmdMessage = new CommandMessage(0x55, new byte[] { power, power, power });
			/* Send the message to the device */
			device.SendMessage(cmdMessage);

			// Short pause so the message can be sent, and any reply printed, before the program
			// exits.
			Thread.Sleep(100);

			
		}
	}
}
