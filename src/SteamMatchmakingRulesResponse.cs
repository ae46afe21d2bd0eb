/*
 * Base class for receiving server rules from native code. The constructor allocates a
 * MatchmakingRulesResponse block with AllocHGlobal and fills it with function pointers for three
 * private delegates. Native code calls iRulesResponded once per rule, which converts both char
 * pointers and calls the abstract RulesResponded. The failure and completion handlers forward
 * directly to their abstract counterparts. Dispose or the finalizer hands mBase to Module1.delete.
 */
using System;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	public abstract class SteamMatchmakingRulesResponse : IDisposable
	{
		internal unsafe MatchmakingRulesResponse* mBase;

		/// <summary>
		/// These fields tie the delegates' lifetime to this object, so the pointers written into
		/// mBase stay callable until disposal.
		/// </summary>
		private DRulesResponded mResponded;

		/// <summary>
		/// Failure shares the DRulesComplete type with completion because neither callback takes
		/// arguments.
		/// </summary>
		private DRulesComplete mFailedToRespond;

		private DRulesComplete mComplete;

		protected unsafe SteamMatchmakingRulesResponse()
		{
			mResponded = new DRulesResponded(iRulesResponded);
			mFailedToRespond = new DRulesComplete(iRulesFailedToRespond);
			mComplete = new DRulesComplete(iRulesRefreshComplete);
			mBase = (MatchmakingRulesResponse*)Marshal.AllocHGlobal(sizeof(MatchmakingRulesResponse));
			mBase->mResponded = Marshal.GetFunctionPointerForDelegate(mResponded);
			mBase->mFailedToRespond = Marshal.GetFunctionPointerForDelegate(mFailedToRespond);
			mBase->mComplete = Marshal.GetFunctionPointerForDelegate(mComplete);
		}

		~SteamMatchmakingRulesResponse()
		{
			Dispose(false);
		}

		private unsafe void iRulesResponded(sbyte* pchRule, sbyte* pchValue)
		{
			// PtrToStringAnsi reads up to the terminating zero byte; a null pointer gives a null
			// string.
			string rule = Marshal.PtrToStringAnsi(new IntPtr(pchRule));
			string value = Marshal.PtrToStringAnsi(new IntPtr(pchValue));
			RulesResponded(rule, value);
		}

		private void iRulesFailedToRespond()
		{
			RulesFailedToRespond();
		}

		private void iRulesRefreshComplete()
		{
			RulesRefreshComplete();
		}

		public abstract void RulesResponded(string pchRule, string pchValue);
		public abstract void RulesFailedToRespond();
		public abstract void RulesRefreshComplete();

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
