using System;
using System.Linq;
using WindowsApplication;
using WirelessMeter;

// Builds the read-node-list frame for the node number in the first argument, then looks for a
// whole reply frame in the received bytes (hex) that follow it.
byte[] sent = JzxProtocol.Write_0x21(int.Parse(args[0]));
Console.WriteLine("sent:     " + BitConverter.ToString(sent).Replace("-", " "));

byte[] received = args.Skip(1).Select(b => Convert.ToByte(b, 16)).ToArray();
byte[] frame = JzxHelper.CheckData(received);
Console.WriteLine(frame == null
    ? "no complete frame received"
    : "received: " + BitConverter.ToString(frame).Replace("-", " "));
