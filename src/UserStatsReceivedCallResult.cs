/*
 * Links one user-stats call handle to a managed Action. The constructor records the handle in an
 * ei block from AllocHGlobal, lists the instance and registers mFuncCallback's function pointer
 * for that handle. When native code calls it, Func wraps the struct in a UserStatsReceived,
 * invokes the callback and unlists the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	internal class UserStatsReceivedCallResult : IDisposable
	{
		private unsafe delegate void D_Func(UserStatsReceived_t* iParam);

		/// <summary>
		/// Pending instances stay reachable here, and so do their delegates, until Func removes
		/// them. The list is recreated on demand and nulled when empty.
		/// </summary>
		private static List<UserStatsReceivedCallResult> sInstances;

		private D_Func mFuncCallback;

		private Action<UserStatsReceived> mCallback;

		private unsafe ei* mNativeCallback;

		internal unsafe UserStatsReceivedCallResult(ulong hAPICall, Action<UserStatsReceived> callback)
		{
			mCallback = callback;
			mFuncCallback = new D_Func(Func);
			mNativeCallback = (ei*)Marshal.AllocHGlobal(sizeof(ei));
			mNativeCallback->hAPICall = hAPICall;
			if (sInstances == null)
			{
				sInstances = new List<UserStatsReceivedCallResult>();
			}
			sInstances.Add(this);
			steam_api.RegisterCallResult(hAPICall, Marshal.GetFunctionPointerForDelegate(mFuncCallback));
		}

		~UserStatsReceivedCallResult()
		{
			Dispose(false);
		}

		private unsafe void Func(UserStatsReceived_t* iParam)
		{
			mCallback(new UserStatsReceived(iParam));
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
				Module1.aoh(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		private unsafe void ReleaseOnDispose()
		{
			if (mNativeCallback != null)
			{
				Module1.aoh(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		/// <summary>
		/// Both release paths call Module1.aoh only on a non-null pointer and then clear it, so
		/// repeated disposal passes the block on once.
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
