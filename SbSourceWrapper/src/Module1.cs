/*
 * Provides static helpers that work on raw 32-bit memory layouts: node-based trees whose head
 * object keeps a head node pointer at offset 4 and a word at offset 8, objects with a 16-byte
 * inline buffer, string-resource lookup, wide-to-multibyte conversion and reference-counted
 * handles. Most methods read or write a pointer at a fixed offset. Position helpers store a node
 * pointer into a caller-supplied slot and return that slot so calls can be chained. Tree teardown
 * goes through EraseSubtree, which recurses down right links and loops down left links, destroying
 * each stored value where needed before freeing its node. A registry watcher loop re-arms a change
 * notification after each signaled wait, and caz closes the key and event that loop uses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Bit 0 of flags chooses between destroying only and destroying and also freeing the memory. The
    /// pointer is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(SbSourceWrapper.CSourceHandler* h, uint flags)
    {
	// btm runs before delete so the teardown can still read the object's own fields; with the two
	// calls swapped it would read freed memory.
	Module1.btm(h);
	if ((flags & 1U) != 0U)
	{
	    Module1.delete((void*)h);
	}
	return (void*)h;
    }

    /// <summary>
    /// Works on the block at offset 24, which keeps its capacity at +20, its length at +16 and its
    /// bytes inline at +0 while capacity is under 16. After freeing any heap block it resets to the
    /// empty inline state (capacity 15, length 0, first byte 0), so a later destroy or assign finds
    /// no heap pointer to free again.
    /// </summary>
    internal unsafe static void Destructor(CHAN_IDS* h)
    {
	std.cv* str = (std.cv*)((nint)h + 24);
	// A capacity of 16 or more means the first word holds a heap pointer; at capacity 15 the bytes
	// are inline and there is nothing to free.
	if (16U <= (uint)(*(int*)((nint)str + 20)))
	{
	    Module1.delete((void*)(*(int*)str));
	}
	*(int*)((nint)str + 20) = 15;
	*(int*)((nint)str + 16) = 0;
	*(sbyte*)str = 0;
    }

    /// <summary>
    /// Copies the head node pointer at offset 4 (see TreeRoot) into slot i, so the caller gets a
    /// position that refers to the head node and not to a stored element.
    /// </summary>
    internal unsafe static std.cb* bpv(std.df* h, std.cb* i)
    {
	*(int*)i = *(int*)((nint)h + 4);
	return i;
    }

    internal unsafe static std.ca* bpw(std.ca* h)
    {
	// The same memory is handed to bql as std.ct, and h is returned so the call can be chained.
	Module1.bql((std.ct*)h);
	return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bpx(std.ca* h, std.ca* _Right)
    {
	// Compares only the node pointers kept in the first word of each position, so two positions
	// are equal exactly when they name the same node.
	return *(int*)h == *(int*)_Right != false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bpy(std.ca* h, std.ca* _Right)
    {
	return (*(int*)h == *(int*)_Right) == false;
    }

    internal unsafe static std.cw* bpz(std.cb* h)
    {
	// Follows the stored node pointer and adds 12, the offset where a node keeps its value after
	// the links at 0, 4 and 8.
	return (std.cw*)(*(int*)h + 12);
    }

    internal unsafe static std.cb* bqa(std.cb* h)
    {
	Module1.bql((std.ct*)h);
	return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CheckImplicitLoad(ATL.cf* h, void* pv)
    {
	// Stays false for null and for real addresses, so the caller goes on to use pv as text. It
	// becomes true for any value that passes the ID test, even when no string was loaded.
	bool result = false;
	if (pv != null)
	{
	    // For pv = 0x0000007B the mask leaves 0, so ID 123 is used. Any address at or above 65536
	    // keeps a high bit and is treated as a real pointer.
	    if (((nint)pv & -65536) == 0)
	    {
		// 16bit IDs are masked to less than 65536,
		// masking off the low 16bits leaves only 0's
		// if the pointer is actually an ID
		uint nID = (ushort)((nint)pv);
		HINSTANCE__* hModule = Module1.btb(nID, 0);
		// When btb finds no module for nID, LoadString is skipped, yet result is still set to true
		// below.
		if (hModule != null)
		{
		    Module1.LoadString((ATL.cf*)h, (HINSTANCE__*)hModule, nID);
		}
		result = true;
	    }
	}
	return result;
    }

    internal unsafe static std.cb* bqf(std.df* h, std.cb* i, MSG_ADDR* _Keyval)
    {
	*(int*)i = Module1.bqt((std.df*)h, (MSG_ADDR*)_Keyval);
	return i;
    }

    internal unsafe static std.ea._Node** TreeLeftmost(std.df* h)
    {
	// Returns the address of the head node's first word, so callers can both read and replace the
	// leftmost node through it.
	return (std.ea._Node**)(*(int*)((nint)h + 4));
    }

    internal unsafe static void bqi(std.eb* h)
    {
	// Frees only the single block at offset 4; nodes reachable from it are not visited here.
	Module1.delete((void*)(*(int*)((nint)h + 4)));
    }

    internal unsafe static MSG_ADDR* bqj(std.ea._Node* _Pnode)
    {
	return (MSG_ADDR*)((nint)_Pnode + 12);
    }

    internal unsafe static std.dx* bjz(std.dx* h)
    {
	return h;
    }

    internal unsafe static std.ca* bqk(std.ca* h, std.ea._Node* _Pnode, std.eb* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.ea._Node* bqm(std.ct* h)
    {
	return (std.ea._Node*)(*(int*)h);
    }

    internal unsafe static std.cb* bqo(std.cb* h, std.ea._Node* _Pnode, std.eb* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.cw* bqp(std.cb* h)
    {
	return (std.cw*)(*(int*)h + 12);
    }

    internal unsafe static int LoadString(ATL.cf* h, uint nID)
    {
	// Returns 0 when no module supplies nID. Otherwise the count comes from the three-argument
	// overload, called with the module that was found.
	HINSTANCE__* hInstResource = Module1.btb(nID, 0);
	if (hInstResource == null)
	{
	    return 0;
	}
	return Module1.LoadString((ATL.cf*)h, (HINSTANCE__*)hInstResource, nID);
    }

    internal unsafe static sbyte* NodeIsNil(std.ea._Node* _Pnode)
    {
	// A nonzero byte at offset 89 ends EraseSubtree's walk down a branch.
	return (sbyte*)((nint)_Pnode + 89);
    }

    internal unsafe static std.ea._Node** NodeLeft(std.ea._Node* _Pnode)
    {
	return (std.ea._Node**)_Pnode;
    }

    internal unsafe static std.ea._Node** NodeParent(std.ea._Node* _Pnode)
    {
	return (std.ea._Node**)((nint)_Pnode + 4);
    }

    internal unsafe static std.ea._Node** NodeRight(std.ea._Node* _Pnode)
    {
	return (std.ea._Node**)((nint)_Pnode + 8);
    }

    internal unsafe static std.cw* NodeValue(std.ea._Node* _Pnode)
    {
	return (std.cw*)((nint)_Pnode + 12);
    }

    internal unsafe static void brb(std.eg* h, std.ea._Node* _Ptr, uint __unnamed001)
    {
	Module1.delete((void*)_Ptr);
    }

    internal unsafe static std.cw* brc(std.ca* h)
    {
	return (std.cw*)(*(int*)h + 12);
    }

    internal unsafe static std.ct* brd(std.ct* h, std.ea._Node* _Pnode, std.eb* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.ea._Node** TreeRoot(std.df* h)
    {
	// The head node at offset 4 holds the root through its parent link at offset 4. TreeLeftmost and
	// TreeRightmost reach the leftmost and rightmost nodes through its offsets 0 and 8.
	return (std.ea._Node**)(*(int*)((nint)h + 4) + 4);
    }

    internal unsafe static sbyte* brh(std.ea._Node* _Pnode)
    {
	// Exposes the byte just before the offset-89 flag that NodeIsNil returns.
	return (sbyte*)((nint)_Pnode + 88);
    }

    internal unsafe static std.ea* bri(std.ea* h, CHAN_ID_LIST.ADDR_CMP* _Parg, std.dx* _Al)
    {
	CHAN_ID_LIST.ADDR_CMP addr_CMP = *_Parg;
	return h;
    }

    internal unsafe static std.ea._Node* brj(std.eg* h, uint _Count)
    {
	return Module1.bsa(_Count, 0U);
    }

    internal unsafe static HINSTANCE__* brk(uint nID)
    {
	return Module1.btb(nID, 0U);
    }

    internal unsafe static void EraseSubtree(std.df* h, std.ea._Node* _Rootnode)
    {
	// Frees every node under _Rootnode. Example: root R with left child L and right child X first
	// erases X's subtree, then R, then L's subtree. It stops at the first node whose byte 89 is
	// nonzero. Recursion depth follows right links, while left links are walked in the loop.
	std.ea._Node* ptr = _Rootnode;
	if (*(sbyte*)((nint)_Rootnode + 89) == 0)
	{
	    do
	    {
		Module1.EraseSubtree((std.df*)h, (std.ea._Node*)(*(int*)((nint)ptr + 8)));
		// The left link is read before this node is deleted; reading it afterwards would touch
		// freed memory.
		ptr = (std.ea._Node*)(*(int*)ptr);
		// The value at offset 12 is torn down through cqx before delete, so whatever it holds is
		// released while the node still exists.
		Module1.cqx((std.cw*)((nint)_Rootnode + 12), 0U);
		Module1.delete((void*)_Rootnode);
		_Rootnode = ptr;
	    }
	    while (*(sbyte*)((nint)ptr + 89) == 0);
	}
    }

    internal unsafe static std.ea._Node** TreeRightmost(std.df* h)
    {
	return (std.ea._Node**)(*(int*)((nint)h + 4) + 8);
    }

    internal unsafe static std.ej* brq(std.ej* h, CHAN_ID_LIST.ADDR_CMP _Parg)
    {
	return h;
    }

    internal unsafe static int GetBaseTypeLength(char* pszSource, int nLength)
    {
	// A null destination and a size of 0 make WideCharToMultiByte return the number of bytes
	// needed for nLength wide characters without writing anything.
	return Module1.WideCharToMultiByte(3U, 0U, pszSource, nLength, 0, 0, 0, 0);
    }

    internal unsafe static void ConvertToBaseType(sbyte* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
    {
	// No byte count is returned; the matching GetBaseTypeLength overload gives the size to pass as
	// nDestLength.
	Module1.WideCharToMultiByte(3U, 0U, pszSrc, nSrcLength, pszDest, nDestLength, 0, 0);
    }

    internal unsafe static std.cb* bru(std.df* h, std.cb* i, std.ca _Where, std.cw* _Val)
    {
	// bsn is called on _Val first, and its result goes to bsb together with the hint position
	// _Where. The resulting position lands in slot i, which is returned.
	Module1.bsb((std.df*)h, (std.cb*)i, (std.ca)_Where, Module1.bsn((std.eb*)h, (std.cw*)_Val));
	return i;
    }

    internal unsafe static MSG_ADDR* brv(std.cw* _Val)
    {
	return (MSG_ADDR*)_Val;
    }

    internal unsafe static CHAN_IDS* brw(CHAN_IDS* _Arg)
    {
	return _Arg;
    }

    internal unsafe static std.cw* brx(std.cw* _Val)
    {
	return _Val;
    }

    internal unsafe static void bry(std.dx* _Alval, std.cw* _Pdest)
    {
	// Only the value is torn down through cqx; the storage at _Pdest itself is not freed here.
	Module1.cqx((std.cw*)_Pdest, 0U);
    }

    internal unsafe static std.eg* brz(std.eg* h, std.dx* i)
    {
	return h;
    }

    internal unsafe static void bsc(std.dx* h, std.cw* _Ptr)
    {
	Module1.cqx((std.cw*)_Ptr, 0U);
    }

    internal unsafe static uint bsd(std.df* h)
    {
	// Returns the word at offset 8 of h, next to the head node pointer at offset 4.
	return (uint)(*(int*)((nint)h + 8));
    }

    internal unsafe static std.ca* bqk(std.ca* h)
    {
	*(int*)h = 0;
	return h;
    }

    internal unsafe static std.ca* bsf(std.ca* h)
    {
	Module1.bsh((std.ct*)h);
	return h;
    }

    internal unsafe static int GetBaseTypeLength(char* pszSource)
    {
	// With a length of -1 the API also counts the terminating null, so one is subtracted. For the
	// wide string "ab" it reports 3 bytes, and this method returns 2.
	return Module1.WideCharToMultiByte(3U, 0U, pszSource, -1, 0, 0, 0, 0) - 1;
    }

    internal unsafe static uint bsg(std.df* h)
    {
	return 56512727U;
    }

    internal unsafe static std.ct* brd(std.ct* h)
    {
	*(int*)h = 0;
	return h;
    }

    internal unsafe static std.cb* bsi(std.cb* h)
    {
	Module1.bsh((std.ct*)h);
	return h;
    }

    internal unsafe static uint bsk(std.dx* h)
    {
	return 56512727U;
    }

    internal unsafe static std.cw* bsm(std.cw* _Arg)
    {
	return _Arg;
    }

    internal unsafe static void bso(std.cw* _Ptr)
    {
	Module1.cqx((std.cw*)_Ptr, 0U);
    }

    internal unsafe static std.cb* bsq(std.cb* _Arg)
    {
	return _Arg;
    }

    internal unsafe static std.cb* bst(std.cb* _Arg)
    {
	return _Arg;
    }

    internal unsafe static MSG_ADDR* bsx(MSG_ADDR* _Arg)
    {
	return _Arg;
    }

    internal unsafe static CHAN_IDS* bsy(CHAN_IDS* _Arg)
    {
	return _Arg;
    }

    internal unsafe static MSG_ADDR* bsz(MSG_ADDR* _Arg)
    {
	return _Arg;
    }

    internal unsafe static ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
    {
	HRSRC__* resHandle = Module1.FindResourceExW(hInstance, 6, (ushort)((id >> 4) + 1U), wLanguage);
	if (resHandle == null)
	{
	    return null;
	}
	return Module1.btc((HINSTANCE__*)hInstance, (HRSRC__*)resHandle, id);
    }

    internal unsafe static ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage(HINSTANCE__* hInstance, uint id)
    {
	HRSRC__* resHandle = Module1.FindResourceW(hInstance, (ushort)((id >> 4) + 1U), 6);
	if (resHandle == null)
	{
	    return null;
	}
	return Module1.btc((HINSTANCE__*)hInstance, (HRSRC__*)resHandle, id);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInsideString(std.cv* h, sbyte* _Ptr)
    {
	// A null _Ptr is never inside, so the method returns false right away.
	if (_Ptr != null)
	{
	    uint capacity = (uint)(*(int*)((nint)h + 20));
	    sbyte* buffer;
	    // The buffer starts at the heap pointer in the first word when capacity (offset 20) is 16
	    // or more, and at h itself otherwise.
	    if (16U <= capacity)
	    {
		buffer = (sbyte*)(*(int*)h);
	    }
	    else
	    {
		buffer = (sbyte*)h;
	    }
	    if (_Ptr >= buffer)
	    {
		if (16U <= capacity)
		{
		    buffer = (sbyte*)(*(int*)h);
		}
		else
		{
		    buffer = (sbyte*)h;
		}
		// Accepts _Ptr in the range [start, start + length), with the length read from offset 16.
		// Example: an inline buffer at 0x1000 of length 5 accepts 0x1000 through 0x1004 and
		// rejects 0x1005.
		if ((nuint)(*(int*)((nint)h + 16) + (nint)buffer) > (nuint)(nint)_Ptr)
		{
		    return true;
		}
	    }
	}
	return false;
    }

    internal unsafe static uint CharTraitsLength(sbyte* _First)
    {
	sbyte* ptr = _First;
	// An empty string skips the loop and gives 0. For "abc" the pointer stops at the terminator, 3
	// bytes in.
	if (*_First != 0)
	{
	    do
	    {
		ptr = (sbyte*)((nint)ptr + 1);
	    }
	    while (*ptr != 0);
	}
	return (uint)((int)((nint)ptr - (nint)_First));
    }

    internal unsafe static std.cv* ConstructString(std.cv* h, sbyte* _Ptr)
    {
	*(int*)((nint)h + 20) = 15;
	*(int*)((nint)h + 16) = 0;
	*(sbyte*)h = 0;
	sbyte* ptr = _Ptr;
	if (*_Ptr != 0)
	{
	    do
	    {
		ptr = (sbyte*)((nint)ptr + 1);
	    }
	    while (*ptr != 0);
	}
	int length = (int)((nint)ptr - (nint)_Ptr);
	Module1.AssignString((std.cv*)h, (sbyte*)_Ptr, (uint)length);
	return (std.cv*)h;
    }

    internal unsafe static std.cv* AssignString(std.cv* h, sbyte* _Ptr)
    {
	sbyte* ptr = _Ptr;
	if (*_Ptr != 0)
	{
	    do
	    {
		ptr = (sbyte*)((nint)ptr + 1);
	    }
	    while (*ptr != 0);
	}
	int length = (int)((nint)ptr - (nint)_Ptr);
	// The length is counted here with the same scan as CharTraitsLength, and the work goes to the
	// pointer-and-length overload.
	return Module1.AssignString((std.cv*)h, (sbyte*)_Ptr, (uint)length);
    }

    internal unsafe static std.cv* AssignString(std.cv* h, std.cv* _Right)
    {
	// Offset 0 with a count of uint.MaxValue asks the four-argument AssignString for the whole of
	// _Right.
	return Module1.AssignString((std.cv*)h, (std.cv*)_Right, 0U, uint.MaxValue);
    }

    internal unsafe static std.cv* btg(std.cv* h, std.cv* _Right)
    {
	return Module1.AssignString((std.cv*)h, (std.cv*)_Right, 0U, uint.MaxValue);
    }

    internal unsafe static std.dv* bpb(std.dv* h)
    {
	return h;
    }

    internal unsafe static std.cv* ConstructString(std.cv* h)
    {
	*(int*)((nint)h + 20) = 15;
	*(int*)((nint)h + 16) = 0;
	*(sbyte*)h = 0;
	return (std.cv*)h;
    }

    internal unsafe static int bth(SbSourceWrapper.CChannel* h)
    {
	return *(int*)((nint)h + 8);
    }

    internal unsafe static void btk(std.gp* h)
    {
	Module1.bup((std.gq*)h);
    }

    /// <summary>
    /// This uses the same flag rule as the CSourceHandler overload: the destructor always runs, and the memory is freed
    /// only when bit 0 is set.
    /// </summary>
    internal unsafe static void* ScalarDeletingDestructor(SbSourceWrapper.CChannel* h, uint flags)
    {
	Module1.bfh(h);
	if ((flags & 1U) != 0U)
	{
	    Module1.delete((void*)h);
	}
	return (void*)h;
    }

    [SecuritySafeCritical]
    internal unsafe static SbSourceWrapper.CSbSourceWrapper bum(da* h)
    {
	// The first word of h holds a GCHandle value. Converting it back and reading Target gives the
	// managed wrapper object that the handle keeps alive. The cast throws if the target is of some
	// other type.
	IntPtr intPtr = new IntPtr(*(int*)h);
	GCHandle gchandle = (GCHandle)intPtr;
	return (SbSourceWrapper.CSbSourceWrapper)gchandle.Target;
    }

    internal unsafe static std.gn* bur(std.gq* h, std.gn* i)
    {
	*(int*)i = *(int*)((nint)h + 4);
	return i;
    }

    internal unsafe static uint bus(std.gq* h)
    {
	// Reads the word at offset 8, in the same place as bsd for the other tree type.
	return (uint)(*(int*)((nint)h + 8));
    }

    internal unsafe static std.gs* bux(std.gr* h, std.gs* i)
    {
	*(int*)i = *(int*)h;
	return i;
    }

    internal unsafe static std.gt* buz(std.gn* h)
    {
	return (std.gt*)(*(int*)h + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bvb(std.gm* h, std.gm* _Right)
    {
	return (*(int*)h == *(int*)_Right) == false;
    }

    internal unsafe static IMonitoringHandler** bvc(std.gs* h)
    {
	// Adds 8 to the stored node pointer to reach the handler pointer. This matches bwn's layout:
	// two links at 0 and 4, then the value at 8.
	return (IMonitoringHandler**)(*(int*)h + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bve(std.go* h, std.go* _Right)
    {
	return (*(int*)h == *(int*)_Right) == false;
    }

    internal unsafe static std.gn* bvg(std.gq* h, std.gn* i, int* _Keyval)
    {
	*(int*)i = Module1.bwe((std.gq*)h, (int*)_Keyval);
	return i;
    }

    internal unsafe static std.ha* bvh(std.gq* h, std.ha* i, int* _Keyval)
    {
	Module1.bwd((std.gq*)h, (std.ha*)i, (int*)_Keyval);
	return i;
    }

    internal unsafe static std.hb._Node** TreeLeftmost(std.gq* h)
    {
	return (std.hb._Node**)(*(int*)((nint)h + 4));
    }

    internal unsafe static void bvk(std.hc* h)
    {
	// As in bqi, only the block at offset 4 is freed.
	Module1.delete((void*)(*(int*)((nint)h + 4)));
    }

    internal unsafe static int* bvl(std.hb._Node* _Pnode)
    {
	return (int*)((nint)_Pnode + 12);
    }

    internal unsafe static std.gx* bvm(std.gx* h)
    {
	return h;
    }

    internal unsafe static void bvq(std.hd* h)
    {
	// Frees the block whose pointer is stored in the first word of h.
	Module1.delete((void*)(*(int*)h));
    }

    internal unsafe static std.he._Node** bvr(std.he._Node* _Pnode)
    {
	return (std.he._Node**)_Pnode;
    }

    internal unsafe static std.gu* bvs(std.gu* h)
    {
	return h;
    }

    [SpecialName]
    internal unsafe static std.gu* bvs(std.gu* h, std.gu* i)
    {
	return h;
    }

    internal unsafe static std.gn* bvt(std.gn* h, std.hb._Node* _Pnode, std.hc* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.gt* bvu(std.gn* h)
    {
	return (std.gt*)(*(int*)h + 12);
    }

    internal unsafe static std.gn* bva(std.gn* h)
    {
	Module1.bxm((std.hf*)h);
	return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bvv(std.gm* h, std.gm* _Right)
    {
	return *(int*)h == *(int*)_Right != false;
    }

    internal unsafe static std.hb._Node* bvw(std.hf* h)
    {
	return (std.hb._Node*)(*(int*)h);
    }

    internal unsafe static std.gt* bvx(std.gt* h, int* _Val1, SbSourceWrapper.CChannel** _Val2)
    {
	*(int*)h = *(int*)_Val1;
	*(int*)((nint)h + 4) = *(int*)_Val2;
	return h;
    }

    internal unsafe static std.gs* bvy(std.gs* h, std.he._Node* _Pnode, std.hd* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static IMonitoringHandler** bvz(std.go* h)
    {
	return (IMonitoringHandler**)(*(int*)h + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bwb(std.go* h, std.go* _Right)
    {
	return *(int*)h == *(int*)_Right != false;
    }

    internal unsafe static std.hb._Node** NodeLeft(std.hb._Node* _Pnode)
    {
	return (std.hb._Node**)_Pnode;
    }

    internal unsafe static std.gt* NodeValue(std.hb._Node* _Pnode)
    {
	return (std.gt*)((nint)_Pnode + 12);
    }

    [SpecialName]
    internal unsafe static std.gx* bvm(std.gx* h, std.gx* i)
    {
	return h;
    }

    internal unsafe static void bwi(std.hg* h, std.hb._Node* _Ptr, uint __unnamed001)
    {
	Module1.delete((void*)_Ptr);
    }

    internal unsafe static std.he._Node** bwm(std.he._Node* _Pnode)
    {
	return (std.he._Node**)((nint)_Pnode + 4);
    }

    internal unsafe static IMonitoringHandler** bwn(std.he._Node* _Pnode)
    {
	return (IMonitoringHandler**)((nint)_Pnode + 8);
    }

    internal unsafe static std.he* bwo(std.he* h, std.gu* _Al)
    {
	return h;
    }

    internal unsafe static void bwp(std.hh* h, std.he._Node* _Ptr, uint __unnamed001)
    {
	Module1.delete((void*)_Ptr);
    }

    internal unsafe static std.he._Node* bwq(std.hh* h, uint _Count)
    {
	return Module1.byb(_Count, 0U);
    }

    internal unsafe static std.gm* bwr(std.gm* h, std.hb._Node* _Pnode, std.hc* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.gt* bws(std.gm* h)
    {
	return (std.gt*)(*(int*)h + 12);
    }

    internal unsafe static std.gm* bwt(std.gm* h)
    {
	Module1.bxm((std.hf*)h);
	return h;
    }

    internal unsafe static std.hi* bwu(std.hi* h, int* _Val1, SbSourceWrapper.CChannel** _Val2)
    {
	*(int*)h = *(int*)_Val1;
	*(int*)((nint)h + 4) = *(int*)_Val2;
	return h;
    }

    internal unsafe static std.go* bwv(std.go* h, std.he._Node* _Pnode, std.hd* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.he._Node* bww(std.hj* h)
    {
	return (std.he._Node*)(*(int*)h);
    }

    /// <summary>
    /// This frees a subtree in the same way as the std.df overload, but the sentinel flag sits at offset 21. The
    /// stored pair is copied as plain values, so nothing needs destroying before the delete.
    /// </summary>
    internal unsafe static void EraseSubtree(std.gq* h, std.hb._Node* _Rootnode)
    {
	std.hb._Node* ptr = _Rootnode;
	if (*(sbyte*)((nint)_Rootnode + 21) == 0)
	{
	    do
	    {
		Module1.EraseSubtree((std.gq*)h, (std.hb._Node*)(*(int*)((nint)ptr + 8)));
		ptr = (std.hb._Node*)(*(int*)ptr);
		Module1.delete((void*)_Rootnode);
		_Rootnode = ptr;
	    }
	    while (*(sbyte*)((nint)ptr + 21) == 0);
	}
    }

    internal unsafe static std.hb._Node** TreeRightmost(std.gq* h)
    {
	return (std.hb._Node**)(*(int*)((nint)h + 4) + 8);
    }

    internal unsafe static std.hb._Node** TreeRoot(std.gq* h)
    {
	return (std.hb._Node**)(*(int*)((nint)h + 4) + 4);
    }

    internal unsafe static sbyte* bxc(std.hb._Node* _Pnode)
    {
	// The byte at offset 20 sits just before the nil flag at offset 21 that stops EraseSubtree.
	return (sbyte*)((nint)_Pnode + 20);
    }

    internal unsafe static sbyte* NodeIsNil(std.hb._Node* _Pnode)
    {
	return (sbyte*)((nint)_Pnode + 21);
    }

    internal unsafe static std.hb._Node** NodeParent(std.hb._Node* _Pnode)
    {
	return (std.hb._Node**)((nint)_Pnode + 4);
    }

    internal unsafe static std.hb._Node** NodeRight(std.hb._Node* _Pnode)
    {
	return (std.hb._Node**)((nint)_Pnode + 8);
    }

    internal unsafe static std.hb* bxi(std.hb* h, std.cs* _Parg, std.gx* _Al)
    {
	std.cs cs = *_Parg;
	return h;
    }

    internal unsafe static std.hb._Node* bxj(std.hg* h, uint _Count)
    {
	return Module1.byd(_Count, 0U);
    }

    internal unsafe static uint bxk(std.gr* h)
    {
	return 1073741823U;
    }

    internal unsafe static std.hf* bxl(std.hf* h, std.hb._Node* _Pnode, std.hc* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.hj* bxn(std.hj* h, std.he._Node* _Pnode, std.hd* _Plist)
    {
	*(int*)h = (int)_Pnode;
	return h;
    }

    internal unsafe static std.hk* bxo(std.hk* h, std.cs _Parg)
    {
	return h;
    }

    internal unsafe static uint bxp(std.gu* h)
    {
	return 1073741823U;
    }

    internal unsafe static std.gn* bxq(std.gq* h, std.gn* i, std.gm _Where, std.gt* _Val)
    {
	// Same flow as bru: byr is applied to _Val, and bye inserts at _Where and fills slot i.
	Module1.bye((std.gq*)h, (std.gn*)i, (std.gm)_Where, Module1.byr((std.hc*)h, (std.gt*)_Val));
	return i;
    }

    internal unsafe static int* bxs(std.gt* _Val)
    {
	return (int*)_Val;
    }

    internal unsafe static SbSourceWrapper.CChannel** bxt(SbSourceWrapper.CChannel** _Arg)
    {
	return _Arg;
    }

    internal unsafe static std.gt* bxu(std.gt* _Val)
    {
	return _Val;
    }

    internal unsafe static void bxv(std.gx* _Alval, std.gt* _Pdest)
    {
    }

    internal unsafe static void bxx(std.hh* _Alval, std.he._Node* _Pdest)
    {
    }

    internal unsafe static IMonitoringHandler** bxy(IMonitoringHandler** _Val)
    {
	return _Val;
    }

    internal unsafe static void bxz(std.gu* _Alval, IMonitoringHandler** _Pdest, IMonitoringHandler** _Src)
    {
	// The handler pointer is copied only when _Pdest is non-null. If control leaves the try before
	// copied is set, the finally calls the two-argument delete on the destination, so the storage
	// is not left half-built.
	IMonitoringHandler** ptr = _Pdest;
	void* ptr2 = (void*)_Pdest;
	bool copied = false;
	try
	{
	    if (_Pdest != null)
	    {
		*(int*)_Pdest = *(int*)_Src;
	    }
	    copied = true;
	}
	finally
	{
	    if (!copied)
	    {
		Module1.delete((void*)ptr, (void*)ptr2);
	    }
	}
    }

    internal unsafe static std.hh* bya(std.hh* h, std.gu* i)
    {
	return h;
    }

    internal unsafe static std.hg* byc(std.hg* h, std.gx* i)
    {
	return h;
    }

    internal unsafe static void byf(std.gx* h, std.gt* _Ptr)
    {
    }

    internal unsafe static void byg(std.gu* h, IMonitoringHandler** _Ptr, IMonitoringHandler** _Val)
    {
	// Same guarded copy as bxz, reached through the h overload.
	IMonitoringHandler** ptr = _Ptr;
	void* ptr2 = (void*)_Ptr;
	bool copied = false;
	try
	{
	    if (_Ptr != null)
	    {
		*(int*)_Ptr = *(int*)_Val;
	    }
	    copied = true;
	}
	finally
	{
	    if (!copied)
	    {
		Module1.delete((void*)ptr, (void*)ptr2);
	    }
	}
    }

    internal unsafe static void byh(std.hh* h, std.he._Node* _Ptr)
    {
    }

    internal unsafe static std.gm* bwr(std.gm* h)
    {
	*(int*)h = 0;
	return h;
    }

    internal unsafe static std.gm* byj(std.gm* h)
    {
	Module1.bym((std.hf*)h);
	return h;
    }

    internal unsafe static uint byk(std.gq* h)
    {
	return 536870911U;
    }

    internal unsafe static std.gn* byl(std.gn* h)
    {
	Module1.bym((std.hf*)h);
	return h;
    }

    internal unsafe static std.hf* bxl(std.hf* h)
    {
	*(int*)h = 0;
	return h;
    }

    internal unsafe static uint byo(std.gx* h)
    {
	return 536870911U;
    }

    internal unsafe static std.gt* byq(std.gt* _Arg)
    {
	return _Arg;
    }

    internal unsafe static std.bidirectional_iterator_tag* bys(std.bidirectional_iterator_tag* h, std.gn* i)
    {
	return h;
    }

    internal unsafe static std.gn* byu(std.gn* _Arg)
    {
	return _Arg;
    }

    internal unsafe static IMonitoringHandler** byw(IMonitoringHandler** _Arg)
    {
	return _Arg;
    }

    internal unsafe static void byx(std.gt* _Ptr)
    {
    }

    internal unsafe static void byy(IMonitoringHandler** _Ptr, IMonitoringHandler** _Val)
    {
	// Same guarded copy as bxz, without the allocator argument.
	IMonitoringHandler** ptr = _Ptr;
	void* ptr2 = (void*)_Ptr;
	bool copied = false;
	try
	{
	    if (_Ptr != null)
	    {
		*(int*)_Ptr = *(int*)_Val;
	    }
	    copied = true;
	}
	finally
	{
	    if (!copied)
	    {
		Module1.delete((void*)ptr, (void*)ptr2);
	    }
	}
    }

    internal unsafe static void byz(std.he._Node* _Ptr)
    {
    }

    internal unsafe static std.gn* bzb(std.gn* _Arg)
    {
	return _Arg;
    }

    internal unsafe static void bzd(std.gx* _Alval, std.gt* _Pdest, std.gt* _Src)
    {
	// Copies both words of the pair under the same guard as bxz; a null _Pdest skips the copy but
	// still counts as done.
	std.gt* ptr = _Pdest;
	bool copied = false;
	try
	{
	    if (_Pdest != null)
	    {
		*(int*)_Pdest = *(int*)_Src;
		*(int*)((nint)_Pdest + 4) = *(int*)((nint)_Src + 4);
	    }
	    copied = true;
	}
	finally
	{
	    if (!copied)
	    {
		Module1.delete((void*)ptr, (void*)_Pdest);
	    }
	}
    }

    internal unsafe static void bzf(std.gx* h, std.gt* _Ptr, std.gt* _Val)
    {
	std.gt* ptr = _Ptr;
	bool copied = false;
	try
	{
	    if (_Ptr != null)
	    {
		*(int*)_Ptr = *(int*)_Val;
		*(int*)((nint)_Ptr + 4) = *(int*)((nint)_Val + 4);
	    }
	    copied = true;
	}
	finally
	{
	    if (!copied)
	    {
		Module1.delete((void*)ptr, (void*)_Ptr);
	    }
	}
    }

    internal unsafe static std.gt* bzg(std.gt* h, std.gt* _Right)
    {
	*(int*)h = *(int*)_Right;
	*(int*)((nint)h + 4) = *(int*)((nint)_Right + 4);
	return h;
    }

    internal unsafe static std.hi* cwg(std.hi* h, int* _Val1, SbSourceWrapper.CChannel** _Val2)
    {
	*(int*)h = *_Val1;
	*(int*)((nint)h + 4) = *(int*)_Val2;
	return h;
    }

    internal unsafe static SbSourceWrapper.CChannel** bzh(SbSourceWrapper.CChannel** _Arg)
    {
	return _Arg;
    }

    internal unsafe static void bzi(std.invalid_argument* h)
    {
	// Exception objects are torn down through cqs on their std.exception part; bzk and cbf follow
	// the same pattern.
	Module1.cqs((std.exception*)h);
    }

    internal unsafe static void bzk(std.logic_error* h)
    {
	Module1.cqs((std.exception*)h);
    }

    internal unsafe static void bzo(MSG_AON_REQUEST* h)
    {
	// Message objects are torn down through cum on their MSG_HEADER part, and the message types
	// below repeat this.
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void bzr(MSG_FAX_DETECTED* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void bzu(MSG_ACOUSTIC_STATE* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void bzx(MSG_PHONE_BASE* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void bzz(MSG_PHONE_LINE_STATE* h, int state)
    {
	*(int*)((nint)h + 48) = state;
    }

    internal unsafe static void cac(MSG_PHONE_LINE_STATE* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void cag(MSG_RING_INFO* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static uint cah(MEM_BLOCK* h)
    {
	// cah, cai and caj read fixed fields at offsets 4, 8 and 16 of the block. caj returns an
	// address into the block rather than a copied value.
	return (uint)(*(int*)((nint)h + 4));
    }

    internal unsafe static uint cai(MEM_BLOCK* h)
    {
	return (uint)(*(int*)((nint)h + 8));
    }

    internal unsafe static sbyte* caj(MEM_BLOCK* h)
    {
	return (sbyte*)((nint)h + 16);
    }

    internal unsafe static void cam(MSG_AUTOSEND_REGS_2_NB* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void cap(MSG_END_OF_ENUMERATION* h)
    {
	Module1.cum((MSG_HEADER*)h);
    }

    internal unsafe static void cas(CARD_DESCRIPTOR* h)
    {
	// The pointer at offset 4100 is followed only when it is non-null. cuf runs on that block
	// before delete frees it, the same order as the DESCRIPTOR_BLC ScalarDeletingDestructor with
	// bit 0 set.
	DESCRIPTOR_BLC* ptr = (DESCRIPTOR_BLC*)(*(int*)((nint)h + 4100));
	if (ptr != null)
	{
	    Module1.cuf((DESCRIPTOR_BLC*)ptr);
	    Module1.delete((void*)ptr);
	}
    }

    internal unsafe static void* ScalarDeletingDestructor(DESCRIPTOR_BLC* h, uint flags)
    {
	Module1.cuf((DESCRIPTOR_BLC*)h);
	if ((flags & 1U) != 0U)
	{
	    Module1.delete((void*)h);
	}
	return (void*)h;
    }

    internal unsafe static void cax(REGISTRY* h)
    {
	uint[] keys = new uint[] { 19U, 21U, 23U, 25U, 30U, 41U, 42U, 43U, 46U, 48U };
	// For each of the ten keys, cuk gets the value at bcj and the key. Its result goes to cua with
	// the value at bck and the key's position in the list, so keys[3] = 25 is paired with index 3.
	for (uint index = 0U; index < (uint)keys.Length; index++)
	{
	    Module1.cua(*(int*)Module1.bck, index, Module1.cuk(*(int*)Module1.bcj, keys[index]));
	}
    }

    internal unsafe static uint cay(REGISTRY* h)
    {
	// The loop runs until crl reports nonzero. Each wait on the event at offset 240 lasts at most
	// 1000 ms, so a stop request is seen within about a second even when no change arrives.
	if (Module1.crl((THREAD_CLASS*)h) == 0U)
	{
	    do
	    {
		// A return of 0 means the event was signaled. cbb then handles the change, and the
		// notification is registered again on the key at offset 244 with the same event, because
		// each registration signals once.
		if (Module1.WaitForSingleObject(*(int*)((nint)h + 240), 1000U) == 0U)
		{
		    Module1.cbb((REGISTRY*)h);
		    Module1.RegNotifyChangeKeyValue(*(int*)((nint)h + 244), 0, 4U, *(int*)((nint)h + 240), 1);
		}
	    }
	    while (Module1.crl((THREAD_CLASS*)h) == 0U);
	}
	// Every exit from the loop passes through crk with 0, and then 0 is returned.
	Module1.crk((THREAD_CLASS*)h, 0U);
	return 0U;
    }

    internal unsafe static void caz(REGISTRY* h)
    {
	// Closes the key at offset 244 and the event at offset 240, the two handles that cay waits on
	// and registers again.
	Module1.RegCloseKey(*(int*)((nint)h + 244));
	Module1.CloseHandle(*(int*)((nint)h + 240));
    }

    internal unsafe static void cbf(IniParser.CException* h)
    {
	Module1.cqs((std.exception*)h);
    }

    internal static void CheckError(int hr)
    {
	// Negative values are failures and are raised through _com_issue_error. Zero and positive
	// success codes return normally.
	if (hr < 0)
	{
	    Module1._com_issue_error(hr);
	}
    }

    [SpecialName]
    internal unsafe static _bstr_t* CopyConstructor(_bstr_t* h, _bstr_t* s)
    {
	*(int*)h = *(int*)s;
	if (*(int*)s != 0)
	{
	    InterlockedIncrement(*(int*)s + 8);
	}
	return h;
    }

    internal unsafe static void AddRef(_bstr_t* h)
    {
	uint data = (uint)(*(int*)h);
	// Same increment as the copy constructor, for a handle that already exists; a null data
	// pointer is skipped.
	if (data != 0U)
	{
	    InterlockedIncrement(data + 8U);
	}
    }

    internal unsafe static uint AddRef(_bstr_t.Data_t* h)
    {
	int* refCount = (int*)((nint)h + 8);
	InterlockedIncrement(refCount);
	// Returns the count read after the increment, so a block at count 1 reports 2.
	return (uint)(*refCount);
    }
}
