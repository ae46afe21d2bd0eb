/*
 * Links one scores-download call handle to a managed Action. The constructor stores the handle in
 * an ek block from AllocHGlobal, lists the instance and registers mFuncCallback's function pointer
 * with steam_api.RegisterCallResult. On the native call, Func wraps the struct in a
 * LeaderboardScoresDownloaded, runs the callback and unlists the instance; Dispose or the
 * finalizer hands the block to Module1.aoj.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	internal class LeaderboardScoresDownloadedCallResult : IDisposable
	{
		private unsafe delegate void D_Func(LeaderboardScoresDownloaded_t* iParam);

		/// <summary>
		/// Holding instances here, with mFuncCallback on each, stops the collector from freeing a
		/// delegate native code may still call. The list is created lazily and nulled when emptied.
		/// </summary>
		private static List<LeaderboardScoresDownloadedCallResult> sInstances;

		private D_Func mFuncCallback;

		private Action<LeaderboardScoresDownloaded> mCallback;

		private unsafe ek* mNativeCallback;

		internal unsafe LeaderboardScoresDownloadedCallResult(ulong hAPICall, Action<LeaderboardScoresDownloaded> callback)
		{
			mCallback = callback;
			mFuncCallback = new D_Func(Func);
			mNativeCallback = (ek*)Marshal.AllocHGlobal(sizeof(ek));
			mNativeCallback->hAPICall = hAPICall;
			if (sInstances == null)
			{
				sInstances = new List<LeaderboardScoresDownloadedCallResult>();
			}
			sInstances.Add(this);
			steam_api.RegisterCallResult(hAPICall, Marshal.GetFunctionPointerForDelegate(mFuncCallback));
		}

		~LeaderboardScoresDownloadedCallResult()
		{
			Dispose(false);
		}

		private unsafe void Func(LeaderboardScoresDownloaded_t* iParam)
		{
			// Removal follows the callback, so a throwing callback leaves the instance listed.
			mCallback(new LeaderboardScoresDownloaded(iParam));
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
				Module1.aoj(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		private unsafe void ReleaseOnDispose()
		{
			if (mNativeCallback != null)
			{
				Module1.aoj(mNativeCallback, 1u);
			}
			mNativeCallback = null;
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

		/// <summary>
		/// SuppressFinalize after Dispose(true) keeps the finalizer from running the release a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
