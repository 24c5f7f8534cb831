/*
 * Exercises the module's parameter lookups and object creation on the in-memory document model,
 * passing GUIDs in the native form that Native makes. The cases pin down link-group skipping,
 * which match wins, the nested search order, parent placement, and the null results for a missing
 * key, a null object or an unavailable reference.
 */
using System;
using TFlex.DOCs.Model.Classes;
using TFlex.DOCs.Model.References;
using TFlex.DOCs.Model.Structure;
using Xunit;

public class DocumentModelTests
{
	private static readonly Guid Length = Guid.NewGuid();
	private static readonly Guid Width = Guid.NewGuid();

	internal static unsafe std.NativeGuid Native(Guid guid)
	{
		// Reinterprets the Guid's 16 bytes unchanged as the native key.
		return *(std.NativeGuid*)&guid;
	}

	private static ParameterGroup Group(bool isLink, params Guid[] guids)
	{
		ParameterGroup group = new ParameterGroup { IsLinkGroup = isLink };
		foreach (Guid guid in guids)
			group.Parameters.Add(new ParameterInfo { Guid = guid });
		return group;
	}

	[Fact]
	public void FindParameterInfoByGuid_SkipsLinkGroupsAndTheEarlierGroupWins()
	{
		ParameterGroup first = Group(false, Length);
		ClassObject classObject = new ClassObject();
		// Width is only in a link group, and Length is in two plain groups, so the first plain one
		// must win.
		classObject.ParameterGroups.AddRange(new[] { Group(true, Width), first, Group(false, Length) });

		Assert.Same(first.Parameters[0], Module1.FindParameterInfoByGuid(classObject, Native(Length)));
		Assert.Null(Module1.FindParameterInfoByGuid(classObject, Native(Width)));
	}

	[Fact]
	public void FindParameterInGroups_WalksNestedGroupsDepthFirstAndSkipsLinkGroups()
	{
		ParameterGroup nested = Group(false, Length);
		ParameterGroup inner = Group(false);
		inner.Groups.Add(nested);
		ParameterGroup root = Group(false);
		// Length is reached first through inner's nested group, ahead of the later plain sibling,
		// which is the depth-first order the test names.
		root.Groups.AddRange(new[] { Group(true, Width), inner, Group(false, Length) });

		Assert.Same(nested.Parameters[0], Module1.FindParameterInGroups(root, Native(Length)));
		Assert.Null(Module1.FindParameterInGroups(root, Native(Width)));
	}

	[Fact]
	public void CreateReferenceObject_PlacesTheObjectAndGivesItTheClassParameters()
	{
		ParameterGroup group = Group(false, Length);
		group.Groups.Add(Group(true, Width));
		ClassObject classObject = new ClassObject();
		classObject.ParameterGroups.Add(group);
		ReferenceInfo info = new ReferenceInfo();

		ReferenceObject top = Module1.CreateReferenceObject(info, classObject, null);
		ReferenceObject child = Module1.CreateReferenceObject(info, classObject, top);

		Assert.Null(top.Parent);
		Assert.Same(top, child.Parent);
		Assert.Same(classObject, child.Class);
		// Width comes from a link group yet still gets a parameter, so link groups are skipped
		// only by the lookups.
		Assert.Equal(new[] { Length, Width }, child.ParameterValues.ConvertAll(p => p.ParameterInfo.Guid));
		info.IsUnavailable = true;
		// An unavailable reference gives null instead of an object.
		Assert.Null(Module1.CreateReferenceObject(info, classObject, top));
	}

	[Fact]
	public void ParameterReads_GiveTheParameterOrNullWhenMissingOrFailing()
	{
		ClassObject classObject = new ClassObject();
		classObject.ParameterGroups.Add(Group(false, Length));
		ReferenceObject referenceObject = Module1.CreateReferenceObject(new ReferenceInfo(), classObject, null);
		var reads = new Func<ReferenceObject, std.NativeGuid, object>[]
		{
			Module1.GetParameterValue, Module1.FindParameterByGuid, Module1.FindParameterByGuidB
		};

		foreach (var read in reads)
		{
			Assert.Same(referenceObject.ParameterValues[0], read(referenceObject, Native(Length)));
			Assert.Null(read(referenceObject, Native(Width)));
			// A null object gives null rather than throwing, for each of the three reads.
			Assert.Null(read(null, Native(Length)));
		}
	}

	[Fact]
	public unsafe void GuidKeyToString_GivesTheKeyInDForm()
	{
		Guid guid = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
		// D form: 32 lowercase hex digits grouped 8-4-4-4-12 by hyphens.
		Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", Module1.GuidKeyToString((TFlex.Cam.Pdm.GuidKey*)&guid));
	}
}
