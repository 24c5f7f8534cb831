using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// A native GUID has the layout of System.Guid, so its 16 bytes are read as one.
	internal unsafe static Guid ToGuid(std.NativeGuid guid)
	{
		return *(Guid*)&guid;
	}

	// Returns the Guid held in the key's 16 bytes.
	internal unsafe static Guid KeyToGuid(TFlex.Cam.Pdm.GuidKey* key)
	{
		return *(Guid*)key;
	}

	/// <summary>
	/// Moves p's object and owner count into _Obj and zeroes p, so only _Obj holds them afterwards.
	/// </summary>
	internal unsafe static void MoveFcPointer(std.fc* _Obj, std.fc* p)
	{
		*(long*)_Obj = *(long*)p;
		*((long*)_Obj + 1) = *((long*)p + 1);
		*(long*)p = 0L;
		*((long*)p + 1) = 0L;
	}
}

namespace TFlex.Cam.Pdm
{
	internal struct CamPdmXmlCreator { }
	internal struct AppDataset { }
	internal struct Types { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct GuidKey { }

	// Deleters handed to the Build* methods with their property objects.
	internal struct ag { internal struct __l9 { internal struct od { } } }
	internal struct af { internal struct __l9 { internal struct oe { } } }
	internal struct ae { internal struct __l9 { internal struct of { } } }
	internal struct ad { internal struct __l7 { internal struct og { } } internal struct __l10 { internal struct oh { } } }

	// Nodes of the node arrays (SetAtNode, SetBcNode).
	internal struct at { internal struct __l2 { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Node { } } }
	internal struct bc { internal struct __l2 { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Node { } } }
}
