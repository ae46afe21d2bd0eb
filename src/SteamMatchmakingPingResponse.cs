/*
 * Base class for receiving a server ping result from native code. The constructor allocates a
 * MatchmakingPingResponse block with AllocHGlobal and stores function pointers for two private
 * delegates in it. Other wrapper code passes mBase to native calls. Each private handler forwards
 * to an abstract method that subclasses implement.
 */
using System;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	public abstract class SteamMatchmakingPingResponse : IDisposable
	{
		internal unsafe MatchmakingPingResponse* mBase;

		/// <summary>
		/// Both delegate fields live as long as this object, which keeps the function pointers
		/// stored in mBase valid.
		/// </summary>
		private DPingResponded mResponded;

		private DPingFailed mFailedToRespond;

		protected unsafe SteamMatchmakingPingResponse()
		{
			mResponded = new DPingResponded(iServerResponded);
			mFailedToRespond = new DPingFailed(iServerFailedToRespond);
			mBase = (MatchmakingPingResponse*)Marshal.AllocHGlobal(sizeof(MatchmakingPingResponse));
			mBase->mResponded = Marshal.GetFunctionPointerForDelegate(mResponded);
			mBase->mFailedToRespond = Marshal.GetFunctionPointerForDelegate(mFailedToRespond);
		}

		~SteamMatchmakingPingResponse()
		{
			Dispose(false);
		}

		private unsafe void iServerResponded(gameserveritem_t* server)
		{
			// The native server pointer becomes a GameServerItem before the subclass sees it.
			ServerResponded(GameServerItem.GetInstance(server));
		}

		private void iServerFailedToRespond()
		{
			ServerFailedToRespond();
		}

		public abstract void ServerResponded(GameServerItem server);
		public abstract void ServerFailedToRespond();

		private unsafe void ReleaseOnDispose()
		{
			Module1.delete(mBase);
			mBase = null;
		}

		private unsafe void ReleaseOnFinalize()
		{
			Module1.delete(mBase);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseOnDispose();
			}
			else
			{
				ReleaseOnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
