/*
 * Links one leaderboard-find call handle to a managed Action. The constructor stores the handle in
 * an ej block from AllocHGlobal, lists the instance and registers mFuncCallback's function pointer
 * for the handle. When native code calls it, Func wraps the struct in a LeaderboardFindResult,
 * runs the callback, then unlists the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	internal class LeaderboardFindResultCallResult : IDisposable
	{
		private unsafe delegate void D_Func(LeaderboardFindResult_t* iParam);

		/// <summary>
		/// Keeps every pending instance reachable, and through mFuncCallback its delegate, until
		/// Func runs. It is created on first use and set back to null when emptied.
		/// </summary>
		private static List<LeaderboardFindResultCallResult> sInstances;

		private D_Func mFuncCallback;

		private Action<LeaderboardFindResult> mCallback;

		private unsafe ej* mNativeCallback;

		internal unsafe LeaderboardFindResultCallResult(ulong hAPICall, Action<LeaderboardFindResult> callback)
		{
			mCallback = callback;
			mFuncCallback = new D_Func(Func);
			mNativeCallback = (ej*)Marshal.AllocHGlobal(sizeof(ej));
			mNativeCallback->hAPICall = hAPICall;
			if (sInstances == null)
			{
				sInstances = new List<LeaderboardFindResultCallResult>();
			}
			sInstances.Add(this);
			steam_api.RegisterCallResult(hAPICall, Marshal.GetFunctionPointerForDelegate(mFuncCallback));
		}

		~LeaderboardFindResultCallResult()
		{
			Dispose(false);
		}

		private unsafe void Func(LeaderboardFindResult_t* iParam)
		{
			mCallback(new LeaderboardFindResult(iParam));
			sInstances.Remove(this);
			if (sInstances.Count == 0)
			{
				sInstances = null;
			}
		}

		private unsafe void ReleaseOnFinalize()
		{
			if (mNativeCallback != null)
			{
				Module1.aoi(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		private unsafe void ReleaseOnDispose()
		{
			if (mNativeCallback != null)
			{
				Module1.aoi(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		/// <summary>
		/// Both release paths set mNativeCallback to null after the guarded Module1.aoi call, so
		/// repeated calls hand the block on only once.
		/// </summary>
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
