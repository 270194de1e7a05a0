// Stand-in for the RemoteTrace library, which can't be had here: a small working replacement
// over .NET Remoting IPC with the members PointPickViewer and its controlling program call.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using RemoteTranceObject;

namespace RemoteTrace
{
    /// <summary>
    /// Commands a controlling program sends, by number.
    /// </summary>
    public enum emRemoteTraceCommand
    {
        Unknown,
        ViewerOpen,
        ViewerClose,
        DataSet,
        ViewerOutput,
        RemoteStart,
        RemoteEnd,
        DrawImg,
        Debug_Attenon,
        TraceEnd,
        Debug_AddLog,
        Debug_Resend,
        SystemError,
        Debug_NoFile,
    }

    public delegate void RemoteTraceDelegate();

    /// <summary>
    /// The receiving side: an IPC channel whose port name is the process name, publishing one
    /// clsFileInfo under the marshal name (ipc://Process/Marshal).
    /// </summary>
    public class clsRemoteTraceServer
    {
        private readonly IpcChannel m_channel;

        public clsFileInfo FileInfo { get; private set; }

        /// <summary>
        /// The channel's URI, e.g. "ipc://Process".
        /// </summary>
        public string ProcessUri { get; private set; }

        public clsRemoteTraceServer(string sProcess, string sMarshal)
        {
            IDictionary props = new Hashtable();
            props["name"] = sProcess;
            props["portName"] = sProcess;
            m_channel = new IpcChannel(props, null, null);
            ChannelServices.RegisterChannel(m_channel, false);
            FileInfo = new clsFileInfo();
            RemotingServices.Marshal(FileInfo, sMarshal);
            ProcessUri = "ipc://" + sProcess;
        }

        /// <summary>
        /// The command named sCommand, Unknown for any other text.
        /// </summary>
        public emRemoteTraceCommand getCommandToString(string sCommand)
        {
            if (Array.IndexOf(Enum.GetNames(typeof(emRemoteTraceCommand)), sCommand) < 0)
            {
                return emRemoteTraceCommand.Unknown;
            }
            return (emRemoteTraceCommand)Enum.Parse(typeof(emRemoteTraceCommand), sCommand);
        }
    }
}

namespace RemoteTranceObject
{
    /// <summary>
    /// The shared remotable object: a controlling program calls SendTrance through its proxy,
    /// and the viewer's OnTrance handlers run in the viewer's process.
    /// </summary>
    public class clsFileInfo : MarshalByRefObject
    {
        public delegate void OnTranceEventHandler(clsFileInfoEventArg e);

        public event OnTranceEventHandler OnTrance;

        public void SendTrance(clsFileInfoEventArg e)
        {
            OnTranceEventHandler handler = OnTrance;
            if (handler != null) handler(e);
        }

        // no lease expiry: the object lives as long as the viewer
        public override object InitializeLifetimeService()
        {
            return null;
        }

        [Serializable]
        public class clsFileInfoEventArg
        {
            public int Command { get; private set; }
            public string[] FileList { get; private set; }
            public double Point { get; private set; }

            public clsFileInfoEventArg(int iCommand, string[] arrFileList, double dPoint)
            {
                Command = iCommand;
                FileList = arrFileList;
                Point = dPoint;
            }
        }
    }
}
