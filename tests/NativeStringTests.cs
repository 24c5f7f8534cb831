/*
 * Tests the module's conversions between native strings and .NET strings: ATL strings read by
 * their stored count and compared by characters, and wide strings built from zero-terminated
 * characters.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class NativeStringTests
{
	// An ATL string: a pointer to zero-terminated characters with the count in the int before them.
	private static long Atl(string text, int count)
	{
		// The stored count may differ from the text's length, so a read that stops at the zero can
		// be told apart from one that uses the count.
		byte* block = (byte*)NativeMemory.AllocZeroed((nuint)(4 + 2 * (text.Length + 1)));
		*(int*)block = count;
		text.AsSpan().CopyTo(new Span<char>(block + 4, text.Length));
		return (long)(block + 4);
	}

	[Fact]
	public void StringFromAtl_CopiesExactlyTheStoredCount()
	{
		long shorter = Atl("abcdef", 3);
		long empty = Atl("xyz", 0);

		Assert.Equal("abc", Module1.StringFromAtl((ATL.eu*)&shorter));
		Assert.Equal("", Module1.StringFromAtl((ATL.eu*)&empty));
	}

	[Fact]
	public void AreStringsEqual_IsTrueOnlyForTheSameCharacters()
	{
		long first = Atl("abc", 3);
		long same = Atl("abc", 3);
		long other = Atl("abd", 3);

		Assert.True(Module1.AreStringsEqual((ATL.eu*)&first, (ATL.eu*)&same));
		Assert.False(Module1.AreStringsEqual((ATL.eu*)&first, (ATL.eu*)&other));
	}

	[Fact]
	public void InitFromChars_CopiesTheCharactersAndTheirCount()
	{
		long* wide = stackalloc long[2];
		fixed (char* chars = "tool")
		{
			Assert.Equal((long)wide, (long)Module1.InitFromChars((std.er*)wide, chars));
			// The wide string must hold its own copy, not the pinned characters.
			Assert.NotEqual((long)chars, wide[0]);
		}
		Assert.Equal("tool", new string((char*)wide[0]));
		Assert.Equal(4L, wide[1]);
	}
}
