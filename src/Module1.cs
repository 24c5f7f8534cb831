/*
 * Static helpers on a partial class that work on native objects through raw pointers, mostly by
 * reading or writing the first 64-bit word at an address. Predicates test that word against zero,
 * node initialisers store a node pointer into it, and the Identity* methods hand their argument
 * straight back. Build* methods run InitEmpty on the holder and only then Attach a property object
 * with a delegate. The Free* and ClearGuard* helpers skip work when the stored word is zero, while
 * the Delete* helpers free only when the caller asks. A few methods bridge native strings and
 * GUIDs to managed strings and parameter lookups.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the first eight bytes at p as one 64-bit value, and any nonzero bit pattern counts as
	/// set, so p must point at readable memory of at least that size. IsGqSet, IsGpSet and
	/// HasRkValue test their argument the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsHandleSet(std.hm* p)
	{
		return *(long*)p != 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGqSet(std.gq* p)
	{
		return *(long*)p != 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGpSet(std.gp* p)
	{
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Dereferences p once and returns the pointer held in its first word. Nothing is checked, so a
	/// zero word comes back as a null pointer.
	/// </summary>
	internal unsafe static NativeRecord8K* ReadPointerValue(std.pv* p)
	{
		return *(NativeRecord8K**)p;
	}

	/// <summary>
	/// Forwards to PushBack, which decides what happens to any selection the container already
	/// holds.
	/// </summary>
	internal unsafe static void AssignSelection(std.ew* p, SelScnObj** _Val)
	{
		PushBack(p, _Val);
	}

	internal unsafe static void ResetContainer(std.ew* p)
	{
		// The container itself is passed to FreeEwStorage, whereas FreeVh passes the word stored
		// at its argument and skips the call when that word is zero.
		FreeEwStorage(p);
	}

	internal unsafe static std.hd* AsPointer(std.hd* p)
	{
		return p;
	}

	/// <summary>
	/// Only the first 64-bit word is copied from p into target, and target is returned. Afterwards
	/// both locations hold the same pointer, and nothing else in either object is touched.
	/// </summary>
	internal unsafe static std.fx* CopyPointerValue(std.et* p, std.fx* target)
	{
		*(long*)target = *(long*)p;
		return target;
	}

	internal unsafe static void DestroyBuffer(std.et* p)
	{
		FreeEtStorage(p);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreStringsEqual(ATL.eu* str1, ATL.eu* str2)
	{
		// Returns true only when Compare reports zero for the pair. The second string goes through
		// GetChars first, so the two arguments are not handled the same way.
		return Compare(str1, GetChars((NativeRecord8J*)str2)) == 0;
	}

	/// <summary>
	/// The length comes from StringLength over the character run and is passed on, so _Ptr must be
	/// readable up to wherever StringLength stops.
	/// </summary>
	internal unsafe static std.er* InitFromChars(std.er* p, char* _Ptr)
	{
		return AssignChars(p, _Ptr, StringLength(_Ptr));
	}

	/// <summary>
	/// The order matters here. The pointer is read from _Right before _Right is zeroed, and only
	/// then written into p. If p and _Right are the same address, the final write restores the
	/// value that the zeroing wiped, so a self-move leaves the pointer intact.
	/// </summary>
	internal unsafe static std.rk* MoveFrom(std.rk* p, std.rk* _Right)
	{
		NativeRecord8M* ptr = *(NativeRecord8M**)_Right;
		*(long*)_Right = 0L;
		*(NativeRecord8M**)p = ptr;
		return p;
	}

	/// <summary>
	/// Returns the byte pointer held in the first word of p. GetBufferAt adds an offset to this
	/// same value.
	/// </summary>
	internal unsafe static sbyte* GetBufferStart(std.dq* p)
	{
		return *(sbyte**)p;
	}

	/// <summary>
	/// The offset counts in bytes because the stored pointer is typed as sbyte. For example, a
	/// start address of 0x1000 and _Off of 5 give 0x1005. No bounds check is made.
	/// </summary>
	internal unsafe static sbyte* GetBufferAt(std.dq* p, ulong _Off)
	{
		return *(sbyte**)p + _Off;
	}

	/// <summary>
	/// This and the other Identity* methods return their argument unchanged and do no work of their
	/// own.
	/// </summary>
	internal unsafe static std.gp* IdentityGp(std.gp* _Val)
	{
		return _Val;
	}

	internal unsafe static std.gq* IdentityGq(std.gq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.qe* IdentityQe(std.qe* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CTFObject** IdentityCtfObjectA(CTFObject** _Val)
	{
		return _Val;
	}

	internal unsafe static CTFObject** IdentityCtfObjectB(CTFObject** _Val)
	{
		return _Val;
	}

	internal unsafe static std.gp* IdentityGpB(std.gp* _Val)
	{
		return _Val;
	}

	internal unsafe static std.gq* IdentityGqB(std.gq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.oy* IdentityOy(std.oy* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// InitEmpty runs on p, cast to the type it expects, before Attach receives p, the property
	/// object and the delegate. The same address is returned so the call can be chained.
	/// BuildHolderProperties, BuildExtensionProperties and BuildAdditionalParams repeat this
	/// two-step sequence with their own types.
	/// </summary>
	internal unsafe static std.go* BuildShankProperties(std.go* p, TFlex.Cam.ToolShankProp* _Px, TFlex.Cam.Pdm.ag.__l9.od _Dt)
	{
		InitEmpty((std.ih*)p);
		Attach(p, _Px, _Dt);
		return p;
	}

	internal unsafe static std.gp* BuildHolderProperties(std.gp* p, TFlex.Cam.ToolHolderProp* _Px, TFlex.Cam.Pdm.af.__l9.oe _Dt)
	{
		InitEmpty((std.ig*)p);
		Attach(p, _Px, _Dt);
		return p;
	}

	internal unsafe static std.gq* BuildExtensionProperties(std.gq* p, TFlex.Cam.ToolExtensionProp* _Px, TFlex.Cam.Pdm.ae.__l9.of _Dt)
	{
		InitEmpty((std.ie*)p);
		Attach(p, _Px, _Dt);
		return p;
	}

	internal unsafe static std.hm* BuildAdditionalParams(std.hm* p, TFlex.Cam.ToolAdditionalParams* _Px, TFlex.Cam.Pdm.ad.__l7.og _Dt)
	{
		InitEmpty((std.ic*)p);
		Attach(p, _Px, _Dt);
		return p;
	}

	/// <summary>
	/// Same initialisation as BuildAdditionalParams, but the property object is attached with a
	/// different delegate type.
	/// </summary>
	internal unsafe static std.hm* BuildAdditionalParamsAlt(std.hm* p, TFlex.Cam.ToolAdditionalParams* _Px, TFlex.Cam.Pdm.ad.__l10.oh _Dt)
	{
		InitEmpty((std.ic*)p);
		Attach(p, _Px, _Dt);
		return p;
	}

	internal unsafe static std.go* IdentityGo(std.go* _Val)
	{
		return _Val;
	}

	internal unsafe static std.go* IdentityGoB(std.go* _Val)
	{
		return _Val;
	}

	internal unsafe static std.gr* IdentityGr(std.gr* _Val)
	{
		return _Val;
	}

	internal unsafe static std.gr* IdentityGrB(std.gr* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Writes zero into the first word of p and returns p, so HasRkValue on the same object gives
	/// false afterwards.
	/// </summary>
	internal unsafe static std.rk* ClearRk(std.rk* p, void* unused)
	{
		*(long*)p = 0L;
		return p;
	}

	internal unsafe static Measure.ValueEx* IdentityValueEx(Measure.ValueEx* _Val)
	{
		return _Val;
	}

	internal unsafe static void ClearTb(std.tb* p)
	{
		FreeTbStorage(p);
	}

	internal unsafe static void DisposeSl(std.sl* p)
	{
	}

	internal unsafe static void DisposeSk(std.sk* p)
	{
	}

	internal unsafe static void DisposeSj(std.sj* p)
	{
	}

	/// <summary>
	/// Returns the pointer stored in p's first word, not the SourceType value itself, so writes
	/// through the result change the pointed-to value.
	/// </summary>
	internal unsafe static TFlex.Cam.IGeometrySetOwner.SourceType* GetSourceType(std.tc* p)
	{
		return *(TFlex.Cam.IGeometrySetOwner.SourceType**)p;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasRkValue(std.rk* p)
	{
		return *(long*)p != 0L;
	}

	/// <summary>
	/// Returns the same word that MoveFrom transfers and ClearRk zeroes. GetRkTargetB reads it
	/// identically.
	/// </summary>
	internal unsafe static NativeRecord8M* GetRkTarget(std.rk* p)
	{
		return *(NativeRecord8M**)p;
	}

	/// <summary>
	/// Stores the node address as the first word of p and returns p. InitUuNode, InitUwNode,
	/// InitQbNode, InitPoNode, InitOsNode, InitOtNode and the InitAd*Node methods write their node
	/// pointer the same way.
	/// </summary>
	internal unsafe static std.oa* InitNodePair(std.oa* p, std.se* _Pnode, std.sf* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.qa* CopyRpToQa(std.rp* p, std.qa* target)
	{
		// The head pointer stored at p is passed to InitIterator together with p itself,
		// reinterpreted as the list type.
		InitIterator(target, *(long*)p, (std.sf*)p);
		return target;
	}

	/// <summary>
	/// Equality rests on the stored 64-bit word alone. Two objects at different addresses compare
	/// equal whenever they hold the same pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqualOt(std.ot* p, std.ot* _Right)
	{
		return *(long*)p == *(long*)_Right;
	}

	/// <summary>
	/// Follows the pointer stored at p and adds 16 bytes, giving an address inside the pointed-to
	/// object. A stored word of 0x2000 yields 0x2010. The addition is done on the integer, so a
	/// zero word gives 16 rather than null.
	/// </summary>
	internal unsafe static std.qg* GetOoPlus16(std.oo* p)
	{
		return (std.qg*)(*(long*)p + 16L);
	}

	/// <summary>
	/// Writes only the first four bytes at p, as a float zero, and leaves the rest of the object as
	/// it was. ZeroFloatSw does the same.
	/// </summary>
	internal unsafe static std.sr* ZeroFloatSr(std.sr* p)
	{
		*(float*)p = 0f;
		return p;
	}

	/// <summary>
	/// Both sides are reinterpreted as std.oz before CopyElements runs, and p is returned so
	/// assignments can chain.
	/// </summary>
	internal unsafe static std.oy* AssignOy(std.oy* p, std.oy* _Right)
	{
		CopyElements((std.oz*)p, (std.oz*)_Right);
		return p;
	}

	/// <summary>
	/// Returns a fixed constant and never reads p, so the result cannot depend on the object's
	/// contents. Each MaxSize* method below has the same shape with its own constant.
	/// </summary>
	internal unsafe static ulong MaxSizePz(std.pz* p)
	{
		return 576460752303423487uL;
	}

	internal unsafe static ulong MaxSizeEw(std.ew* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static ulong MaxSizeEt(std.et* p)
	{
		return 1152921504606846975uL;
	}

	/// <summary>
	/// The bytes are compared as unsigned values. For example, 0x7F and 0x80 give true, because 127
	/// is at most 128. p takes no part in the comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLessOrEqualBytes(std.hc* p, byte* _Left, byte* _Right)
	{
		return *_Left <= *_Right;
	}

	/// <summary>
	/// The tool pointer is read from the slot p points to and passed to SetTool as a raw 64-bit
	/// integer. SetHolderTool and SetExtensionTool do the same for their property types.
	/// </summary>
	internal unsafe static void SetShankTool(TFlex.Cam.ToolShankProp* _Obj, TFlex.Cam.Tool** p)
	{
		SetTool(_Obj, *(long*)p);
	}

	internal unsafe static void SetHolderTool(TFlex.Cam.ToolHolderProp* _Obj, TFlex.Cam.Tool** p)
	{
		SetTool(_Obj, *(long*)p);
	}

	internal unsafe static void SetExtensionTool(TFlex.Cam.ToolExtensionProp* _Obj, TFlex.Cam.Tool** p)
	{
		SetTool(_Obj, *(long*)p);
	}

	/// <summary>
	/// p is dereferenced before the call, so Invoke receives the value stored at p rather than the
	/// pointer. The two InvokeGnEj* variants do the same.
	/// </summary>
	internal unsafe static void InvokeGnEg(std.gn* _Obj, std.eg* p, std.go* target)
	{
		Invoke(_Obj, *p, target);
	}

	internal unsafe static void InvokeGnEjPr(std.gn* _Obj, std.ej* p, std.pr* target)
	{
		Invoke(_Obj, *p, target);
	}

	internal unsafe static void InvokeGnEjPs(std.gn* _Obj, std.ej* p, std.ps* target)
	{
		Invoke(_Obj, *p, target);
	}

	internal unsafe static std.rk* IdentityRk(std.rk* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the pointer held in the first word of p, which itself points at a CTFObject pointer.
	/// GetTbObjectB reads the same word.
	/// </summary>
	internal unsafe static CTFObject** GetTbObject(std.tb* p)
	{
		return *(CTFObject***)p;
	}

	internal unsafe static CTFObject** GetTbObjectB(std.tb* p)
	{
		return *(CTFObject***)p;
	}

	internal unsafe static NativeRecord8M* GetRkTargetB(std.rk* p)
	{
		return *(NativeRecord8M**)p;
	}

	internal unsafe static std.uu* InitUuNode(std.uu* p, std.sq* _Pnode, std.tq* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.uw* InitUwNode(std.uw* p, std.ss* _Pnode, std.tr* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	/// <summary>
	/// Same shape as GetOoPlus16 but with an offset of 32, so a stored word of 0x2000 yields
	/// 0x2020.
	/// </summary>
	internal unsafe static std.NativeGuid* GetOaPlus32(std.oa* p)
	{
		return (std.NativeGuid*)(*(long*)p + 32L);
	}

	/// <summary>
	/// The result of MakeHeadNode, called on this same object, becomes the new head pointer stored
	/// at p.
	/// </summary>
	internal unsafe static void InitRpAlloc(std.rp* p)
	{
		*(long*)p = (long)MakeHeadNode((std.st*)p);
	}

	internal unsafe static std.qb* InitQbNode(std.qb* p, std.su* _Pnode, std.ts* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.po* InitPoNode(std.po* p, std.sv* _Pnode, std.tt* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.os* InitOsNode(std.os* p, std.sx* _Pnode, std.tu* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.sw* ZeroFloatSw(std.sw* p)
	{
		*(float*)p = 0f;
		return p;
	}

	internal unsafe static std.ot* InitOtNode(std.ot* p, std.sy* _Pnode, std.tv* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	/// <summary>
	/// HashGuid receives the dereferenced key value, not the address of the key.
	/// </summary>
	internal unsafe static ulong HashKeyval(std.NativeGuid* _Keyval)
	{
		return HashGuid(*_Keyval);
	}

	internal unsafe static void FreeVh(std.vh* _Left)
	{
		// Null-guarded release: a zero handle skips FreeEwStorage entirely, so freeing an empty
		// slot twice is harmless. FreeVi, FreeXz and the ClearGuard* methods follow the same rule.
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0uL)
		{
			FreeEwStorage(num);
		}
	}

	internal unsafe static std.uo* IdentityUo(std.uo* _Right)
	{
		return _Right;
	}

	internal unsafe static void FreeVi(std.vi* _Left)
	{
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0uL)
		{
			FreeEtStorage(num);
		}
	}

	/// <summary>
	/// Copies only the pointer held at p into the slot at _Obj. The object it points to is not
	/// duplicated. The AssignS*Node and AssignA*Node methods below copy their node pointers the
	/// same way.
	/// </summary>
	internal unsafe static void AssignSelObj(SelScnObj** _Obj, SelScnObj** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void SetDocTool(TFlex.Cam.ToolAdditionalParams* _Obj, CTfw32Doc* p)
	{
		SetDocument(_Obj, p);
	}

	/// <summary>
	/// The node goes to Deallocate with a fixed byte count, and the allocator argument _Al is not
	/// passed on. DeallocSqNode, DeallocSxNode and DeallocSyNode follow this pattern with their own
	/// counts.
	/// </summary>
	internal unsafe static void DeallocSeNode(std.st* _Al, std.se* _Ptr)
	{
		Deallocate(_Ptr, 48uL);
	}

	/// <summary>
	/// This goes through MoveFcPointer, whereas AssignFc reaches Share through a cast to std.fg.
	/// </summary>
	internal unsafe static void CopyFc(std.fc* _Obj, std.fc* p)
	{
		MoveFcPointer(_Obj, p);
	}

	internal unsafe static void DeallocSqNode(std.uj* _Al, std.sq* _Ptr)
	{
		Deallocate(_Ptr, 72uL);
	}

	internal unsafe static void DeallocSxNode(std.ty* _Al, std.sx* _Ptr)
	{
		Deallocate(_Ptr, 48uL);
	}

	internal unsafe static void DeallocSyNode(std.un* _Al, std.sy* _Ptr)
	{
		Deallocate(_Ptr, 48uL);
	}

	internal unsafe static void AssignSx(std.sx** _Obj, std.sx** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static NativeRecord8A* IdentityFv(NativeRecord8A* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ReleaseVp(std.vp* _Left)
	{
		ReleaseShared((std.wd*)_Left);
	}

	internal unsafe static ulong MaxSizeRw(std.rw* p)
	{
		return 384307168202282325uL;
	}

	internal unsafe static void NoOpOz(std.oz* _Left, std.oz* _Right)
	{
	}

	internal unsafe static ulong MaxSizePq(std.pq* p)
	{
		return 384307168202282325uL;
	}

	internal unsafe static void AssignSeNode(std.se** _Obj, std.se** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSeNodeB(std.se** _Obj, std.se** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSqNode(std.sq** _Obj, std.sq** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSsNode(std.ss** _Obj, std.ss** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSuNode(std.su** _Obj, std.su** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSvNode(std.sv** _Obj, std.sv** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSyNode(std.sy** _Obj, std.sy** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	/// <summary>
	/// Swaps through a local. With *_Left = A and *_Right = B, it ends with *_Left = B and *_Right
	/// = A. Passing the same slot twice leaves that slot unchanged.
	/// </summary>
	internal unsafe static void SwapGeometricObjects(GeometricObject** _Left, GeometricObject** _Right)
	{
		GeometricObject* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	internal unsafe static void NoOpXt(xt* _Left, xt* _Right)
	{
	}

	internal unsafe static GeometricObject** IdentityGeometricObject(GeometricObject** _Arg)
	{
		return _Arg;
	}

	internal unsafe static xt* IdentityXt(xt* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DisposeXs(std.xs* p)
	{
	}

	internal unsafe static void DisposeXr(std.xr* p)
	{
	}

	internal unsafe static void DisposeXq(std.xq* p)
	{
	}

	internal unsafe static void DisposeXp(std.xp* p)
	{
	}

	internal unsafe static void DisposeXo(std.xo* p)
	{
	}

	/// <summary>
	/// When _Dealloc is false nothing happens at all. When it is true, p is freed with a fixed byte
	/// count. Every Delete* method down to DeleteWf repeats this rule.
	/// </summary>
	internal unsafe static void DeleteXc(std.xc* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteXb(std.xb* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteXa(std.xa* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWz(std.wz* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWy(std.wy* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWx(std.wx* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWw(std.ww* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWv(std.wv* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWu(std.wu* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWt(std.wt* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWs(std.ws* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWr(std.wr* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWq(std.wq* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWp(std.wp* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWo(std.wo* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWn(std.wn* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWm(std.wm* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWl(std.wl* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWk(std.wk* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWj(std.wj* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWi(std.wi* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWh(std.wh* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWg(std.wg* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void DeleteWf(std.wf* p, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)p, 48uL);
		}
	}

	internal unsafe static void FreeXz(std.xz* _Left)
	{
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0uL)
		{
			FreeTbStorage(num);
		}
	}

	internal unsafe static ulong MaxSizeRp(std.rp* p)
	{
		return 384307168202282325uL;
	}

	internal unsafe static ulong MaxSizeRu(std.ru* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardPd(std.pd._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearPd(num);
		}
	}

	internal unsafe static void AssignSqNodeB(std.sq** _Obj, std.sq** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSsNodeB(std.ss** _Obj, std.ss** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSuNodeB(std.su** _Obj, std.su** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSvNodeB(std.sv** _Obj, std.sv** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSxNode(std.sx** _Obj, std.sx** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignSyNodeB(std.sy** _Obj, std.sy** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	/// <summary>
	/// Works as an exchange. With *_Val = A and *_New_val = B, the slot ends as B and A is
	/// returned. _New_val is only read, through a cast, and the slot it points to is left
	/// unchanged.
	/// </summary>
	internal unsafe static GeometricObject* ExchangeGeometricValue(GeometricObject** _Val, void** _New_val)
	{
		GeometricObject* ptr = *_Val;
		*_Val = *(GeometricObject**)_New_val;
		return ptr;
	}

	internal unsafe static void NoOpYc(std.yc* p)
	{
	}

	internal unsafe static void NoOpYb(std.yb* p)
	{
	}

	internal unsafe static ulong MaxSizeTb(std.tb* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static ulong MaxSizeRm(std.rm* p)
	{
		return 256204778801521550uL;
	}

	internal unsafe static ulong MaxSizeRo(std.ro* p)
	{
		return 329406144173384850uL;
	}

	internal unsafe static ulong MaxSizeRr(std.rr* p)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong MaxSizeRt(std.rt* p)
	{
		return 64051194700380387uL;
	}

	internal unsafe static ulong MaxSizeRy(std.ry* p)
	{
		return 384307168202282325uL;
	}

	/// <summary>
	/// The address p is passed reinterpreted as std.st, the 64-bit word it stores goes in as a
	/// second argument together with the GUID pointer, and MakeNode's result is returned unchanged.
	/// </summary>
	internal unsafe static std.se* BuildNodeFromRp(std.rp* p, std.NativeGuid* _Val)
	{
		return MakeNode((std.st*)p, *(long*)p, _Val);
	}

	internal unsafe static ulong MaxSizeRl(std.rl* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardPn(std.pn._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearPn(num);
		}
	}

	internal unsafe static ulong MaxSizeRn(std.rn* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardPl(std.pl._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearPl(num);
		}
	}

	internal unsafe static ulong MaxSizeRq(std.rq* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardPj(std.pj._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearPj(num);
		}
	}

	internal unsafe static ulong MaxSizeRs(std.rs* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardPf(std.pf._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearPf(num);
		}
	}

	internal unsafe static ulong MaxSizeRx(std.rx* p)
	{
		return 2305843009213693951uL;
	}

	internal unsafe static void ClearGuardOz(std.oz._Clear_guard* p)
	{
		ulong num = (ulong)(*(long*)p);
		if (num != 0uL)
		{
			ClearOz(num);
		}
	}

	internal unsafe static void* AllocRefCountBase(std._Ref_count_base* p, type_info* _Id)
	{
		return null;
	}

	internal unsafe static void NoOpRefCount(std._Ref_count_base* p)
	{
	}

	internal unsafe static void @delete(void* pointer, void* placement, d.__clr_placement_new_t tag)
	{
	}

	internal static void SetEln()
	{
		eln = bcr;
	}

	/// <summary>
	/// A zero length returns the empty literal without calling GetString. Otherwise exactly
	/// GetLength elements are copied from GetString's buffer, so that buffer needs no terminator.
	/// Both calls see the same str cast to NativeRecord8J.
	/// </summary>
	internal unsafe static string StringFromAtl(ATL.eu* str)
	{
		int num = GetLength((NativeRecord8J*)str);
		if (num != 0)
		{
			return new string(GetString((NativeRecord8J*)str), 0, num);
		}
		return "";
	}

	internal static TFlex.DOCs.Model.Parameters.Parameter GetParameterValue(TFlex.DOCs.Model.References.ReferenceObject @object, std.NativeGuid param)
	{
		try
		{
			// The parameter is looked up by the GUID that ToGuid builds from param, not by name.
			return @object.ParameterValues.GetParameter(ToGuid(param));
		}
		catch
		{
			// Any exception raised in the try block is caught here, including one from ToGuid or
			// from a null @object. Callers therefore get null both when the parameter is absent
			// and when the lookup failed.
			return null;
		}
	}

	/// <summary>
	/// Hands the object on as std.acq to ClearAcq, which passes it to DestroyList. ReleaseAcj
	/// reaches ClearAco, and ReleaseAcl reaches ClearAcu, in the same way.
	/// </summary>
	internal unsafe static void ReleaseAci(std.aci* _Obj)
	{
		ClearAcq((std.acq*)_Obj);
	}

	internal unsafe static void ReleaseAcj(std.acj* _Obj)
	{
		ClearAco((std.aco*)_Obj);
	}

	/// <summary>
	/// All four Assign F* methods reinterpret both sides as std.fg, let Share do the work, and then
	/// return the left side so assignments can chain.
	/// </summary>
	[SpecialName]
	internal unsafe static std.fc* AssignFc(std.fc* p, std.fc* other)
	{
		Share((std.fg*)p, (std.fg*)other);
		return p;
	}

	[SpecialName]
	internal unsafe static std.fd* AssignFd(std.fd* p, std.fd* other)
	{
		Share((std.fg*)p, (std.fg*)other);
		return p;
	}

	[SpecialName]
	internal unsafe static std.fe* AssignFe(std.fe* p, std.fe* other)
	{
		Share((std.fg*)p, (std.fg*)other);
		return p;
	}

	[SpecialName]
	internal unsafe static std.ff* AssignFf(std.ff* p, std.ff* other)
	{
		Share((std.fg*)p, (std.fg*)other);
		return p;
	}

	/// <summary>
	/// Passes the object to ReleaseArray as std.acv. ReleaseAcn makes the same call through
	/// std.acs.
	/// </summary>
	internal unsafe static void ReleaseAck(std.ack* _Obj)
	{
		ReleaseArray((std.acv*)_Obj);
	}

	internal unsafe static void ReleaseAcl(std.acl* _Obj)
	{
		ClearAcu((std.acu*)_Obj);
	}

	internal unsafe static void ReleaseAcn(std.acn* _Obj)
	{
		ReleaseArray((std.acs*)_Obj);
	}

	internal unsafe static TFlex.Cam.Pdm.at.__l2.Node* IdentityAtNode(TFlex.Cam.Pdm.at.__l2.Node* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TFlex.Cam.Pdm.bc.__l2.Node* IdentityBcNode(TFlex.Cam.Pdm.bc.__l2.Node* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ClearAcu(std.acu* _Left)
	{
		// The same object is passed twice, cast to two views, so DestroyList works on the list
		// through both of them. ClearAco and ClearAcq follow the same pattern.
		DestroyList((std.adf*)_Left, (std.adi*)_Left);
	}

	internal unsafe static void ClearAco(std.aco* _Left)
	{
		DestroyList((std.acy*)_Left, (std.adk*)_Left);
	}

	internal unsafe static void ClearAcq(std.acq* _Left)
	{
		DestroyList((std.adc*)_Left, (std.adl*)_Left);
	}

	internal unsafe static std.acj* IdentityAcj(std.acj* _Right)
	{
		return _Right;
	}

	internal unsafe static std.aci* IdentityAci(std.aci* _Right)
	{
		return _Right;
	}

	/// <summary>
	/// SetBcNode hands _Val to ResetArray, and GetBcNode reads element 0 of the same std.acs holder
	/// through ElementAt. SetAtNode and GetAtNode form the same pair over std.acv.
	/// </summary>
	internal unsafe static void SetBcNode(std.acs* p, TFlex.Cam.Pdm.bc.__l2.Node* _Val)
	{
		ResetArray(p, _Val);
	}

	internal unsafe static TFlex.Cam.Pdm.bc.__l2.Node* GetBcNode(std.acs* p)
	{
		return ElementAt(p, 0uL);
	}

	internal unsafe static std.adm* InitAdmNode(std.adm* p, std.ade* _Pnode, std.adf* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static void SetAtNode(std.acv* p, TFlex.Cam.Pdm.at.__l2.Node* _Val)
	{
		ResetArray(p, _Val);
	}

	internal unsafe static TFlex.Cam.Pdm.at.__l2.Node* GetAtNode(std.acv* p)
	{
		return ElementAt(p, 0uL);
	}

	internal unsafe static std.ado* InitAdoNode(std.ado* p, std.acx* _Pnode, std.acy* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	internal unsafe static std.adq* InitAdqNode(std.adq* p, std.adb* _Pnode, std.adc* _Plist)
	{
		*(long*)p = (long)_Pnode;
		return p;
	}

	/// <summary>
	/// MakeListHead is called on p first, and its result then overwrites the first word of p,
	/// replacing whatever pointer was held there. ResetAco and ResetAcq follow the same order with
	/// their own types.
	/// </summary>
	internal unsafe static void ResetAcu(std.acu* p)
	{
		*(long*)p = (long)MakeListHead((std.adi*)p);
	}

	internal unsafe static void ResetAco(std.aco* p)
	{
		*(long*)p = (long)MakeListHead((std.adk*)p);
	}

	internal unsafe static void ResetAcq(std.acq* p)
	{
		*(long*)p = (long)MakeListHead((std.adl*)p);
	}

	internal unsafe static void AssignAcxNode(std.acx** _Obj, std.acx** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignAdbNode(std.adb** _Obj, std.adb** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static void AssignAdeNode(std.ade** _Obj, std.ade** p)
	{
		*(long*)_Obj = *(long*)p;
	}

	internal unsafe static ulong MaxSizeAcu(std.acu* p)
	{
		return 329406144173384850uL;
	}

	internal unsafe static ulong MaxSizeAco(std.aco* p)
	{
		return 256204778801521550uL;
	}

	internal unsafe static ulong MaxSizeAcq(std.acq* p)
	{
		return 209622091746699450uL;
	}

	internal unsafe static TFlex.Cam.Pdm.bc.__l2.Node* InsertBcNode(TFlex.Cam.Pdm.bc.__l2.Node* _Location, TFlex.Cam.Pdm.bc.__l2.Node* p)
	{
		// The result of CopyNode is returned as is, with no further change.
		return CopyNode(_Location, p);
	}
}
