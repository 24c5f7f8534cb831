// Stand-in for the native C++ and ATL runtime routines and the host's calls that the module links
// against: memory, strings, vectors, sets, lists, node arrays, shared pointers and callables, on
// the layouts the module reads, with memory from NativeMemory.
using System;
using System.Runtime.InteropServices;
using TFlex.Cam.Pdm;

internal partial class Module1
{
	// The module's handler, set by SetEln.
	internal static Action eln;

	// The runtime's default handler, which does nothing.
	internal static void bcr()
	{
	}

	internal unsafe static void delete(void* p, ulong size)
	{
		NativeMemory.Free(p);
	}

	internal unsafe static void Deallocate(void* p, ulong size)
	{
		NativeMemory.Free(p);
	}

	// Wide string {characters ending in a zero, count}: counts the characters before the zero.
	internal unsafe static ulong StringLength(char* chars)
	{
		ulong count = 0uL;
		while (chars[count] != '\0')
			count++;
		return count;
	}

	// Copies n characters into new storage, adds the zero, stores pointer and count.
	internal unsafe static std.er* AssignChars(std.er* p, char* chars, ulong n)
	{
		char* copy = (char*)NativeMemory.Alloc((nuint)(n + 1) * 2);
		Buffer.MemoryCopy(chars, copy, n * 2, n * 2);
		copy[n] = '\0';
		*(char**)p = copy;
		*((ulong*)p + 1) = n;
		return p;
	}

	// ATL string: one pointer to its characters, which end in a zero; the count is the int
	// stored just before them.
	internal unsafe static int GetLength(NativeRecord8J* p)
	{
		return *((int*)GetString(p) - 1);
	}

	internal unsafe static char* GetString(NativeRecord8J* p)
	{
		return *(char**)p;
	}

	internal unsafe static char* GetChars(NativeRecord8J* p)
	{
		return GetString(p);
	}

	// Compares the characters in order: 0 when equal, else the difference of the first pair that differs.
	internal unsafe static int Compare(ATL.eu* p, char* other)
	{
		char* chars = GetString((NativeRecord8J*)p);
		while (*chars == *other && *chars != '\0')
		{
			chars++;
			other++;
		}
		return *chars - *other;
	}

	// Vector {first, last, end}: appends the pointer, doubling the storage when it is full.
	internal unsafe static void PushBack(std.ew* p, SelScnObj** value)
	{
		long* v = (long*)p;
		if (v[1] == v[2])
		{
			long count = (v[1] - v[0]) / 8;
			long capacity = count == 0 ? 1 : count * 2;
			v[0] = (long)NativeMemory.Realloc((void*)v[0], (nuint)(capacity * 8));
			v[1] = v[0] + count * 8;
			v[2] = v[0] + capacity * 8;
		}
		*(SelScnObj**)v[1] = *value;
		v[1] += 8;
	}

	// Frees a vector's storage and zeroes its three words.
	private unsafe static void FreeVector(long* v)
	{
		NativeMemory.Free((void*)v[0]);
		v[0] = 0L;
		v[1] = 0L;
		v[2] = 0L;
	}

	internal unsafe static void FreeEwStorage(std.ew* p)
	{
		FreeVector((long*)p);
	}

	internal unsafe static void FreeEwStorage(ulong p)
	{
		FreeVector((long*)p);
	}

	internal unsafe static void FreeEtStorage(std.et* p)
	{
		FreeVector((long*)p);
	}

	internal unsafe static void FreeEtStorage(ulong p)
	{
		FreeVector((long*)p);
	}

	internal unsafe static void FreeTbStorage(std.tb* p)
	{
		FreeVector((long*)p);
	}

	internal unsafe static void FreeTbStorage(ulong p)
	{
		FreeVector((long*)p);
	}

	// GUID set {head node, size}. A node (48 bytes) holds the left, parent and right links at 0, 8
	// and 16, the nil flag at 24 and the key at 32. Makes the head node, linked to itself, nil.
	internal unsafe static std.se* MakeHeadNode(std.st* p)
	{
		long* head = (long*)NativeMemory.AllocZeroed(48);
		head[0] = head[1] = head[2] = (long)head;
		*(byte*)(head + 3) = 1;
		return (std.se*)head;
	}

	// Makes a node whose links point at the head, holding a copy of the key.
	internal unsafe static std.se* MakeNode(std.st* p, long head, std.NativeGuid* key)
	{
		long* node = (long*)NativeMemory.AllocZeroed(48);
		node[0] = node[1] = node[2] = head;
		*(std.NativeGuid*)(node + 4) = *key;
		return (std.se*)node;
	}

	// Stores the node in the iterator.
	internal unsafe static void InitIterator(std.qa* target, long node, std.sf* list)
	{
		*(long*)target = node;
	}

	// 64-bit FNV-1a over the key's 16 bytes.
	internal unsafe static ulong HashGuid(std.NativeGuid key)
	{
		byte* bytes = (byte*)&key;
		ulong hash = 14695981039346656037uL;
		for (int i = 0; i < 16; i++)
			hash = (hash ^ bytes[i]) * 1099511628211uL;
		return hash;
	}

	// Unordered containers are vectors of 8-byte elements: empties the one at the address,
	// keeping its storage.
	private unsafe static void ClearElements(ulong address)
	{
		*((long*)address + 1) = *(long*)address;
	}

	internal unsafe static void ClearOz(ulong p)
	{
		ClearElements(p);
	}

	internal unsafe static void ClearPd(ulong p)
	{
		ClearElements(p);
	}

	internal unsafe static void ClearPn(ulong p)
	{
		ClearElements(p);
	}

	internal unsafe static void ClearPl(ulong p)
	{
		ClearElements(p);
	}

	internal unsafe static void ClearPj(ulong p)
	{
		ClearElements(p);
	}

	internal unsafe static void ClearPf(ulong p)
	{
		ClearElements(p);
	}

	// Makes p hold a copy of right's elements.
	internal unsafe static void CopyElements(std.oz* p, std.oz* right)
	{
		long* v = (long*)p;
		long* r = (long*)right;
		long bytes = r[1] - r[0];
		v[0] = (long)NativeMemory.Realloc((void*)v[0], (nuint)bytes);
		Buffer.MemoryCopy((void*)r[0], (void*)v[0], bytes, bytes);
		v[1] = v[2] = v[0] + bytes;
	}

	// List {head, size}; node {next, previous, value}. Makes a head of the list's node size,
	// linked to itself.
	private unsafe static long* NewListHead(nuint size)
	{
		long* head = (long*)NativeMemory.AllocZeroed(size);
		head[0] = head[1] = (long)head;
		return head;
	}

	internal unsafe static std.ade* MakeListHead(std.adi* p)
	{
		return (std.ade*)NewListHead(56);
	}

	internal unsafe static std.acx* MakeListHead(std.adk* p)
	{
		return (std.acx*)NewListHead(72);
	}

	internal unsafe static std.adb* MakeListHead(std.adl* p)
	{
		return (std.adb*)NewListHead(88);
	}

	// Frees every node, then the head, and zeroes the list.
	private unsafe static void FreeList(long* list)
	{
		long head = list[0];
		long node = *(long*)head;
		while (node != head)
		{
			long next = *(long*)node;
			NativeMemory.Free((void*)node);
			node = next;
		}
		NativeMemory.Free((void*)head);
		list[0] = 0L;
		list[1] = 0L;
	}

	internal unsafe static void DestroyList(std.adf* p, std.adi* list)
	{
		FreeList((long*)p);
	}

	internal unsafe static void DestroyList(std.acy* p, std.adk* list)
	{
		FreeList((long*)p);
	}

	internal unsafe static void DestroyList(std.adc* p, std.adl* list)
	{
		FreeList((long*)p);
	}

	// Node arrays: one owning pointer. Stores the new array and frees the one held before.
	private unsafe static void ReplaceArray(void** owner, void* array)
	{
		NativeMemory.Free(*owner);
		*owner = array;
	}

	internal unsafe static void ResetArray(std.acs* p, bc.__l2.Node* array)
	{
		ReplaceArray((void**)p, array);
	}

	internal unsafe static void ResetArray(std.acv* p, at.__l2.Node* array)
	{
		ReplaceArray((void**)p, array);
	}

	internal unsafe static bc.__l2.Node* ElementAt(std.acs* p, ulong index)
	{
		return *(bc.__l2.Node**)p + index;
	}

	internal unsafe static at.__l2.Node* ElementAt(std.acv* p, ulong index)
	{
		return *(at.__l2.Node**)p + index;
	}

	internal unsafe static void ReleaseArray(std.acs* p)
	{
		ReplaceArray((void**)p, null);
	}

	internal unsafe static void ReleaseArray(std.acv* p)
	{
		ReplaceArray((void**)p, null);
	}

	internal unsafe static bc.__l2.Node* CopyNode(bc.__l2.Node* location, bc.__l2.Node* p)
	{
		*location = *p;
		return location;
	}

	// Shared pointer {object, pointer to an owner count}: zeroes both words.
	private unsafe static void ZeroShared(long* p)
	{
		p[0] = 0L;
		p[1] = 0L;
	}

	internal unsafe static void InitEmpty(std.ih* p)
	{
		ZeroShared((long*)p);
	}

	internal unsafe static void InitEmpty(std.ig* p)
	{
		ZeroShared((long*)p);
	}

	internal unsafe static void InitEmpty(std.ie* p)
	{
		ZeroShared((long*)p);
	}

	internal unsafe static void InitEmpty(std.ic* p)
	{
		ZeroShared((long*)p);
	}

	// Stores the object with a new owner count of 1.
	private unsafe static void Own(long* p, void* target)
	{
		long* count = (long*)NativeMemory.Alloc(8);
		*count = 1L;
		p[0] = (long)target;
		p[1] = (long)count;
	}

	internal unsafe static void Attach(std.go* p, TFlex.Cam.ToolShankProp* target, ag.__l9.od deleter)
	{
		Own((long*)p, target);
	}

	internal unsafe static void Attach(std.gp* p, TFlex.Cam.ToolHolderProp* target, af.__l9.oe deleter)
	{
		Own((long*)p, target);
	}

	internal unsafe static void Attach(std.gq* p, TFlex.Cam.ToolExtensionProp* target, ae.__l9.of deleter)
	{
		Own((long*)p, target);
	}

	internal unsafe static void Attach(std.hm* p, TFlex.Cam.ToolAdditionalParams* target, ad.__l7.og deleter)
	{
		Own((long*)p, target);
	}

	internal unsafe static void Attach(std.hm* p, TFlex.Cam.ToolAdditionalParams* target, ad.__l10.oh deleter)
	{
		Own((long*)p, target);
	}

	// Takes one owner from p's object, freeing the count with the last.
	private unsafe static void DropOwner(long* p)
	{
		if (p[1] != 0L && --*(long*)p[1] == 0L)
			NativeMemory.Free((void*)p[1]);
	}

	// p shares other's object: one owner more for it, one fewer for what p held.
	internal unsafe static void Share(std.fg* p, std.fg* other)
	{
		long* source = (long*)other;
		if (source[1] != 0L)
			++*(long*)source[1];
		DropOwner((long*)p);
		*(long*)p = source[0];
		*((long*)p + 1) = source[1];
	}

	internal unsafe static void ReleaseShared(std.wd* p)
	{
		DropOwner((long*)p);
		ZeroShared((long*)p);
	}

	// Host calls: the property object keeps its tool, or its document, in its first 8 bytes.
	internal unsafe static void SetTool(TFlex.Cam.ToolShankProp* prop, long tool)
	{
		*(long*)prop = tool;
	}

	internal unsafe static void SetTool(TFlex.Cam.ToolHolderProp* prop, long tool)
	{
		*(long*)prop = tool;
	}

	internal unsafe static void SetTool(TFlex.Cam.ToolExtensionProp* prop, long tool)
	{
		*(long*)prop = tool;
	}

	internal unsafe static void SetDocument(TFlex.Cam.ToolAdditionalParams* prop, CTfw32Doc* doc)
	{
		*(CTfw32Doc**)prop = doc;
	}

	// Callable: its first 8 bytes point to the function, which is called with the value and the target.
	internal unsafe static void Invoke(std.gn* callable, std.eg value, std.go* target)
	{
		(*(delegate*<std.eg, std.go*, void>*)callable)(value, target);
	}

	internal unsafe static void Invoke(std.gn* callable, std.ej value, std.pr* target)
	{
		(*(delegate*<std.ej, std.pr*, void>*)callable)(value, target);
	}

	internal unsafe static void Invoke(std.gn* callable, std.ej value, std.ps* target)
	{
		(*(delegate*<std.ej, std.ps*, void>*)callable)(value, target);
	}
}
