// Runs the module's jobs on a small in-memory document model and prints each result.
using System;
using System.Runtime.InteropServices;
using TFlex.DOCs.Model.Classes;
using TFlex.DOCs.Model.References;
using TFlex.DOCs.Model.Structure;

internal static unsafe class Program
{
	private static void Main()
	{
		// The same Guid is the description's key in the class and, reinterpreted, the native key
		// passed to the module.
		Guid diameter = new Guid("6f9619ff-8b86-d011-b42d-00c04fc964ff");
		ParameterGroup group = new ParameterGroup();
		group.Parameters.Add(new ParameterInfo { Guid = diameter });
		ClassObject toolClass = new ClassObject();
		toolClass.ParameterGroups.Add(group);
		// Reads the Guid's 16 bytes as a native GUID, so the lookup receives the key that was
		// stored in the group.
		std.NativeGuid key = *(std.NativeGuid*)&diameter;

		ParameterInfo found = Module1.FindParameterInfoByGuid(toolClass, key);
		Console.WriteLine("Parameter found by GUID in the class: " + found.Guid);

		ReferenceInfo referenceInfo = new ReferenceInfo();
		// A null parent makes a top-level object; passing top below makes the second object its
		// child.
		ReferenceObject top = Module1.CreateReferenceObject(referenceInfo, toolClass, null);
		ReferenceObject child = Module1.CreateReferenceObject(referenceInfo, toolClass, top);
		Console.WriteLine("Top-level object created, with a parent: " + (top.Parent != null));
		Console.WriteLine("Child object created under the top-level one: " + (child.Parent == top));
		Console.WriteLine("Child's parameter read back: " + Module1.GetParameterValue(child, key).ParameterInfo.Guid);

		Console.WriteLine("GUID key as text: " + Module1.GuidKeyToString((TFlex.Cam.Pdm.GuidKey*)&diameter));

		const string text = "End mill D10";
		// Block layout: a 4-byte count, then the characters and a zero; for the 12-character text
		// that is 4 + 2 × 13 = 30 bytes, zeroed so the terminator is already in place.
		byte* block = (byte*)NativeMemory.AllocZeroed((nuint)(4 + 2 * (text.Length + 1)));
		*(int*)block = text.Length;
		text.AsSpan().CopyTo(new Span<char>(block + 4, text.Length));
		// An ATL string is one pointer to characters just past their count, so the address of this
		// local is passed as the string.
		char* chars = (char*)(block + 4);
		Console.WriteLine("ATL string as text: " + Module1.StringFromAtl((ATL.eu*)&chars));
		NativeMemory.Free(block);
	}
}
