// Plain stand-in of the Unity engine's legacy networking and master server: it runs in this process
// and sends nothing; it only keeps the peer state and the list of registered hosts.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected, Server, Client }

	public struct NetworkPlayer { }

	public class HostData
	{
		public string gameType;
		public string gameName;
		public string[] ip;
		public int port;
	}

	public static class Network
	{
		public static NetworkPeerType peerType = NetworkPeerType.Disconnected;
		public static NetworkPlayer[] connections = new NetworkPlayer[0];
		internal static int serverPort;

		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			serverPort = listenPort;
			peerType = NetworkPeerType.Server;
		}

		/// <summary>
		/// Only the peer type changes here; the address and port are ignored and nothing connects,
		/// unlike Unity, which opens a connection to that server.
		/// </summary>
		public static void Connect(string IP, int remotePort) { peerType = NetworkPeerType.Client; }
		public static void Disconnect(int timeout) { peerType = NetworkPeerType.Disconnected; }
		public static bool HavePublicAddress() { return false; }
	}

	public static class MasterServer
	{
		static readonly List<HostData> registered = new List<HostData>();
		static HostData[] polled = new HostData[0];

		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			if (Network.peerType != NetworkPeerType.Server)
				return;
			registered.Add(new HostData { gameType = gameTypeName, gameName = gameName, ip = new[] { "127.0.0.1" }, port = Network.serverPort });
		}

		public static void RequestHostList(string gameTypeName)
		{
			polled = registered.FindAll(h => h.gameType == gameTypeName).ToArray();
		}

		public static HostData[] PollHostList() { return polled; }
	}
}
