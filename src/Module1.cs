using System;
using System.Runtime.InteropServices;

namespace SteamWrapper
{
	/// <summary>
	/// Native call-result objects: each holds the API call handle its result is registered for.
	/// </summary>
	internal struct ei
	{
		internal ulong hAPICall;
	}

	internal struct ej
	{
		internal ulong hAPICall;
	}

	internal struct ek
	{
		internal ulong hAPICall;
	}

	internal struct el
	{
		internal ulong hAPICall;
	}

	internal struct em
	{
		internal ulong hAPICall;
	}

	/// <summary>
	/// Native helpers. Each destructor unregisters the object's call result, frees the object
	/// when bit 1 of the flags is set, and returns the pointer.
	/// </summary>
	internal static unsafe class Module1
	{
		internal static ei* aoh(ei* p, uint flags)
		{
			return (ei*)Release(p->hAPICall, p, flags);
		}

		internal static ej* aoi(ej* p, uint flags)
		{
			return (ej*)Release(p->hAPICall, p, flags);
		}

		internal static ek* aoj(ek* p, uint flags)
		{
			return (ek*)Release(p->hAPICall, p, flags);
		}

		internal static el* aok(el* p, uint flags)
		{
			return (el*)Release(p->hAPICall, p, flags);
		}

		internal static em* aol(em* p, uint flags)
		{
			return (em*)Release(p->hAPICall, p, flags);
		}

		private static void* Release(ulong hAPICall, void* p, uint flags)
		{
			steam_api.UnregisterCallResult(hAPICall);
			if ((flags & 1) != 0) delete(p);
			return p;
		}

		/// <summary>
		/// Frees a native object allocated with Marshal.AllocHGlobal.
		/// </summary>
		internal static void delete(void* p)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}
