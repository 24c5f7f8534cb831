/*
 * Checks the module's container wrappers against the runtime layouts: three-word vectors, the GUID
 * set's head and nodes, key hashing, unordered containers cleared through a guard, self-linked
 * lists and node-array owners. Each test builds the container in stack words, calls the wrappers
 * and then reads the raw words back, so each assert states a layout directly.
 */
using System;
using Xunit;

public unsafe class ContainerTests
{
	/// <summary>
	/// Copies count words from p, so a container's raw state can be compared as an array.
	/// </summary>
	private static long[] Words(long* p, int count)
	{
		return new Span<long>(p, count).ToArray();
	}

	[Fact]
	public void Vector_GrowsOnTwoAppendsAndResetEmptiesIt()
	{
		// Starts as an empty vector {first, last, end}; the two appends store the pointers 0x100
		// and 0x200, which are only compared and never dereferenced.
		long* vector = stackalloc long[3] { 0L, 0L, 0L };
		SelScnObj* first = (SelScnObj*)0x100;
		SelScnObj* second = (SelScnObj*)0x200;

		Module1.AssignSelection((std.ew*)vector, &first);
		Module1.AssignSelection((std.ew*)vector, &second);

		sbyte* start = Module1.GetBufferStart((std.dq*)vector);
		Assert.Equal(0x100L, *(long*)start);
		Assert.Equal(0x200L, *(long*)Module1.GetBufferAt((std.dq*)vector, 8uL));
		// Two 8-byte elements put last 16 bytes after first.
		Assert.Equal(vector[0] + 16, vector[1]);
		Assert.Equal((long)start, (long)Module1.GetTbObject((std.tb*)vector));
		long copy = 0L;
		Module1.CopyPointerValue((std.et*)vector, (std.fx*)&copy);
		Assert.Equal((long)start, copy);
		// The reset must zero all three words, not just empty the vector.
		Module1.ResetContainer((std.ew*)vector);
		Assert.Equal(new long[3], Words(vector, 3));
	}

	[Fact]
	public void VectorFrees_EmptyTheVectorAtASetAddressAndSkipAZeroOne()
	{
		long* vector = stackalloc long[3];
		long unset = 0L;
		// slot holds the vector's address, which is the form the three Free* wrappers take; unset
		// is a slot holding zero.
		long* slot = stackalloc long[1] { (long)vector };
		SelScnObj* item = (SelScnObj*)0x100;
		Action[] frees =
		{
			() => Module1.DestroyBuffer((std.et*)vector), () => Module1.ClearTb((std.tb*)vector),
			() => Module1.FreeVh((std.vh*)slot), () => Module1.FreeVi((std.vi*)slot), () => Module1.FreeXz((std.xz*)slot)
		};

		foreach (Action free in frees)
		{
			// Each round starts from a zeroed vector with one element, so every free has storage
			// to release.
			new Span<long>(vector, 3).Clear();
			Module1.AssignSelection((std.ew*)vector, &item);
			free();
			Assert.Equal(new long[3], Words(vector, 3));
		}
		// A zero slot must be skipped; the test passes if these calls return.
		Module1.FreeVh((std.vh*)&unset);
		Module1.FreeVi((std.vi*)&unset);
		Module1.FreeXz((std.xz*)&unset);
	}

	[Fact]
	public void GuidSet_MakesTheHeadAndANodeHoldingTheKey()
	{
		long* set = stackalloc long[2] { 0L, 0L };
		std.NativeGuid key = DocumentModelTests.Native(Guid.NewGuid());
		long pair = 0L;
		long iterator = 0L;

		Module1.InitRpAlloc((std.rp*)set);
		long* head = (long*)set[0];
		// A fresh head links left, parent and right to itself and has its nil flag, at byte 24,
		// set to 1.
		Assert.Equal(new[] { set[0], set[0], set[0] }, Words(head, 3));
		Assert.Equal(1, *(byte*)(head + 3));
		std.se* node = Module1.BuildNodeFromRp((std.rp*)set, &key);
		Module1.InitNodePair((std.oa*)&pair, node, null);
		// The pair holds the node, so the 16 bytes read 32 bytes into it are the key.
		Assert.Equal(Module1.ToGuid(key), Module1.ToGuid(*Module1.GetOaPlus32((std.oa*)&pair)));
		// A new node's parent link, its second word, points at the head.
		Assert.Equal(set[0], *((long*)node + 1));
		Module1.CopyRpToQa((std.rp*)set, (std.qa*)&iterator);
		Assert.Equal(set[0], iterator);

		// Frees the node and then the head, both allocated by the calls above.
		Module1.DeallocSeNode(null, node);
		Module1.DeallocSeNode(null, (std.se*)head);
	}

	[Fact]
	public void HashKeyval_IsEqualForEqualKeysAndCountsTheLastByte()
	{
		std.NativeGuid key = DocumentModelTests.Native(Guid.NewGuid());
		std.NativeGuid same = key;
		std.NativeGuid other = key;
		((byte*)&other)[15] ^= 1;

		Assert.Equal(Module1.HashKeyval(&key), Module1.HashKeyval(&same));
		Assert.NotEqual(Module1.HashKeyval(&key), Module1.HashKeyval(&other));
	}

	[Fact]
	public void UnorderedContainers_CopyAndClearThroughASetGuard()
	{
		long* items = stackalloc long[2] { 7L, 9L };
		// source is a vector over the two items, with last and end both 16 bytes past first.
		long* source = stackalloc long[3] { (long)items, (long)(items + 2), (long)(items + 2) };
		long* container = stackalloc long[3] { 0L, 0L, 0L };
		// A clear guard is one word holding the container's address; a zero guard must leave the
		// container as it is.
		long guard = (long)container;
		long unset = 0L;
		Action<long>[] clears =
		{
			g => Module1.ClearGuardPd((std.pd._Clear_guard*)&g), g => Module1.ClearGuardPf((std.pf._Clear_guard*)&g),
			g => Module1.ClearGuardPj((std.pj._Clear_guard*)&g), g => Module1.ClearGuardPl((std.pl._Clear_guard*)&g),
			g => Module1.ClearGuardPn((std.pn._Clear_guard*)&g), g => Module1.ClearGuardOz((std.oz._Clear_guard*)&g)
		};

		foreach (Action<long> clear in clears)
		{
			Module1.AssignOy((std.oy*)container, (std.oy*)source);
			// The copy gets its own storage rather than pointing at items.
			Assert.NotEqual((long)items, container[0]);
			Assert.Equal(new[] { 7L, 9L }, Words((long*)container[0], 2));
			Assert.Equal(container[0] + 16, container[1]);
			clear(unset);
			Assert.Equal(container[0] + 16, container[1]);
			clear(guard);
			// Clearing keeps the storage and only sets last back to first.
			Assert.NotEqual(0L, container[0]);
			Assert.Equal(container[0], container[1]);
		}
	}

	[Fact]
	public void Lists_GetASelfLinkedHeadAndAreFreedToZero()
	{
		// Three lists of two words {head, size}, side by side.
		long* lists = stackalloc long[6];
		Module1.ResetAcu((std.acu*)lists);
		Module1.ResetAco((std.aco*)(lists + 2));
		Module1.ResetAcq((std.acq*)(lists + 4));
		for (int i = 0; i < 6; i += 2)
			Assert.Equal(new[] { lists[i], lists[i] }, Words((long*)lists[i], 2));

		Module1.ReleaseAcl((std.acl*)lists);
		Module1.ReleaseAcj((std.acj*)(lists + 2));
		Module1.ReleaseAci((std.aci*)(lists + 4));
		// Releasing frees each list and zeroes both words of every list.
		Assert.Equal(new long[6], Words(lists, 6));
	}

	[Fact]
	public void NodeArrays_AreSetReadReplacedAndReleased()
	{
		// Two owning pointers: the first for the bc node array, the second for the at array.
		long* owners = stackalloc long[2] { 0L, 0L };
		var first = (TFlex.Cam.Pdm.bc.__l2.Node*)System.Runtime.InteropServices.NativeMemory.AllocZeroed(32);
		var second = (TFlex.Cam.Pdm.bc.__l2.Node*)System.Runtime.InteropServices.NativeMemory.AllocZeroed(32);
		var atNodes = (TFlex.Cam.Pdm.at.__l2.Node*)System.Runtime.InteropServices.NativeMemory.AllocZeroed(32);
		long* node = stackalloc long[2] { 5L, 6L };

		Module1.SetBcNode((std.acs*)owners, first);
		Assert.Equal((long)first, (long)Module1.GetBcNode((std.acs*)owners));
		Module1.SetBcNode((std.acs*)owners, second);
		Assert.Equal((long)second, (long)Module1.GetBcNode((std.acs*)owners));
		// Copies the 16-byte node {5, 6} into the second slot of the 32-byte array and returns
		// that slot's address.
		Assert.Equal((long)(second + 1), (long)Module1.InsertBcNode(second + 1, (TFlex.Cam.Pdm.bc.__l2.Node*)node));
		Assert.Equal(new[] { 5L, 6L }, Words((long*)(second + 1), 2));
		Module1.SetAtNode((std.acv*)(owners + 1), atNodes);
		Assert.Equal((long)atNodes, (long)Module1.GetAtNode((std.acv*)(owners + 1)));

		Module1.ReleaseAcn((std.acn*)owners);
		Module1.ReleaseAck((std.ack*)(owners + 1));
		// Releasing leaves both owners zero.
		Assert.Equal(new long[2], Words(owners, 2));
	}
}
