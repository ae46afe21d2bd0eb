/*
 * Links one score-upload call handle to a managed Action. The constructor records the handle in an
 * el block from AllocHGlobal, adds the instance to sInstances and registers mFuncCallback's
 * function pointer for that handle. When native code calls it, Func wraps the struct in a
 * LeaderboardScoreUploaded, invokes the callback, then removes the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	internal class LeaderboardScoreUploadedCallResult : IDisposable
	{
		private unsafe delegate void D_Func(LeaderboardScoreUploaded_t* iParam);

		/// <summary>
		/// Roots each pending instance and its delegate until Func runs, so the registered function
		/// pointer stays valid. It is created lazily and reset to null when empty.
		/// </summary>
		private static List<LeaderboardScoreUploadedCallResult> sInstances;

		private D_Func mFuncCallback;

		private Action<LeaderboardScoreUploaded> mCallback;

		private unsafe el* mNativeCallback;

		internal unsafe LeaderboardScoreUploadedCallResult(ulong hAPICall, Action<LeaderboardScoreUploaded> callback)
		{
			mCallback = callback;
			mFuncCallback = new D_Func(Func);
			mNativeCallback = (el*)Marshal.AllocHGlobal(sizeof(el));
			mNativeCallback->hAPICall = hAPICall;
			if (sInstances == null)
			{
				sInstances = new List<LeaderboardScoreUploadedCallResult>();
			}
			sInstances.Add(this);
			steam_api.RegisterCallResult(hAPICall, Marshal.GetFunctionPointerForDelegate(mFuncCallback));
		}

		~LeaderboardScoreUploadedCallResult()
		{
			Dispose(false);
		}

		private unsafe void Func(LeaderboardScoreUploaded_t* iParam)
		{
			// The callback runs before removal, so an exception thrown by it leaves this instance
			// in sInstances.
			mCallback(new LeaderboardScoreUploaded(iParam));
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
				Module1.aok(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		private unsafe void ReleaseOnDispose()
		{
			if (mNativeCallback != null)
			{
				Module1.aok(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		/// <summary>
		/// The release helpers share one body: they call Module1.aok only while mNativeCallback is
		/// non-null, then clear it.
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
