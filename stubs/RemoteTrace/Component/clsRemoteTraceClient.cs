// Stand-in for the RemoteTrace library (see clsRemoteTraceServer.cs): the controlling program's
// side, which connects to a viewer and sends it commands.
using System;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using RemoteTranceObject;

namespace RemoteTrace.Component.Client
{
    public class clsRemoteTraceClient
    {
        private readonly clsFileInfo m_fileInfo;

        /// <summary>
        /// Connects to the clsFileInfo published at ipc://sProcess/sMarshal.
        /// </summary>
        public clsRemoteTraceClient(string sProcess, string sMarshal)
        {
            if (!ChannelServices.RegisteredChannels.Any(c => c is IpcChannel || c is IpcClientChannel))
            {
                ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            }
            m_fileInfo = (clsFileInfo)Activator.GetObject(typeof(clsFileInfo), "ipc://" + sProcess + "/" + sMarshal);
        }

        /// <summary>
        /// Sends one command (an emRemoteTraceCommand number) with its point and files.
        /// </summary>
        public void Send(int iCommand, double dPoint, string[] arrFileList)
        {
            m_fileInfo.SendTrance(new clsFileInfo.clsFileInfoEventArg(iCommand, arrFileList, dPoint));
        }
    }
}
