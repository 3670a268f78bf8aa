using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using b;

internal partial class Module1
{
	/// <summary>
	/// Set once the process-wide start has run (alk), once native start-up ran from here and needs
	/// _cexit at exit (aln), once native start-up has run (alq), and once the vtables are set up
	/// (vtablesInitialized).
	/// </summary>
	[FixedAddressValueType]
	internal static bool alk;

	[FixedAddressValueType]
	internal static bool aln;

	[FixedAddressValueType]
	internal static bool alq;

	[FixedAddressValueType]
	internal static bool vtablesInitialized;

	/// <summary>
	/// The number of domains that have the module loaded.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainCount;

	/// <summary>
	/// Begin and end of the process exit list, stored encoded like the per-domain ones, and its
	/// size in slots. Each slot holds a function pointer: Mono cannot compile a pointer to a
	/// function pointer type, so the lists are void**.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitbegin_m;

	[FixedAddressValueType]
	internal static unsafe void** __onexitend_m;

	[FixedAddressValueType]
	internal static ulong __exit_list_size;

	[FixedAddressValueType]
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// No DllMain call is under way, so managed code is safe to run.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

	unsafe static Module1()
	{
		LanguageSupport languageSupport;
		ConstructLanguageSupport(&languageSupport);
		try
		{
			InitializeLanguageSupport(&languageSupport);
		}
		finally
		{
			DestroyLanguageSupport(&languageSupport);
		}
	}

	/// <summary>
	/// The module's start, step by step. Each step names itself first, so a load error says which
	/// one failed.
	/// </summary>
	internal unsafe static void InitializeModule(LanguageSupport* c)
	{
		SetHandleTarget((kj*)c, "The C++ module failed to load during vtable initialization.\n");
		vtablesProgress = Progress.Started;
		vtablesInitialized = true;
		vtablesProgress = Progress.Finished;
		if (IsInitializationPending())
		{
			InitializeDefaultAppDomain(c);
		}
		SetHandleTarget((kj*)c, "The C++ module failed to load during native initialization.\n");
		nativeProgress = Progress.Started;
		if (!__scrt_is_safe_for_managed_code())
		{
			abort();
		}
		if (__scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_uninitialized)
		{
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_initialized;
			aln = true;
		}
		alq = true;
		nativeProgress = Progress.Finished;
		SetHandleTarget((kj*)c, "The C++ module failed to load during process initialization.\n");
		perProcessProgress = Progress.Started;
		_initatexit_m();
		alk = true;
		perProcessProgress = Progress.Finished;
		SetHandleTarget((kj*)c, "The C++ module failed to load during appdomain initialization.\n");
		perAppDomainProgress = Progress.Started;
		_initatexit_app_domain();
		domainInitialized = 1;
		perAppDomainProgress = Progress.Finished;
		RegisterForUnloadEvents(c);
	}

	/// <summary>
	/// The module has process-wide work: its exit list.
	/// </summary>
	internal static bool bss()
	{
		return true;
	}

	/// <summary>
	/// The module has native start-up and shutdown to run.
	/// </summary>
	internal static bool bst()
	{
		return true;
	}

	/// <summary>
	/// Enters the default domain. The module runs in it, so the callback runs here directly.
	/// </summary>
	internal unsafe static void bsw()
	{
		KeepAliveCallback(null);
		defaultDomainEntered = true;
	}

	/// <summary>
	/// Runs when the last domain goes: the native exit callback, if the default domain was entered.
	/// </summary>
	internal unsafe static void btn()
	{
		if (defaultDomainEntered)
		{
			NativeExitCallback(null);
			defaultDomainEntered = false;
		}
	}

	internal unsafe static void AllocateLockHandle(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object bue()
	{
		ValueType handle = GetLockHandle();
		return (handle == null) ? null : ((GCHandle)handle).Target;
	}

	internal unsafe static void buf()
	{
		((GCHandle)GetLockHandle()).Free();
		lockHandle = null;
	}

	internal unsafe static int _atexit_m(delegate*<void> func)
	{
		AppendExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size, func);
		return 0;
	}

	/// <summary>
	/// Appends func to an exit list, doubling the list when it is full.
	/// </summary>
	internal unsafe static void AppendExitList(ref void** begin, ref void** end, ref ulong size, delegate*<void> func)
	{
		EnterLock();
		try
		{
			void** first = (void**)DecodePointer(begin);
			void** last = (void**)DecodePointer(end);
			if ((ulong)(last - first) == size)
			{
				IntPtr intPtr = Marshal.ReAllocHGlobal((IntPtr)first, (IntPtr)(long)(size * 16));
				last = (void**)intPtr.ToPointer() + (last - first);
				first = (void**)intPtr.ToPointer();
				size *= 2;
			}
			*(last++) = func;
			begin = (void**)EncodePointer(first);
			end = (void**)EncodePointer(last);
		}
		finally
		{
			ExitLock();
		}
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	/// <summary>
	/// Runs an exit list, newest first, then frees it and empties it, so each function runs once,
	/// and releases the list's reference to the lock.
	/// </summary>
	internal unsafe static void RunExitList(ref void** begin, ref void** end, ref ulong size)
	{
		if (size == 0)
		{
			return;
		}
		void** first = (void**)DecodePointer(begin);
		void** last = (void**)DecodePointer(end);
		begin = (void**)EncodePointer(null);
		end = begin;
		size = 0uL;
		while (--last >= first)
		{
			((delegate*<void>)*last)();
		}
		Marshal.FreeHGlobal((IntPtr)first);
		ReleaseLockReference();
	}
}
