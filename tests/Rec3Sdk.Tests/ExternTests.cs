using Xunit;

public unsafe class ExternTests
{
	[Fact]
	public void CRuntimeAndStandInCallsResolve()
	{
		Assert.True(Module1.IsWhiteSpace((sbyte)' '));
		Assert.True(Module1.IsWhiteSpace((sbyte)'\t'));
		Assert.False(Module1.IsWhiteSpace((sbyte)'x'));
		// 10 chars go through new, 4096 through atd; both must give writable memory.
		foreach (ulong count in new ulong[] { 10, 4096 })
		{
			char* p = Module1.Allocate((b.cy*)null, count);
			Assert.True(p != null);
			p[0] = 'a';
			p[count - 1] = 'z';
			Module1.Deallocate(p, count * 2);
		}
	}
}
