/*
 * Links one player-count call handle to a managed Action. The constructor records the handle in an
 * em block from AllocHGlobal, lists the instance and registers mFuncCallback's function pointer.
 * When native code invokes it, Func wraps the struct in a NumberOfCurrentPlayers, runs the
 * callback, then removes the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	internal class NumberOfCurrentPlayersCallResult : IDisposable
	{
		private unsafe delegate void D_Func(NumberOfCurrentPlayers_t* iParam);

		/// <summary>
		/// Keeps pending instances and their delegates reachable until Func runs. It is built on
		/// first use and set to null once the last instance leaves.
		/// </summary>
		private static List<NumberOfCurrentPlayersCallResult> sInstances;

		private D_Func mFuncCallback;

		private Action<NumberOfCurrentPlayers> mCallback;

		private unsafe em* mNativeCallback;

		internal unsafe NumberOfCurrentPlayersCallResult(ulong hAPICall, Action<NumberOfCurrentPlayers> callback)
		{
			mCallback = callback;
			mFuncCallback = new D_Func(Func);
			mNativeCallback = (em*)Marshal.AllocHGlobal(sizeof(em));
			mNativeCallback->hAPICall = hAPICall;
			if (sInstances == null)
			{
				sInstances = new List<NumberOfCurrentPlayersCallResult>();
			}
			sInstances.Add(this);
			steam_api.RegisterCallResult(hAPICall, Marshal.GetFunctionPointerForDelegate(mFuncCallback));
		}

		~NumberOfCurrentPlayersCallResult()
		{
			Dispose(false);
		}

		private unsafe void Func(NumberOfCurrentPlayers_t* iParam)
		{
			mCallback(new NumberOfCurrentPlayers(iParam));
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
				Module1.aol(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		private unsafe void ReleaseOnDispose()
		{
			if (mNativeCallback != null)
			{
				Module1.aol(mNativeCallback, 1u);
			}
			mNativeCallback = null;
		}

		/// <summary>
		/// Either path calls Module1.aol only while mNativeCallback is non-null and then clears it,
		/// so a second call does nothing.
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
