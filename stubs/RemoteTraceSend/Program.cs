// Stand-in for the controlling program's part: sends one command to a running viewer.
//   mono RemoteTraceSend.exe <Process> <Marshal> <Command> [point] [file ...]
// <Command> is an emRemoteTraceCommand name (DataSet, RemoteStart, ...) or number.
using System;
using System.Globalization;
using System.Linq;
using RemoteTrace;
using RemoteTrace.Component.Client;

namespace RemoteTraceSend
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: RemoteTraceSend <Process> <Marshal> <Command> [point] [file ...]");
                return 2;
            }
            // a name, or any number (an unknown one is sent as it is)
            emRemoteTraceCommand emCommand;
            if (!Enum.TryParse(args[2], out emCommand))
            {
                Console.Error.WriteLine("unknown command: " + args[2]);
                return 2;
            }
            double dPoint = args.Length > 3 ? double.Parse(args[3], CultureInfo.InvariantCulture) : 0;
            new clsRemoteTraceClient(args[0], args[1]).Send((int)emCommand, dPoint, args.Skip(4).ToArray());
            return 0;
        }
    }
}
