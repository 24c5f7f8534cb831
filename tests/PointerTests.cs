/*
 * These tests drive Module1's pointer helpers over raw stack memory. They treat each shared holder
 * as two longs: an object pointer, then the address of a block whose first long is read as the
 * owner count. Build, assign, copy and release calls are checked by reading those words back.
 * Single-word owning pointers are moved and cleared, function pointers stored in memory are
 * invoked, and SetEln's handler is compared with bcr.
 */
using System;
using Xunit;

public unsafe class PointerTests
{
	/// <summary>
	/// Follows the holder's second word as an address and returns the long stored there, which the
	/// tests treat as the owner count.
	/// </summary>
	private static long Count(long* holder)
	{
		return *(long*)holder[1];
	}

	[Fact]
	public void BuildProperties_MakeHoldersThatReportTheirObjectSet()
	{
		// Five two-long holders at offsets 0, 2, 4, 6 and 8, one per build call.
		long* holders = stackalloc long[10];
		// Only prop's address matters: every holder must store it as its object pointer.
		long* prop = stackalloc long[1];

		Module1.BuildShankProperties((std.go*)holders, (TFlex.Cam.ToolShankProp*)prop, default);
		Assert.True(Module1.IsGpSet(Module1.BuildHolderProperties((std.gp*)(holders + 2), (TFlex.Cam.ToolHolderProp*)prop, default)));
		Assert.True(Module1.IsGqSet(Module1.BuildExtensionProperties((std.gq*)(holders + 4), (TFlex.Cam.ToolExtensionProp*)prop, default)));
		Assert.True(Module1.IsHandleSet(Module1.BuildAdditionalParams((std.hm*)(holders + 6), (TFlex.Cam.ToolAdditionalParams*)prop, default)));
		Assert.True(Module1.IsHandleSet(Module1.BuildAdditionalParamsAlt((std.hm*)(holders + 8), (TFlex.Cam.ToolAdditionalParams*)prop, default)));
		// Stepping by two visits each holder's first word, which must equal prop with a count of
		// 1.
		for (int i = 0; i < 10; i += 2)
		{
			Assert.Equal((long)prop, holders[i]);
			Assert.Equal(1L, Count(holders + i));
		}
	}

	[Fact]
	public void SetTools_GiveThePropertyObjectItsToolOrDocument()
	{
		long* props = stackalloc long[4];
		// Fake addresses that are never dereferenced, only compared after being stored.
		TFlex.Cam.Tool* tool = (TFlex.Cam.Tool*)0x1000;
		CTfw32Doc* document = (CTfw32Doc*)0x2000;

		Module1.SetShankTool((TFlex.Cam.ToolShankProp*)props, &tool);
		Module1.SetHolderTool((TFlex.Cam.ToolHolderProp*)(props + 1), &tool);
		Module1.SetExtensionTool((TFlex.Cam.ToolExtensionProp*)(props + 2), &tool);
		Module1.SetDocTool((TFlex.Cam.ToolAdditionalParams*)(props + 3), document);

		Assert.Equal(new[] { 0x1000L, 0x1000L, 0x1000L, 0x2000L }, new Span<long>(props, 4).ToArray());
	}

	[Fact]
	public void SharedPointers_KeepTheOwnerCountsRight()
	{
		long* a = stackalloc long[2];
		long* x = stackalloc long[2];
		// b starts with both words zero, so the first assignment has no earlier count to drop.
		long* b = stackalloc long[2] { 0L, 0L };
		Module1.BuildShankProperties((std.go*)a, (TFlex.Cam.ToolShankProp*)0x10, default);
		Module1.BuildShankProperties((std.go*)x, (TFlex.Cam.ToolShankProp*)0x20, default);

		// Sharing a from b raises a's count from 1 to 2.
		Module1.AssignFc((std.fc*)b, (std.fc*)a);
		Assert.Equal(2L, Count(a));
		// Rebinding b to x lowers a to 1 and raises x to 2.
		Module1.AssignFd((std.fd*)b, (std.fd*)x);
		Assert.Equal(1L, Count(a));
		Assert.Equal(2L, Count(x));
		// Self-assignment must leave x's count unchanged at 2.
		Module1.AssignFe((std.fe*)b, (std.fe*)b);
		Assert.Equal(2L, Count(x));
		// a now shares x, taking pointer 0x20 and raising x's count to 3.
		Module1.AssignFf((std.ff*)a, (std.ff*)x);
		Assert.Equal(0x20L, a[0]);
		Assert.Equal(3L, Count(x));

		// Releasing b lowers x from 3 to 2 and zeroes both of b's words.
		Module1.ReleaseVp((std.vp*)b);
		Assert.Equal(2L, Count(x));
		Assert.Equal(new long[2], new Span<long>(b, 2).ToArray());
	}

	[Fact]
	public void CopyFc_MovesTheHolderAndLeavesTheSourceEmpty()
	{
		long* source = stackalloc long[2];
		long* target = stackalloc long[2];
		Module1.BuildShankProperties((std.go*)source, (TFlex.Cam.ToolShankProp*)0x10, default);
		// Saves the block address so the target can be checked for the same block.
		long count = source[1];

		Module1.CopyFc((std.fc*)target, (std.fc*)source);

		Assert.Equal(new[] { 0x10L, count }, new Span<long>(target, 2).ToArray());
		Assert.Equal(new long[2], new Span<long>(source, 2).ToArray());
	}

	[Fact]
	public void OwningPointer_MovesAndClears()
	{
		long p = 0L;
		long right = 0x30L;

		// Moving takes 0x30 into p and zeroes right.
		Module1.MoveFrom((std.rk*)&p, (std.rk*)&right);
		Assert.Equal(0L, right);
		Assert.True(Module1.HasRkValue((std.rk*)&p));
		Assert.Equal(0x30L, (long)Module1.GetRkTarget((std.rk*)&p));
		Module1.ClearRk((std.rk*)&p, null);
		Assert.False(Module1.HasRkValue((std.rk*)&p));
	}

	/// <summary>
	/// Each helper writes its value into its target, so a stored 42 shows that the call received
	/// both arguments.
	/// </summary>
	private static void Record(std.eg value, std.go* target)
	{
		*(std.eg*)target = value;
	}

	private static void RecordPr(std.ej value, std.pr* target)
	{
		*(std.ej*)target = value;
	}

	private static void RecordPs(std.ej value, std.ps* target)
	{
		*(std.ej*)target = value;
	}

	[Fact]
	public void InvokeGn_CallsTheCallableWithTheValueAndTheTarget()
	{
		long* callable = stackalloc long[3] { (long)(delegate*<std.eg, std.go*, void>)&Record, (long)(delegate*<std.ej, std.pr*, void>)&RecordPr, (long)(delegate*<std.ej, std.ps*, void>)&RecordPs };
		long* targets = stackalloc long[3];
		long value = 42L;

		Module1.InvokeGnEg((std.gn*)callable, (std.eg*)&value, (std.go*)targets);
		Module1.InvokeGnEjPr((std.gn*)(callable + 1), (std.ej*)&value, (std.pr*)(targets + 1));
		Module1.InvokeGnEjPs((std.gn*)(callable + 2), (std.ej*)&value, (std.ps*)(targets + 2));

		Assert.Equal(new[] { 42L, 42L, 42L }, new Span<long>(targets, 3).ToArray());
	}

	[Fact]
	public void SetEln_InstallsTheDefaultHandler()
	{
		// Nulling eln first means a match afterwards can only come from SetEln.
		Module1.eln = null;
		Module1.SetEln();
		Assert.Equal((Action)Module1.bcr, Module1.eln);
	}
}
