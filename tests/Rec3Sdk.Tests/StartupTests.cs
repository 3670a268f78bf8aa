/*
 * Checks the module's startup state once touched and its two exit lists, one per process and one
 * per app domain, whose callbacks run newest first and only once.
 */
using System.Collections.Generic;
using Xunit;

public unsafe class StartupTests
{
	/// <summary>
	/// Records the order in which the exit callbacks below run.
	/// </summary>
	static readonly List<int> ran = new List<int>();

	static void First() { ran.Add(1); }

	static void Second() { ran.Add(2); }

	[Fact]
	public void ModuleStartsOnceWhenFirstTouched()
	{
		Assert.True(Module1.IsVtablesInitialized());
		Assert.Equal(Progress.Finished, Module1.vtablesProgress);
		Assert.Equal(Progress.Finished, Module1.nativeProgress);
		Assert.Equal(Progress.Finished, Module1.perProcessProgress);
		Assert.Equal(Progress.Finished, Module1.perAppDomainProgress);
		Assert.Equal(1, Module1.domainCount);
		Assert.Equal(1, Module1.domainInitialized);
		Assert.True(Module1.defaultDomainEntered);
		Assert.False(Module1.IsInitializationPending());
		Assert.True(Module1.IsLockCreated());
		Assert.True(Module1.__exit_list_size >= 32uL && Module1.__exit_list_size_app_domain == 32uL);
	}

	[Fact]
	public void ExitListsRunOnceNewestFirst()
	{
		ran.Clear();
		// 39 entries plus Second make 40, more than the 32 slots checked at startup, so appending
		// must grow the list.
		for (int i = 0; i < 39; i++)
		{
			Module1._atexit_m(&First);
		}
		Module1._atexit_m(&Second);
		Module1._exit_callback();
		// The second run calls nothing: the count stays 40 and Second, added last, ran first.
		Module1._exit_callback();
		Assert.Equal(2, ran[0]);
		Assert.Equal(40, ran.Count);
		Module1._initatexit_m();

		ran.Clear();
		Module1.AppendExitList(ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain, ref Module1.__exit_list_size_app_domain, &First);
		Module1.AppendExitList(ref Module1.__onexitbegin_app_domain, ref Module1.__onexitend_app_domain, ref Module1.__exit_list_size_app_domain, &Second);
		Module1._app_exit_callback();
		Module1._app_exit_callback();
		Assert.Equal(new[] { 2, 1 }, ran);
		Module1._initatexit_app_domain();
	}
}
