/*
 * Unit-tests string helpers: InsertCARC's sorted insertion into the ~code# list format, two
 * tokenizers that each keep their own position, and copy, remove and trim helpers on arena
 * strings. The assembly attribute turns off parallel runs for all test classes, whose tests share
 * app globals and settings.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class FoundationTests
{
	[Fact]
	public void InsertCARCKeepsTheListOrder()
	{
		// EMPTY becomes a one-code list, and a code already on the list is not added again.
		Assert.Equal("~45#", Module1.InsertCARC("EMPTY", "45"));
		Assert.Equal("~16#~45#", Module1.InsertCARC("~16#~45#", "45"));
		// numeric codes first, shorter before longer, equal lengths in order
		Assert.Equal("~2#~16#~45#~CO#", Module1.InsertCARC("~16#~45#~CO#", "2"));
		Assert.Equal("~16#~23#~45#", Module1.InsertCARC("~16#~45#", "23"));
		Assert.Equal("~2#~45#~A1#~CO#", Module1.InsertCARC("~2#~45#~CO#", "A1"));
		// letters by first character, then by length
		Assert.Equal("~CO#~CO1#~PR#", Module1.InsertCARC("~CO#~PR#", "CO1"));
		Assert.Equal("~CO#~PR#~PR1#", Module1.InsertCARC("~CO#~PR#", "PR1"));
		Assert.Equal("~45#~CO#", Module1.InsertCARC("~CO#", "45"));
	}

	[Fact]
	public void TokenizersKeepEmptyTokensAndTheirOwnPositions()
	{
		sbyte* first = Module1.ArenaString("A,,B");
		sbyte* second = Module1.ArenaString("x:y");
		// Calls alternate between the tokenizers, so each must keep its own place. Two commas in a
		// row give an empty token, and each tokenizer returns null once its input runs out.
		Assert.Equal("A", Module1.ManagedString(Module1._hstrtok2(first, Module1.ArenaString(","))));
		Assert.Equal("x", Module1.ManagedString(Module1.strtok2(second, Module1.ArenaString(":"))));
		Assert.Equal("", Module1.ManagedString(Module1._hstrtok2(null, Module1.ArenaString(","))));
		Assert.Equal("y", Module1.ManagedString(Module1.strtok2(null, Module1.ArenaString(":"))));
		Assert.Equal("B", Module1.ManagedString(Module1._hstrtok2(null, Module1.ArenaString(","))));
		Assert.True(Module1._hstrtok2(null, Module1.ArenaString(",")) == null);
		Assert.True(Module1.strtok2(null, Module1.ArenaString(":")) == null);
	}

	[Fact]
	public void StringHelpersCopyTrimAndRemove()
	{
		sbyte* buffer = Module1.ArenaString("..........");
		// The count includes the terminator: 4 copies ABC, and 1 gives an empty string.
		Assert.Equal("ABC", Module1.ManagedString(Module1._hstrncpy(buffer, Module1.ArenaString("ABCDE"), 4)));
		Assert.Equal("", Module1.ManagedString(Module1._hstrncpy(buffer, Module1.ArenaString("ABCDE"), 1)));
		// Every listed character is removed wherever it occurs, while ltrim drops only leading
		// spaces, leaving an empty string for all spaces.
		Assert.Equal("ABC", Module1.ManagedString(Module1._hstr_removechars(Module1.ArenaString("A-B\r\n-C"), Module1.ArenaString("-\r\n"))));
		Assert.Equal("AB ", Module1.ManagedString(Module1._hstrltrim(Module1.ArenaString("  AB "))));
		Assert.Equal("", Module1.ManagedString(Module1._hstrltrim(Module1.ArenaString("   "))));
	}
}
