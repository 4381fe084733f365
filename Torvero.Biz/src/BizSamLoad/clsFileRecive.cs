/*
 * Receives one file over TCP on a background thread. File_Trans starts the thread and returns
 * immediately. Accept_Client listens on port 5501 and accepts a single connection. It then writes
 * 761 blocks of up to 4096 bytes, then a tail of up to 3242 bytes, to a local file: 3,120,298
 * bytes when every read fills.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace Torvero.BizSamLoad
{
	public class clsFileRecive
	{
		private const Int64 bBuffer = 4096;

		private Socket Server_Socket;			//소켓
		private Socket Accept_Socket;			//대기 소켓
		private Thread FileRecive;				//파일 수신 스레드

		public clsFileRecive()
		{
		}

		public void File_Trans()
		{
			FileRecive = new Thread(new ThreadStart(Accept_Client));
			FileRecive.Start();

		}

		private void Accept_Client()
		{
			IPAddress i_Addr = IPAddress.Any;
			Server_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPEndPoint i_localendpoint = new IPEndPoint(i_Addr,5501);

			Server_Socket.Bind(i_localendpoint);
			Server_Socket.Listen(1);

			Accept_Socket = Server_Socket.Accept();

			Int32		nblockfile = 761;
			Int64		blastfile = 3242;

			byte[] bBufferData = new byte[bBuffer];

			NetworkStream netstream = new NetworkStream(Accept_Socket);

			FileStream fs = new FileStream(@"E:\강좌\78945.ghp",FileMode.OpenOrCreate,FileAccess.Write);
			BinaryWriter wr = new BinaryWriter(fs);

			Int32 nRead = 0;

			for(nRead=0; nRead<nblockfile; nRead++)
			{
				Int32 nGot = 0;
				// Read may return fewer bytes than requested, so each block is filled in a loop. A
				// zero return ends the block early, and only the bytes received are written.
				while(nGot < (Int32)bBuffer)
				{
					Int32 nPart = netstream.Read(bBufferData, nGot, (Int32)bBuffer - nGot);
					if(nPart <= 0) break;
					nGot += nPart;
				}
				wr.Write(bBufferData, 0, nGot);
			}
			
			Int32 nLast = 0;
			while(nLast < (Int32)blastfile)
			{
				Int32 nPart = netstream.Read(bBufferData, nLast, (Int32)blastfile - nLast);
				if(nPart <= 0) break;
				nLast += nPart;
			}
			wr.Write(bBufferData, 0, nLast);

			wr.Close();
			fs.Close();

			netstream.Close();
			fs.Close();
			Server_Socket.Close();
			Accept_Socket.Close();
		}

	}
}
